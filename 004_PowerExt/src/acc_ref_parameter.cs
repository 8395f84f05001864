/*
 * Binds one adapter parameter to a real device's adapter link and derives the adapter type and
 * resource type that the parameter belongs to. GetAdapterType and ResursType both find the device
 * type configuration entry whose logical id matches the adapter's. GetAdapterType first reuses the
 * parent link's AdapterType. ResursType then matches this parameter by its logical id inside that
 * entry, and if that fails it falls back to the resource types reached through
 * acc_Devices_Parameterss. The other members are persistent fields and association collections.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;
using PowerExt.References;

namespace PowerExt
{
    [Persistent("acc_ref_parameters")]
    public class acc_ref_parameter : XPLiteObject
    {
        int fid;
        acc_ref_adapters fref_adapters;
        adapter_parameters fadapter_parameters;
        string fcode;
        param_types fparam_type;
        int flogical_id;
        bool fused_in_child;
        acc_ResursType fid_resource_type;

        public acc_ref_parameter()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        public acc_ref_parameter(Session session)
            : base(session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        #region VocField: AdapterType
        /// <summary>
        /// Prefers ref_adapters.AdapterType, which comes either from its stored column or from its
        /// own lookup. Only when that is null does this method repeat the scan of the device type's
        /// configurations. It returns the first matching entry's AdapterType, or null when no
        /// configuration has the adapter's logical id.
        /// </summary>
        public EAdapterType? GetAdapterType()
        {
            EAdapterType? result = ref_adapters?.AdapterType;
            if (result != null)
                return result;
            var device = ref_adapters?.real_device;
            if (ref_adapters == null || device?.DeviceType == null || ref_adapters.adapter == null)
            {
                return null;
            }
            foreach (var config in device.DeviceType.pt_configs)
            {
                var lid = this.ref_adapters.adapter.ADAPTER_LOGICAL_ID;
                var adapters = config.pt_adapterss.FirstOrDefault(a => a.Logical_Id == lid);
                if (adapters == null)
                {
                    continue;
                }
                result = adapters.AdapterType;
                break;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Returns the ParamType of the configuration parameter whose Logical_id equals
        /// adapter_parameters.LOGICAL_ID. The search covers only the first configuration that
        /// contains the adapter's logical id, because the loop breaks after it even when no
        /// parameter matched. Returns null at once when the link, the device type or the adapter is
        /// missing.
        /// </summary>
        public acc_ResursType ResursType()
        {
            var real = ref_adapters?.real_device;
            if (ref_adapters == null || real?.DeviceType == null || ref_adapters.adapter == null)
            {
                return null;
            }

            foreach (var config in real.DeviceType.pt_configs)
            {
                var lid = this.ref_adapters.adapter.ADAPTER_LOGICAL_ID;
                var adapters = config.pt_adapterss.FirstOrDefault(a => a.Logical_Id == lid);
                if (adapters == null)
                {
                    continue;
                }
                foreach (var parameters in adapters.pt_parameters)
                {
                    if (parameters.Logical_id == this.adapter_parameters.LOGICAL_ID)
                    {
                        return parameters.ParamType;
                    }
                }
                break;
            }
            // Fallback: takes this parameter's device-parameter links that belong to the same real
            // device and collects the distinct Id_ResursType values of their acc_devices'
            // Id_AP_Resurs. A type is returned only when exactly one remains. Example: two links
            // whose resources share one type give that type; two different types, or no links,
            // give null.
            var ts = acc_Devices_Parameterss.Where(p => p.acc_ref_parameter.ref_adapters.real_device == real)
                .Select(p => p.acc_devices.Id_AP_Resurs.Id_ResursType)
                .Distinct().ToList();
            return ts.Count == 1 ? ts[0] : null;
        }

        [Key(true)]
        public int id {
            get {
                return fid;
            }
            set {
                SetPropertyValue<int>("id", ref fid, value);
            }
        }
        [Persistent("id_ref_adapters"), Association("acc_ref_parameterReferencesacc_ref_adapters")]
        public acc_ref_adapters ref_adapters {
            get {
                return fref_adapters;
            }
            set {
                SetPropertyValue<acc_ref_adapters>("ref_adapters", ref fref_adapters, value);
            }
        }
        [Persistent("id_adapter_parameter"), Association("acc_ref_parameterReferencesadapter_parameters")]
        public adapter_parameters adapter_parameters {
            get {
                return fadapter_parameters;
            }
            set {
                SetPropertyValue<adapter_parameters>("adapter_parameters", ref fadapter_parameters, value);
            }
        }
        public string code {
            get {
                return fcode;
            }
            set {
                SetPropertyValue<string>("code", ref fcode, value);
            }
        }
        /// <summary>
        /// Indexed, so queries filtering by parameter type can use the database index named here.
        /// </summary>
        [Indexed(Name = "iparam_type_id_acc_ref_parameters")]
        [Persistent("param_type_id"), Association("acc_ref_parameterReferencesparam_types")]
        public param_types param_type {
            get {
                return fparam_type;
            }
            set {
                SetPropertyValue<param_types>("param_type", ref fparam_type, value);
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
        public bool used_in_child {
            get {
                return fused_in_child;
            }
            set {
                SetPropertyValue<bool>("used_in_child", ref fused_in_child, value);
            }
        }
        [Association("acc_ref_parameterReferencesacc_ResursType")]
        public acc_ResursType id_resource_type {
            get {
                return fid_resource_type;
            }
            set {
                SetPropertyValue<acc_ResursType>("id_resource_type", ref fid_resource_type, value);
            }
        }
        /// <summary>
        /// Two associations with different names lead to us_resource_param. Each collection
        /// therefore lists the records that point at this parameter through a different reference
        /// of that class.
        /// </summary>
        [Association("us_resource_paramReferencesacc_ref_parameter")]
        public XPCollection<us_resource_param> us_resource_params {
            get {
                return GetCollection<us_resource_param>("us_resource_params");
            }
        }
        [Association("us_resource_paramReferencesacc_ref_parameter1")]
        public XPCollection<us_resource_param> us_resource_params1 {
            get {
                return GetCollection<us_resource_param>("us_resource_params1");
            }
        }
        [Association("param_associationReferencesacc_ref_parameter")]
        public XPCollection<param_association> param_associations {
            get {
                return GetCollection<param_association>("param_associations");
            }
        }
        [Association("acc_Devices_ParametersReferencesacc_ref_parameter")]
        public XPCollection<acc_Devices_Parameters> acc_Devices_Parameterss
        {
            get { return GetCollection<acc_Devices_Parameters>("acc_Devices_Parameterss"); }
        }
    }
}
