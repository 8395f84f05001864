// Stand-in for the enums of the metering host's type library (namespace PowerCommon) that the driver
// library's own signatures carry. The driver and 002 both referenced that type library; here they sit in
// the driver assembly, the lowest one both projects reference. The host's interfaces and structs are in
// 002_PowerCommonNet/src/PowerCommon/HostTypes.cs.
namespace PowerCommon
{
    public enum TReplSupportResult { rsr_OK = 0, rsr_Failed = 1 }

    /// <summary>Роль пользователя; значение равно users.USER_ROLE (0 администратор, 1 специалист, 2 пользователь).</summary>
    public enum TUserPermission { upAdministrator = 0, upOperator = 1, upUser = 2 }

    public enum TValueType { vtNone = 0 }

    public enum TParamType { ptAbstract = 0 }

    public enum TJobStartMode { }

    /// <summary>Вид значения параметра за интервал отчёта.</summary>
    public enum _RptVarType { rvLast = 0, rvFirst, rvMin, rvMax, rvAverage, rvSum }
}
