// Stand-in for the driver library's log-on dialog: its designer part.
namespace MSSQLDrvDotNet
{
    partial class LoginF
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lDB;
        private System.Windows.Forms.ComboBox cbDB;
        private System.Windows.Forms.Label lUser;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lPass;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lDB = new System.Windows.Forms.Label();
            this.cbDB = new System.Windows.Forms.ComboBox();
            this.lUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lPass = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lDB
            // 
            this.lDB.AutoSize = true;
            this.lDB.Location = new System.Drawing.Point(12, 15);
            this.lDB.Name = "lDB";
            this.lDB.Text = "База данных:";
            // 
            // cbDB
            // 
            this.cbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDB.Location = new System.Drawing.Point(110, 12);
            this.cbDB.Name = "cbDB";
            this.cbDB.Size = new System.Drawing.Size(200, 21);
            this.cbDB.TabIndex = 0;
            this.cbDB.SelectedIndexChanged += new System.EventHandler(this.cbDB_SelectedIndexChanged);
            // 
            // lUser
            // 
            this.lUser.AutoSize = true;
            this.lUser.Location = new System.Drawing.Point(12, 45);
            this.lUser.Name = "lUser";
            this.lUser.Text = "Пользователь:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(110, 42);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(200, 20);
            this.tbUser.TabIndex = 1;
            // 
            // lPass
            // 
            this.lPass.AutoSize = true;
            this.lPass.Location = new System.Drawing.Point(12, 75);
            this.lPass.Name = "lPass";
            this.lPass.Text = "Пароль:";
            // 
            // tbPass
            // 
            this.tbPass.Location = new System.Drawing.Point(110, 72);
            this.tbPass.Name = "tbPass";
            this.tbPass.PasswordChar = '*';
            this.tbPass.Size = new System.Drawing.Size(200, 20);
            this.tbPass.TabIndex = 2;
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(154, 105);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "Вход";
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(235, 105);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Отмена";
            // 
            // LoginF
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(324, 140);
            this.Controls.Add(this.lDB);
            this.Controls.Add(this.cbDB);
            this.Controls.Add(this.lUser);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.lPass);
            this.Controls.Add(this.tbPass);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Вход в базу данных";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
