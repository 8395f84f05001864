/*
 * Presents a driver TReportQueryResult as the COM IReportValues. Intervals are copied into
 * TTimeInterval records on request, and parameters are made as TMSReportParam objects by the
 * CreateReportParam override.
 */
using MSSQLDrvDotNet;
using PowerCommon;

namespace PowerCommonNet
{
    class TMSReportValues : ReportValues, IReportValues
    {
        public TMSReportValues(TReportQueryResult AList)
            :base(AList)
        {
        }

        protected override object CreateReportParam(int aIndex)
        {
            return new TMSReportParam(this.FValues[aIndex]);
        }

        #region IReportValues Members

        /// <summary>
        /// Returns a fresh copy, so changing it does not alter the stored interval.
        /// </summary>
        public TTimeInterval get_Intervals(int aIndex)
        {
            TTimeInterval frec;
            frec = new TTimeInterval();
            TimeInterval mrec = this.Intervals[aIndex];
            frec.Start = mrec.Start;
            frec.Finish = mrec.Finish;
            return frec;
        }

        /// <summary>
        /// The as cast yields null if the item at aIndex does not implement IReportParam.
        /// </summary>
        public IReportParam get_ParamVals(int aIndex)
        {
            return  this[aIndex] as IReportParam;
        }

        int IReportValues.IntervalCount
        {
            get
            {
                return this.IntervalCount;
            }
        }

        int IReportValues.ParamCount
        {
            get
            {
                return this.ParamCount;
            }
        }

        #endregion
    }
}
