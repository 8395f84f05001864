using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// Запрос пароля.
    /// </summary>
    public partial class FPassword : Form
    {
        /// <param name="caption">Текст приглашения; null — "Введите пароль".</param>
        public FPassword(string caption)
        {
            InitializeComponent();
            if (caption != null)
                lCaption.Text = caption;
        }

        public string Password => tbPassword.Text;
    }
}
