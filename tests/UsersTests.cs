/*
 * Tests the user management form against one MySQL database, built once and kept in a static
 * field. xUnit runs the constructor before each test, which resets the session and current user
 * and writes a marker line to the log. Helpers reach the form's private grid and toolbar buttons
 * and edit cells as a user would, so the form's own validation decides what is accepted. Changes
 * reach the users table only when the form closes, and the log table is read back to check what
 * was recorded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PatientControl;
using PowerExt;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 user management (FUsers behind the administrator password) on database t001_13t: init.sql, then XPO creates the rest.
    /// </summary>
    public class UsersTests
    {
        static PatientExt db;

        public UsersTests()
        {
            if (db == null)
                db = Shared.PatientDb("t001_13t", "UPDATE users SET USER_PASSWORD = 'admin' WHERE USER_LOGIN = 'Administrator';");
            MainForm._db = db;
            MainForm.session_id = 13;
            MainForm.CurrentDBUser = null;
            MainForm.AddLog("UsersTests");
        }

        static DataGridView Grid(FUsers f) => Shared.Field<DataGridView>(f, "dgwUsers");

        static void Click(FUsers f, string button) => Shared.Field<ToolStripButton>(f, button).PerformClick();

        /// <summary>
        /// First throws when the login is on no row of the grid.
        /// </summary>
        static int Row(DataGridView g, string login) =>
            g.Rows.Cast<DataGridViewRow>().First(r => ((users)r.DataBoundItem).USER_LOGIN == login).Index;

        /// <summary>Edits a cell as the user does (begin, type or choose, leave); false when the grid refuses.</summary>
        static bool Edit(DataGridView g, int row, int column, string text)
        {
            g.CurrentCell = g[column, row];
            // BeginEdit is false on a read-only cell, which is how locked built-in fields show up.
            if (!g.BeginEdit(true))
                return false;
            // DropDown lets free text be typed, so a role outside the list, such as Гость, can be
            // tried.
            if (g.EditingControl is ComboBox combo)
                combo.DropDownStyle = ComboBoxStyle.DropDown;
            g.EditingControl.Text = text;
            if (g.EndEdit())
                return true;
            // Cancelling takes the grid out of edit mode, so the next Edit can move the current
            // cell.
            g.CancelEdit();
            return false;
        }

        static object Scalar(string sql) => db.ExecuteScalar(sql);

        static string[] LogSince(int id) => db.ExecuteQuery("SELECT MESSAGE FROM log WHERE ID_LOG > " + id + " ORDER BY ID_LOG")
            .ResultSet[0].Rows.Select(r => (string)r.Values[0]).ToArray();

        /// <summary>
        /// COALESCE gives 0 on an empty log, so LogSince then returns every message.
        /// </summary>
        static int LastLog() => Convert.ToInt32(Scalar("SELECT COALESCE(MAX(ID_LOG), 0) FROM log"));

        [Fact]
        public void Password_WrongShowsMessage_AdministratorsOpensFUsers()
        {
            var main = new MainForm();
            bool opened = false;
            // Each Answer timer stops after its first match, so the second click below needs
            // freshly armed answers.
            Shared.Answer(f => f is FPassword, p => { ((FPassword)p).tbPassword.Text = "wrong"; p.DialogResult = DialogResult.OK; });
            var message = Shared.Message();
            main.mUsersControl.PerformClick();
            Assert.Equal("Неверный пароль", message());

            Shared.Answer(f => f is FPassword, p => { ((FPassword)p).tbPassword.Text = "admin"; p.DialogResult = DialogResult.OK; });
            // FUsers must open with one row per user in the table.
            Shared.Answer(f => f is FUsers, u => { opened = Grid((FUsers)u).RowCount == Convert.ToInt32(Scalar("SELECT COUNT(*) FROM users")); u.Close(); });
            main.mUsersControl.PerformClick();
            Assert.True(opened);
            main.Dispose();
        }

        [Fact]
        public void AddTwo_EditOne_DeleteOne_WrittenOnClosingAndLogged()
        {
            int log = LastLog();
            var f = new FUsers();
            f.Show();
            var g = Grid(f);
            // From the checks below, Пользователь is stored as 2 and Администратор as 0; a new row
            // starts as Специалист, which InvalidRole_Refused shows as role 1.
            foreach (var (login, password, role) in new[] { ("ivanov", "111", "Пользователь"), ("petrov", "222", "Администратор") })
            {
                Click(f, "bAdd");
                int row = g.RowCount - 1;
                Assert.True(Edit(g, row, 0, login) && Edit(g, row, 1, password) && Edit(g, row, 2, role));
            }
            // Nothing is written to the table until the form closes.
            Assert.Null(Scalar("SELECT USER_LOGIN FROM users WHERE USER_LOGIN = 'petrov'"));
            f.Close();
            Assert.Equal("111|2", Scalar("SELECT CONCAT(USER_PASSWORD, '|', USER_ROLE) FROM users WHERE USER_LOGIN = 'ivanov'"));

            f = new FUsers();
            f.Show();
            g = Grid(f);
            g.CurrentCell = g[0, Row(g, "ivanov")];
            Click(f, "bindingNavigatorDeleteItem");
            // The expected four rows are the three built-in logins plus petrov, with ivanov gone.
            Assert.Equal(4, g.RowCount);
            g.CurrentCell = g[0, Row(g, "petrov")];
            g.BeginEdit(true);
            g.EditingControl.Text = "sidorov";
            f.Close();    // the cell still being edited is taken too

            // petrov was renamed sidorov before its row was written, so the table and the log both
            // know it as sidorov.
            Assert.Equal("222|0", Scalar("SELECT CONCAT(USER_PASSWORD, '|', USER_ROLE) FROM users WHERE USER_LOGIN = 'sidorov'"));
            Assert.Null(Scalar("SELECT USER_LOGIN FROM users WHERE USER_LOGIN IN ('ivanov', 'petrov')"));
            var messages = LogSince(log);
            Assert.Equal(2, messages.Count(m => m == "Добавлен новый пользователь."));
            Assert.Contains("Изменено поле \"Role\" у пользователя ivanov. Было: Специалист - стало: Пользователь", messages);
            Assert.Contains("Изменено поле \"Login\" у пользователя sidorov. Было: petrov - стало: sidorov", messages);
            Assert.Contains("Удален логин: ivanov", messages);
            Assert.Equal("Изменеия в Управление авторизацией - приняты.", messages.Last());
        }

        [Fact]
        public void Refresh_DropsAddedAndEdited()
        {
            var f = new FUsers();
            f.Show();
            var g = Grid(f);
            Click(f, "bAdd");
            Assert.True(Edit(g, g.RowCount - 1, 0, "temp"));
            Assert.True(Edit(g, Row(g, "Operator"), 1, "secret"));
            // Refresh reloads from the table and drops both the added temp row and Operator's new
            // password, so Operator's password stays empty after closing.
            Click(f, "bRefresh");
            Assert.Equal(g.RowCount, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM users")));
            f.Close();
            Assert.Null(Scalar("SELECT USER_LOGIN FROM users WHERE USER_LOGIN = 'temp'"));
            Assert.Equal("", Scalar("SELECT USER_PASSWORD FROM users WHERE USER_LOGIN = 'Operator'"));
        }

        [Fact]
        public void BuiltInLogins_Protected()
        {
            var f = new FUsers();
            f.Show();
            var g = Grid(f);
            foreach (var login in new[] { "Administrator", "Operator", "User" })
            {
                g.CurrentCell = g[0, Row(g, login)];
                // Each delete is refused, so all three logins are still in the grid afterwards.
                Click(f, "bindingNavigatorDeleteItem");
            }
            Assert.Equal(3, new[] { "Administrator", "Operator", "User" }.Count(l => g.Rows.Cast<DataGridViewRow>().Any(r => ((users)r.DataBoundItem).USER_LOGIN == l)));
            Assert.False(Edit(g, Row(g, "User"), 0, "x"));
            Assert.False(Edit(g, Row(g, "User"), 2, "Администратор"));
            Assert.False(Edit(g, Row(g, "Administrator"), 0, "x"));
            Assert.False(Edit(g, Row(g, "Administrator"), 2, "Пользователь"));
            Assert.True(Edit(g, Row(g, "Operator"), 2, "Пользователь"));
            Assert.False(Edit(g, Row(g, "Operator"), 1, "x"));    // role 2 now: its password is locked
            // Refresh drops Operator's role change, so role 1 remains for InvalidRole_Refused and
            // the other tests that share the database.
            Click(f, "bRefresh");
            f.Close();
            Assert.Equal(3, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM users WHERE USER_LOGIN IN ('Administrator', 'Operator', 'User')")));
        }

        [Fact]
        public void InvalidRole_Refused()
        {
            var f = new FUsers();
            f.Show();
            var g = Grid(f);
            int row = Row(g, "Operator");
            // Гость is not a role: EndEdit fails, and the bound row keeps role 1, shown as
            // Специалист.
            Assert.False(Edit(g, row, 2, "Гость"));
            Assert.Equal(1, ((users)g.Rows[row].DataBoundItem).USER_ROLE);
            Assert.Equal("Специалист", g[2, row].FormattedValue);
            f.Close();
        }
    }
}
