using DevExpress.Xpo;

namespace PowerExt
{
    public partial class acc_PostAdress : XPLiteObject
    {
        int fId_PostAdress;
        string fName;
        acc_PostAdress fParent_Id;
        acc_LevelType fLevelType_Id;
        bool fisPrint;
        string fCode;
        double? fLatitude;
        double? fLongitude;

        public acc_PostAdress() : base(Session.DefaultSession) { }

        public acc_PostAdress(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [Key(true)]
        public int Id_PostAdress
        {
            get { return fId_PostAdress; }
            set { SetPropertyValue<int>("Id_PostAdress", ref fId_PostAdress, value); }
        }

        [Size(255)]
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }

        [Association("acc_PostAdressReferencesacc_PostAdress")]
        public acc_PostAdress Parent_Id
        {
            get { return fParent_Id; }
            set { SetPropertyValue<acc_PostAdress>("Parent_Id", ref fParent_Id, value); }
        }

        [Association("acc_PostAdressReferencesacc_LevelType")]
        public acc_LevelType LevelType_Id
        {
            get { return fLevelType_Id; }
            set { SetPropertyValue<acc_LevelType>("LevelType_Id", ref fLevelType_Id, value); }
        }

        public bool isPrint
        {
            get { return fisPrint; }
            set { SetPropertyValue<bool>("isPrint", ref fisPrint, value); }
        }

        [Size(255)]
        public string Code
        {
            get { return fCode; }
            set { SetPropertyValue<string>("Code", ref fCode, value); }
        }

        public double? Latitude
        {
            get { return fLatitude; }
            set { SetPropertyValue<double?>("Latitude", ref fLatitude, value); }
        }

        public double? Longitude
        {
            get { return fLongitude; }
            set { SetPropertyValue<double?>("Longitude", ref fLongitude, value); }
        }

        [Association("acc_PointReferencesacc_PostAdress")]
        public XPCollection<acc_Point> acc_Points
        {
            get { return GetCollection<acc_Point>("acc_Points"); }
        }

        [Association("acc_PostAdressReferencesacc_PostAdress")]
        public XPCollection<acc_PostAdress> acc_PostAdressCollection
        {
            get { return GetCollection<acc_PostAdress>("acc_PostAdressCollection"); }
        }

        [Association("acc_RealDeviceReferencesacc_PostAdress")]
        public XPCollection<acc_RealDevice> acc_RealDevices
        {
            get { return GetCollection<acc_RealDevice>("acc_RealDevices"); }
        }

        [Association("customersReferencesacc_PostAdress")]
        public XPCollection<customers> customersCollection
        {
            get { return GetCollection<customers>("customersCollection"); }
        }

        [Association("address_description_valuesReferencesacc_PostAdress")]
        public XPCollection<address_description_values> address_description_valuess
        {
            get { return GetCollection<address_description_values>("address_description_valuess"); }
        }

        [Association("new_entities_rowsReferencesacc_PostAdress")]
        public XPCollection<new_entities_rows> new_entities_rowss
        {
            get { return GetCollection<new_entities_rows>("new_entities_rowss"); }
        }
    }
}
