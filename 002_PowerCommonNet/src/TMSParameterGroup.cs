/*
 * ParameterGroup subclass that exposes one device's parameter group through PowerCommon interfaces
 * and answers record queries for it. Its two factory overrides build the per-database-type objects
 * and the parameter collection from the group's device ID and its own ID. The explicit interface
 * members forward to the base class. RequestRecords hands the query to the storage and wraps the
 * result in TMSRecordEnumerator.
 */
using System;
using System.Collections.Generic;
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSParameterGroup : ParameterGroup, IParameterGroup, IPowerDataObject, IPowerObject, IViewerSupport
    {
        public TMSParameterGroup(StorageNet AStorage, int ADeviceID, int AGroupID)
            : base(AStorage, ADeviceID, AGroupID)
        {
        }

        /// <summary>
        /// Creates the object for one database type, keyed by the type value. GetDatabase casts
        /// whatever the base returns to IGroupDatabase, and the result is null if that object is
        /// not one.
        /// </summary>
        protected override object CreateItemObj(int aDatabaseType)
        {
            return new TMSGroupDatabase(Storage, FDeviceID, FID, aDatabaseType);
        }

        /// <summary>
        /// The group's ID fills the AAdapterID argument of TMSParameters, so the collection is
        /// scoped to this device and this group.
        /// </summary>
        protected override object CreateParameters()
        {
            return new TMSParameters(Storage, FDeviceID, FID);
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        public IGroupDatabase GetDatabase(int aDatabaseType)
        {
            return base.GetDatabase(aDatabaseType) as IGroupDatabase;
        }

        public IParameters Parameters
        {
            get { return base.Parameters as IParameters; }
        }


        string IParameterGroup.Info
        {
            get { return base.Info; }
            set { base.Info = value; }
        }

        bool IParameterGroup.IsLocked
        {
            get { return base.IsLocked; }
            set { base.IsLocked = value; }
        }

        int IParameterGroup.Order
        {
            get { return base.Order; }
            set { base.Order = value; }
        }


        int IParameterGroup.Identifier
        {
            get { return base.Identifier; }
            set { base.Identifier = value; }
        }

        void IParameterGroup.AddRecord(object ARecordBlock)
        {
            base.AddRecord(ARecordBlock);
        }

        void IParameterGroup.DropRecords(double ClearToDate, int AStopEvent)
        {
            base.DropRecords(ClearToDate, AStopEvent);
        }


        bool IPowerDataObject.Update()
        {
            return base.Update();
        }
        string IPowerDataObject.Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        int IPowerDataObject.ID
        {
            get { return base.ID; }
        }
        bool IPowerDataObject.Drop()
        {
            return base.Drop();
        }

        /// <summary>
        /// ADeviceID and AAdapterID are not read; the query uses the group's own device ID and ID.
        /// AParamIDs must be an int[]. Any other type makes the as cast return null, and the List
        /// constructor then throws ArgumentNullException. For example, new int[] {5, 7} is copied
        /// into a List&lt;int&gt; of 5 and 7 for the ADBType storage query between AStartTime and
        /// AFinishTime.
        /// </summary>
        public IRecordEnumerator RequestRecords(int ADeviceID, int AAdapterID, int ADBType, object AParamIDs, DateTime AStartTime, DateTime AFinishTime)
        {
            return new TMSRecordEnumerator(Storage.RequestRecords(FDeviceID, FID, ADBType, new List<int>(AParamIDs as int[]), AStartTime, AFinishTime));
        }
    }
}
