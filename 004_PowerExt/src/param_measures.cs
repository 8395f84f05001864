/*
 * Stores a unit of measure: a type code, a number, a name of up to 50 characters, a coefficient
 * and a one-character flag. It also exposes the real devices and adapter parameters that reference
 * it, through two collections filled by XPO.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class param_measures : XPLiteObject
    {
        int fID_MEASURE;
        [Key(true)]
        public int ID_MEASURE
        {
            get { return fID_MEASURE; }
            set { SetPropertyValue<int>("ID_MEASURE", ref fID_MEASURE, value); }
        }
        short fMEASURE_TYPE;
        public short MEASURE_TYPE
        {
            get { return fMEASURE_TYPE; }
            set { SetPropertyValue<short>("MEASURE_TYPE", ref fMEASURE_TYPE, value); }
        }
        short fMEASURE_NUM;
        public short MEASURE_NUM
        {
            get { return fMEASURE_NUM; }
            set { SetPropertyValue<short>("MEASURE_NUM", ref fMEASURE_NUM, value); }
        }
        string fMEASURE_NAME;
        [Size(50)]
        public string MEASURE_NAME
        {
            get { return fMEASURE_NAME; }
            set { SetPropertyValue<string>("MEASURE_NAME", ref fMEASURE_NAME, value); }
        }
        double fKOEFF;
        public double KOEFF
        {
            get { return fKOEFF; }
            set { SetPropertyValue<double>("KOEFF", ref fKOEFF, value); }
        }
        /// <summary>
        /// Stored as one character rather than a bool, so reading it yields a char.
        /// </summary>
        char fIS_MULTIPLIER;
        public char IS_MULTIPLIER
        {
            get { return fIS_MULTIPLIER; }
            set { SetPropertyValue<char>("IS_MULTIPLIER", ref fIS_MULTIPLIER, value); }
        }
        /// <summary>
        /// Both collections hold the acc_RealDevice and adapter_parameters rows whose reference,
        /// under the same association name, points to this measure; they are loaded when first
        /// read.
        /// </summary>
        [Association(@"acc_RealDeviceReferencesparam_measures")]
        public XPCollection<acc_RealDevice> acc_RealDevices { get { return GetCollection<acc_RealDevice>("acc_RealDevices"); } }
        [Association(@"adapter_parametersReferencesparam_measures")]
        public XPCollection<adapter_parameters> adapter_parameterss { get { return GetCollection<adapter_parameters>("adapter_parameterss"); } }

        /// <summary>
        /// Only a session constructor exists, so every instance must be created inside a session
        /// the caller supplies.
        /// </summary>
        public param_measures(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
