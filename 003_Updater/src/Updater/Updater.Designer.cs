namespace Updater
{
    partial class Updater
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Updater));
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ProgUpdate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.ProgPath = new System.Windows.Forms.TextBox();
            this.bVersion = new System.Windows.Forms.Button();
            this.bUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // logBox
            // 
            this.logBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logBox.BulletIndent = 4;
            this.logBox.Location = new System.Drawing.Point(3, 101);
            this.logBox.Name = "logBox";
            this.logBox.Size = new System.Drawing.Size(571, 173);
            this.logBox.TabIndex = 0;
            this.logBox.Text = "";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(90, 91);
            this.panel1.TabIndex = 1;
            // 
            // ProgUpdate
            // 
            this.ProgUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgUpdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProgUpdate.FormattingEnabled = true;
            this.ProgUpdate.Items.AddRange(new object[] {
            "Администратор 2.0",
            "DevicesConfig",
            "Вектор API сервер",
            "ПО “Экспресс-Аларм”"});
            this.ProgUpdate.Location = new System.Drawing.Point(243, 4);
            this.ProgUpdate.Name = "ProgUpdate";
            this.ProgUpdate.Size = new System.Drawing.Size(331, 21);
            this.ProgUpdate.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Обновляемая программа";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(99, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Путь к программе";
            // 
            // ProgPath
            // 
            this.ProgPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgPath.Location = new System.Drawing.Point(243, 31);
            this.ProgPath.Name = "ProgPath";
            this.ProgPath.Size = new System.Drawing.Size(331, 20);
            this.ProgPath.TabIndex = 5;
            // 
            // bVersion
            // 
            this.bVersion.Location = new System.Drawing.Point(102, 62);
            this.bVersion.Name = "bVersion";
            this.bVersion.Size = new System.Drawing.Size(134, 23);
            this.bVersion.TabIndex = 6;
            this.bVersion.Text = "Получить версию";
            this.bVersion.UseVisualStyleBackColor = true;
            this.bVersion.Click += new System.EventHandler(this.bVersion_Click);
            // 
            // bUpdate
            // 
            this.bUpdate.Enabled = false;
            this.bUpdate.Location = new System.Drawing.Point(243, 62);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(134, 23);
            this.bUpdate.TabIndex = 7;
            this.bUpdate.Text = "Начать обновление";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // Updater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 279);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.bVersion);
            this.Controls.Add(this.ProgPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ProgUpdate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.logBox);
            this.Name = "Updater";
            this.Text = "Утилита обновления";
            this.Load += new System.EventHandler(this.Updater_Load);
            this.Shown += new System.EventHandler(this.Updater_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox logBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox ProgUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ProgPath;
        private System.Windows.Forms.Button bVersion;
        private System.Windows.Forms.Button bUpdate;
    }
}
