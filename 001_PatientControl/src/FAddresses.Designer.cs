namespace PatientControl
{
    partial class FAddresses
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
            this.tvAddresses = new System.Windows.Forms.TreeView();
            this.bAddRoot = new System.Windows.Forms.Button();
            this.bAddChild = new System.Windows.Forms.Button();
            this.bDelete = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvAddresses
            // 
            this.tvAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvAddresses.HideSelection = false;
            this.tvAddresses.LabelEdit = true;
            this.tvAddresses.Location = new System.Drawing.Point(12, 12);
            this.tvAddresses.Name = "tvAddresses";
            this.tvAddresses.Size = new System.Drawing.Size(300, 337);
            this.tvAddresses.TabIndex = 0;
            this.tvAddresses.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvAddresses_AfterLabelEdit);
            // 
            // bAddRoot
            // 
            this.bAddRoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAddRoot.Location = new System.Drawing.Point(320, 12);
            this.bAddRoot.Name = "bAddRoot";
            this.bAddRoot.Size = new System.Drawing.Size(150, 25);
            this.bAddRoot.TabIndex = 1;
            this.bAddRoot.Text = "Добавить палату";
            this.bAddRoot.Click += new System.EventHandler(this.bAddRoot_Click);
            // 
            // bAddChild
            // 
            this.bAddChild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAddChild.Location = new System.Drawing.Point(320, 43);
            this.bAddChild.Name = "bAddChild";
            this.bAddChild.Size = new System.Drawing.Size(150, 25);
            this.bAddChild.TabIndex = 2;
            this.bAddChild.Text = "Добавить вложенное";
            this.bAddChild.Click += new System.EventHandler(this.bAddChild_Click);
            // 
            // bDelete
            // 
            this.bDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bDelete.Location = new System.Drawing.Point(320, 74);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(150, 25);
            this.bDelete.TabIndex = 3;
            this.bDelete.Text = "Удалить";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bClose
            // 
            this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bClose.Location = new System.Drawing.Point(320, 324);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(150, 25);
            this.bClose.TabIndex = 4;
            this.bClose.Text = "Закрыть";
            // 
            // FAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(482, 361);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bAddChild);
            this.Controls.Add(this.bAddRoot);
            this.Controls.Add(this.tvAddresses);
            this.Name = "FAddresses";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Палаты и места";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.TreeView tvAddresses;
        private System.Windows.Forms.Button bAddRoot;
        private System.Windows.Forms.Button bAddChild;
        private System.Windows.Forms.Button bDelete;
        private System.Windows.Forms.Button bClose;
    }
}
