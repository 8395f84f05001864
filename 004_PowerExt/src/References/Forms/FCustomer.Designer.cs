namespace PowerExt.References.Forms
{
    partial class FCustomer
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        private void InitializeComponent()
        {
            this.lCode = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.cbPerson = new System.Windows.Forms.CheckBox();
            this.lSurname = new System.Windows.Forms.Label();
            this.tbSurname = new System.Windows.Forms.TextBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lPatronymic = new System.Windows.Forms.Label();
            this.tbPatronymic = new System.Windows.Forms.TextBox();
            this.lINN = new System.Windows.Forms.Label();
            this.tbINN = new System.Windows.Forms.TextBox();
            this.lOkonh = new System.Windows.Forms.Label();
            this.tbOkonh = new System.Windows.Forms.TextBox();
            this.bOkonh = new System.Windows.Forms.Button();
            this.lProperty = new System.Windows.Forms.Label();
            this.tbProperty = new System.Windows.Forms.TextBox();
            this.bProperty = new System.Windows.Forms.Button();
            this.lContacts = new System.Windows.Forms.Label();
            this.tbContacts = new System.Windows.Forms.TextBox();
            this.lContract = new System.Windows.Forms.Label();
            this.tbContract = new System.Windows.Forms.TextBox();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lCode
            // 
            this.lCode.AutoSize = true;
            this.lCode.Location = new System.Drawing.Point(12, 15);
            this.lCode.Name = "lCode";
            this.lCode.TabIndex = 0;
            this.lCode.Text = "Код:";
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(165, 12);
            this.tbCode.MaxLength = 255;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(120, 20);
            this.tbCode.TabIndex = 1;
            // 
            // cbPerson
            // 
            this.cbPerson.AutoSize = true;
            this.cbPerson.Location = new System.Drawing.Point(300, 14);
            this.cbPerson.Name = "cbPerson";
            this.cbPerson.TabIndex = 2;
            this.cbPerson.Text = "Физическое лицо";
            this.cbPerson.UseVisualStyleBackColor = true;
            this.cbPerson.CheckedChanged += new System.EventHandler(this.cbPerson_CheckedChanged);
            // 
            // lSurname
            // 
            this.lSurname.AutoSize = true;
            this.lSurname.Location = new System.Drawing.Point(12, 41);
            this.lSurname.Name = "lSurname";
            this.lSurname.TabIndex = 3;
            this.lSurname.Text = "Фамилия:";
            // 
            // tbSurname
            // 
            this.tbSurname.Location = new System.Drawing.Point(165, 38);
            this.tbSurname.Name = "tbSurname";
            this.tbSurname.Size = new System.Drawing.Size(250, 20);
            this.tbSurname.TabIndex = 4;
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(12, 67);
            this.lName.Name = "lName";
            this.lName.TabIndex = 5;
            this.lName.Text = "Имя / наименование:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(165, 64);
            this.tbName.MaxLength = 255;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(250, 20);
            this.tbName.TabIndex = 6;
            // 
            // lPatronymic
            // 
            this.lPatronymic.AutoSize = true;
            this.lPatronymic.Location = new System.Drawing.Point(12, 93);
            this.lPatronymic.Name = "lPatronymic";
            this.lPatronymic.TabIndex = 7;
            this.lPatronymic.Text = "Отчество:";
            // 
            // tbPatronymic
            // 
            this.tbPatronymic.Location = new System.Drawing.Point(165, 90);
            this.tbPatronymic.Name = "tbPatronymic";
            this.tbPatronymic.Size = new System.Drawing.Size(250, 20);
            this.tbPatronymic.TabIndex = 8;
            // 
            // lINN
            // 
            this.lINN.AutoSize = true;
            this.lINN.Location = new System.Drawing.Point(12, 119);
            this.lINN.Name = "lINN";
            this.lINN.TabIndex = 9;
            this.lINN.Text = "ИНН:";
            // 
            // tbINN
            // 
            this.tbINN.Location = new System.Drawing.Point(165, 116);
            this.tbINN.MaxLength = 14;
            this.tbINN.Name = "tbINN";
            this.tbINN.Size = new System.Drawing.Size(120, 20);
            this.tbINN.TabIndex = 10;
            // 
            // lOkonh
            // 
            this.lOkonh.AutoSize = true;
            this.lOkonh.Location = new System.Drawing.Point(12, 145);
            this.lOkonh.Name = "lOkonh";
            this.lOkonh.TabIndex = 11;
            this.lOkonh.Text = "ОКОНХ:";
            // 
            // tbOkonh
            // 
            this.tbOkonh.Location = new System.Drawing.Point(165, 142);
            this.tbOkonh.ReadOnly = true;
            this.tbOkonh.Name = "tbOkonh";
            this.tbOkonh.Size = new System.Drawing.Size(220, 20);
            this.tbOkonh.TabIndex = 12;
            // 
            // bOkonh
            // 
            this.bOkonh.Location = new System.Drawing.Point(390, 141);
            this.bOkonh.Name = "bOkonh";
            this.bOkonh.Size = new System.Drawing.Size(25, 23);
            this.bOkonh.TabIndex = 13;
            this.bOkonh.Text = "...";
            this.bOkonh.UseVisualStyleBackColor = true;
            this.bOkonh.Click += new System.EventHandler(this.bOkonh_Click);
            // 
            // lProperty
            // 
            this.lProperty.AutoSize = true;
            this.lProperty.Location = new System.Drawing.Point(12, 171);
            this.lProperty.Name = "lProperty";
            this.lProperty.TabIndex = 14;
            this.lProperty.Text = "Форма собственности:";
            // 
            // tbProperty
            // 
            this.tbProperty.Location = new System.Drawing.Point(165, 168);
            this.tbProperty.ReadOnly = true;
            this.tbProperty.Name = "tbProperty";
            this.tbProperty.Size = new System.Drawing.Size(220, 20);
            this.tbProperty.TabIndex = 15;
            // 
            // bProperty
            // 
            this.bProperty.Location = new System.Drawing.Point(390, 167);
            this.bProperty.Name = "bProperty";
            this.bProperty.Size = new System.Drawing.Size(25, 23);
            this.bProperty.TabIndex = 16;
            this.bProperty.Text = "...";
            this.bProperty.UseVisualStyleBackColor = true;
            this.bProperty.Click += new System.EventHandler(this.bProperty_Click);
            // 
            // lContacts
            // 
            this.lContacts.AutoSize = true;
            this.lContacts.Location = new System.Drawing.Point(12, 197);
            this.lContacts.Name = "lContacts";
            this.lContacts.TabIndex = 17;
            this.lContacts.Text = "Контакты:";
            // 
            // tbContacts
            // 
            this.tbContacts.Location = new System.Drawing.Point(165, 194);
            this.tbContacts.Name = "tbContacts";
            this.tbContacts.Size = new System.Drawing.Size(250, 20);
            this.tbContacts.TabIndex = 18;
            // 
            // lContract
            // 
            this.lContract.AutoSize = true;
            this.lContract.Location = new System.Drawing.Point(12, 223);
            this.lContract.Name = "lContract";
            this.lContract.TabIndex = 19;
            this.lContract.Text = "Номер договора:";
            // 
            // tbContract
            // 
            this.tbContract.Location = new System.Drawing.Point(165, 220);
            this.tbContract.Name = "tbContract";
            this.tbContract.Size = new System.Drawing.Size(250, 20);
            this.tbContract.TabIndex = 20;
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(259, 254);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 21;
            this.bOk.Text = "ОК";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(340, 254);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 22;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // FCustomer
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(427, 289);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.tbContract);
            this.Controls.Add(this.lContract);
            this.Controls.Add(this.tbContacts);
            this.Controls.Add(this.lContacts);
            this.Controls.Add(this.bProperty);
            this.Controls.Add(this.tbProperty);
            this.Controls.Add(this.lProperty);
            this.Controls.Add(this.bOkonh);
            this.Controls.Add(this.tbOkonh);
            this.Controls.Add(this.lOkonh);
            this.Controls.Add(this.tbINN);
            this.Controls.Add(this.lINN);
            this.Controls.Add(this.tbPatronymic);
            this.Controls.Add(this.lPatronymic);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbSurname);
            this.Controls.Add(this.lSurname);
            this.Controls.Add(this.cbPerson);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.lCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Заказчик";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lCode;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.CheckBox cbPerson;
        private System.Windows.Forms.Label lSurname;
        private System.Windows.Forms.TextBox tbSurname;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lPatronymic;
        private System.Windows.Forms.TextBox tbPatronymic;
        private System.Windows.Forms.Label lINN;
        private System.Windows.Forms.TextBox tbINN;
        private System.Windows.Forms.Label lOkonh;
        private System.Windows.Forms.TextBox tbOkonh;
        private System.Windows.Forms.Button bOkonh;
        private System.Windows.Forms.Label lProperty;
        private System.Windows.Forms.TextBox tbProperty;
        private System.Windows.Forms.Button bProperty;
        private System.Windows.Forms.Label lContacts;
        private System.Windows.Forms.TextBox tbContacts;
        private System.Windows.Forms.Label lContract;
        private System.Windows.Forms.TextBox tbContract;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
    }
}
