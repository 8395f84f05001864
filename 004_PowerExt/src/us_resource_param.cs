/*
 * Holds one resource setting for a user account: the acc_AP_Resurs it covers, a subresource text,
 * and the acc_ref_parameter records used for hourly and daily data. Each row belongs to one
 * user_accounts record through User and appears in that account's us_resource_params collection.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class us_resource_param : DevExpress.Xpo.XPLiteObject
    {
        int fId;

        [Key(true)]
        public int Id {
            get { return fId; }
            set { SetPropertyValue<int>("Id", ref fId, value); }
        }
        user_accounts fUser;
        [Persistent("user_acc_id")]
        [Association("us_resource_paramReferencesuser_accounts")]
        public user_accounts User {
            get { return fUser; }
            set { SetPropertyValue<user_accounts>("User", ref fUser, value); }
        }
        acc_AP_Resurs fResource;
        /// <summary>
        /// Stored in column acc_AP_Resurs_Id and linked by association to a collection on
        /// acc_AP_Resurs.
        /// </summary>
        [Persistent("acc_AP_Resurs_Id")]
        [Association("us_resource_paramReferencesacc_AP_Resurs")]
        public acc_AP_Resurs Resource {
            get { return fResource; }
            set { SetPropertyValue<acc_AP_Resurs>("Resource", ref fResource, value); }
        }

        string fSubResource;
        /// <summary>
        /// The column name Subresurce differs from the property name, so direct SQL against the
        /// table must use the column name.
        /// </summary>
        [Persistent("Subresurce")]
        public string SubResource {
            get { return fSubResource; }
            set { SetPropertyValue<string>("SubResource", ref fSubResource, value); }
        }
        acc_ref_parameter fParameterHourly;
        /// <summary>
        /// ParameterHourly and ParameterDaily both point at acc_ref_parameter, so each has its own
        /// column and association name to keep the two links apart.
        /// </summary>
        [Persistent("ref_param_id")]
        [Association("us_resource_paramReferencesacc_ref_parameter")]
        public acc_ref_parameter ParameterHourly {
            get { return fParameterHourly; }
            set { SetPropertyValue<acc_ref_parameter>("ParameterHourly", ref fParameterHourly, value); }
        }
        acc_ref_parameter fParameterDaily;
        [Persistent("ref_dailyparam_id")]
        [Association("us_resource_paramReferencesacc_ref_parameter1")]
        public acc_ref_parameter ParameterDaily {
            get { return fParameterDaily; }
            set { SetPropertyValue<acc_ref_parameter>("ParameterDaily", ref fParameterDaily, value); }
        }

        public us_resource_param() : base(Session.DefaultSession) { }
        public us_resource_param(Session session) : base(session) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
