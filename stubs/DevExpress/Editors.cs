// Stands in for the DevExpress editors (XtraEditors, XtraTreeList) that 001_PatientControl uses: each derives from the matching WinForms control and adds only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.Utils
{
    /// <summary>
    /// The editors keep DevExpress's member names over plain WinForms controls. LookUpEdit's
    /// Properties writes straight into the combo box's Items and DisplayMember. TreeList builds its
    /// nodes from DataSource by reading the key and parent properties through reflection, and keeps
    /// them by key for FindNodeByKeyID. The DevExpress-style events are raised from the matching
    /// WinForms overrides.
    /// </summary>
    public enum DefaultBoolean { True }
    public enum FormatType { None, DateTime }
    public enum HorzAlignment { Default }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { Ascending }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// Every argument is dropped, so the drop-down shows only the DisplayMember text, not the
        /// columns that a DevExpress LookUpEdit lists.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, Utils.FormatType formatType, string formatString, bool visible,
            Utils.HorzAlignment alignment, Data.ColumnSortOrder sortOrder, Utils.DefaultBoolean allowSort)
        {
        }
    }

    public class ChangingEventArgs : EventArgs { }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView { Vista }

    public class MaskProperties
    {
        public string EditMask { get; set; }
    }

    /// <summary>Settings of an editor (its Properties); they keep what the designer sets.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public Utils.FormatInfo DisplayFormat { get; } = new Utils.FormatInfo();
        public Utils.FormatInfo EditFormat { get; } = new Utils.FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullText { get; set; }
        public Utils.DefaultBoolean AllowNullInput { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        readonly LookUpEdit owner;
        internal RepositoryItemLookUpEdit(LookUpEdit owner) { this.owner = owner; }
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();

        /// <summary>The rows offered; setting it refills the list and clears the choice.</summary>
        public object DataSource
        {
            set
            {
                owner.Items.Clear();
                if (value is IEnumerable rows)
                    foreach (var row in rows) owner.Items.Add(row);
            }
        }

        public string DisplayMember
        {
            get { return owner.DisplayMember; }
            set { owner.DisplayMember = value; }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public RepositoryItem CalendarTimeProperties { get; } = new RepositoryItem();
        public CalendarView CalendarView { get; set; }
        public Utils.DefaultBoolean VistaDisplayMode { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>Drop-down list of rows; EditValue is the chosen row.</summary>
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemLookUpEdit Properties { get; }

        public object EditValue
        {
            get { return SelectedItem; }
            set
            {
                if (value != null && !Items.Contains(value)) Items.Add(value);
                SelectedItem = value;
            }
        }

        /// <summary>
        /// ReadOnly disables the combo box, so it greys out and takes no focus; in DevExpress a
        /// read-only editor stays enabled.
        /// </summary>
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>Date and time editor; EditValue is null until a date is set or picked.</summary>
    public class DateEdit : DateTimePicker
    {
        object editValue;

        public DateEdit()
        {
            var f = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = f.ShortDatePattern + " " + f.ShortTimePattern;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                // A null or non-date EditValue leaves the picker showing its last date, whereas a
                // DevExpress DateEdit with no value shows empty text.
                if (value is DateTime d) Value = d;
            }
        }

        public DateTime DateTime
        {
            get { return Value; }
            set { EditValue = value; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            editValue = Value;
            base.OnValueChanged(eventargs);
        }
    }

    public struct TrackBarRange
    {
        /// <summary>
        /// The minimum is dropped, and a range always starts at the bar's Minimum, because this
        /// track bar has one thumb, unlike the two-thumbed DevExpress control.
        /// </summary>
        public TrackBarRange(int minimum, int maximum) { Maximum = maximum; }
        public int Maximum { get; }
    }

    /// <summary>
    /// Range track bar: the range runs from the bar's Minimum up to the thumb.
    /// </summary>
    public class RangeTrackBarControl : TrackBar
    {
        public new TrackBarRange Value
        {
            get { return new TrackBarRange(Minimum, base.Value); }
            set { base.Value = value.Maximum; }
        }

        public event ChangingEventHandler EditValueChanging;

        protected override void OnValueChanged(EventArgs e)
        {
            // Raised after the value has already changed, and unable to cancel it; in DevExpress,
            // EditValueChanging comes before the change and can cancel it.
            EditValueChanging?.Invoke(this, new ChangingEventArgs());
            base.OnValueChanged(e);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
    }

    public class TreeListNodes
    {
        readonly TreeView tree;
        internal TreeListNodes(TreeView tree) { this.tree = tree; }
        public TreeListNode FirstNode => tree.Nodes.Count > 0 ? (TreeListNode)tree.Nodes[0] : null;
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class TreeListViewInfo
    {
        readonly TreeView tree;
        internal TreeListViewInfo(TreeView tree) { this.tree = tree; }

        /// <summary>The row under the point, or null.</summary>
        public RowInfo GetRowInfoByPoint(Point p) => tree.GetNodeAt(p) is TreeListNode n ? new RowInfo(n) : null;
    }
}

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// Tree of the rows of DataSource: a row hangs under the row whose KeyFieldName value equals its ParentFieldName
    /// value; the node's text is the columns' values.
    /// </summary>
    public class TreeList : TreeView
    {
        readonly Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();

        public TreeList()
        {
            HideSelection = false;
            ViewInfo = new TreeListViewInfo(this);
        }

        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListViewInfo ViewInfo { get; }
        public new TreeListNodes Nodes => new TreeListNodes(this);

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public object DataSource
        {
            set
            {
                BeginUpdate();
                base.Nodes.Clear();
                byKey.Clear();
                var rows = new List<TreeListNode>();
                if (value is IEnumerable list)
                    foreach (var row in list)
                    {
                        var node = new TreeListNode { Tag = row, Text = RowText(row) };
                        var key = Field(row, KeyFieldName);
                        if (key != null) byKey[key] = node;
                        rows.Add(node);
                    }
                foreach (var node in rows)
                {
                    var parent = Field(node.Tag, ParentFieldName);
                    if (parent != null && byKey.TryGetValue(parent, out var p) && p != node)
                        p.Nodes.Add(node);
                    else
                        base.Nodes.Add(node);
                }
                ExpandAll();
                EndUpdate();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        public object GetDataRecordByNode(TreeListNode node) => node?.Tag;

        public TreeListNode FindNodeByKeyID(object key) => key != null && byKey.TryGetValue(key, out var n) ? n : null;

        public void SetFocusedNode(TreeListNode node) => FocusedNode = node;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null, SelectedNode as TreeListNode));
        }

        static object Field(object row, string name) => string.IsNullOrEmpty(name) ? null : row?.GetType().GetProperty(name)?.GetValue(row);

        string RowText(object row)
        {
            var parts = new List<string>();
            // The columns' values are joined into one node text instead of being shown as separate
            // cells as in DevExpress.
            foreach (var c in Columns)
                if (Field(row, c.FieldName) is object v && v.ToString() != "")
                    parts.Add(v.ToString());
            return parts.Count > 0 ? string.Join(" — ", parts) : row?.ToString();
        }
    }
}
