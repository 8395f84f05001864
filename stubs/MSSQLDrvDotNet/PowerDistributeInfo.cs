// Stand-in for the driver library's distribution registration (a licence-type check).
// It always answers "not registered": no serial number, NotifyIntf is null.
namespace MSSQLDrvDotNet
{
    public class PowerDistributeInfo
    {
        public object NotifyIntf { get { return null; } }
        public string SerialNumber { get { return null; } }
    }
}
