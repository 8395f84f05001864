/*
 * Runs the PowerExt storage, reference lists, device copies, addresses and helper forms against a
 * local MariaDB database named t004. The static constructor prepares the database and a temporary
 * INI file, then logs on once into St, which most tests share. Tests that open modal forms first
 * hand Shared.Answer a form predicate and an action that fills and clicks the form's controls;
 * only then do they call the method that opens the form. Rows created in the tests go through
 * St.StorageContext and are written by SubmitChanges.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MSSQLDrvDotNet;
using MySqlConnector;
using PowerExt;
using PowerExt.References;
using PowerExt.References.Forms;
using Xunit;

namespace Tests
{
    /// <summary>004 jobs through PowerExt's classes against the local MariaDB (database t004, made by init.sql and XPO's schema update).</summary>
    public class PowerExtTests
    {
        const string Settings = "Server=127.0.0.1;Port=3306;Database=t004;User ID=power;Password=power";
        const string MySqlClsid = "{CEE4DE54-7427-4354-BE5C-224B5CEC1AFD}";
        static readonly StorageNetExt St;

        /// <summary>
        /// Creates the database, then points DBInfo at the INI file and writes it, and only then
        /// connects, because Connect2DB reads its list of databases from that path. The second
        /// section uses another clsid so one theory case can hit a database that lacks the
        /// extension.
        /// </summary>
        static PowerExtTests()
        {
            Shared.CreateDb("t004");
            DBInfo.ini_file_path = Path.Combine(Path.GetTempPath(), "t004_DBInfo.ini");
            File.WriteAllText(DBInfo.ini_file_path,
                "[t004]\nid={11111111-0000-0000-0000-000000000004}\nclsid=" + MySqlClsid + "\nsettings=" + Settings + "\n" +
                "[чужая]\nid={22222222-0000-0000-0000-000000000004}\nclsid={00000000-0000-0000-0000-000000000001}\nsettings=" + Settings + "\n");
            string msg;
            St = StorageNetExt.Connect2DB(out msg, "{11111111-0000-0000-0000-000000000004}", "Administrator", false, "", Settings, silence: true);
        }

        /// <summary>Fills the editor that the list opens (FReference) and presses its ОК, as a user would.</summary>
        static void AnswerEditor(string code, string name, bool ok = true)
        {
            // The action only reaches forms that are FReference, so list forms opened by the same
            // call are left alone; ok picks which button is clicked.
            Shared.Answer(f => f is FReference, f =>
            {
                f.Controls["tbCode"].Text = code;
                f.Controls["tbName"].Text = name;
                ((Button)f.Controls[ok ? "bOk" : "bCancel"]).PerformClick();
            });
        }

        /// <summary>
        /// Each row gives a bad password, a missing database, an unreachable port, or a section
        /// with a foreign clsid; silence makes Connect2DB return null and put the text in msg.
        /// </summary>
        [Theory]
        [InlineData("{11111111-0000-0000-0000-000000000004}", "x", Settings, "Ошибка при подключении к базе данных! Некорректное имя пользователя или пароль.")]
        [InlineData("{11111111-0000-0000-0000-000000000004}", "", "Server=127.0.0.1;Port=3306;Database=t004_none;User ID=power;Password=power", "Ошибка при подключении к базе данных! Проверьте настройки, запущен ли сервер базы.")]
        [InlineData("{11111111-0000-0000-0000-000000000004}", "", "Server=127.0.0.1;Port=1;Database=t004;User ID=power;Password=power", "Ошибка при подключении к базе данных! \n Не найден сервер.")]
        [InlineData("{22222222-0000-0000-0000-000000000004}", "", Settings, "Выбранная база не поддерживает расширение.")]
        public void Connect2DB_SilentGivesTheErrorMessage(string id, string pass, string settings, string message)
        {
            string msg;
            Assert.Null(StorageNetExt.Connect2DB(out msg, id, "Administrator", false, pass, settings, silence: true));
            Assert.Equal(message, msg);
        }

        [Fact]
        public void Connect2DB_SilentLogsOnAndOpensTheContext()
        {
            string msg;
            Assert.NotNull(St);
            Assert.Equal("Administrator", St.User);
            Assert.Equal("t004", St.DBInfo.Name);
            // The context opened at logon points back to the same storage object.
            Assert.Same(St, St.StorageContext.Storage);
            Assert.Contains("lastLogin=Administrator", File.ReadAllText(DBInfo.ini_file_path));
            // An unknown id with exact set fails with an empty message; without exact it still
            // returns null.
            Assert.Null(StorageNetExt.Connect2DB(out msg, "{33333333-0000-0000-0000-000000000004}", exact: true, setting: Settings, silence: true));
            Assert.Equal("", msg);
            Assert.Null(StorageNetExt.Connect2DB(out msg, "{33333333-0000-0000-0000-000000000004}", setting: Settings, silence: true));
            using (var c = new MySqlConnection(Settings))
            {
                c.Open();
                new MySqlCommand("insert into versions (VER, VER_DATE) values (1.5, '2020-01-01'), (2.5, '2024-01-01')", c).ExecuteNonQuery();
            }
            // _CurrentVersion is private and is reached by reflection; 2.5 is both the higher VER
            // and the row with the later date.
            Assert.Equal(2.5f, typeof(StorageNetExt).GetMethod("_CurrentVersion", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(St, null));
            string path = DBInfo.ini_file_path;
            // With the path moved to a file that does not exist, no database records are read and
            // the matching message comes back; the path is then put back for the other tests.
            DBInfo.ini_file_path = path + ".none";
            Assert.Null(StorageNetExt.Connect2DB(out msg, silence: true, setting: Settings));
            Assert.Equal("Не получено ни одной записи о базах данных!", msg);
            DBInfo.ini_file_path = path;
        }

        [Fact]
        public void ReferenceList_AddGroupAddMoveRemove()
        {
            XPTable<property> list = St.Properties;
            // The answer is queued before AddGroup because AddGroup opens the FReference editor
            // and waits on it.
            AnswerEditor("10", "Группа");
            IReference group = list.AddGroup(0);
            AnswerEditor("11", "Частная");
            IReference item = list.Add(0);
            Assert.True(group.Is_Group && !item.Is_Group);
            // Other rows may sit at the top level, so only the two new names are kept; their order
            // must be group first.
            Assert.Equal(new[] { "Группа", "Частная" }, list.GetGroup(null).Select(r => r.Name).Where(n => n == "Группа" || n == "Частная"));

            // Moving the item into the group takes it off the top level and makes it the group's
            // only child.
            item.set_GroupId(group.Id);
            item.Update();
            Assert.Equal("Частная", list.GetGroup(group).Single().Name);
            Assert.DoesNotContain(list.GetGroup(null), r => r.Id == item.Id);

            list.Remove(item);
            // Cancelling the editor makes Add return null, so nothing is added.
            AnswerEditor("12", "Отменённая", false);
            Assert.Null(list.Add(group.Id));
            St.StorageContext.SubmitChanges();
            using (var c = new MySqlConnection(Settings))
            {
                c.Open();
                // After SubmitChanges only the group row is left, since the item was removed and
                // the cancelled entry never existed.
                Assert.Equal(1L, new MySqlCommand("select count(*) from property", c).ExecuteScalar());
                Assert.Equal("10", new MySqlCommand("select CODE from property where ISGROUP = 1 and NAME = 'Группа'", c).ExecuteScalar());
            }
        }

        [Fact]
        public void ReferenceList_IsParentAndFullNameFollowTheGroupChain()
        {
            var db = St.StorageContext;
            // The same chain check runs on four reference types.
            foreach (var make in new Func<IReference>[] { () => new okonh(db), () => new property(db), () => new customers(db), () => new Devices_Type(db) })
            {
                IReference a = make(), b = make(), c = make(), self = make();
                foreach (var r in new[] { a, b, c, self }) { r.Storage = St; r.Name = "Цепочка"; }
                // Submitting first gives each row the Id that the group links below use.
                db.SubmitChanges();
                // The chain is a → b → c; self names itself as its group, and IsParent must still
                // return false for it.
                b.set_GroupId(a.Id); c.set_GroupId(b.Id); self.set_GroupId(self.Id);
                Assert.True(a.IsParent(c) && a.IsParent(b) && b.IsParent(c));
                Assert.False(c.IsParent(a) || b.IsParent(a) || a.IsParent(self));
                // Children are deleted before their parents.
                foreach (var r in new[] { self, c, b, a }) db.Delete(r);
                db.SubmitChanges();
            }
            var street = new streets(db) { Name = "Кольцевая" };
            db.SubmitChanges();
            // A street that is its own group still gives just its own name as FullName.
            street.set_GroupId(street.Id);
            Assert.Equal("Кольцевая", street.FullName);
            db.Delete(street);
            db.SubmitChanges();
        }

        [Fact]
        public void ReferenceList_AncestorRowsCannotMoveAndEnterOnAnEmptyListDoesNothing()
        {
            var top = new okonh(St.StorageContext) { Name = "Раздел", Is_Group = true, Storage = St };
            St.StorageContext.SubmitChanges();
            // With the list opened inside the group top, the move-to-folder button is disabled.
            using (var f = new FRefList(St.okonh, top))
                Assert.False(((ToolStrip)f.Controls.Find("toolStrip1", true)[0]).Items["bMoveToFolder"].Enabled);
            using (var f = new FRefList(St.Streets))
                typeof(FRefList).GetMethod("listView_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void ReferenceList_ShowPicksAnEntryInSelectMode()
        {
            XPTable<okonh> list = St.okonh;
            var item = new okonh(St.StorageContext) { Code = "64", Name = "Связь", Storage = St };
            Assert.True(item.Save());
            // The answer finds the grid row whose Tag holds the saved item, makes it current and
            // clicks the select button.
            Shared.Answer(f => f is FRefList, f =>
            {
                var grid = (DataGridView)f.Controls.Find("listView", true)[0];
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((IReference)r.Tag).Id == item.Id).Cells[1];
                ((ToolStrip)f.Controls.Find("toolStrip2", true)[0]).Items["bSelect"].PerformClick();
            });
            // Passing true opens the list in select mode; OK and SelectedItem prove the chosen row
            // came back as the same object.
            Assert.Equal(DialogResult.OK, list.Show(null, true));
            Assert.Same(item, list.SelectedItem);
        }

        [Fact]
        public void CreateRealDevice_CopiesTheDeviceAndDevicesFindsItAgain()
        {
            var db = St.StorageContext;
            // The type GUID is lower case and the device clsid upper case; real.DeviceType being
            // this type shows the match ignores case.
            var type = new Devices_Type(db) { TYPE_NAME = "Термометр", Type_Guid = "{0341fd43-5fb0-44af-905a-bd736cf17f50}" };
            var dev = new devices(db) { DEVICE_ID = 77, DEVICE_NAME = "T-77", DEVICE_CLSID = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" };
            var adapter = new adapters(db) { devices = dev, ADAPTER_NAME = "Канал", ADAPTER_LOGICAL_ID = 1 };
            var param = new adapter_parameters(db) { ADAPTER = adapter, PARAMETER_NAME = "Температура", LOGICAL_ID = 1 };
            db.SubmitChanges();

            acc_RealDevice real = dev.CreateRealDevice();
            db.SubmitChanges();
            Assert.Same(type, real.DeviceType);
            Assert.Equal("T-77", real.Name);
            // The copy keeps a chain of adapters and parameters that leads back to the original
            // adapter_parameters row.
            Assert.Same(param, real.acc_ref_adapterss.Single().acc_ref_parameters.Single().adapter_parameters);
            Assert.Equal(new object[] { dev }, real.Devices());

            // With OriginalDev cleared, Devices() still finds the device and sets OriginalDev
            // again.
            real.OriginalDev = null;
            Assert.Equal(new object[] { dev }, real.Devices());
            Assert.Same(dev, real.OriginalDev);
            Assert.Same(real, db.qit_acc_RealDevice.Single(r => r.OriginalDev == dev));

            // Rows with missing links give a null adapter type, and a device type with no GUID
            // gives no devices.
            var bare = new acc_ref_adapters(db) { adapter = adapter };
            var noLink = new acc_ref_parameter(db);
            var noDevice = new acc_ref_parameter(db) { ref_adapters = bare };
            var devParam = new acc_Devices_Parameters(db) { acc_ref_parameter = noLink };
            var noGuid = new acc_RealDevice(db) { DeviceType = new Devices_Type(db) { TYPE_NAME = "Без GUID" } };
            Assert.Null(bare.AdapterType);
            Assert.Null(noLink.GetAdapterType() ?? noDevice.GetAdapterType() ?? devParam.GetAdapterType());
            Assert.Empty(noGuid.Devices());
            foreach (var o in new object[] { devParam, noDevice, noLink, bare, noGuid.DeviceType, noGuid })
                db.Delete(o);
        }

        [Fact]
        public void Addresses_FullStringChildrenAndHouseParts()
        {
            var db = St.StorageContext;
            acc_PostAdress root = null, a = null;
            // Levels run 3 to 7 from region down to flat.
            short level = 3;
            foreach (var part in new[] { "Область|обл", "Город|г", "Ленина|ул", "5|д", "12|кв" })
            {
                var p = part.Split('|');
                a = new acc_PostAdress(db) { Name = p[0], Parent_Id = a, LevelType_Id = new acc_LevelType(db) { Socr = p[1], LevelType = level++ } };
                root = root ?? a;
            }
            // The full string skips the top level: region is dropped, and each other part is
            // written as name then short form.
            Assert.Equal("Город г, Ленина ул, 5 д, 12 кв", a.FullStringAddress);
            // From the root, the child addresses come back in order down the chain.
            Assert.Equal(new[] { "Город", "Ленина", "5", "12" }, root.GetChildAddresses().Select(c => c.Name));
            var adr = new Adress(db, a);
            Assert.Equal("Ленина", adr.Street);
            Assert.Equal("Ленина, 5, 12", adr.ToString());
            // A trailing space in Home does not change equality or the hash code.
            var spaced = new Adress(db, a) { Home = "5 " };
            Assert.True(spaced.Equals(adr) && spaced.GetHashCode() == adr.GetHashCode());
            // A blank Home or Kvartira sorts before the filled address.
            Assert.Equal(-1, new Adress(db, a) { Home = " " }.CompareTo(adr));
            Assert.Equal(-1, new Adress(db, a) { Kvartira = " " }.CompareTo(adr));
        }

        [Fact]
        public void ConnectionHelper_MakesTheDefaultLayerOnTheSetting()
        {
            // The XPO provider prefix is added to the same MySQL settings.
            ConnectionHelper.ConnectionString = "XpoProvider=MySql;" + Settings;
            ConnectionHelper.Connect(DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists, true);
            Assert.Equal(0, new DevExpress.Xpo.XPQuery<users>(DevExpress.Xpo.Session.DefaultSession).Single(u => u.USER_LOGIN == "Administrator").USER_ROLE);
            // The default layer and session are cleared so later code does not inherit them.
            DevExpress.Xpo.XpoDefault.DataLayer = null;
            DevExpress.Xpo.XpoDefault.Session = null;
        }

        [Fact]
        public void ErrorMessage_ShowsTheExceptionText()
        {
            // The exception's message shows in the ErrorFull control.
            using (var f = new ErrorMessage(new InvalidOperationException("Сбой записи")))
                Assert.Equal("Сбой записи", f.Controls["ErrorFull"].Text);
        }
    }
}
