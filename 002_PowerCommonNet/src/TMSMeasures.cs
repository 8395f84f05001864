/*
 * Measures collection that makes its items TMSMeasure objects and returns them as IMeasure. The
 * CreateItemObj override supplies a TMSMeasure bound to this collection's parameter ID. The
 * interface methods cast the base results with as, which gives null when the base returns null or
 * an object without IMeasure.
 */
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSMeasures : Measures, IMeasures
    {
        public TMSMeasures(StorageNet AStorage, int AParamID, Parameter aParam)
            : base(AStorage, AParamID, aParam)
        {
        }

        protected override object CreateItemObj(int AID)
        {
            return new TMSMeasure(Storage, FParamID, AID, this);
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        public IMeasure ByID(int aID)
        {
            return base.ByID(aID) as IMeasure;
        }

        public IMeasure ByIndex(int aIndex)
        {
            return base.ByIndex(aIndex) as IMeasure;
        }

        public IMeasure CreateMeasure()
        {
            return base.CreateMeasure() as IMeasure;
        }

        public IMeasure CreateMeasureByID(int aID)
        {
            return base.CreateMeasureByID(aID) as IMeasure;
        }

        int IMeasures.Count
        {
            get { return base.Count; }
        }
    }
}
