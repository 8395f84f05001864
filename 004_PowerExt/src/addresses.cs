/*
 * Address rows holding a street id and home, build and flat texts. street_id is a plain indexed
 * integer rather than an association, so XPO neither loads a related object nor checks that the id
 * exists. The string columns are capped at 10, 10 and 20 characters.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;

namespace PowerExt
{
    public class addresses : XPLiteObject
    {
        int fid;
        int fstreet_id;
        string fhome;
        string fbuild;
        string fflat;

        public addresses()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        public addresses(Session session)
            : base(session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        [Key(true)]
        public int id {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        /// <summary>
        /// The index named here supports looking up all addresses that share one street id.
        /// </summary>
        [Indexed(Name = "istreet_id_addresses")]
        public int street_id {
            get { return fstreet_id; }
            set { SetPropertyValue<int>("street_id", ref fstreet_id, value); }
        }

        [Size(10)]
        public string home {
            get { return fhome; }
            set { SetPropertyValue<string>("home", ref fhome, value); }
        }

        [Size(10)]
        public string build {
            get { return fbuild; }
            set { SetPropertyValue<string>("build", ref fbuild, value); }
        }

        /// <summary>
        /// Allows twice the length of home and build.
        /// </summary>
        [Size(20)]
        public string flat {
            get { return fflat; }
            set { SetPropertyValue<string>("flat", ref fflat, value); }
        }
    }
}
