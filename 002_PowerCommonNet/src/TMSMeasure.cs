/*
 * Measure subclass that adds the PowerCommon interface members. Each explicit IMeasure and
 * IPowerDataObject member forwards to the base member of the same name, so reads and writes
 * through the interfaces and through the base class share one state. DataStorage returns null when
 * the storage does not implement IPowerDataStorage.
 */
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSMeasure : Measure, IMeasure, IPowerObject, IPowerDataObject
    {
        public TMSMeasure(StorageNet AStorage, int AParamID, int AMeasureID, Measures AMeasures)
            : base(AStorage, AParamID, AMeasureID, AMeasures)
        {
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        double IMeasure.Koeff
        {
            get { return base.Koeff; }
            set { base.Koeff = value; }
        }
        bool IMeasure.IsMultiplier
        {
            get { return base.IsMultiplier; }
            set { base.IsMultiplier = value; }
        }
        bool IMeasure.IsDefault
        {
            get { return base.IsDefault; }
            set { base.IsDefault = value; }
        }
        int IPowerDataObject.ID
        {
            get { return ID; }
        }
    }
}
