/*
 * Shows the about dialog, with the version label filled from the executing assembly's version when
 * the form is built.
 */
using System.Reflection;
using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// О программе: название, версия, назначение.
    /// </summary>
    partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            labelVersion.Text = "Версия " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
