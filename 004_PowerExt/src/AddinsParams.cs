/*
 * Add-in setting rows mapped to the addinsparams table. Each row has a name, a type code of up to
 * ten characters and a short TableDB value. The Persistent attributes map the properties to the
 * upper-case column names. The only constructor takes a session, so every instance belongs to an
 * explicit XPO session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;

namespace PowerExt
{
    [Persistent("addinsparams")]
    public class AddinsParams : XPLiteObject
    {
        int fID;
        string fName;
        string fType;
        short fTableDB;
        public AddinsParams(Session session) : base(session) { }

        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Key(true) lets the database generate ID on insert.
        /// </summary>
        [Key(true)]
        public int ID {
            get {
                return fID;
            }
            set {
                SetPropertyValue<int>("ID", ref fID, value);
            }
        }
        [Persistent("NAME")]
        public string Name {
            get {
                return fName;
            }
            set {
                SetPropertyValue<string>("Name", ref fName, value);
            }
        }
        [Size(10), Persistent("TYPE")]
        public string Type {
            get {
                return fType;
            }
            set {
                SetPropertyValue<string>("Type", ref fType, value);
            }
        }
        [Persistent("TABLEDB")]
        public short TableDB {
            get {
                return fTableDB;
            }
            set {
                SetPropertyValue<short>("TableDB", ref fTableDB, value);
            }
        }
    }

}
