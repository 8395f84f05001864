/*
 * Links a real device to an adapter and works out the adapter's type. The AdapterType getter reads
 * the integer stored in adapter_type_int. When that is empty, it looks the type up in the device
 * type's configurations by the adapter's logical id and caches the result back into
 * adapter_type_int, so later reads skip the search. CAdapterType converts the same integer storage
 * to and from EAdapterType and uses the same range rule.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;
using PowerExt.References;

namespace PowerExt
{
    public class acc_ref_adapters : XPLiteObject
    {
        int fid_ref_adapters;
        string fName;
        acc_RealDevice freal_device;
        int? fadapter_type_int;
        string fcode;
        adapters fadapter;
        int flogical_id;


        public acc_ref_adapters()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        public acc_ref_adapters(Session session)
            : base(session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        #region VocField: AdapterType
        /// <summary>
        /// A stored value wins. Otherwise, and only while the object is not being saved, the getter
        /// scans device.DeviceType.pt_configs in order and takes the AdapterType of the first
        /// pt_adapters entry whose Logical_Id equals adapter.ADAPTER_LOGICAL_ID. Example: the
        /// adapter's logical id is 3, the first config has no entry 3 and the second does, so the
        /// second config's entry decides.
        /// </summary>
        public EAdapterType? AdapterType {
            get {
                if (fadapter_type_int == null && !IsSaving) {
                    EAdapterType? result = null;
                    var device = real_device;
                    if (device?.DeviceType == null || adapter == null) {
                        return null;
                    }
                    foreach (var config in device.DeviceType.pt_configs) {
                        var lid = this.adapter.ADAPTER_LOGICAL_ID;
                        pt_adapters adapters = null;
                        foreach (var item in config.pt_adapterss) {
                            if (item.Logical_Id == lid) {
                                adapters = item;
                                break;
                            }
                        }
                            if (adapters == null)
                            {
                                continue;
                            }
                            result = adapters.AdapterType;
                            break;
                        }
                    // The cache is written through the setter, so a successful lookup marks the
                    // object as changed and the type is persisted on the next save. A failed
                    // lookup leaves the column null, and the search runs again on every read.
                    if (result != null)
                        adapter_type_int = (int)result;
                        return result;
                }

                if (fadapter_type_int == null) {
                    return null;
                }
                int type = (int) fadapter_type_int;
                // Only integers below the number of enum members are mapped back. With four
                // members, a stored 2 becomes the member valued 2 and a stored 4 returns null.
                // This relies on the members being numbered from zero without gaps.
                if (type >= Enum.GetValues(typeof (EAdapterType)).Length) {
                    return null;
                }
                return (EAdapterType) type;

            }
            // Assigning null clears the stored column, so the next read falls back to the
            // configuration lookup.
            set {
                if (value == null) {
                    adapter_type_int = null;
                } else {
                    adapter_type_int = (int) value;
                }
            }
        }
        #endregion
        [Key(true)]
        public int id_ref_adapters {
            get {
                return fid_ref_adapters;
            }
            set {
                SetPropertyValue<int>("id_ref_adapters", ref fid_ref_adapters, value);
            }
        }
        public string Name {
            get {
                return fName;
            }
            set {
                SetPropertyValue<string>("Name", ref fName, value);
            }
        }
        [Persistent("id_real_device"), Association("acc_ref_adaptersReferencesacc_RealDevice")]
        public acc_RealDevice real_device {
            get {
                return freal_device;
            }
            set {
                SetPropertyValue<acc_RealDevice>("real_device", ref freal_device, value);
            }
        }
        /// <summary>
        /// Raw integer column holding the adapter type; AdapterType is the typed view over it.
        /// </summary>
        [Persistent("adapter_type")]
        public int? adapter_type_int
        {
            get { return fadapter_type_int; }
            set { SetPropertyValue("adapter_type_int", ref fadapter_type_int, value); }
        }


        public string code {
            get {
                return fcode;
            }
            set {
                SetPropertyValue<string>("code", ref fcode, value);
            }
        }
        [Association("acc_ref_adaptersReferencesadapters")]
        public adapters adapter {
            get {
                return fadapter;
            }
            set {
                SetPropertyValue<adapters>("adapter", ref fadapter, value);
            }
        }
        public int logical_id {
            get {
                return flogical_id;
            }
            set {
                SetPropertyValue<int>("logical_id", ref flogical_id, value);
            }
        }
        [Association("acc_ref_parameterReferencesacc_ref_adapters")]
        public XPCollection<acc_ref_parameter> acc_ref_parameters {
            get {
                return GetCollection<acc_ref_parameter>("acc_ref_parameters");
            }
        }
    }
    /// <summary>
    /// XPO value converter that stores EAdapterType as an int. A value that is not an int on read,
    /// or not an EAdapterType on write, becomes null. Integers at or above the member count are
    /// rejected, as in the AdapterType getter.
    /// </summary>
    public class CAdapterType : ValueConverter
    {
        public override object ConvertFromStorageType(object value)
        {
            if (!(value is int))
                return null;
            var i = (int)value;
            if (i >= Enum.GetValues(typeof(EAdapterType)).Length)
                return null;
            return (EAdapterType)i;
        }

        public override object ConvertToStorageType(object value)
        {
            if (!(value is EAdapterType))
                return null;
            return (int)(EAdapterType)value;
        }

        public override Type StorageType
        {
            get { return typeof(int); }
        }
    }

}
