namespace PatientControl
{
    partial class FDevices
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
            this.dgvDevices = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInventNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPatient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLastData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bRefresh = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDevices
            // 
            this.dgvDevices.AllowUserToAddRows = false;
            this.dgvDevices.AllowUserToDeleteRows = false;
            this.dgvDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDevices.AutoGenerateColumns = false;
            this.dgvDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colInventNum,
            this.colCode,
            this.colPatient,
            this.colLastData,
            this.colCharge});
            this.dgvDevices.Location = new System.Drawing.Point(0, 0);
            this.dgvDevices.Name = "dgvDevices";
            this.dgvDevices.ReadOnly = true;
            this.dgvDevices.RowHeadersVisible = false;
            this.dgvDevices.Size = new System.Drawing.Size(704, 380);
            this.dgvDevices.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Термометр";
            this.colName.Name = "colName";
            this.colName.Width = 120;
            // 
            // colInventNum
            // 
            this.colInventNum.DataPropertyName = "INVENT_NUM";
            this.colInventNum.HeaderText = "Инв. номер";
            this.colInventNum.Name = "colInventNum";
            this.colInventNum.Width = 90;
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "code";
            this.colCode.HeaderText = "Код";
            this.colCode.Name = "colCode";
            this.colCode.Width = 80;
            // 
            // colPatient
            // 
            this.colPatient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPatient.DataPropertyName = "Patient";
            this.colPatient.HeaderText = "Пациент";
            this.colPatient.Name = "colPatient";
            // 
            // colLastData
            // 
            this.colLastData.DataPropertyName = "LastData";
            this.colLastData.DefaultCellStyle.Format = "g";
            this.colLastData.HeaderText = "Последние данные";
            this.colLastData.Name = "colLastData";
            this.colLastData.Width = 130;
            // 
            // colCharge
            // 
            this.colCharge.DataPropertyName = "Charge";
            this.colCharge.HeaderText = "Заряд, %";
            this.colCharge.Name = "colCharge";
            this.colCharge.Width = 70;
            // 
            // bRefresh
            // 
            this.bRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bRefresh.Location = new System.Drawing.Point(536, 388);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(75, 25);
            this.bRefresh.TabIndex = 1;
            this.bRefresh.Text = "Обновить";
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(617, 388);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 25);
            this.bOK.TabIndex = 2;
            this.bOK.Text = "ОК";
            // 
            // FDevices
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 421);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bRefresh);
            this.Controls.Add(this.dgvDevices);
            this.Name = "FDevices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Реестр термометров";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.DataGridView dgvDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInventNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPatient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCharge;
        private System.Windows.Forms.Button bRefresh;
        private System.Windows.Forms.Button bOK;
    }
}
