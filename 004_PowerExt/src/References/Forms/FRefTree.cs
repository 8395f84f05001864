/*
 * Modal dialog that shows the folder hierarchy of a reference list as a tree so that a target
 * folder can be picked. On Load, the top-level groups are added under a fixed root node, and
 * AddItems recurses through GetGroup for each one, skipping non-group items. OK stores the
 * selected node's Tag as SelectedItem; the root node has no Tag, so choosing it yields null. Any
 * close other than OK reports Cancel.
 */
using System;
using System.Windows.Forms;

namespace PowerExt.References.Forms
{
    class FRefTree : Form
    {
        IReferenceList Source { get; set; }
        /// <summary>
        /// Enables the OK button; when false nothing can be chosen, so the dialog can only be
        /// closed.
        /// </summary>
        bool Select;
        public IReference SelectedItem { get; private set; }
        public FRefTree(IReferenceList storage, bool select)
        {
            Source = storage;
            Select = select;
            InitializeComponent();
            bOk.Enabled = Select;
        }

        /// <summary>
        /// Built on Load rather than in the constructor, and rebuilt from scratch each time.
        /// </summary>
        private void FRefTree_Load(object sender, EventArgs e)
        {
            var refs = Source.GetGroup(null);
            treeView.Nodes.Clear();
            TreeNode root = treeView.Nodes.Add("Корень справочника");
            foreach (var item in refs)
            {
                if (item.Is_Group)
                {
                    TreeNode node = root.Nodes.Add(item.Name);
                    node.Tag = item;
                    AddItems(item, node);
                }
            }
        }

        /// <summary>
        /// Depth-first: each group's subgroups are added before its next sibling, with one GetGroup
        /// call per group.
        /// </summary>
        void AddItems(IReference parent, TreeNode parentNode)
        {
            var refs = Source.GetGroup(parent);
            foreach (var item in refs)
            {
                if (!item.Is_Group)
                    continue;
                TreeNode node = parentNode.Nodes.Add(item.Name);
                node.Tag = item;
                AddItems(item, node);
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FRefTree_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
                return;
            this.DialogResult = DialogResult.Cancel;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                SelectedItem = treeView.SelectedNode.Tag as IReference;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Выберите элемент.");
            }
        }

        /// <summary>
        /// kind true collapses the node and, because children are not ignored, all its descendants
        /// too; false expands the whole subtree.
        /// </summary>
        private void Collapse(TreeNode node, bool kind)
        {
            if (kind)
                node.Collapse(false);
            else
                node.ExpandAll();
        }

        /// <summary>
        /// With no node selected, both buttons act on the root node.
        /// </summary>
        private void bCollapse_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                Collapse(treeView.Nodes[0], true);
            else
                Collapse(treeView.SelectedNode, true);
        }

        private void bUnroll_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                Collapse(treeView.Nodes[0], false);
            else
                Collapse(treeView.SelectedNode, false);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Button bCollapse;
        private System.Windows.Forms.Button bUnroll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRefTree));
            this.treeView = new System.Windows.Forms.TreeView();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.bCollapse = new System.Windows.Forms.Button();
            this.bUnroll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(-1, 25);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(291, 370);
            this.treeView.TabIndex = 0;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Location = new System.Drawing.Point(210, 401);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(80, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "Закрыть";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(124, 401);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(80, 23);
            this.bOk.TabIndex = 2;
            this.bOk.Text = "Выбрать";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCollapse
            // 
            this.bCollapse.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCollapse.Image = ((System.Drawing.Image)(resources.GetObject("bCollapse.Image")));
            this.bCollapse.Location = new System.Drawing.Point(1, 1);
            this.bCollapse.Name = "bCollapse";
            this.bCollapse.Size = new System.Drawing.Size(24, 23);
            this.bCollapse.TabIndex = 3;
            this.bCollapse.UseVisualStyleBackColor = true;
            this.bCollapse.Click += new System.EventHandler(this.bCollapse_Click);
            // 
            // bUnroll
            // 
            this.bUnroll.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bUnroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bUnroll.Image = ((System.Drawing.Image)(resources.GetObject("bUnroll.Image")));
            this.bUnroll.Location = new System.Drawing.Point(28, 1);
            this.bUnroll.Name = "bUnroll";
            this.bUnroll.Size = new System.Drawing.Size(24, 23);
            this.bUnroll.TabIndex = 4;
            this.bUnroll.UseVisualStyleBackColor = true;
            this.bUnroll.Click += new System.EventHandler(this.bUnroll_Click);
            // 
            // FRefTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 426);
            this.Controls.Add(this.bUnroll);
            this.Controls.Add(this.bCollapse);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.treeView);
            this.Name = "FRefTree";
            this.Text = "FRefTree";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRefTree_FormClosing);
            this.Load += new System.EventHandler(this.FRefTree_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
