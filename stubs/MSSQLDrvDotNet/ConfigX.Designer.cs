// Stand-in for the driver library's settings control: its designer part.
namespace MSSQLDrvDotNet
{
    partial class ConfigX
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lServer;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label lPort;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label lDatabase;
        private System.Windows.Forms.TextBox tbDatabase;
        private System.Windows.Forms.Label lUser;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lPass;
        private System.Windows.Forms.TextBox tbPass;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lServer = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.lPort = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.lDatabase = new System.Windows.Forms.Label();
            this.tbDatabase = new System.Windows.Forms.TextBox();
            this.lUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lPass = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lServer
            // 
            this.lServer.AutoSize = true;
            this.lServer.Location = new System.Drawing.Point(8, 11);
            this.lServer.Name = "lServer";
            this.lServer.Text = "Сервер:";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(110, 8);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(180, 20);
            this.tbServer.TabIndex = 0;
            // 
            // lPort
            // 
            this.lPort.AutoSize = true;
            this.lPort.Location = new System.Drawing.Point(8, 37);
            this.lPort.Name = "lPort";
            this.lPort.Text = "Порт:";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(110, 34);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(60, 20);
            this.tbPort.TabIndex = 1;
            // 
            // lDatabase
            // 
            this.lDatabase.AutoSize = true;
            this.lDatabase.Location = new System.Drawing.Point(8, 63);
            this.lDatabase.Name = "lDatabase";
            this.lDatabase.Text = "База данных:";
            // 
            // tbDatabase
            // 
            this.tbDatabase.Location = new System.Drawing.Point(110, 60);
            this.tbDatabase.Name = "tbDatabase";
            this.tbDatabase.Size = new System.Drawing.Size(180, 20);
            this.tbDatabase.TabIndex = 2;
            // 
            // lUser
            // 
            this.lUser.AutoSize = true;
            this.lUser.Location = new System.Drawing.Point(8, 89);
            this.lUser.Name = "lUser";
            this.lUser.Text = "Пользователь:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(110, 86);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(180, 20);
            this.tbUser.TabIndex = 3;
            // 
            // lPass
            // 
            this.lPass.AutoSize = true;
            this.lPass.Location = new System.Drawing.Point(8, 115);
            this.lPass.Name = "lPass";
            this.lPass.Text = "Пароль:";
            // 
            // tbPass
            // 
            this.tbPass.Location = new System.Drawing.Point(110, 112);
            this.tbPass.Name = "tbPass";
            this.tbPass.PasswordChar = '*';
            this.tbPass.Size = new System.Drawing.Size(180, 20);
            this.tbPass.TabIndex = 4;
            // 
            // ConfigX
            // 
            this.Controls.Add(this.lServer);
            this.Controls.Add(this.tbServer);
            this.Controls.Add(this.lPort);
            this.Controls.Add(this.tbPort);
            this.Controls.Add(this.lDatabase);
            this.Controls.Add(this.tbDatabase);
            this.Controls.Add(this.lUser);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.lPass);
            this.Controls.Add(this.tbPass);
            this.Name = "ConfigX";
            this.Size = new System.Drawing.Size(300, 142);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
