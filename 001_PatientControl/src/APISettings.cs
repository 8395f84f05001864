/*
 * Dialog for the thermometer API server address in the passed APISetting. OK writes the normalized
 * URI into that object and saves program settings; Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// Адрес сервера API термометров; сохраняется вместе с настройками программы.
    /// </summary>
    public partial class APISettings : Form
    {
        readonly APISetting setting;

        public APISettings(APISetting setting)
        {
            InitializeComponent();
            this.setting = setting;
            tbUrl.Text = setting.Url;
        }

        internal void bOK_Click(object sender, EventArgs e)
        {
            // Trimmed text must parse as an absolute URI; otherwise a warning shows and the dialog
            // stays open.
            if (!Uri.TryCreate(tbUrl.Text.Trim(), UriKind.Absolute, out Uri uri))
            {
                MessageBox.Show("Неверный адрес сервера", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            setting.Url = uri.ToString();
            MainForm.SaveSettings();
            DialogResult = DialogResult.OK;
        }
    }
}
