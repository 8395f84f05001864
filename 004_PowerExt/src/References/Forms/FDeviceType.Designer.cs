namespace PowerExt.References.Forms
{
    partial class FDeviceType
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
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lGuid = new System.Windows.Forms.Label();
            this.tbGuid = new System.Windows.Forms.TextBox();
            this.lMaxMeasure = new System.Windows.Forms.Label();
            this.tbMaxMeasure = new System.Windows.Forms.TextBox();
            this.lMaxVal = new System.Windows.Forms.Label();
            this.tbMaxVal = new System.Windows.Forms.TextBox();
            this.cbRegistrar = new System.Windows.Forms.CheckBox();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(12, 15);
            this.lName.Name = "lName";
            this.lName.TabIndex = 0;
            this.lName.Text = "Наименование:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(165, 12);
            this.tbName.MaxLength = 200;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(250, 20);
            this.tbName.TabIndex = 1;
            // 
            // lGuid
            // 
            this.lGuid.AutoSize = true;
            this.lGuid.Location = new System.Drawing.Point(12, 41);
            this.lGuid.Name = "lGuid";
            this.lGuid.TabIndex = 2;
            this.lGuid.Text = "Идентификатор типа (GUID):";
            // 
            // tbGuid
            // 
            this.tbGuid.Location = new System.Drawing.Point(165, 38);
            this.tbGuid.MaxLength = 40;
            this.tbGuid.Name = "tbGuid";
            this.tbGuid.Size = new System.Drawing.Size(250, 20);
            this.tbGuid.TabIndex = 3;
            // 
            // lMaxMeasure
            // 
            this.lMaxMeasure.AutoSize = true;
            this.lMaxMeasure.Location = new System.Drawing.Point(12, 67);
            this.lMaxMeasure.Name = "lMaxMeasure";
            this.lMaxMeasure.TabIndex = 4;
            this.lMaxMeasure.Text = "Макс. значение измерения:";
            // 
            // tbMaxMeasure
            // 
            this.tbMaxMeasure.Location = new System.Drawing.Point(165, 64);
            this.tbMaxMeasure.Name = "tbMaxMeasure";
            this.tbMaxMeasure.Size = new System.Drawing.Size(80, 20);
            this.tbMaxMeasure.TabIndex = 5;
            // 
            // lMaxVal
            // 
            this.lMaxVal.AutoSize = true;
            this.lMaxVal.Location = new System.Drawing.Point(12, 93);
            this.lMaxVal.Name = "lMaxVal";
            this.lMaxVal.TabIndex = 6;
            this.lMaxVal.Text = "Макс. значение:";
            // 
            // tbMaxVal
            // 
            this.tbMaxVal.Location = new System.Drawing.Point(165, 90);
            this.tbMaxVal.Name = "tbMaxVal";
            this.tbMaxVal.Size = new System.Drawing.Size(80, 20);
            this.tbMaxVal.TabIndex = 7;
            // 
            // cbRegistrar
            // 
            this.cbRegistrar.AutoSize = true;
            this.cbRegistrar.Location = new System.Drawing.Point(165, 116);
            this.cbRegistrar.Name = "cbRegistrar";
            this.cbRegistrar.TabIndex = 8;
            this.cbRegistrar.Text = "Регистратор";
            this.cbRegistrar.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(259, 146);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 9;
            this.bOk.Text = "ОК";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(340, 146);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 10;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // FDeviceType
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(427, 181);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.cbRegistrar);
            this.Controls.Add(this.tbMaxVal);
            this.Controls.Add(this.lMaxVal);
            this.Controls.Add(this.tbMaxMeasure);
            this.Controls.Add(this.lMaxMeasure);
            this.Controls.Add(this.tbGuid);
            this.Controls.Add(this.lGuid);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FDeviceType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Тип устройства";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lGuid;
        private System.Windows.Forms.TextBox tbGuid;
        private System.Windows.Forms.Label lMaxMeasure;
        private System.Windows.Forms.TextBox tbMaxMeasure;
        private System.Windows.Forms.Label lMaxVal;
        private System.Windows.Forms.TextBox tbMaxVal;
        private System.Windows.Forms.CheckBox cbRegistrar;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCancel;
    }
}
