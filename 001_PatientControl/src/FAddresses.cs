/*
 * Edits the tree of wards and places stored as acc_PostAdress rows, with one TreeView node per row
 * and the row kept in the node's Tag. The constructor loads top-level rows and builds their
 * children recursively. Add, rename and delete change the row, call SubmitChanges on the shared
 * PatientExt and then update the tree. Button clicks and in-place label edits go through
 * AddAddress, Rename and DeleteAddress.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Палаты, комнаты и места (дерево acc_PostAdress): добавить, переименовать (F2 / щелчок), удалить.
    /// </summary>
    partial class FAddresses : Form
    {
        readonly PatientExt _db;

        public FAddresses(PatientExt db)
        {
            InitializeComponent();
            _db = db;
            // Rows with no Parent_Id are roots; NewNode adds their descendants through
            // acc_PostAdressCollection.
            foreach (var adr in _db.QueryInTransaction<acc_PostAdress>().ToList().Where(a => a.Parent_Id == null))
                tvAddresses.Nodes.Add(NewNode(adr));
            tvAddresses.ExpandAll();
        }

        static TreeNode NewNode(acc_PostAdress adr)
        {
            var node = new TreeNode(adr.Name) { Tag = adr };
            foreach (acc_PostAdress child in adr.acc_PostAdressCollection)
                node.Nodes.Add(NewNode(child));
            return node;
        }

        /// <summary>
        /// Новый адрес под parent (null — верхний уровень).
        /// </summary>
        internal TreeNode AddAddress(TreeNode parent, string name)
        {
            // The parent node's Tag becomes Parent_Id, so a null parent creates a top-level ward;
            // the row is saved and submitted before its node appears.
            var adr = new acc_PostAdress(_db) { Name = name, Parent_Id = parent?.Tag as acc_PostAdress };
            adr.Save();
            _db.SubmitChanges();
            var node = new TreeNode(name) { Tag = adr };
            (parent?.Nodes ?? tvAddresses.Nodes).Add(node);
            tvAddresses.SelectedNode = node;
            return node;
        }

        internal void Rename(TreeNode node, string name)
        {
            var adr = (acc_PostAdress)node.Tag;
            adr.Name = name;
            adr.Save();
            _db.SubmitChanges();
        }

        /// <summary>
        /// Удаляет адрес вместе с вложенными (acc_PostAdress.OnDeleting).
        /// </summary>
        internal void DeleteAddress(TreeNode node)
        {
            ((acc_PostAdress)node.Tag).Delete();
            _db.SubmitChanges();
            node.Remove();
        }

        /// <summary>
        /// The new entry gets a default name and opens for in-place editing, and
        /// tvAddresses_AfterLabelEdit saves the result.
        /// </summary>
        void bAddRoot_Click(object sender, EventArgs e) => AddAddress(null, "Новая палата").BeginEdit();

        void bAddChild_Click(object sender, EventArgs e)
        {
            if (tvAddresses.SelectedNode != null)
                AddAddress(tvAddresses.SelectedNode, "Новое место").BeginEdit();
        }

        void bDelete_Click(object sender, EventArgs e)
        {
            var node = tvAddresses.SelectedNode;
            if (node != null && MessageBox.Show($"Удалить \"{node.Text}\" со всеми вложенными?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                DeleteAddress(node);
        }

        void tvAddresses_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A cancelled edit gives a null label and a blank one is rejected, so the node keeps
            // its old text; any other label is trimmed and saved.
            if (string.IsNullOrWhiteSpace(e.Label))
                e.CancelEdit = true;
            else
                Rename(e.Node, e.Label.Trim());
        }
    }
}
