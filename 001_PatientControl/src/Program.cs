using System;
using System.Windows.Forms;

namespace PatientControl
{
    static class Program
    {
        /// <summary>
        /// Вход в базу и главное окно; отмена входа завершает программу.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new MainForm();
            if (form.Start())
                Application.Run(form);
        }
    }
}
