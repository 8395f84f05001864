/*
 * Persistent adapter of a device that can also be edited as a reference through IReference. Edit
 * shows the FReference dialog modally and, on OK, calls Save. Save stores the object through XPO
 * and then submits the storage context; if either step throws, the object is reloaded and false is
 * returned. The interface members map onto persistent columns: Id and Name come from ID_ADAPTER
 * and ADAPTER_NAME, and Parent and ID_DEVICE go through the owning devices row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;
using PowerExt.References.Forms;

namespace PowerExt {
    public partial class adapters : XPLiteObject,PowerExt.References.IReference {
        int fID_ADAPTER;
        devices fdevices;
        string fADAPTER_NAME;
        string fADAPTER_DESCRIPTION;
        short fADAPTER_ORDER;
        short fADAPTER_LOGICAL_ID;
        type_adapters fADAPTER_TYPE_ID;
        string fADAPTER_TYPE_NAME;
        public adapters(Session session) : base(session) { }
        public adapters() {}

        public override void AfterConstruction() { base.AfterConstruction(); }

        #region References.IReference Members
        /// <summary>
        /// Reads the key of the owning devices row. Assigning a key replaces that row with the one
        /// fetched from the session by that key.
        /// </summary>
        [NonPersistent]
        public int ID_DEVICE {
            get { return this.devices.DEVICE_ID; }
            set { this.devices = Session.GetObjectByKey<devices>(value); }
        }
        [NonPersistent]
        public string TableName {
            get { return "adapters"; }
        }

        [NonPersistent]
        public string[] FieldNames {
            get { return new string[] { "ID_DEVICE, ID_ADAPTER, ADAPTER_NAME, ADAPTER_DESCRIPTION, ADAPTER_TYPE_NAME, ADAPTER_ORDER, ADAPTER_LOGICAL_ID, ADAPTER_TYPE_ID" }; }
        }

        /// <summary>
        /// Update and Save submit changes through the storage set here, so it must be assigned
        /// before either of them is called.
        /// </summary>
        [NonPersistent]
        public StorageNetExt Storage {
            get { return _storage; }
            set { _storage = value; }
        }

        /// <summary>
        /// Adapters never form groups: the group id is always 0 and setting it has no effect.
        /// </summary>
        public uint Group_ID() {
            return 0;
        }
        public void set_GroupId(uint id) {
        }

        [NonPersistent]
        public uint Id {
            get { return (uint)ID_ADAPTER; }
        }

        [NonPersistent]
        public string Name {
            get { return ADAPTER_NAME; }
            set { ADAPTER_NAME = value; }
        }

        [NonPersistent]
        public string Code {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Trims surrounding spaces on both read and write; a null Name reads as an empty string.
        /// </summary>
        [NonPersistent]
        public string FullName {
            get { return Name == null ? "" : Name.Trim(); }
            set { Name = value.Trim(); }
        }

        [NonPersistent]
        public bool Is_Group {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Returns true only when the user confirms the dialog and Save then succeeds. Cancelling
        /// returns false and saves nothing.
        /// </summary>
        public bool Edit(Form Owner) {
            Form form = new FReference(this);
            form.Owner = Owner;
            form.Text = "";
            form.ShowDialog();
            // DialogResult stays readable after Dispose.
            form.Dispose();

            if(form.DialogResult == DialogResult.OK) {
                if(Id < 0)
                    return true;
                return Save();
            }
            return false;

        }

        public bool IsParent(PowerExt.References.IReference parent) {
            return false;
        }

        /// <summary>
        /// Submits pending storage context changes without calling XPO's Save on this object first.
        /// </summary>
        public void Update() {
            _storage.StorageContext.SubmitChanges();
        }

        /// <summary>
        /// Runs XPO's Save on the object and then SubmitChanges on the storage context, in that
        /// order. On any exception, Reload brings the object's values back from the database so the
        /// in-memory state matches what is stored.
        /// </summary>
        public bool Save() {
            try {
                base.Save();
                _storage.StorageContext.SubmitChanges();
            }
            catch(Exception) {
                Reload();
                return false;
            }
            return true;
        }

        #region VocField: Parent
        /// <summary>
        /// In the reference hierarchy, an adapter's parent is its owning devices object.
        /// </summary>
        public PowerExt.References.IReference Parent {
            get { return devices; }
        }
        #endregion

        #endregion
        [Key(true)]
        public int ID_ADAPTER {
            get {
                return fID_ADAPTER;
            }
            set {
                SetPropertyValue<int>("ID_ADAPTER", ref fID_ADAPTER, value);
            }
        }
        [Persistent("ID_DEVICE"), Association("adaptersReferencesdevices")]
        public devices devices {
            get {
                return fdevices;
            }
            set {
                SetPropertyValue<devices>("devices", ref fdevices, value);
            }
        }
        [Size(150)]
        public string ADAPTER_NAME {
            get {
                return fADAPTER_NAME;
            }
            set {
                SetPropertyValue<string>("ADAPTER_NAME", ref fADAPTER_NAME, value);
            }
        }
        [Size(SizeAttribute.Unlimited)]
        public string ADAPTER_DESCRIPTION {
            get {
                return fADAPTER_DESCRIPTION;
            }
            set {
                SetPropertyValue<string>("ADAPTER_DESCRIPTION", ref fADAPTER_DESCRIPTION, value);
            }
        }
        public short ADAPTER_ORDER {
            get {
                return fADAPTER_ORDER;
            }
            set {
                SetPropertyValue<short>("ADAPTER_ORDER", ref fADAPTER_ORDER, value);
            }
        }
        /// <summary>
        /// Compared with the Logical_Id of configuration adapter entries when acc_ref_adapters and
        /// acc_ref_parameter resolve adapter and resource types.
        /// </summary>
        public short ADAPTER_LOGICAL_ID {
            get {
                return fADAPTER_LOGICAL_ID;
            }
            set {
                SetPropertyValue<short>("ADAPTER_LOGICAL_ID", ref fADAPTER_LOGICAL_ID, value);
            }
        }
        [Association("adaptersReferencestype_adapters")]
        public type_adapters ADAPTER_TYPE_ID {
            get {
                return fADAPTER_TYPE_ID;
            }
            set {
                SetPropertyValue<type_adapters>("ADAPTER_TYPE_ID", ref fADAPTER_TYPE_ID, value);
            }
        }
        [Size(150)]
        public string ADAPTER_TYPE_NAME {
            get {
                return fADAPTER_TYPE_NAME;
            }
            set {
                SetPropertyValue<string>("ADAPTER_TYPE_NAME", ref fADAPTER_TYPE_NAME, value);
            }
        }
        [Association("adapter_parametersReferencesadapters")]
        public XPCollection<adapter_parameters> adapter_parameters {
            get {
                return GetCollection<adapter_parameters>("adapter_parameters");
            }
        }
        [Association("code_relationsReferencesadapters")]
        public XPCollection<code_relations> code_relations {
            get {
                return GetCollection<code_relations>("code_relations");
            }
        }
        [Association("recordsReferencesadapters")]
        public XPCollection<records> records {
            get {
                return GetCollection<records>("records");
            }
        }
        [Association("acc_ref_adaptersReferencesadapters")]
        public XPCollection<acc_ref_adapters> acc_ref_adapterss {
            get {
                return GetCollection<acc_ref_adapters>("acc_ref_adapterss");
            }
        }
    }

}
