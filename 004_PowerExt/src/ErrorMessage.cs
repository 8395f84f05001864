/*
 * Error dialog that shows an exception's Message in a read-only multiline box; its button returns
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace PowerExt
{
    public partial class ErrorMessage : Form
    {
        Exception error;

        public ErrorMessage(Exception e)
        {
            this.InitializeComponent();
           
            error = e;
            ErrorFull.Text = error.Message;
        }
    }
}
