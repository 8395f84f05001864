/*
 * One parameter of an adapter, holding PARAMETER_NAME, the integer codes VALUE_TYPE, PARAM_TYPE
 * and STATUS_PARAM, a logical id, an order, the MUL_KOEFF and OVERLOAD_VALUE numbers, and links to
 * ID_MEASURE and type_parameter. It belongs to one adapters row through ADAPTER. It is the
 * referenced side of the code relations, data, parameter association and reference parameter
 * collections. acc_ref_parameter.ResursType matches its LOGICAL_ID against configuration
 * parameters to find a resource type.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;

namespace PowerExt {
    public class adapter_parameters : XPLiteObject {
        int fID_PARAMETER;
        adapters fADAPTER;
        string fPARAMETER_NAME;
        int fVALUE_TYPE;
        int fPARAM_TYPE;
        short fLOGICAL_ID;
        short fPARAMETER_ORDER;
        double fMUL_KOEFF;
        int fSTATUS_PARAM;
        param_measures fID_MEASURE;
        double fOVERLOAD_VALUE;
        type_parameters ftype_parameter;
        public adapter_parameters(Session session) : base(session) { }
        public adapter_parameters() {}

        public override void AfterConstruction() { base.AfterConstruction(); }

        [Key(true)]
        public int ID_PARAMETER {
            get {
                return fID_PARAMETER;
            }
            set {
                SetPropertyValue<int>("ID_PARAMETER", ref fID_PARAMETER, value);
            }
        }
        /// <summary>
        /// Stored in the ID_ADAPTER column; the matching collection on adapters is
        /// adapter_parameters.
        /// </summary>
        [Persistent("ID_ADAPTER"), Association("adapter_parametersReferencesadapters")]
        public adapters ADAPTER {
            get {
                return fADAPTER;
            }
            set {
                SetPropertyValue<adapters>("ADAPTER", ref fADAPTER, value);
            }
        }
        /// <summary>
        /// Size(99) limits the stored name to 99 characters.
        /// </summary>
        [Size(99)]
        public string PARAMETER_NAME {
            get {
                return fPARAMETER_NAME;
            }
            set {
                SetPropertyValue<string>("PARAMETER_NAME", ref fPARAMETER_NAME, value);
            }
        }
        public int VALUE_TYPE {
            get {
                return fVALUE_TYPE;
            }
            set {
                SetPropertyValue<int>("VALUE_TYPE", ref fVALUE_TYPE, value);
            }
        }
        public int PARAM_TYPE {
            get {
                return fPARAM_TYPE;
            }
            set {
                SetPropertyValue<int>("PARAM_TYPE", ref fPARAM_TYPE, value);
            }
        }
        /// <summary>
        /// A short, like ADAPTER_LOGICAL_ID. acc_ref_parameter.ResursType compares it with the
        /// Logical_id of configuration parameters.
        /// </summary>
        public short LOGICAL_ID {
            get {
                return fLOGICAL_ID;
            }
            set {
                SetPropertyValue<short>("LOGICAL_ID", ref fLOGICAL_ID, value);
            }
        }
        public short PARAMETER_ORDER {
            get {
                return fPARAMETER_ORDER;
            }
            set {
                SetPropertyValue<short>("PARAMETER_ORDER", ref fPARAMETER_ORDER, value);
            }
        }
        public double MUL_KOEFF {
            get {
                return fMUL_KOEFF;
            }
            set {
                SetPropertyValue<double>("MUL_KOEFF", ref fMUL_KOEFF, value);
            }
        }
        public int STATUS_PARAM {
            get {
                return fSTATUS_PARAM;
            }
            set {
                SetPropertyValue<int>("STATUS_PARAM", ref fSTATUS_PARAM, value);
            }
        }
        /// <summary>
        /// NoForeignKey keeps XPO from creating a database foreign key for this reference, so the
        /// column may hold an id with no matching param_measures row.
        /// </summary>
        [Association("adapter_parametersReferencesparam_measures"), NoForeignKey]
        public param_measures ID_MEASURE {
            get {
                return fID_MEASURE;
            }
            set {
                SetPropertyValue<param_measures>("ID_MEASURE", ref fID_MEASURE, value);
            }
        }
        public double OVERLOAD_VALUE {
            get {
                return fOVERLOAD_VALUE;
            }
            set {
                SetPropertyValue<double>("OVERLOAD_VALUE", ref fOVERLOAD_VALUE, value);
            }
        }
        /// <summary>
        /// Stored in the type_parameter_id column rather than under the property name.
        /// </summary>
        [Persistent("type_parameter_id"), Association("adapter_parametersReferencestype_parameters")]
        public type_parameters type_parameter {
            get {
                return ftype_parameter;
            }
            set {
                SetPropertyValue<type_parameters>("type_parameter", ref ftype_parameter, value);
            }
        }

        [Association("code_relationsReferencesadapter_parameters")]
        public XPCollection<code_relations> code_relationss {
            get {
                return GetCollection<code_relations>("code_relationss");
            }
        }
        [Association("dataReferencesadapter_parameters")]
        public XPCollection<data> data {
             get {
                return GetCollection<data>("data");
            }
        }
        [Association("param_associationReferencesadapter_parameters")]
        public XPCollection<param_association> param_associations {
            get {
                return GetCollection<param_association>("param_associations");
            }
        }
        [Association("acc_ref_parameterReferencesadapter_parameters")]
        public XPCollection<acc_ref_parameter> acc_ref_parameters {
            get {
                return GetCollection<acc_ref_parameter>("acc_ref_parameters");
            }
        }
    }

}
