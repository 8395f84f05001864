/*
 * Maps a customer-side account stored in table user_account, which links a login to a customers
 * record. Its per-resource parameter rows are in us_resource_params. account_type holds the role
 * as a short, and User_Type turns it into UserRole.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    [Persistent("user_account")]
    public class user_accounts : DevExpress.Xpo.XPLiteObject
    {
        int fid;
        string fLogin;
        string fPassword;
        string fe_mail;
        customers fcustomer;
        short  faccount_type;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }
        [Persistent("login")]
        public string Login
        {
            get { return fLogin; }
            set { SetPropertyValue<string>("Login", ref fLogin, value); }
        }
        [Persistent("password")]
        public string Password
        {
            get { return fPassword; }
            set { SetPropertyValue<string>("Password", ref fPassword, value); }
        }
        /// <summary>
        /// Values from 0 up to one less than the number of UserRole members are cast directly;
        /// larger values fall back to Пользователь. Example: with three members, a stored 5 yields
        /// Пользователь. The setter writes through account_type, so the change is tracked.
        /// </summary>
        public UserRole User_Type
        {
            get
            {
                if(account_type<Enum.GetValues(typeof(UserRole)).Length)
                    return (UserRole)account_type;
                return UserRole.Пользователь;
            }
            set { account_type = (short)value; }
        }
        public string e_mail
        {
            get { return fe_mail; }
            set { SetPropertyValue<string>("e_mail", ref fe_mail, value); }
        }
        /// <summary>
        /// Stored as column customer_id; the other end of the association is a collection on
        /// customers.
        /// </summary>
        [Persistent("customer_id")]
        [Association("user_accountsReferencescustomers")]
        public customers customer
        {
            get { return fcustomer; }
            set { SetPropertyValue<customers>("customer", ref fcustomer, value); }
        }

        public short account_type
        {
            get { return faccount_type; }
            set { SetPropertyValue<short>("account_type", ref faccount_type, value); }
        }
        /// <summary>
        /// A us_resource_param row joins this list when its User is set to this account.
        /// </summary>
        [Association("us_resource_paramReferencesuser_accounts")]
        public XPCollection<us_resource_param> us_resource_params
        {
            get { return GetCollection<us_resource_param>("us_resource_params"); }
        }
        public user_accounts() : base(Session.DefaultSession) { }
        public user_accounts(Session session) : base(session) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
