/*
 * Records a patient's reception: it either picks a registered person with no open reception or
 * creates and saves a new person, then adds an acc_patient row with the chosen start date and
 * submits it. The constructor fills the list and switches to the new-patient choice when the list
 * is empty. bOK_Click checks the patient again before writing, and on any failure shows a warning
 * and keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Приём пациента (нового или из реестра): строка приёма acc_patient (пациент, дата начала).
    /// </summary>
    partial class WizardReception : Form
    {
        readonly PatientExt _db;

        public WizardReception(PatientExt db)
        {
            InitializeComponent();
            _db = db;
            cbPatients.DisplayMember = "FullName";
            // Only persons whose PatientsReception is null are offered, sorted by full name.
            cbPatients.Items.AddRange(_db.QueryInTransaction<customers>().Where(c => c.IsPerson == true).ToList()
                .Where(c => c.PatientsReception() == null).OrderBy(c => c.FullName).ToArray());
            dtBegin.Value = DateTime.Now;
            if (cbPatients.Items.Count == 0)
                rbNew.Checked = true;
            // Called directly because, when rbNew stays unchecked, no CheckedChanged event fires
            // to set the Enabled states.
            rbNew_CheckedChanged(null, EventArgs.Empty);
        }

        void rbNew_CheckedChanged(object sender, EventArgs e)
        {
            cbPatients.Enabled = rbExisting.Checked;
            tbSurname.Enabled = tbName.Enabled = tbPatronymic.Enabled = tbCode.Enabled = rbNew.Checked;
        }

        /// <summary>
        /// Принимает пациента; уже принятый (открытый приём) повторно не принимается.
        /// </summary>
        internal void bOK_Click(object sender, EventArgs e)
        {
            customers cust;
            if (rbNew.Checked)
            {
                cust = new customers(_db) { IsPerson = true };
                var patient = new Patient(cust) { Surname = tbSurname.Text.Trim(), Name = tbName.Text.Trim(), Patronymic = tbPatronymic.Text.Trim(), Code = tbCode.Text.Trim() };
                if (!patient.Save(out string error))
                {
                    // Несохранённый пациент не должен попасть в базу со следующими изменениями.
                    _db.DropChanges();
                    MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
                cust = cbPatients.SelectedItem as customers;
            if (cust == null)
            {
                MessageBox.Show("Выберите пациента", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Checked again here, so neither a new patient nor a list entry that has since been
            // admitted gets a second open reception.
            if (cust.PatientsReception() != null)
            {
                MessageBox.Show("Пациент уже принят", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            new acc_patient(_db) { customer = cust, begin_date = dtBegin.Value }.Save();
            _db.SubmitChanges();
            MainForm.AddLog("Приём пациента: " + cust.FullName);
            // Setting DialogResult closes the modal dialog with OK; the failure paths above return
            // before this line, so the dialog stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
