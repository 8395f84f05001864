using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// SplitContainer that keeps one panel open: collapsing a panel opens the other, as .NET's SplitContainer does
    /// (Mono's leaves both collapsed when the views switch).
    /// </summary>
    class ViewSplitContainer : SplitContainer
    {
        public new bool Panel1Collapsed
        {
            get { return base.Panel1Collapsed; }
            set
            {
                if (value)
                    base.Panel2Collapsed = false;
                base.Panel1Collapsed = value;
            }
        }

        public new bool Panel2Collapsed
        {
            get { return base.Panel2Collapsed; }
            set
            {
                if (value)
                    base.Panel1Collapsed = false;
                base.Panel2Collapsed = value;
            }
        }
    }
}
