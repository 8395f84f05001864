namespace PatientControl
{
    partial class FSetParamDevice
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lDevice = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numPeriod = new System.Windows.Forms.NumericUpDown();
            this.numTemp = new System.Windows.Forms.NumericUpDown();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // lDevice
            // 
            this.lDevice.Location = new System.Drawing.Point(12, 9);
            this.lDevice.Name = "lDevice";
            this.lDevice.Size = new System.Drawing.Size(300, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 52);
            this.label1.Name = "label1";
            this.label1.Text = "Период передачи данных, мин.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.Text = "Температура тревоги, °C";
            // 
            // numPeriod
            // 
            this.numPeriod.Increment = new decimal(new int[] { 30, 0, 0, 0 });
            this.numPeriod.Location = new System.Drawing.Point(232, 50);
            this.numPeriod.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPeriod.Name = "numPeriod";
            this.numPeriod.Size = new System.Drawing.Size(80, 20);
            this.numPeriod.TabIndex = 0;
            this.numPeriod.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // numTemp
            // 
            this.numTemp.DecimalPlaces = 1;
            this.numTemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numTemp.Location = new System.Drawing.Point(232, 76);
            this.numTemp.Maximum = new decimal(new int[] { 40, 0, 0, 0 });
            this.numTemp.Minimum = new decimal(new int[] { 38, 0, 0, 0 });
            this.numTemp.Name = "numTemp";
            this.numTemp.Size = new System.Drawing.Size(80, 20);
            this.numTemp.TabIndex = 1;
            this.numTemp.Value = new decimal(new int[] { 38, 0, 0, 0 });
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(156, 110);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 25);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "Отправить";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(237, 110);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 25);
            this.bCancel.TabIndex = 3;
            this.bCancel.Text = "Отмена";
            // 
            // FSetParamDevice
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(324, 147);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.numTemp);
            this.Controls.Add(this.numPeriod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSetParamDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры термометра";
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.NumericUpDown numPeriod;
        internal System.Windows.Forms.NumericUpDown numTemp;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
