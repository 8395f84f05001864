// The project's own log-view interfaces (sessions and their messages) that Stg, the TMyLog*/TMS* log
// classes and the LogX control use; declared with the members those classes implement and LogX reads.
using System;

namespace PowerCommonNet
{
    public interface IMSLogView
    {
        IMSLogSessions MakeSnapShot(DateTime ATimeFrom);
        bool DropLog();
    }

    public interface IMSLogSessions
    {
        int Count { get; }
        IMSLogSession ByIndex(int AIndex);
        void DeleteSession(int aIndex);
    }

    public interface IMSLogSession
    {
        int ID { get; }
        int CompID { get; }
        int UserID { get; }
        string StationName { get; }
        string UserName { get; }
        string UserLogin { get; }
        DateTime StartTime { get; }
        DateTime FinishTime { get; }
        bool IsSessionFinished { get; }
        string ProgTitle { get; }
        bool IsDeleted { get; }
        bool Active { get; }
        IMSLogSessionMessages Messages { get; }
    }

    public interface IMSLogSessionMessages
    {
        int Count { get; }
        IMSLogMessage ByIndex(int AIndex);
    }

    public interface IMSLogMessage
    {
        int ID { get; }
        int ID_Device { get; }
        DateTime MsgTime { get; }
        string DeviceName { get; }
        int Status { get; }
        string Msg { get; }
        bool IsDeleted { get; }
    }
}
