/*
 * Drives the patient-management forms by calling their handlers directly and checks the rows left
 * in t001_forms: registry edits, new patients, admission, the address tree, placement in beds,
 * discharge with its call to the device API, and the history window. Db() creates the database
 * once but stores the session in MainForm._db on every call. Each test makes its own patients
 * under its own surnames, so the shared database does not mix their rows; message boxes are caught
 * with Shared.Message and their text checked through the function it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using PatientControl;
using PowerExt;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 jobs 6-10, 14, 15 (registry, new patient, admission, wards/beds, place, discharge, history) through the
    /// forms' own handlers on database t001_forms (init.sql, then XPO creates the rest).
    /// </summary>
    public class PatientFormsTests
    {
        static PatientExt db;

        static PatientExt Db()
        {
            if (db == null)
                db = Shared.PatientDb("t001_forms");
            // Set on every call, so MainForm._db is this session at the start of each test here
            // whatever was stored there before.
            MainForm._db = db;
            return db;
        }

        static customers Admitted(string surname)
        {
            var c = new customers(Db()) { IsPerson = true, Surname = surname, Name = "Иван" };
            new acc_patient(db) { customer = c, begin_date = DateTime.Now.AddHours(-1) };
            db.SubmitChanges();
            return c;
        }

        /// <summary>
        /// Open rows are those without end_date; QueryInTransaction also counts changes of this
        /// session not yet committed.
        /// </summary>
        static int OpenRows(customers c) => db.QueryInTransaction<acc_patient>().Count(p => p.customer == c && p.end_date == null);

        [Fact]
        public void Registry_EditSavedThroughPatientSave_EmptySurnameRefused()
        {
            var c = Admitted("Реестров");
            var f = new FPatients(Db());
            int row = f.list.FindIndex(p => p.Data == c);
            f.list[row].Surname = "Реестрова";
            // CellEndEdit on that row saves the edited Patient, checked by reading the column
            // straight from the database.
            f.dgvPatients_CellEndEdit(null, new DataGridViewCellEventArgs(0, row));
            Assert.Equal("Реестрова", db.ExecuteScalar($"SELECT Surname FROM customers WHERE CustomerID = {c.CustomerID}"));
            f.list[row].Surname = "";
            var msg = Shared.Message();
            f.dgvPatients_CellEndEdit(null, new DataGridViewCellEventArgs(0, row));
            Assert.Contains("Заполните все поля пациента", msg());
            // The refused empty surname must not reach the customers object, which keeps the last
            // saved surname.
            Assert.Equal("Реестрова", c.Surname);
        }

        [Fact]
        public void NewPatient_SavedOnOk_EmptySurnameKeepsFormAndCancelDropsIt()
        {
            var f = new FNewPatient(new Patient(new customers(Db()) { IsPerson = true }));
            f.tbName.Text = "Пётр";
            var msg = Shared.Message();
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Contains("Заполните все поля пациента", msg());
            // DialogResult None keeps the dialog open after the refusal.
            Assert.Equal(DialogResult.None, f.DialogResult);
            f.tbSurname.Text = "Новиков";
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal(1L, Convert.ToInt64(db.ExecuteScalar("SELECT COUNT(*) FROM customers WHERE Surname = 'Новиков' AND Name = 'Пётр'")));

            var error = new Patient(new customers(db) { IsPerson = true, Name = "Отказ" });
            var cancelled = new FNewPatient(error);
            // Shown and closed without OK: the later SubmitChanges must find nothing of that
            // customer to save, so closing has to drop the unsaved object.
            cancelled.Show();
            cancelled.Close();
            db.SubmitChanges();
            Assert.Equal(0L, Convert.ToInt64(db.ExecuteScalar("SELECT COUNT(*) FROM customers WHERE Name = 'Отказ'")));
        }

        [Fact]
        public void Reception_NewPatientAdmittedOnce()
        {
            var f = new WizardReception(Db());
            f.rbNew.Checked = true;
            f.tbSurname.Text = "Приёмов";
            f.tbName.Text = "Олег";
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            var c = db.QueryInTransaction<customers>().Single(x => x.Surname == "Приёмов");
            Assert.NotNull(c.PatientsReception());

            var again = new WizardReception(db);
            // The wizard leaves already admitted patients out of its list, so the test adds the
            // patient by hand to try a second admission.
            Assert.DoesNotContain(c, again.cbPatients.Items.Cast<customers>());
            again.rbExisting.Checked = true;
            again.cbPatients.Items.Add(c);
            again.cbPatients.SelectedItem = c;
            var msg = Shared.Message();
            again.bOK_Click(null, EventArgs.Empty);
            Assert.Contains("Пациент уже принят", msg());
            // The refusal shows the already-admitted message and the patient still has one open
            // row.
            Assert.Equal(1, OpenRows(c));
        }

        [Fact]
        public void Addresses_AddRenameDeleteCascades()
        {
            var f = new FAddresses(Db());
            var ward = f.AddAddress(null, "Палата А");
            var room = f.AddAddress(ward, "Комната 1");
            f.AddAddress(room, "Место 1");
            f.Rename(room, "Комната 2");
            Assert.Equal("Комната 2", db.ExecuteScalar("SELECT Name FROM acc_PostAdress WHERE Parent_Id = " + ((acc_PostAdress)ward.Tag).Id_PostAdress));
            // FullStringAddress joins the names from the top down with a spaced comma between them
            // and ends with a space.
            Assert.Equal("Палата А , Комната 2 , Место 1 ", ((acc_PostAdress)room.Nodes[0].Tag).FullStringAddress);
            f.DeleteAddress(ward);
            // Deleting the ward has to remove the room and the place under it too.
            Assert.Equal(0L, Convert.ToInt64(db.ExecuteScalar("SELECT COUNT(*) FROM acc_PostAdress WHERE Name IN ('Палата А', 'Комната 2', 'Место 1')")));
        }

        [Fact]
        public void SetPlace_MovesPatientToFreeBed_TakenBedRefused()
        {
            var ward = new acc_PostAdress(Db()) { Name = "Палата Б" };
            var bed1 = new acc_PostAdress(db) { Name = "Койка 1", Parent_Id = ward };
            var bed2 = new acc_PostAdress(db) { Name = "Койка 2", Parent_Id = ward };
            var first = Admitted("Первов");
            var second = Admitted("Второв");
            var f = new FSetPlace(db, first);
            f.cbPlaces.SelectedItem = bed1;
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, f.DialogResult);

            // With no patient given, the form takes the patient from cbPatients.
            f = new FSetPlace(db, null);
            f.cbPatients.SelectedItem = second;
            f.cbPlaces.SelectedItem = bed1;
            var msg = Shared.Message();
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Contains("Место занято", msg());
            // Bed 1 is taken by the first patient, so the second gets no place at all.
            Assert.Null(second.PatientsPlaces());

            f = new FSetPlace(db, first);
            f.cbPlaces.SelectedItem = bed2;
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Same(bed2, first.PatientsPlaces().address);
            // Moving keeps history: bed 1 has no current occupant, and the first patient's bed 1
            // row is closed with an end_date rather than deleted.
            Assert.Empty(bed1.PatientsPlaces());
            Assert.Equal(1, db.QueryInTransaction<acc_patient>().Count(p => p.customer == first && p.address == bed1 && p.end_date != null));
        }

        [Fact]
        public void Release_ClosesRowsAndFreesThermometer_HistoryShowsIt()
        {
            var c = Admitted("Выписной");
            var type = new Devices_Type(db) { TYPE_NAME = "Термометр", Type_Guid = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" };
            var dev = new devices(db) { DEVICE_ID = 910, DEVICE_NAME = "Т-910", DEVICE_DATA = "{\"properties\":{\"max_temp\":37.5,\"period_def\":3600},\"def_max_temp_offset\":0.4}" };
            var real = new acc_RealDevice(db) { Name = "Т-910", code = "910", INVENT_NUM = "0910", DeviceType = type, OriginalDev = dev };
            new acc_patient(db) { customer = c, address = new acc_PostAdress(db) { Name = "Койка В" }, begin_date = DateTime.Now.AddHours(-1) };
            new acc_patient(db) { customer = c, real_device = real, begin_date = DateTime.Now.AddHours(-1) };
            db.SubmitChanges();

            string posted = null;
            var api = new HttpListener();
            api.Prefixes.Add("http://127.0.0.1:18910/");
            api.Start();
            // Answers one request and keeps its path and body in posted for the assert below.
            api.BeginGetContext(r =>
            {
                var ctx = api.EndGetContext(r);
                posted = ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                ctx.Response.Close();
            }, null);
            // The API URL is pointed at the local listener and restored in finally, so later tests
            // keep the configured one.
            var url = MainForm.CurrentSettings.APISetting.Url;
            MainForm.CurrentSettings.APISetting.Url = "http://127.0.0.1:18910/";
            try
            {
                var f = new FReleasePatient(db, c);
                f.bOK_Click(null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            finally
            {
                MainForm.CurrentSettings.APISetting.Url = url;
                api.Close();
            }
            // The discharge posts to /api/rt/ plus the device ID, with timer 0 and the device's
            // max_temp of 37.5.
            Assert.Equal("/api/rt/910 {\"timer\":0,\"max_temp\":37.5}", posted);
            Assert.Equal(0, OpenRows(c));
            // DEVICE_DATA comes back as bytes; after discharge its def_max_temp_offset entry has
            // to be gone.
            Assert.DoesNotContain("def_max_temp_offset", Encoding.UTF8.GetString((byte[])db.ExecuteScalar("SELECT DEVICE_DATA FROM devices WHERE DEVICE_ID = 910")));

            var h = new PatientsAndTerms();
            h.Show();
            // For the discharged patient the history lists the thermometer as inventory number,
            // dash and name; with rbTerms the list turns around and names the patient.
            h.dgvList.CurrentCell = h.dgvList.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == c.FullName).Cells[0];
            Assert.NotNull(h.dgvList.CurrentRow.Cells[2].Value);
            Assert.Equal("0910 - Т-910", h.dgvHistory.Rows[0].Cells[0].Value);
            h.rbTerms.Checked = true;
            Assert.Equal(c.FullName, h.dgvHistory.Rows[0].Cells[0].Value);
            Assert.NotNull(h.dgvHistory.Rows[0].Cells[2].Value);
            h.Close();
        }
    }
}
