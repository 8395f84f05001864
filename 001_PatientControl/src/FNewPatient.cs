/*
 * Edit dialog for a patient's name parts and code. The fields load from the patient, and OK trims
 * them, writes them back and saves. If Save fails, a warning is shown and the dialog stays open;
 * any close without OK drops the session's pending changes.
 */
using System;
using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// Данные пациента: фамилия, имя, отчество, код. ОК сохраняет через Patient.Save.
    /// </summary>
    partial class FNewPatient : Form
    {
        readonly Patient patient;

        public FNewPatient(Patient patient)
        {
            InitializeComponent();
            this.patient = patient;
            tbSurname.Text = patient.Surname;
            tbName.Text = patient.Name;
            tbPatronymic.Text = patient.Patronymic;
            tbCode.Text = patient.Code;
            // Без ОК изменения пациента (и сам новый пациент) отбрасываются, как в FSetDevice.
            FormClosing += (s, e) => { if (DialogResult != DialogResult.OK) ((PatientExt)((PowerExt.customers)patient.Data).Session).DropChanges(); };
        }

        internal void bOK_Click(object sender, EventArgs e)
        {
            // Trimmed values are assigned before Save, so Save sees them without surrounding
            // spaces.
            patient.Surname = tbSurname.Text.Trim();
            patient.Name = tbName.Text.Trim();
            patient.Patronymic = tbPatronymic.Text.Trim();
            patient.Code = tbCode.Text.Trim();
            if (!patient.Save(out string error))
            {
                MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MainForm.AddLog("Новый пациент: " + patient.DataString);
            // Setting DialogResult closes the modal dialog, and OK keeps the FormClosing handler
            // from dropping the saved changes.
            DialogResult = DialogResult.OK;
        }
    }
}
