/*
 * Maps a login account row holding a login, a password, a role number, a description and a display
 * name.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
namespace PowerExt
{
    public class users : DevExpress.Xpo.XPLiteObject
    {
        short fID_USER;
        string fUSER_LOGIN;
        string fUSER_PASSWORD;
        int fUSER_ROLE;
        string fUSER_DESCRIPTION;
        string fUSER_NAME;
        /// <summary>
        /// A key without auto-generation, so the caller must assign an unused smallint ID_USER
        /// before saving.
        /// </summary>
        [Key]
        [DbType("smallint")]
        public short ID_USER {
            get { return fID_USER; }
            set { SetPropertyValue<short>("ID_USER", ref fID_USER, value); }
        }
        /// <summary>
        /// Unique index users_IX_PA_USERS, so committing two rows with the same login fails in the
        /// database.
        /// </summary>
        [Indexed(Unique = true, Name = "users_IX_PA_USERS")]
        [Size(30)]
        public string USER_LOGIN {
            get { return fUSER_LOGIN; }
            set { SetPropertyValue<string>("USER_LOGIN", ref fUSER_LOGIN, value); }
        }
        [Size(30)]
        public string USER_PASSWORD {
            get { return fUSER_PASSWORD; }
            set { SetPropertyValue<string>("USER_PASSWORD", ref fUSER_PASSWORD, value); }
        }
        public int USER_ROLE {
            get { return fUSER_ROLE; }
            set { SetPropertyValue<int>("USER_ROLE", ref fUSER_ROLE, value); }
        }
        /// <summary>
        /// Unlimited size maps to the provider's large-text column type.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string USER_DESCRIPTION {
            get { return fUSER_DESCRIPTION; }
            set { SetPropertyValue<string>("USER_DESCRIPTION", ref fUSER_DESCRIPTION, value); }
        }
        [Size(150)]
        public string USER_NAME {
            get { return fUSER_NAME; }
            set { SetPropertyValue<string>("USER_NAME", ref fUSER_NAME, value); }
        }

        /// <summary>
        /// Only a session constructor exists, so every instance is created inside an explicit
        /// session.
        /// </summary>
        public users(Session session) : base(session) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }}
    }
