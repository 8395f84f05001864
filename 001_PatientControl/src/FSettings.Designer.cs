namespace PatientControl
{
    partial class FSettings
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numMaxTemp = new System.Windows.Forms.NumericUpDown();
            this.numOffset = new System.Windows.Forms.NumericUpDown();
            this.numMaxBattery = new System.Windows.Forms.NumericUpDown();
            this.dgvColors = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBattery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColors)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Text = "Температура тревоги, °C";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Поправка температуры, °C";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Text = "Напряжение полной батареи, В";
            // 
            // numMaxTemp
            // 
            this.numMaxTemp.DecimalPlaces = 1;
            this.numMaxTemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMaxTemp.Location = new System.Drawing.Point(210, 12);
            this.numMaxTemp.Maximum = new decimal(new int[] { 43, 0, 0, 0 });
            this.numMaxTemp.Minimum = new decimal(new int[] { 35, 0, 0, 0 });
            this.numMaxTemp.Name = "numMaxTemp";
            this.numMaxTemp.Size = new System.Drawing.Size(70, 20);
            this.numMaxTemp.TabIndex = 0;
            this.numMaxTemp.Value = new decimal(new int[] { 38, 0, 0, 0 });
            // 
            // numOffset
            // 
            this.numOffset.DecimalPlaces = 1;
            this.numOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numOffset.Location = new System.Drawing.Point(210, 38);
            this.numOffset.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numOffset.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numOffset.Name = "numOffset";
            this.numOffset.Size = new System.Drawing.Size(70, 20);
            this.numOffset.TabIndex = 1;
            // 
            // numMaxBattery
            // 
            this.numMaxBattery.DecimalPlaces = 2;
            this.numMaxBattery.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numMaxBattery.Location = new System.Drawing.Point(210, 64);
            this.numMaxBattery.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numMaxBattery.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMaxBattery.Name = "numMaxBattery";
            this.numMaxBattery.Size = new System.Drawing.Size(70, 20);
            this.numMaxBattery.TabIndex = 2;
            this.numMaxBattery.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // dgvColors
            // 
            this.dgvColors.AllowUserToAddRows = false;
            this.dgvColors.AllowUserToDeleteRows = false;
            this.dgvColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colColor});
            this.dgvColors.Location = new System.Drawing.Point(12, 94);
            this.dgvColors.Name = "dgvColors";
            this.dgvColors.ReadOnly = true;
            this.dgvColors.RowHeadersVisible = false;
            this.dgvColors.Size = new System.Drawing.Size(268, 168);
            this.dgvColors.TabIndex = 3;
            this.dgvColors.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvColors_CellDoubleClick);
            this.dgvColors.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvColors_CellFormatting);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Состояние";
            this.colName.Name = "colName";
            this.colName.Width = 160;
            // 
            // colColor
            // 
            this.colColor.DataPropertyName = "Color";
            this.colColor.HeaderText = "Цвет (двойной щелчок)";
            this.colColor.Name = "colColor";
            this.colColor.Width = 105;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(124, 272);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 25);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "ОК";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(205, 272);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 25);
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "Отмена";
            // 
            // FSettings
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(292, 309);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dgvColors);
            this.Controls.Add(this.numMaxBattery);
            this.Controls.Add(this.numOffset);
            this.Controls.Add(this.numMaxTemp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            ((System.ComponentModel.ISupportInitialize)(this.numMaxTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBattery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.NumericUpDown numMaxTemp;
        internal System.Windows.Forms.NumericUpDown numOffset;
        internal System.Windows.Forms.NumericUpDown numMaxBattery;
        private System.Windows.Forms.DataGridView dgvColors;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colColor;
        internal System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
