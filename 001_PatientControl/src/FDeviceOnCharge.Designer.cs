namespace PatientControl
{
    partial class FDeviceOnCharge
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
            this.components = new System.ComponentModel.Container();
            this.lDevice = new System.Windows.Forms.Label();
            this.lCharge = new System.Windows.Forms.Label();
            this.progressCharge = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lDevice
            // 
            this.lDevice.AutoSize = true;
            this.lDevice.Location = new System.Drawing.Point(12, 12);
            this.lDevice.Name = "lDevice";
            // 
            // lCharge
            // 
            this.lCharge.AutoSize = true;
            this.lCharge.Location = new System.Drawing.Point(12, 36);
            this.lCharge.Name = "lCharge";
            this.lCharge.Text = "Заряд: не определён";
            // 
            // progressCharge
            // 
            this.progressCharge.Location = new System.Drawing.Point(12, 60);
            this.progressCharge.Name = "progressCharge";
            this.progressCharge.Size = new System.Drawing.Size(276, 20);
            // 
            // timer
            // 
            this.timer.Interval = 10000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FDeviceOnCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 94);
            this.Controls.Add(this.progressCharge);
            this.Controls.Add(this.lCharge);
            this.Controls.Add(this.lDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FDeviceOnCharge";
            this.Text = "Термометр на зарядке";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lDevice;
        internal System.Windows.Forms.Label lCharge;
        internal System.Windows.Forms.ProgressBar progressCharge;
        public System.Windows.Forms.Timer timer;
    }
}
