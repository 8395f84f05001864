namespace PowerExtExample
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bStreets = new System.Windows.Forms.Button();
            this.bOkonh = new System.Windows.Forms.Button();
            this.bProperties = new System.Windows.Forms.Button();
            this.bCustomers = new System.Windows.Forms.Button();
            this.bDeviceTypes = new System.Windows.Forms.Button();
            this.bSelect = new System.Windows.Forms.Button();
            this.lSelected = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bStreets
            // 
            this.bStreets.Location = new System.Drawing.Point(12, 12);
            this.bStreets.Name = "bStreets";
            this.bStreets.Size = new System.Drawing.Size(200, 23);
            this.bStreets.TabIndex = 0;
            this.bStreets.Text = "Улицы";
            this.bStreets.UseVisualStyleBackColor = true;
            this.bStreets.Click += new System.EventHandler(this.bStreets_Click);
            // 
            // bOkonh
            // 
            this.bOkonh.Location = new System.Drawing.Point(12, 41);
            this.bOkonh.Name = "bOkonh";
            this.bOkonh.Size = new System.Drawing.Size(200, 23);
            this.bOkonh.TabIndex = 1;
            this.bOkonh.Text = "ОКОНХ";
            this.bOkonh.UseVisualStyleBackColor = true;
            this.bOkonh.Click += new System.EventHandler(this.bOkonh_Click);
            // 
            // bProperties
            // 
            this.bProperties.Location = new System.Drawing.Point(12, 70);
            this.bProperties.Name = "bProperties";
            this.bProperties.Size = new System.Drawing.Size(200, 23);
            this.bProperties.TabIndex = 2;
            this.bProperties.Text = "Формы собственности";
            this.bProperties.UseVisualStyleBackColor = true;
            this.bProperties.Click += new System.EventHandler(this.bProperties_Click);
            // 
            // bCustomers
            // 
            this.bCustomers.Location = new System.Drawing.Point(12, 99);
            this.bCustomers.Name = "bCustomers";
            this.bCustomers.Size = new System.Drawing.Size(200, 23);
            this.bCustomers.TabIndex = 3;
            this.bCustomers.Text = "Заказчики";
            this.bCustomers.UseVisualStyleBackColor = true;
            this.bCustomers.Click += new System.EventHandler(this.bCustomers_Click);
            // 
            // bDeviceTypes
            // 
            this.bDeviceTypes.Location = new System.Drawing.Point(12, 128);
            this.bDeviceTypes.Name = "bDeviceTypes";
            this.bDeviceTypes.Size = new System.Drawing.Size(200, 23);
            this.bDeviceTypes.TabIndex = 4;
            this.bDeviceTypes.Text = "Типы устройств";
            this.bDeviceTypes.UseVisualStyleBackColor = true;
            this.bDeviceTypes.Click += new System.EventHandler(this.bDeviceTypes_Click);
            // 
            // bSelect
            // 
            this.bSelect.Location = new System.Drawing.Point(12, 157);
            this.bSelect.Name = "bSelect";
            this.bSelect.Size = new System.Drawing.Size(200, 23);
            this.bSelect.TabIndex = 5;
            this.bSelect.Text = "Выбрать ОКОНХ...";
            this.bSelect.UseVisualStyleBackColor = true;
            this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
            // 
            // lSelected
            // 
            this.lSelected.AutoSize = true;
            this.lSelected.Location = new System.Drawing.Point(12, 190);
            this.lSelected.Name = "lSelected";
            this.lSelected.TabIndex = 6;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 216);
            this.Controls.Add(this.lSelected);
            this.Controls.Add(this.bSelect);
            this.Controls.Add(this.bDeviceTypes);
            this.Controls.Add(this.bCustomers);
            this.Controls.Add(this.bProperties);
            this.Controls.Add(this.bOkonh);
            this.Controls.Add(this.bStreets);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочники";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bStreets;
        private System.Windows.Forms.Button bOkonh;
        private System.Windows.Forms.Button bProperties;
        private System.Windows.Forms.Button bCustomers;
        private System.Windows.Forms.Button bDeviceTypes;
        private System.Windows.Forms.Button bSelect;
        private System.Windows.Forms.Label lSelected;
    }
}
