/*
 * Records one device message as a database row. It holds the send time, device address, port,
 * profile, command code, data text, RSSI and a flag named input. The class only holds these
 * values, and the code that writes the rows sets every field.
 */
namespace PowerExt
{
	using System;
	using DevExpress.Xpo;
	using DevExpress.Data.Filtering;

	public class api_logging : XPLiteObject
	{
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		/// <summary>
		/// Non-nullable, so a row saved without setting it carries DateTime.MinValue.
		/// </summary>
		DateTime fdate_send;
		public DateTime date_send
		{
			get { return fdate_send; }
			set { SetPropertyValue<DateTime>("date_send", ref fdate_send, value); }
		}
		string fdevaddr;
		public string devaddr
		{
			get { return fdevaddr; }
			set { SetPropertyValue<string>("devaddr", ref fdevaddr, value); }
		}
		short fport;
		public short port
		{
			get { return fport; }
			set { SetPropertyValue<short>("port", ref fport, value); }
		}
		string fprofile;
		public string profile
		{
			get { return fprofile; }
			set { SetPropertyValue<string>("profile", ref fprofile, value); }
		}
		short fcommand;
		public short command
		{
			get { return fcommand; }
			set { SetPropertyValue<short>("command", ref fcommand, value); }
		}
		string fdata;
		/// <summary>
		/// Sets the data column width to 255 characters when XPO creates the schema.
		/// </summary>
		[Size(255)]
		public string data
		{
			get { return fdata; }
			set { SetPropertyValue<string>("data", ref fdata, value); }
		}
		float fRssi;
		/// <summary>
		/// The property is capitalised, but the database column stays lower-case rssi.
		/// </summary>
		[Persistent(@"rssi")]
		public float Rssi
		{
			get { return fRssi; }
			set { SetPropertyValue<float>("Rssi", ref fRssi, value); }
		}
		bool finput;
		public bool input
		{
			get { return finput; }
			set { SetPropertyValue<bool>("input", ref finput, value); }
		}
		/// <summary>
		/// Binds to the default session.
		/// </summary>
		public api_logging() : base(DevExpress.Xpo.Session.DefaultSession) {
		}
		public api_logging(DevExpress.Xpo.Session session) : base(session) {
		}
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}
