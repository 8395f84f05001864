/*
 * Parameters collection for one device and adapter ID whose items are TMSParameter objects,
 * returned as IParameter. Lookup, creation and Count all go to the base class. Each lookup and
 * CreateParameter casts its result with as, which gives null for a null or non-IParameter result.
 */
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSParameters : Parameters, IParameters
    {
        public TMSParameters(StorageNet AStorage, int ADeviceID, int AAdapterID)
            : base(AStorage, ADeviceID, AAdapterID)
        {
        }

        /// <summary>
        /// Only the storage and the parameter ID reach the new TMSParameter; the device and adapter
        /// IDs stay with this collection.
        /// </summary>
        protected override object CreateItemObj(int AID)
        {
            return new TMSParameter(Storage, AID);
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        public IParameter ByID(int aID)
        {
            return base.ByID(aID) as IParameter;
        }

        public IParameter ByIdentifier(int aIdentifier)
        {
            return base.ByIdentifier(aIdentifier) as IParameter;
        }

        public IParameter ByIndex(int aIndex)
        {
            return base.ByIndex(aIndex) as IParameter;
        }

        public IParameter CreateParameter()
        {
            return base.CreateParameter() as IParameter;
        }

        int IParameters.Count
        {
            get { return base.Count; }
        }

    }
}
