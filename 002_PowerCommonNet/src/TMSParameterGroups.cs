/*
 * ParameterGroups collection for one device whose items are TMSParameterGroup objects, returned to
 * callers as IParameterGroup. Lookup by ID, by identifier and by index, as well as creation, all
 * go to the base class and are then cast with as. A null or non-group result therefore reaches the
 * caller as null.
 */
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSParameterGroups : ParameterGroups, IParameterGroups
    {
        public TMSParameterGroups(StorageNet AStorage, int ADeviceID)
            : base(AStorage, ADeviceID)
        {
        }

        /// <summary>
        /// Each group created here is bound to this collection's device ID, which the group then
        /// passes on to its parameters and databases.
        /// </summary>
        protected override object CreateItemObj(int AID)
        {
            return new TMSParameterGroup(Storage, FDeviceID, AID);
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        public IParameterGroup ByID(int aID)
        {
            return base.ByID(aID) as IParameterGroup;
        }

        public IParameterGroup ByIdentifier(int aIdentifier)
        {
            return base.ByIdentifier(aIdentifier) as IParameterGroup;
        }

        public IParameterGroup ByIndex(int aIndex)
        {
            return base.ByIndex(aIndex) as IParameterGroup;
        }

        public IParameterGroup CreateParameterGroup()
        {
            return base.CreateParameterGroup() as IParameterGroup;
        }

        public IParameterGroup CreateParameterGroupByID(int aID)
        {
            return base.CreateParameterGroupByID(aID) as IParameterGroup;
        }

        int IParameterGroups.Count
        {
            get { return base.Count; }
        }

    }
}
