using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using PowerCommon;
using PowerCommonNet;
using PC = PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet {
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	class TMyLogSessions : LogSessions, IMSLogSessions {
		public TMyLogSessions(StorageNet AStorage, DateTime ATimeFrom)
			:
			base(AStorage, ATimeFrom) {
		}
		/// <summary>
		/// Sessions are created from the storage and an ID, and the base decides which IDs exist
		/// from the start time it was given.
		/// </summary>
		protected override object CreateLogSession(int AID) {
			return new TMSLogSession(FStorage, AID);
		}
		public new IMSLogSession ByIndex(int AIndex) {
			return base.ByIndex(AIndex) as IMSLogSession;
		}
		/// <summary>
		/// Deletes by position in the list, not by session ID.
		/// </summary>
		void IMSLogSessions.DeleteSession(int aIndex) {
			base.DeleteSession(aIndex);
		}
		int IMSLogSessions.Count {
			get { return base.Count; }
		}
	}
	class TMSLogSession : LogSession, IMSLogSession {
		public TMSLogSession(StorageNet AStorage, int AID) : base(AStorage, AID) {
		}
		protected override object CreateLogSessionMessages() {
			// The message list is keyed by the session record's ID, FRec.ID, rather than by the ID
			// passed to this session's constructor.
			return new TMSLogSessionMessages(FStorage, FRec.ID);
		}
		public new IMSLogSessionMessages Messages {
			get {
				return base.Messages as IMSLogSessionMessages;
			}
		}

		int IMSLogSession.ID {
			get { return base.ID; }
		}

		int IMSLogSession.CompID {
			get { return base.CompID; }
		}

		int IMSLogSession.UserID {
			get { return base.UserID; }
		}

		string IMSLogSession.StationName {
			get { return base.StationName; }
		}

		string IMSLogSession.UserName {
			get { return base.UserName; }
		}

		string IMSLogSession.UserLogin {
			get { return base.UserLogin; }
		}

		DateTime IMSLogSession.StartTime {
			get { return base.StartTime; }
		}

		DateTime IMSLogSession.FinishTime {
			get { return base.FinishTime; }
		}

		bool IMSLogSession.IsSessionFinished {
			get { return base.IsSessionFinished; }
		}

		string IMSLogSession.ProgTitle {
			get { return base.ProgTitle; }
		}

		bool IMSLogSession.IsDeleted {
			get { return base.IsDeleted; }
		}

		bool IMSLogSession.Active {
			get { return base.Active; }
		}
	}
	/// <summary>
	/// Implements both message-list interfaces, so session messages can be read in either form.
	/// </summary>
	class TMSLogSessionMessages : LogSessionMessages, IMSLogSessionMessages, ILogRecords {
		public TMSLogSessionMessages(StorageNet AStorage, int AID) : base(AStorage, AID) {
		}
		protected override object CreateLogMessage(int AID) {
			return new TMSLogMessage(FStorage, AID);
		}
		public new IMSLogMessage ByIndex(int AIndex) {
			return base.ByIndex(AIndex) as IMSLogMessage;
		}
		/// <summary>
		/// Reads through base.ByIndex, the same path as the IMSLogMessage lookup above, and casts
		/// the item to ILogRecord instead.
		/// </summary>
		public new ILogRecord get_ByIndex (int aIndex) {
			return (base.ByIndex(aIndex) as ILogRecord);
		}
		int IMSLogSessionMessages.Count {
			get { return base.Count; }
		}
		int ILogRecords.Count {
			get { return base.Count; }
		}
	}
	class TMSLogMessage : LogMessage, ILogRecord, IMSLogMessage {
		public TMSLogMessage(StorageNet AStorage, int AID) : base(AStorage, AID) {
		}
		DateTime ILogRecord.DateTime {
			get { return base.DateTime; }
		}
		string ILogRecord.Message {
			get { return base.Message; }
		}
		/// <summary>
		/// Both interfaces return the same base DeviceName.
		/// </summary>
		string ILogRecord.DeviceName {
			get { return base.DeviceName; }
		}
		string ILogRecord.UserName {
			get { return base.UserName; }
		}
		int IMSLogMessage.ID {
			get { return base.ID; }
		}
		int IMSLogMessage.ID_Device {
			get { return base.ID_Device; }
		}
		DateTime IMSLogMessage.MsgTime {
			get { return base.MsgTime; }
		}
		string IMSLogMessage.DeviceName {
			get { return base.DeviceName; }
		}
		int IMSLogMessage.Status {
			get { return base.Status; }
		}
		string IMSLogMessage.Msg {
			get { return base.Msg; }
		}
		bool IMSLogMessage.IsDeleted {
			get { return base.IsDeleted; }
		}
	}
}
