/*
 * Stores one scheduled job as a row. It holds the job's name, a numeric type code with a display
 * name, an enable flag, the request text and the time of its last run. It also holds a periodic
 * type code, an execution time, an offset time and an in_time_on flag. No scheduling logic is
 * carried here. The code that runs jobs is expected to read these fields and to update
 * last_execute.
 */
namespace PowerExt
{
	using System;
	using DevExpress.Xpo;
	using DevExpress.Data.Filtering;

	public class api_Scheduler : XPLiteObject
	{
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		string fname;
		public string name
		{
			get { return fname; }
			set { SetPropertyValue<string>("name", ref fname, value); }
		}
		/// <summary>
		/// A byte, so type codes range from 0 to 255.
		/// </summary>
		byte fjob_type;
		public byte job_type
		{
			get { return fjob_type; }
			set { SetPropertyValue<byte>("job_type", ref fjob_type, value); }
		}
		string fjob_type_name;
		public string job_type_name
		{
			get { return fjob_type_name; }
			set { SetPropertyValue<string>("job_type_name", ref fjob_type_name, value); }
		}
		bool fenable;
		public bool enable
		{
			get { return fenable; }
			set { SetPropertyValue<bool>("enable", ref fenable, value); }
		}
		string frequest;
		/// <summary>
		/// Size(-1) requests an unlimited-length text column, so a request of any length fits.
		/// </summary>
		[Size(-1)]
		public string request
		{
			get { return frequest; }
			set { SetPropertyValue<string>("request", ref frequest, value); }
		}
		/// <summary>
		/// Non-nullable; a job that has never run still holds a concrete value, DateTime.MinValue
		/// unless set.
		/// </summary>
		DateTime flast_execute;
		public DateTime last_execute
		{
			get { return flast_execute; }
			set { SetPropertyValue<DateTime>("last_execute", ref flast_execute, value); }
		}
		short fperiodic_type;
		public short periodic_type
		{
			get { return fperiodic_type; }
			set { SetPropertyValue<short>("periodic_type", ref fperiodic_type, value); }
		}
		DateTime fexec_time;
		public DateTime exec_time
		{
			get { return fexec_time; }
			set { SetPropertyValue<DateTime>("exec_time", ref fexec_time, value); }
		}
		/// <summary>
		/// The offset is kept as a DateTime, not a TimeSpan, so the code that reads it decides
		/// which part of the value counts.
		/// </summary>
		DateTime foffset_time;
		public DateTime offset_time
		{
			get { return foffset_time; }
			set { SetPropertyValue<DateTime>("offset_time", ref foffset_time, value); }
		}
		bool fin_time_on;
		public bool in_time_on
		{
			get { return fin_time_on; }
			set { SetPropertyValue<bool>("in_time_on", ref fin_time_on, value); }
		}
		public api_Scheduler() : base(DevExpress.Xpo.Session.DefaultSession) {
		}
		public api_Scheduler(DevExpress.Xpo.Session session) : base(session) {
		}
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}
