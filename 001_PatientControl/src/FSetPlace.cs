/*
 * Places an admitted patient on a free place. A place is an address that has no child addresses.
 * The constructor fills the patient list through FillPatients and the place list with those
 * addresses, sorted by full address. OK checks both selections and refuses an occupied place. It
 * then sets end_date on the patient's current placement row and saves a new acc_patient row that
 * begins at the same moment. SubmitChanges commits the two saves together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Размещение принятого пациента на свободное место: прежняя строка места закрывается, новая открывается.
    /// </summary>
    partial class FSetPlace : Form
    {
        readonly PatientExt _db;

        public FSetPlace(PatientExt db, customers customer)
        {
            InitializeComponent();
            _db = db;
            FillPatients(cbPatients, _db, customer);
            // Места — адреса без вложенных.
            cbPlaces.DisplayMember = "FullStringAddress";
            // ToList loads every address first, and the child-count filter then runs in memory.
            cbPlaces.Items.AddRange(_db.QueryInTransaction<acc_PostAdress>().ToList().Where(a => a.acc_PostAdressCollection.Count == 0)
                .OrderBy(a => a.FullStringAddress).ToArray());
        }

        /// <summary>
        /// Принятые пациенты в cb; заданный пациент выбран и не меняется (также FReleasePatient).
        /// </summary>
        internal static void FillPatients(ComboBox cb, PatientExt db, customers customer)
        {
            cb.DisplayMember = "FullName";
            // Only patients returned by PatientsReception are listed, sorted by FullName.
            cb.Items.AddRange(db.customers.PatientsReception().Select(p => p.customer).OrderBy(c => c.FullName).ToArray());
            if (customer != null)
            {
                // A given customer who is missing from the reception list is appended, so
                // SelectedItem can point at it.
                if (!cb.Items.Contains(customer))
                    cb.Items.Add(customer);
                cb.SelectedItem = customer;
                // Disabling the box fixes the chosen patient for this dialog.
                cb.Enabled = false;
            }
        }

        internal void bOK_Click(object sender, EventArgs e)
        {
            var cust = cbPatients.SelectedItem as customers;
            var place = cbPlaces.SelectedItem as acc_PostAdress;
            if (cust == null || place == null)
            {
                MessageBox.Show("Выберите пациента и место", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any placement row on the place counts as occupied, and nothing is changed.
            if (place.PatientsPlaces().Any())
            {
                MessageBox.Show("Место занято", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // One timestamp serves as the end of the old placement and the start of the new one,
            // so there is no gap between them.
            var now = DateTime.Now;
            var old = cust.PatientsPlaces();
            // A patient with no current placement gets only the new row.
            if (old != null)
            {
                old.end_date = now;
                old.Save();
            }
            new acc_patient(_db) { customer = cust, address = place, begin_date = now }.Save();
            _db.SubmitChanges();
            MainForm.AddLog($"Пациент {cust.FullName} размещён: {place.FullStringAddress}");
            DialogResult = DialogResult.OK;
        }
    }
}
