/*
 * Presents a driver ReportParam, built from a TParameterRec, as the COM IReportParam. ParamID,
 * Count and AllValues are forwarded to the inherited members through explicit implementations.
 */
using MSSQLDrvDotNet;
using PowerCommon;

namespace PowerCommonNet
{
    class TMSReportParam : ReportParam, IReportParam
    {
        public TMSReportParam(TParameterRec ARec)
            : base(ARec)
        {
        }
        #region IReportParam Members

        /// <summary>
        /// Builds a new TParamEnhValue on each call and copies IsNull and Value from the entry at
        /// aIndex.
        /// </summary>
        public TParamEnhValue get_Values(int aIndex)
        {
            TParamEnhValue frec;
            frec = new TParamEnhValue();
            ParamEnhValue mrec = this.Values[aIndex];
            frec.IsNull = mrec.IsNull;
            frec.Value = mrec.Value;

            return frec;
        }

        int IReportParam.ParamID
        {
            get
            {
                return ParamID;
            }
        }

        int IReportParam.Count
        {
            get
            {
                return Count;
            }
        }

        int IReportParam.AllValues
        {
            get
            {
                return AllValues;
            }
        }

        #endregion
    }
}
