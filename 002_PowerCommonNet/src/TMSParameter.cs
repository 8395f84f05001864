/*
 * Parameter subclass that exposes one stored parameter through IParameter, IParameter2 and
 * IPowerDataObject. Every interface member only forwards to the base member of the same name. As a
 * result, IParameter.Order and IParameter2.Order read and write one shared value, and the same
 * holds for Status, IsLocked, MulKoeff and Identifier. Its measures are created as TMSMeasures,
 * which lets the Measures property return them as IMeasures.
 */
using System;
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    internal class TMSParameter : Parameter, IParameter, IParameter2, IPowerObject, IPowerDataObject
    {
        public TMSParameter(StorageNet AStorage, int AID)
            : base(AStorage, AID)
        {
        }

        /// <summary>
        /// Builds this parameter's measures collection, passing its ID and the parameter itself as
        /// owner. Returning TMSMeasures is what lets the cast in Measures succeed.
        /// </summary>
        protected override object CreateMeasures()
        {
            return new TMSMeasures(Storage, FID, this);
        }

        public IPowerDataStorage DataStorage
        {
            get { return Storage as IPowerDataStorage; }
        }

        public TValueType ValueType
        {
            get
            {
                return base.ValueType;
            }
            set
            {
                base.ValueType = value;
            }
        }

        public TParamType ParamType
        {
            get
            {
                return base.ParamType;
            }
            set
            {
                base.ParamType = value;
            }
        }

        /// <summary>
        /// The as cast gives null if base.Measures is null or does not implement IMeasures.
        /// </summary>
        public IMeasures Measures
        {
            get { return base.Measures as IMeasures; }
        }

        int IParameter.Order
        {
            get { return base.Order; }
            set { base.Order = value; }
        }

        int IParameter.Status
        {
            get { return base.Status; }
            set
            {
                base.Status = value;
            }
        }

        bool IParameter.IsLocked
        {
            get { return base.IsLocked; }
            set { base.IsLocked = value; }
        }

        double IParameter.MulKoeff
        {
            get { return base.MulKoeff; }
            set { base.MulKoeff = value; }
        }


        int IParameter.Identifier
        {
            get { return base.Identifier; }
            set { base.Identifier = value; }
        }

        /// <summary>
        /// These IParameter2 members repeat the IParameter ones and forward to the same base
        /// properties, so a change made through one interface shows up through the other.
        /// </summary>
        int IParameter2.Order
        {
            get { return base.Order; }
            set { base.Order = value; }
        }

        int IParameter2.Status
        {
            get { return base.Status; }
            set
            {
                base.Status = value;
            }
        }

        bool IParameter2.IsLocked
        {
            get { return base.IsLocked; }
            set { base.IsLocked = value; }
        }

        double IParameter2.MulKoeff
        {
            get { return base.MulKoeff; }
            set { base.MulKoeff = value; }
        }


        int IParameter2.Identifier
        {
            get { return base.Identifier; }
            set { base.Identifier = value; }
        }

        /// <summary>
        /// Among the explicit members here, this one has no IParameter counterpart.
        /// </summary>
        double IParameter2.OverloadValue
        {
            get
            {
                return base.OverloadValue;
            }
            set
            {
                base.OverloadValue = value;
            }
        }

        int IPowerDataObject.ID
        {
            get { return base.ID; }
        }
    }
}
