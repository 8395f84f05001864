/*
 * Shows one level of a hierarchical reference list in a grid and lets the user browse folders,
 * sort, and add, edit, delete or re-parent entries, optionally returning one chosen element. The
 * group list holds the path from the shown folder (index 0) up to its outermost ancestor.
 * LoadReference rebuilds every row from that path plus source.GetGroup of the current folder, and
 * the navigation and sort handlers first change the path or source.SortMode and then call
 * LoadReference. Column 0's cell Tag marks the row kind (0 ancestor, 1 folder, 2 element), and the
 * row Tag carries the IReference the handlers act on. Moving an item to another folder goes
 * through the FRefTree dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tables = PowerExt;

namespace PowerExt.References.Forms
{
    /// <summary>
    /// Класс для вывода на экран списка спраовчных данных PowerExt.
    /// </summary>
    public class FRefList : System.Windows.Forms.Form
    {
        /// <summary>
        /// List whose items are shown; its SortMode is both read and changed by this form, so the
        /// chosen order is kept on the list itself.
        /// </summary>
        private IReferenceList source;
        /// <summary>
        /// Выбранный элемент.
        /// </summary>
        public IReference SelectedItem = null;
        /// <summary>
        /// Path of folders from the one currently shown (index 0) to its outermost ancestor; empty
        /// means the top level. Entering a folder inserts at index 0 and going up removes items
        /// from the front.
        /// </summary>
        List<IReference> group = new List<IReference>();
        /// <summary>
        /// When true, LoadReference skips every non-group item, so only folders are listed.
        /// </summary>
        private bool OnlyGroup;

        /// <summary>
        /// Конструктор класса FRefList.
        /// </summary>
        /// <param name="Source">Справочнки из которого нужно выбрать элемент.</param>
        /// <param name="Group">Предок отображаемого списка.</param>
        /// <param name="select">Нужно ли отображать кнопку принять.</param>
        /// <param name="BeginningItem">Элемент с которого нужно начать отображать список.
        /// Если определен BeginningItem, то предок устанавливается в его родителя.</param>
        /// <param name="onlyGroup">Выводять только группы.</param>
        public FRefList(IReferenceList Source, IReference Group = null, bool select = false, 
            UInt32 BeginningItem = 0, bool onlyGroup=false)
        {
            InitializeComponent();
            source = Source;
            // The street type column is hidden by the designer and shown only when the list holds
            // streets.
            if (Source.GetListType == typeof(Tables.streets))
                cStreetType.Visible = true;
            OnlyGroup = onlyGroup;
            // BeginningItem takes priority over Group: the path is built from the item's own
            // parent upward, so the list opens in the folder that contains the item.
            if (BeginningItem != 0)
            {
                IReference curr = source.GetReference(BeginningItem);
                if (curr != null)
                    curr = source.GetReference(curr.Group_ID());
                // Walks upward until GetReference returns null; e.g. for item E in folder C, C in
                // B, and B whose parent lookup returns null, group becomes [C, B].
                while (curr != null)
                {
                    group.Add(curr);
                    curr = source.GetReference(curr.Group_ID());
                }
            }
            else if (Group != null)
            {
                group.Add(Group);
            }
            // The grid must be filled before the search below can find the BeginningItem row.
            LoadReference();
            bSelect.Visible = select;
            if (BeginningItem != 0)
            {
                DataGridViewRow finder = null;
                foreach (DataGridViewRow item in listView.Rows)
                {
                    // Only element rows (kind 2) are compared, so ancestor rows, whose Tag may be
                    // null, and folder rows are never matched; with no match the current cell is
                    // left as the grid set it.
                    if ((int)item.Cells[0].Tag != 2)
                        continue;
                    if (((IReference)item.Tag).Id == BeginningItem)
                    {
                        finder = item;
                        break;
                    }
                }
                if (finder != null)
                    listView.CurrentCell = finder.Cells[0];
            }
        }

        /// <summary>
        /// Customers are shown by FullName; every other kind by Name.
        /// </summary>
        private bool UseFullName(IReference r)
        {
            return r is Tables.customers;
        }

        private void LoadReference()
        {
            // Only the code and name columns carry a sort glyph, and the column not sorted on is
            // cleared; any other SortMode value leaves both glyphs unchanged.
            switch (source.SortMode)
            {
                case CompareType.byCode:
                    listView.Columns[1].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    listView.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;
                    break;
                case CompareType.byCodeDesc:
                    listView.Columns[1].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    listView.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;
                    break;
                case CompareType.byFullName:
                    listView.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    listView.Columns[1].HeaderCell.SortGlyphDirection = SortOrder.None;
                    break;
                case CompareType.byFullNameDesc:
                    listView.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    listView.Columns[1].HeaderCell.SortGlyphDirection = SortOrder.None;
                    break;
            }
            listView.Rows.Clear();
            int i = 0;
            // Each ancestor is inserted at row 0, so the order reverses: for group [C, B, A] the
            // rows read A, B, C, with the current folder C right above its contents. Each ancestor
            // row's Tag is the parent of the folder it shows, which is where double-clicking it
            // leads.
            while (i < group.Count)
            {
                listView.Rows.Insert(0, 1);
                DataGridViewRow row = listView.Rows[0];
                row.Cells[0].Value = imageList.Images[0];
                row.Cells[0].Tag = 0;
                IReference temp = source.GetReference(group[i].Group_ID());
                row.Cells[2].Value = UseFullName(group[i]) ? group[i].FullName : group[i].Name;
                // The nullable Type is cast to the enum so the cell shows the member name; a
                // missing type gives an empty cell.
                if (group[i] is Tables.streets)
                    row.Cells[3].Value = ((Tables.streets)group[i]).Type == null ? "" : 
                        ((Tables.streets.EStreetType)((Tables.streets)group[i]).Type).ToString();
                row.Tag = temp;
                i++;
            }

            List<IReference> list;
            // An empty path lists the top level through GetGroup(null).
            if (group.Count > 0)
                list = source.GetGroup(group[0]);
            else
                list = source.GetGroup(null);

            foreach (var item in list)
            {
                if (OnlyGroup && !item.Is_Group)
                    continue;
                int k = listView.Rows.Add();
                var listRow = listView.Rows[k];

                listRow.Cells[0].Value = item.Is_Group ? imageList.Images[1] : imageList.Images[2];
                listRow.Cells[0].Tag = item.Is_Group ? 1 : 2;
                // Null or empty codes and names become empty strings; all others are trimmed.
                listRow.Cells[1].Value = string.IsNullOrEmpty(item.Code) ? "" : item.Code.Trim();

                listRow.Cells[2].Value = UseFullName(item) ? 
                    item.FullName.Trim() :
                    string.IsNullOrEmpty(item.Name) ? "" : item.Name.Trim();
                if (item is Tables.streets)
                    listRow.Cells[3].Value = ((Tables.streets)item).Type == null ? "" : 
                        ((Tables.streets.EStreetType)((Tables.streets)item).Type).ToString();
                listRow.Tag = item;
            }
            // The RowEnter handler is called directly for row 0 so the toolbar buttons match the
            // first row after a rebuild; with no rows the buttons keep their previous state.
            if (listView.RowCount > 0)
            {
                DataGridViewCellEventArgs ee = new DataGridViewCellEventArgs(0, 0);
                listView_RowEnter(null, ee);
            }
        }

        /// <summary>
        /// Acts by row kind: an element is chosen when the select button is shown and edited
        /// otherwise, a folder row is entered, and an ancestor row moves up the path. Header
        /// double-clicks (RowIndex below 0) are ignored.
        /// </summary>
        private void listView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (listView.CurrentRow.Cells[0].Tag.Equals(2))
            {
                if (bSelect.Visible)
                    bSelect_Click(sender, new EventArgs());
                else
                    bEdit_Click(sender, new EventArgs());
            }
            else
            {
                if (listView.CurrentRow.Cells[0].Tag.Equals(0))
                {
                    // Null means the ancestor's parent is the top level, so the path is emptied;
                    // otherwise the path is cut so that parent sits at index 0. With group [C, B,
                    // A], the row showing C has Tag B at index 1, one item is removed and group
                    // becomes [B, A].
                    IReference temp = listView.CurrentRow.Tag as IReference;
                    if (temp == null)
                        group.Clear();
                    else
                    {
                        int i = group.FindIndex(p => p.Id == temp.Id);
                        while (i-- > 0)
                            group.RemoveAt(0);
                    }
                }
                else
                    group.Insert(0, source.GetReference(((IReference)listView.CurrentRow.Tag).Id));
                // Both branches only change the path, then the grid is rebuilt for the new
                // group[0]; a folder row is entered by putting it, fetched again by Id, at the
                // front of the path.
                LoadReference();
            }
        }

        /// <summary>
        /// Clicking the code or name header toggles between ascending and descending for that
        /// column, and switching from the other column starts ascending. Column 0 is ignored; the
        /// street type column changes no order but still rebuilds the grid.
        /// </summary>
        private void listView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;
            switch (e.ColumnIndex)
            {
                case 1:
                    source.SortMode = source.SortMode == CompareType.byCode ? CompareType.byCodeDesc : CompareType.byCode;
                    break;
                case 2:
                    source.SortMode = source.SortMode == CompareType.byFullName ? CompareType.byFullNameDesc : CompareType.byFullName;
                    break;
                default:
                    break;
            }
            LoadReference();
        }

        /// <summary>
        /// Called both by the grid and by LoadReference; e.RowIndex must point at an existing row.
        /// </summary>
        private void listView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            IReference temp = listView.Rows[e.RowIndex].Tag as IReference;
            bool enabled = temp != null && !temp.Is_Group;

            bSelect.Enabled = enabled;
            // Ancestor rows (kind 0) cannot be edited, deleted or moved, since their Tag is the
            // shown folder's parent. Selecting is allowed only for an element, never a folder or
            // ancestor row.
            int rowKind = Convert.ToInt16(listView.Rows[e.RowIndex].Cells[0].Tag);
            enabled = rowKind != 0;
            bEdit.Enabled = bDelete.Enabled = bMoveToFolder.Enabled = enabled;
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return)
                return;
            // Enter is consumed so the grid does not also move to the next row, and it then acts
            // like a double-click on the current cell; with no current cell (an empty list) it does
            // nothing more.
            e.Handled = true;
            DataGridViewCell currCell = listView.CurrentCell;
            if (currCell == null)
                return;
            DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(currCell.ColumnIndex, currCell.RowIndex);
            listView_CellDoubleClick(listView, args);
        }

        /// <summary>
        /// Only element rows are accepted. SelectedItem is filled before Close so the caller can
        /// read it once the dialog returns OK.
        /// </summary>
        private void bSelect_Click(object sender, EventArgs e)
        {
            if (listView.CurrentRow == null)
                return;
            if ((listView.CurrentRow.Tag as IReference).Is_Group)
                return;
            this.DialogResult = DialogResult.OK;
            SelectedItem = listView.CurrentRow.Tag as IReference;
            this.Close();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Any close that did not go through select, such as the window's close box, reports
        /// Cancel.
        /// </summary>
        private void Reference_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by both add buttons; the sender decides between a group and an element. The new
        /// item goes into the folder shown now, or into Id 0 at the top level, and a null result
        /// leaves the grid untouched.
        /// </summary>
        private void bNew_Click(object sender, EventArgs e)
        {
            ToolStripButton tBtn = sender as ToolStripButton;
            UInt32 gr = this.group.Count > 0 ? this.group[0].Id : 0;
            IReference el = tBtn.Equals(bNewGroup) ? source.AddGroup(gr) : source.Add(gr);
            if (el != null)
            {
                LoadReference();
                // Only element rows are searched, so a newly added group is not made current.
                DataGridViewRow finder = null;
                foreach (DataGridViewRow item in listView.Rows)
                {
                    if ((int)item.Cells[0].Tag != 2)
                        continue;
                    if (((IReference)item.Tag).Id == el.Id)
                    {
                        finder = item;
                        break;
                    }
                }
                if (finder != null)
                    listView.CurrentCell = finder.Cells[0];
            }
        }

        private void bEdit_Click(object sender, EventArgs e)
        {
            if (listView.CurrentRow == null)
                return;
            IReference currRow = (IReference)listView.CurrentRow.Tag;
            // On success the row's cells are refreshed in place without a rebuild, so the sort
            // order is not reapplied; otherwise the object is passed to its storage context's
            // Reload.
            if (currRow.Edit(this))
            {
                listView.CurrentRow.Cells[1].Value = currRow.Code.Trim();
                listView.CurrentRow.Cells[2].Value = UseFullName(currRow) ? currRow.FullName.Trim() : currRow.Name.Trim();
                if (currRow is Tables.streets)
                    listView.CurrentRow.Cells[3].Value = ((Tables.streets)currRow).Type == null ? "" :
                        ((Tables.streets.EStreetType)((Tables.streets)currRow).Type).ToString();
            }
            else
                currRow.Storage.StorageContext.Reload(currRow);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            if (listView.CurrentRow == null)
                return;
            if (MessageBox.Show(
                    "Уверены, что хотите удалить элемент?", "Вопрос",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The item is removed from the list and only its row is dropped; the grid is not
                // rebuilt.
                source.Remove((IReference)listView.CurrentRow.Tag);
                listView.Rows.Remove(listView.CurrentRow);
            }
        }

        private void bMoveToFolder_Click(object sender, EventArgs e)
        {
            // The tree opens with its select button enabled. Choosing its root node gives no
            // SelectedItem, which sets the group Id to 0. After Update the grid is rebuilt, so an
            // item moved to another folder leaves the view.
            FRefTree form = new FRefTree(source, true);
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (listView.CurrentRow != null)
                {
                    IReference tag = listView.CurrentRow.Tag as IReference;
                    tag.set_GroupId(form.SelectedItem == null ? 0 : form.SelectedItem.Id);
                    tag.Update();
                    LoadReference();
                }
            }
            // ShowDialog does not dispose the form, so it is disposed here whatever the result.
            form.Dispose();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns imageList, so Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton bClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton bSelect;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bNewElement;
        private System.Windows.Forms.ToolStripButton bEdit;
        private System.Windows.Forms.ToolStripButton bDelete;
        private System.Windows.Forms.DataGridView listView;
        /// <summary>
        /// Row icons by index: 0 ancestor, 1 folder, 2 element, matching the row kinds stored in
        /// column 0's Tag.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripButton bNewGroup;
        private System.Windows.Forms.ToolStripButton bMoveToFolder;
        private System.Windows.Forms.DataGridViewImageColumn Img;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn cStreetType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler; both add buttons are wired to bNew_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRefList));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.bClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bSelect = new System.Windows.Forms.ToolStripButton();
            this.listView = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bNewGroup = new System.Windows.Forms.ToolStripButton();
            this.bNewElement = new System.Windows.Forms.ToolStripButton();
            this.bEdit = new System.Windows.Forms.ToolStripButton();
            this.bDelete = new System.Windows.Forms.ToolStripButton();
            this.bMoveToFolder = new System.Windows.Forms.ToolStripButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.codeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cStreetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.listView);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(389, 248);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(389, 298);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bClose,
            this.toolStripSeparator1,
            this.bSelect});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.ShowItemToolTips = false;
            this.toolStrip2.Size = new System.Drawing.Size(389, 25);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 0;
            // 
            // bClose
            // 
            this.bClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bClose.Image = ((System.Drawing.Image)(resources.GetObject("bClose.Image")));
            this.bClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(55, 22);
            this.bClose.Text = "Закрыть";
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bSelect
            // 
            this.bSelect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bSelect.Image = ((System.Drawing.Image)(resources.GetObject("bSelect.Image")));
            this.bSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bSelect.Name = "bSelect";
            this.bSelect.Size = new System.Drawing.Size(55, 22);
            this.bSelect.Text = "Выбрать";
            this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
            // 
            // listView
            // 
            this.listView.AllowUserToAddRows = false;
            this.listView.AllowUserToDeleteRows = false;
            this.listView.AllowUserToResizeRows = false;
            this.listView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.listView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Img,
            this.codeCol,
            this.nameCol,
            this.cStreetType});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.listView.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.listView.RowHeadersVisible = false;
            this.listView.RowHeadersWidth = 4;
            this.listView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listView.ShowCellErrors = false;
            this.listView.ShowEditingIcon = false;
            this.listView.ShowRowErrors = false;
            this.listView.Size = new System.Drawing.Size(389, 248);
            this.listView.TabIndex = 0;
            this.listView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listView_CellDoubleClick);
            this.listView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listView_ColumnHeaderMouseClick);
            this.listView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listView_RowEnter);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bNewGroup,
            this.bNewElement,
            this.bEdit,
            this.bDelete,
            this.bMoveToFolder});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(389, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // bNewGroup
            // 
            this.bNewGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bNewGroup.Image = ((System.Drawing.Image)(resources.GetObject("bNewGroup.Image")));
            this.bNewGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bNewGroup.Name = "bNewGroup";
            this.bNewGroup.Size = new System.Drawing.Size(23, 22);
            this.bNewGroup.Text = "toolStripButton1";
            this.bNewGroup.ToolTipText = "Добавить группу";
            this.bNewGroup.Click += new System.EventHandler(this.bNew_Click);
            // 
            // bNewElement
            // 
            this.bNewElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bNewElement.Image = ((System.Drawing.Image)(resources.GetObject("bNewElement.Image")));
            this.bNewElement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bNewElement.Name = "bNewElement";
            this.bNewElement.Size = new System.Drawing.Size(23, 22);
            this.bNewElement.Text = "Добавить элемент";
            this.bNewElement.Click += new System.EventHandler(this.bNew_Click);
            // 
            // bEdit
            // 
            this.bEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bEdit.Image = ((System.Drawing.Image)(resources.GetObject("bEdit.Image")));
            this.bEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bEdit.Name = "bEdit";
            this.bEdit.Size = new System.Drawing.Size(23, 22);
            this.bEdit.Text = "Редактировать";
            this.bEdit.Click += new System.EventHandler(this.bEdit_Click);
            // 
            // bDelete
            // 
            this.bDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bDelete.Image = ((System.Drawing.Image)(resources.GetObject("bDelete.Image")));
            this.bDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(23, 22);
            this.bDelete.Text = "Удалить";
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bMoveToFolder
            // 
            this.bMoveToFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bMoveToFolder.Image = ((System.Drawing.Image)(resources.GetObject("bMoveToFolder.Image")));
            this.bMoveToFolder.ImageTransparentColor = System.Drawing.Color.Black;
            this.bMoveToFolder.Name = "bMoveToFolder";
            this.bMoveToFolder.Size = new System.Drawing.Size(23, 22);
            this.bMoveToFolder.Text = "toolStripButton1";
            this.bMoveToFolder.ToolTipText = "Сменить родителя";
            this.bMoveToFolder.Click += new System.EventHandler(this.bMoveToFolder_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Black;
            this.imageList.Images.SetKeyName(0, "GoToParentFolderHS.png");
            this.imageList.Images.SetKeyName(1, "NewFolderHS.png");
            this.imageList.Images.SetKeyName(2, "DocumentHS.png");
            // 
            // Img
            // 
            this.Img.HeaderText = "";
            this.Img.Name = "Img";
            this.Img.ReadOnly = true;
            this.Img.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Img.Width = 32;
            // 
            // codeCol
            // 
            this.codeCol.HeaderText = "Код";
            this.codeCol.MaxInputLength = 50;
            this.codeCol.Name = "codeCol";
            this.codeCol.ReadOnly = true;
            this.codeCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // nameCol
            // 
            this.nameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameCol.HeaderText = "Наименование";
            this.nameCol.Name = "nameCol";
            this.nameCol.ReadOnly = true;
            this.nameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // cStreetType
            // 
            this.cStreetType.HeaderText = "Тип";
            this.cStreetType.Name = "cStreetType";
            this.cStreetType.ReadOnly = true;
            this.cStreetType.Visible = false;
            // 
            // FRefList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 298);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FRefList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reference";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reference_FormClosed);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
