/*
 * Extends a device model built on DevExpress XPO. Extension methods decide whether a real device's
 * type is a registrar, and they resolve the hardware records behind a real device, caching a
 * unique match on that device. RefParam bundles a reference parameter with its adapter parameter
 * and resource type. When the type is missing it finds or creates a small resource-type hierarchy,
 * and it can read a start value from a device user field. devices, Devices_Type and device_class
 * are persistent classes; the first two also implement IReference, edit themselves through modal
 * forms and commit through the storage context they hold. devices.CreateRealDevice builds the real
 * device and its adapter and parameter mirrors that Devices later walks.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using MSSQLDrvDotNet;
using Newtonsoft.Json;
using PowerExt.References;
using DevExpress.Xpo.DB;
using PowerCommonNet;
using PowerExt.References.Forms;
using System.Xml.Linq;
using System.Xml;

namespace PowerExt
{
    /// <summary>
    /// Extension helpers shared by query building and device resolution; the only state is the
    /// fixed registrar list below.
    /// </summary>
    static public class Utils
    {
        /// <summary>
        /// Type GUIDs whose device types count as registrars; IsRegistrar tests membership by Guid
        /// value, so letter case and brace formatting of the stored string do not matter.
        /// </summary>
        static readonly Guid[] registrars = new[] 
        {
            new Guid("{5146AC11-5AA0-489F-9D33-EB94922E08A5}"),
            new Guid("{FE5DF6CE-1CD0-46CD-A0B0-F728E8C68EAD}"),
            new Guid("{8F87B487-0582-4FC5-B38A-92A8523A90FE}"),
            new Guid("{C80C8AC8-91FD-47AF-AC53-E654A263962E}"),
            new Guid("{DB8B677B-BA34-4F6F-B05D-56FA25FB5EFF}"),
            new Guid("{16AEF0D1-13B7-4C30-AC9E-7F35FEC8DEEA}"),
            new Guid("{6A28F709-A003-4C52-A3D0-BBBDC0807B8F}")
        };
        /// <summary>
        /// For MSSQL every single quote becomes a double quote, so "select 'a'" turns into select
        /// "a"; for any other server type the text comes back unchanged.
        /// </summary>
        public static string QQ(this string inner, ServerTypes type)
        {
            if(type == ServerTypes.MSSQL)
                return inner.Replace("'", "\"");
            return inner;
        }
        /// <summary>
        /// False when the device has no type or the type's GUID is null or empty; otherwise the
        /// GUID string is parsed, and a non-empty string that is not a valid GUID makes the Guid
        /// constructor throw FormatException.
        /// </summary>
        public static bool IsRegistrar(this acc_RealDevice real)
        {
            if (real.DeviceType == null || string.IsNullOrEmpty(real.DeviceType.Type_Guid)) return false;
            return registrars.Contains(new Guid(real.DeviceType.Type_Guid)) ;            
        }
        /// <summary>
        /// Resolves the hardware records behind a real device, in this order: the cached
        /// OriginalDev; otherwise the answer of a parent that is not a registrar; otherwise the
        /// adapters when the parent is a registrar; otherwise a search by type CLSID. The result is
        /// empty when the device or its type is null, or when the search has no type GUID.
        /// </summary>
        public static XPLiteObject[] Devices(this acc_RealDevice real)
        {        
            // The devices[] array is used through array covariance as XPLiteObject[], so the early
            // returns hand back an empty array rather than null.
            XPLiteObject[] result = new devices[0];
            if (real == null || real.DeviceType == null) return result;
            if (real.OriginalDev != null) 
            {
                return new devices[] { real.OriginalDev };
            }
            else
            {
                // A parent that is not a registrar answers for its child, so the lookup climbs the
                // parent chain until it reaches a root or a device whose parent is a registrar.
                if (real.Parent != null && !real.Parent.IsRegistrar()) return real.Parent.Devices();

                // Both queries below need the XPO session to be the application's data context,
                // because they read its queryable collections.
                var db = real.Session as dbPowerExtDataContext;
                // Under a registrar every distinct adapter reached through this device's reference
                // adapters and their parameters is returned, with no CLSID filter and no caching.
                if (real.Parent != null && real.Parent.IsRegistrar())
                {                    
                    result = db.qit_acc_ref_adapters.Where(a => a.real_device == real).SelectMany(a => a.acc_ref_parameters).Select(a => a.adapter_parameters.ADAPTER).Distinct().ToArray(); 
                }
                else
                {
                    // DEVICE_CLSID is compared exactly as stored, so only CLSIDs stored in upper
                    // case can match.
                    // A type with no GUID stored matches no device.
                    if (real.DeviceType.Type_Guid == null) return result;
                    var guid = real.DeviceType.Type_Guid.ToUpper();
                    // Collects the distinct device records owning the adapters behind this real
                    // device's parameters; the CLSID filter on the next line runs in memory and
                    // skips adapters without a device.
                    var devs = db.qit_acc_ref_adapters.Where(a => a.real_device == real).SelectMany(a => a.acc_ref_parameters).Select(a => a.adapter_parameters.ADAPTER.devices).Distinct().ToList();
                    result = devs.Where(d => d != null && d.DEVICE_CLSID == guid).ToArray();
                    // Several matches give null instead of an array unless the type GUID is the
                    // single listed exception, in which case all matches are returned and none is
                    // cached.
                    if (result.Length > 1)
                        if (real.DeviceType.Type_Guid.ToUpper() != "{8264D043-5F1F-4881-88E8-16B762D82E92}")
                            return null;
                    if (result.Length == 1)
                    {
                        real.OriginalDev = (devices)result[0];
                        real.Session.Save(real);
                    }                        
                }                
                
                
                return result;
            }            
        }
    }
    /// <summary>
    /// Value bundle for one reference parameter: its adapter parameter, resource type, adapter type
    /// and a start value read from a device user field.
    /// </summary>
    public struct RefParam
    {
        public acc_ResursType param_type;
        public adapter_parameters param;
        public acc_ref_parameter refparam;
        public EAdapterType? AdapterType;
        public double Start_value;
        public RefParam(acc_ref_parameter ref_par, acc_ResursType type, EAdapterType? adapterType, int DefinitionStartValueId = -1)
        {
            param_type = type;
            param = ref_par.adapter_parameters;
            refparam = ref_par;
            AdapterType = adapterType;
            // Only when no resource type was passed and the adapter parameter has a type code does
            // the constructor look for or build the resource hierarchy, and it may then write to
            // the database.
            if (param_type == null && param.type_parameter != null)
            {
                var db = ref_par.Session as dbPowerExtDataContext;
                // The root resource type is matched against two names after trimming and
                // upper-casing; if none exists, a new one is built under the first of those names.
                var parent = db.qit_acc_ResursType.FirstOrDefault(r => r.Name.Trim().ToUpper() == "ЭЛЕКТРОЭНЕРГИЯ" || r.Name.Trim().ToUpper() == "ЭЛЕКТРИЧЕСТВО");
                var create = false;
                // create records whether anything new was built; if the root is new its child
                // collection is empty, so both tariff children are built as well.
                if (create = (parent == null)) parent = new acc_ResursType(db) { Name = "Электроэнергия" };
                var child1 = parent.acc_ResursTypeCollection.FirstOrDefault(r => r.Name.Trim().ToUpper() == "ТАРИФ 1");
                if (child1 == null)
                {
                    child1 = new acc_ResursType(db) { Name = "Тариф 1", Parent = parent };
                    create = true;
                }
                var child2 = parent.acc_ResursTypeCollection.FirstOrDefault(r => r.Name.Trim().ToUpper() == "ТАРИФ 2");
                if (child2 == null)
                {
                    child2= new acc_ResursType(db) { Name = "Тариф 2", Parent = parent };
                    create = true;
                }
                // Changes are submitted only when a root or child was added, so a complete
                // hierarchy costs no write.
                if (create) db.SubmitChanges();
                // Each of the three codes selects the root, the first child or the second child;
                // any other code leaves param_type null even though the hierarchy was ensured.
                switch (param.type_parameter.type_parameters_code)
                {   
                    case "1.0.1.8.0.255":
                        param_type = parent;
                        break;
                    case "1.0.1.8.1.255":
                        param_type = child1; 
                        break;
                    case "1.0.1.8.2.255":
                        param_type = child2;
                        break;
                }       
            }
            Start_value = 0;
            // The default id of -1 skips this; a non-negative id looks up that field definition
            // among the real device's user field values.
            if (DefinitionStartValueId >= 0)
            {
                var real = ref_par.ref_adapters.real_device;
                var def = real.device_user_field_valuess.FirstOrDefault(v => v.DEVICE_USER_FIELD_ID.ID == DefinitionStartValueId);
                // With no value for that definition, Start_value stays 0; the struct's fields are
                // all assigned by this point, so returning early is allowed.
                if (def == null) return;
                // Floating-point fields read VALUE_DOUBLE and integer fields read VALUE_INT; any
                // other field type, or a null value, leaves 0.
                if (def.DEVICE_USER_FIELD_ID.FIELD_TYPE == "Число с плавающей запятой")
                {
                    if (def.VALUE_DOUBLE.HasValue)
                        Start_value = def.VALUE_DOUBLE.Value;
                }
                else
                    if (def.DEVICE_USER_FIELD_ID.FIELD_TYPE == "Целое число")
                        if (def.VALUE_INT.HasValue)
                            Start_value = def.VALUE_INT.Value;
            }
        }
        
    }
    public partial class devices : XPLiteObject, IReference
    {
        /// <summary>
        /// Sums the parameter counts of every adapter on this device; a device with no adapters
        /// gives 0.
        /// </summary>
        public int ParamsCount {
            get
            {
                var result = 0;
                foreach (adapters item in adapters)
                {
                    result += item.adapter_parameters.Count;
                }
                return result;
            }
        }
        [NonPersistent]
        public string TableName { get { return "devices"; } }
        [NonPersistent]
        public string[] FieldNames { get { return new string[] { "DEVICE_ID", "DEVICE_NAME", "DEVICE_DESCRIPTION", "DEVICE_CLSID" }; } }
        [NonPersistent]
        public StorageNetExt Storage { get { return _storage; } set { _storage = value; } }
        ushort fDEVICE_ID;
        [Key]
        public ushort DEVICE_ID {
            get { return fDEVICE_ID; }
            set { SetPropertyValue("DEVICE_ID", ref fDEVICE_ID, value); }
        }
        string fDEVICE_NAME;
        [Size(200)]
        public string DEVICE_NAME {
            get { return fDEVICE_NAME; }
            set { SetPropertyValue("DEVICE_NAME", ref fDEVICE_NAME, value); }
        }
        int fDEVICE_TYPE;
        public int DEVICE_TYPE {
            get { return fDEVICE_TYPE; }
            set { SetPropertyValue("DEVICE_TYPE", ref fDEVICE_TYPE, value); }
        }
        string fDEVICE_TYPE_NAME;
        [Size(200)]
        public string DEVICE_TYPE_NAME {
            get { return fDEVICE_TYPE_NAME; }
            set { SetPropertyValue("DEVICE_TYPE_NAME", ref fDEVICE_TYPE_NAME, value); }
        }
        string fDEVICE_CLSID;
        [Size(40)]
        public string DEVICE_CLSID {
            get { return fDEVICE_CLSID; }
            set { SetPropertyValue("DEVICE_CLSID", ref fDEVICE_CLSID, value); }
        }
        string fDEVICE_DESCRIPTION;
        [Size(SizeAttribute.Unlimited)]
        public string DEVICE_DESCRIPTION {
            get { return fDEVICE_DESCRIPTION; }
            set { SetPropertyValue("DEVICE_DESCRIPTION", ref fDEVICE_DESCRIPTION, value); }
        }
        string fDEVICE_DATA;
        /// <summary>
        /// Stored through ArrayByteConverter in an unlimited column, while the property itself
        /// exposes a string.
        /// </summary>
        [Size(SizeAttribute.Unlimited), ValueConverter(typeof(ArrayByteConverter))]
        public string DEVICE_DATA {
            get { return fDEVICE_DATA; }
            set { SetPropertyValue("DEVICE_DATA", ref fDEVICE_DATA, value); }
        }
        #region IReference Members
        /// <summary>
        /// devices are flat: the group id is always 0, set_GroupId ignores its argument, Parent is
        /// null and IsParent is false.
        /// </summary>
        public uint Group_ID()
        {
            return 0;
        }
        public void set_GroupId(uint id)
        {
        }
        [NonPersistent]
        public uint Id { get { return DEVICE_ID; } }
        [NonPersistent]
        public string Name
        {
            // A null name reads as an empty string, and both reading and writing trim surrounding
            // blanks.
            get { return DEVICE_NAME == null ? "" : DEVICE_NAME.Trim(); }
            set
            {
                DEVICE_NAME = value.Trim();
            }
        }
        [NonPersistent]
        public string Code { get { return ""; } set { } }
        [NonPersistent]
        public string FullName { get { return Name == null ? "" : Name.Trim(); } set { Name = value; } }
        [NonPersistent]
        public bool Is_Group { get { return false; } set { } }

        /// <summary>
        /// Shows the reference form modally; OK saves the record and returns Save's result, any
        /// other result returns false. Id is unsigned, so the non-save branch is never taken.
        /// </summary>
        public bool Edit(System.Windows.Forms.Form Owner)
        {
            var form = new PowerExt.References.Forms.FReference(this) { Owner = Owner, Text = "" };
            form.ShowDialog();
            // DialogResult stays readable after Dispose.
            form.Dispose();
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                if (Id >= 0) return Save(); else return true;
            else return false;
        }

        public bool IsParent(IReference parent)
        {
            return false;
        }
        public void Update()
        {
            _storage.StorageContext.SubmitChanges();
        }
        /// <summary>
        /// Hides XPO's Save with new, so only calls made through a devices-typed reference reach
        /// this version. It registers the object with base.Save and then submits the storage
        /// context.
        /// </summary>
        public new bool Save()
        {
            try
            {
                base.Save();
                _storage.StorageContext.SubmitChanges();
                return true;
            }
            catch (Exception)
            {

                // On any failure the object is reloaded from the database, discarding its unsaved
                // edits, and false is returned instead of throwing.
                this.Reload();
                return false;
            }
        }
        /// <summary>
        /// Without an explicit type, the first device type whose upper-cased GUID equals
        /// DEVICE_CLSID is used; First throws InvalidOperationException when there is none, and a
        /// CLSID stored in lower case never matches.
        /// </summary>
        public acc_RealDevice CreateRealDevice(Devices_Type type = null, string name = null)
        {
            var db = (dbPowerExtDataContext)Session;
            if (type == null)
                type = db.Devices_Type.First(t => t.Type_Guid != null && t.Type_Guid.ToUpper() == this.DEVICE_CLSID);
            // OriginalDev points back at this record, so Devices() on the new real device returns
            // it directly without searching.
            var real = new acc_RealDevice(db)
            { 
                Name = string.IsNullOrEmpty(name) ? DEVICE_NAME : name,
                DeviceType = type,
                OriginalDev = this
            };
            // The real device is saved before its mirrors, and each adapter mirror is saved before
            // the parameter mirrors that reference it.
            real.Save();
            // Each hardware adapter gets one reference adapter with the same logical id and name,
            // and each of its parameters gets one reference parameter linked to that mirror.
            foreach (var dev_adapter in adapters)
            {
                var adapter = new acc_ref_adapters(db) { adapter = dev_adapter, logical_id = dev_adapter.ADAPTER_LOGICAL_ID, real_device = real, Name = dev_adapter.ADAPTER_NAME };
                adapter.Save();
                foreach (var param in dev_adapter.adapter_parameters)
                {
                    var refparam = new acc_ref_parameter(db) { adapter_parameters = param, logical_id = param.LOGICAL_ID, ref_adapters = adapter };
                    refparam.Save();
                }
            }
            return real;
        }

        #endregion
        #region References
        public IReference Parent { get { return null; } }
        [Association("groupsReferencesdevices")]
        public XPCollection<groups> groups { get { return GetCollection<groups>("groups"); } }
        [Association("logReferencesdevices")]
        public XPCollection<log> logs { get { return GetCollection<log>("logs"); } }
        [Association("adaptersReferencesdevices")]
        public XPCollection<adapters> adapters { get { return GetCollection<adapters>("adapters"); } }
        [Association("code_relationsReferencesdevices")]
        public XPCollection<code_relations> code_relations { get { return GetCollection<code_relations>("code_relations"); } }
        [Association("acc_RealDeviceReferencesdevices")]
        public XPCollection<acc_RealDevice> acc_RealDevices { get { return GetCollection<acc_RealDevice>("acc_RealDevices"); } }
        #endregion       
        public devices(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// Plain XPO hook: it only defers to the base class, so new devices get no field defaults
        /// here.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        public devices() { }
    }
    [OptimisticLocking(false)]
    [DeferredDeletion(true)]
    [Persistent("devices_type")]
    public partial class Devices_Type : XPLiteObject, IReference
    {
        /// <summary>
        /// The session must be the application's data context, because the cast takes its Storage
        /// for Save and Update; the parameterless constructor leaves the storage unset.
        /// </summary>
        public Devices_Type(Session session)
            : base(session)
        {
            _storage = ((dbPowerExtDataContext)session).Storage;
        }
        public Devices_Type() { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        [NonPersistent]
        public System.Xml.Linq.XElement ADDIN_PARAMS
        {
            // Nothing is cached: each read parses the stored ADDIN_PARAMS string through
            // XMLConverter, and each write serializes the element back into that string.
            get
            {
                var converter = new XMLConverter();
                return converter.ConvertFromStorageType(Addin_Params) as System.Xml.Linq.XElement;
            }
            set
            {
                Addin_Params = new XMLConverter().ConvertToStorageType(value) as string;
            }
        }
        [NonPersistent]
        public string TableName { get { return "Devices_Type"; } }
        [NonPersistent]
        public string[] FieldNames { get { return new string[] { "ID", "TYPE_NAME", "MAX_MEASURE_VAL", "MAX_VAL", "IS_REGISTRAR", "ADDIN_PARAMS" }; } }
        [NonPersistent]
        public StorageNetExt Storage { get { return _storage; } set { _storage = value; } }
        int fID;
        /// <summary>
        /// Key(true) lets XPO generate the id, unlike the hand-assigned key of devices.
        /// </summary>
        [Key(true)]
        public int ID {
            get { return fID; }
            set { SetPropertyValue("ID", ref fID, value); }
        }
        string fTYPE_NAME;
        [Size(200)]
        public string TYPE_NAME {
            get { return fTYPE_NAME; }
            set { SetPropertyValue("TYPE_NAME", ref fTYPE_NAME, value); }
        }
        short? fMAX_MEASURE_VAL;
        public short? MAX_MEASURE_VAL {
            get { return fMAX_MEASURE_VAL; }
            set { SetPropertyValue("MAX_MEASURE_VAL", ref fMAX_MEASURE_VAL, value); }
        }
        int? fMAX_VAL;
        public int? MAX_VAL {
            get { return fMAX_VAL; }
            set { SetPropertyValue("MAX_VAL", ref fMAX_VAL, value); }
        }
        bool? fIS_REGISTRAR;
        public bool? IS_REGISTRAR {
            get { return fIS_REGISTRAR; }
            set { SetPropertyValue("IS_REGISTRAR", ref fIS_REGISTRAR, value); }
        }
        string fAddin_Params;
        [Size(SizeAttribute.Unlimited), Persistent("ADDIN_PARAMS")]
        public string Addin_Params {
            get { return fAddin_Params; }
            set { SetPropertyValue("Addin_Params", ref fAddin_Params, value); }
        }
        bool fisGroup;
        [Persistent("ISGROUP")]
        public bool isGroup {
            get { return fisGroup; }
            set { SetPropertyValue("isGroup", ref fisGroup, value); }
        }
        int fGroupID;
        [Persistent("GROUPID")]
        public int GroupID {
            get { return fGroupID; }
            set { SetPropertyValue("GroupID", ref fGroupID, value); }
        }
        string fType_Guid;
        [Persistent("type_guid")]
        public string Type_Guid { get { return fType_Guid; } set { SetPropertyValue("Type_Guid", ref fType_Guid, value); } }
        device_class fdevice_class_id;
        [Association("Devices_TypeReferencesdevice_class")]
        public device_class device_class_id {
            get { return fdevice_class_id; }
            set { SetPropertyValue("device_class_id", ref fdevice_class_id, value); }
        }
        bool? ffree_to_regroup;
        public bool? free_to_regroup {
            get { return ffree_to_regroup; }
            set { SetPropertyValue("free_to_regroup", ref ffree_to_regroup, value); }
        }
        #region IReference Members        
        /// <summary>
        /// The signed GroupID is cast unchecked to uint, so a stored -1 reads as 4294967295.
        /// </summary>
        public uint Group_ID()
        {
            return (uint)GroupID;
        }
        public void set_GroupId(uint id)
        {
            GroupID = (int)id;
        }
        [NonPersistent]
        public uint Id { get { return (uint)fID; } }
        [NonPersistent]
        public string Name { get { return fTYPE_NAME; } set { TYPE_NAME = value; } }
        [NonPersistent]
        public string Code { get { return ""; } set { } }
        [NonPersistent]
        public string FullName { get { return fTYPE_NAME; } set { TYPE_NAME = value; } }
        [NonPersistent]
        public bool Is_Group { get { return fisGroup; } set { isGroup = value; } }

        /// <summary>
        /// Groups open the generic reference form and ordinary types open the device-type form. On
        /// OK it returns Save's result; because Id is unsigned, OK always leads to Save.
        /// </summary>
        public bool Edit(System.Windows.Forms.Form Owner)
        {
            Devices_Type dt = this;
            var form = Is_Group ? (System.Windows.Forms.Form)new PowerExt.References.Forms.FReference(this) :
                                  new PowerExt.References.Forms.FDeviceType(ref dt);

            form.Owner = Owner; form.Text = "";
            form.ShowDialog();
            // DialogResult stays readable after Dispose.
            form.Dispose();
            if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                if (Id >= 0) return Save(); else return true;
            else return false;
        }

        public bool IsParent(IReference parent)
        {
            // True when this type lies above parent in the group chain, as for streets.
            if (parent == null || parent.Group_ID() == parent.Id) return false;
            // Walks up one level: if parent's group is this type the answer is true, otherwise the
            // check recurses on that group's record. Example: A (Id 1, group 1), B (Id 2, group
            // 1), C (Id 3, group 2); A.IsParent(C) finds group 2 ≠ 1, recurses on B, whose group 1
            // equals A's Id, so the result is true.
            Devices_Type group = Storage.StorageContext.Devices_Type.SingleOrDefault(s => s.Id == parent.Group_ID());
            // The chain stops when a group id names no record (SingleOrDefault gives null) or a
            // record is its own group.
            return parent.Group_ID() == Id || IsParent(group);
        }
        public void Update()
        {
            _storage.StorageContext.SubmitChanges();
        }
        /// <summary>
        /// Only submits the storage context; unlike devices.Save it does not call base.Save first.
        /// On failure it reloads and returns false.
        /// </summary>
        public new bool Save()
        {
            try
            {
                _storage.StorageContext.SubmitChanges();
                return true;
            }
            catch (Exception)
            {

                this.Reload();
                return false;
            }
        }
        public IReference Parent
        {
            get
            {
                // The record whose ID equals GroupID, or null when none exists; a type whose
                // GroupID equals its own ID gets itself back.
                return ((dbPowerExtDataContext)Session).Devices_Type.FirstOrDefault(d => d.ID == GroupID);
            }
        }

        #endregion
        #region References        
        [Association("acc_RealDeviceReferencesDevices_Type")]
        public XPCollection<acc_RealDevice> acc_RealDevices { get { return GetCollection<acc_RealDevice>("acc_RealDevices"); } }
        [Association("pt_configReferencesDevices_Type")]
        public XPCollection<pt_config> pt_configs { get { return GetCollection<pt_config>("pt_configs"); } }
        [Association("templateReferencesDevices_Type")]
        public XPCollection<template> templates { get { return GetCollection<template>("templates"); } }
        [Association("modificationsReferencesDevices_Type")]

        public XPCollection<modifications> modifications { get { return GetCollection<modifications>("modifications"); } }
        [Association("type_templateReferencesDevices_Type")]
        public XPCollection<type_template> type_templates { get { return GetCollection<type_template>("type_templates"); } }
        #endregion
    }

    /// <summary>
    /// Persistent class grouping device types and user field definitions through two associations;
    /// it carries no IReference behaviour.
    /// </summary>
    public class device_class : XPLiteObject
    {
        int fid;
        [Key(true)]
        public int id {
            get { return fid; }
            set { SetPropertyValue("id", ref fid, value); }
        }
        string fdevice_class_name;
        public string device_class_name {
            get { return fdevice_class_name; }
            set { SetPropertyValue("device_class_name", ref fdevice_class_name, value); }
        }
        #region References        
        [Association("Devices_TypeReferencesdevice_class")]
        public XPCollection<Devices_Type> Devices_Types { get { return GetCollection<Devices_Type>("Devices_Types"); } }
        [Association("device_user_field_definitionReferencesdevice_class")]
        public XPCollection<device_user_field_definition> device_user_field_definitions { get { return GetCollection<device_user_field_definition>("device_user_field_definitions"); } }
        #endregion
        /// <summary>
        /// The parameterless constructor binds the object to XPO's default session rather than to
        /// the application's data context.
        /// </summary>
        public device_class() : base(Session.DefaultSession) { }
        public device_class(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
