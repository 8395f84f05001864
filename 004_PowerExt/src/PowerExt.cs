/*
 * Maps database tables to DevExpress XPO persistent objects. Each class is one table, and each
 * property writes through SetPropertyValue so that the session tracks the change. Associations
 * pair a reference on one class with an XPCollection on the other by a shared name. These pairs
 * link user-field definitions to their value rows for devices and modifications, custom entity
 * types to their fields and rows, and values to both a row and a field. Groups, jobs and log are
 * flat records. The okonh class also implements IReference: its parent is found through GroupID,
 * it is edited in a modal FReference dialog, and it is saved through an external storage context
 * that must be assigned beforehand.
 */
namespace PowerExt {
	using System;
	using System.Linq;

	using DevExpress.Xpo;
	/// <summary>
	/// Defines a user field for a device class: its name, a type string and an optional enum
	/// definition. Value rows point back here through DEVICE_USER_FIELD_ID.
	/// </summary>
	public class device_user_field_definition : XPLiteObject
	{
		/// <summary>
		/// Binds the object to the given session, which loads, tracks and saves it. Objects in
		/// different sessions cannot be mixed in one association.
		/// </summary>
		public device_user_field_definition(Session session)
			: base(session)
		{ }
		/// <summary>
		/// Binds to Session.DefaultSession, so objects created this way share that single global
		/// session.
		/// </summary>
		public device_user_field_definition()
			: base(Session.DefaultSession)
		{ }
		/// <summary>
		/// XPO calls this only for newly created objects, not for ones loaded from the store, so
		/// defaults set here never overwrite loaded data.
		/// </summary>
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fID;
		/// <summary>
		/// Key(true) makes the database generate the value, so ID stays 0 on a new object until it
		/// is saved.
		/// </summary>
		[Key(true)]
		public int ID
		{
			get { return fID; }
			set { SetPropertyValue<int>("ID", ref fID, value); }
		}
		device_class fDEVICE_CLASS_ID;
		/// <summary>
		/// The association name must match, character for character, the one on device_class's
		/// collection side; a mismatch leaves the two ends unpaired.
		/// </summary>
		[Association(@"device_user_field_definitionReferencesdevice_class")]
		public device_class DEVICE_CLASS_ID
		{
			get { return fDEVICE_CLASS_ID; }
			set { SetPropertyValue<device_class>("DEVICE_CLASS_ID", ref fDEVICE_CLASS_ID, value); }
		}
		string fFIELD_NAME;
		[Size(200)]
		public string FIELD_NAME
		{
			get { return fFIELD_NAME; }
			set { SetPropertyValue<string>("FIELD_NAME", ref fFIELD_NAME, value); }
		}
		string fFIELD_TYPE;
		[Size(45)]
		public string FIELD_TYPE
		{
			get { return fFIELD_TYPE; }
			set { SetPropertyValue<string>("FIELD_TYPE", ref fFIELD_TYPE, value); }
		}
		user_field_enum_definition fID_ENUM;
		[Association(@"device_user_field_definitionReferencesuser_field_enum_definition")]
		public user_field_enum_definition ID_ENUM
		{
			get { return fID_ENUM; }
			set { SetPropertyValue<user_field_enum_definition>("ID_ENUM", ref fID_ENUM, value); }
		}
		/// <summary>
		/// Filled by XPO from every device_user_field_values row whose DEVICE_USER_FIELD_ID is this
		/// object; adding a row here sets that reference.
		/// </summary>
		[Association(@"device_user_field_valuesReferencesdevice_user_field_definition")]
		public XPCollection<device_user_field_values> device_user_field_valuess { get { return GetCollection<device_user_field_values>("device_user_field_valuess"); } }
	}

	/// <summary>
	/// Holds one value of a user field for one acc_RealDevice, linked to both the definition and
	/// the device.
	/// </summary>
	public class device_user_field_values : XPLiteObject
	{
		public device_user_field_values(Session session)
			: base(session)
		{ }
		public device_user_field_values()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fID;
		[Key(true)]
		public int ID
		{
			get { return fID; }
			set { SetPropertyValue<int>("ID", ref fID, value); }
		}
		device_user_field_definition fDEVICE_USER_FIELD_ID;
		[Association(@"device_user_field_valuesReferencesdevice_user_field_definition")]
		public device_user_field_definition DEVICE_USER_FIELD_ID
		{
			get { return fDEVICE_USER_FIELD_ID; }
			set { SetPropertyValue<device_user_field_definition>("DEVICE_USER_FIELD_ID", ref fDEVICE_USER_FIELD_ID, value); }
		}
		acc_RealDevice fREALDEVICE_ID;
		[Association(@"device_user_field_valuesReferencesacc_RealDevice")]
		public acc_RealDevice REALDEVICE_ID
		{
			get { return fREALDEVICE_ID; }
			set { SetPropertyValue<acc_RealDevice>("REALDEVICE_ID", ref fREALDEVICE_ID, value); }
		}
		string fVALUE_TEXT;
		/// <summary>
		/// Size(-1) maps to an unlimited-length text column, unlike the bounded Size(200) columns.
		/// </summary>
		[Size(-1)]
		public string VALUE_TEXT
		{
			get { return fVALUE_TEXT; }
			set { SetPropertyValue<string>("VALUE_TEXT", ref fVALUE_TEXT, value); }
		}
		/// <summary>
		/// Every value column is nullable, so a row can leave the columns it does not use as null
		/// in the database.
		/// </summary>
		int? fVALUE_INT;
		public int? VALUE_INT
		{
			get { return fVALUE_INT; }
			set { SetPropertyValue<int?>("VALUE_INT", ref fVALUE_INT, value); }
		}
		double? fVALUE_DOUBLE;
		public double? VALUE_DOUBLE
		{
			get { return fVALUE_DOUBLE; }
			set { SetPropertyValue<double?>("VALUE_DOUBLE", ref fVALUE_DOUBLE, value); }
		}
		DateTime? fVALUE_DATETIME;
		public DateTime? VALUE_DATETIME
		{
			get { return fVALUE_DATETIME; }
			set { SetPropertyValue<DateTime?>("VALUE_DATETIME", ref fVALUE_DATETIME, value); }
		}
		string fVALUE_ENUM;
		[Size(200)]
		public string VALUE_ENUM
		{
			get { return fVALUE_ENUM; }
			set { SetPropertyValue<string>("VALUE_ENUM", ref fVALUE_ENUM, value); }
		}
		user_field_enum_values fVALUE_ENUM_ID;
		[Association(@"device_user_field_valuesReferencesuser_field_enum_values")]
		public user_field_enum_values VALUE_ENUM_ID
		{
			get { return fVALUE_ENUM_ID; }
			set { SetPropertyValue<user_field_enum_values>("VALUE_ENUM_ID", ref fVALUE_ENUM_ID, value); }
		}
	}

	/// <summary>
	/// A named group record, linked to a device through DEVICE_ID; options and description are
	/// unlimited text.
	/// </summary>
	public class groups : XPLiteObject
	{
		public groups(Session session)
			: base(session)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		short fID_GROUP;
		/// <summary>
		/// Key() without true means the key is not generated, so the caller must assign a unique
		/// ID_GROUP before saving.
		/// </summary>
		[Key()]
		public short ID_GROUP
		{
			get { return fID_GROUP; }
			set { SetPropertyValue<short>("ID_GROUP", ref fID_GROUP, value); }
		}
		short fID_OWNER;
		public short ID_OWNER
		{
			get { return fID_OWNER; }
			set { SetPropertyValue<short>("ID_OWNER", ref fID_OWNER, value); }
		}
		string fGROUP_NAME;
		[Size(200)]
		public string GROUP_NAME
		{
			get { return fGROUP_NAME; }
			set { SetPropertyValue<string>("GROUP_NAME", ref fGROUP_NAME, value); }
		}
		int fGROUP_TYPE;
		public int GROUP_TYPE
		{
			get { return fGROUP_TYPE; }
			set { SetPropertyValue<int>("GROUP_TYPE", ref fGROUP_TYPE, value); }
		}
		short fGROUP_ORDER;
		public short GROUP_ORDER
		{
			get { return fGROUP_ORDER; }
			set { SetPropertyValue<short>("GROUP_ORDER", ref fGROUP_ORDER, value); }
		}
		devices fDEVICE_ID;
		[Association(@"groupsReferencesdevices")]
		public devices DEVICE_ID
		{
			get { return fDEVICE_ID; }
			set { SetPropertyValue<devices>("DEVICE_ID", ref fDEVICE_ID, value); }
		}
		string fGROUP_OPTIONS;
		[Size(-1)]
		public string GROUP_OPTIONS
		{
			get { return fGROUP_OPTIONS; }
			set { SetPropertyValue<string>("GROUP_OPTIONS", ref fGROUP_OPTIONS, value); }
		}
		string fGROUP_DESCRIPTION;
		[Size(-1)]
		public string GROUP_DESCRIPTION
		{
			get { return fGROUP_DESCRIPTION; }
			set { SetPropertyValue<string>("GROUP_DESCRIPTION", ref fGROUP_DESCRIPTION, value); }
		}
	}

	/// <summary>
	/// A job record with timing values and an opaque binary option block.
	/// </summary>
	public class jobs : XPLiteObject
	{
		public jobs(Session session)
			: base(session)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		short fID_JOB;
		[Key()]
		public short ID_JOB
		{
			get { return fID_JOB; }
			set { SetPropertyValue<short>("ID_JOB", ref fID_JOB, value); }
		}
		string fJOB_NAME;
		public string JOB_NAME
		{
			get { return fJOB_NAME; }
			set { SetPropertyValue<string>("JOB_NAME", ref fJOB_NAME, value); }
		}
		char fIS_ENABLED;
		public char IS_ENABLED
		{
			get { return fIS_ENABLED; }
			set { SetPropertyValue<char>("IS_ENABLED", ref fIS_ENABLED, value); }
		}
		int fSTART_MODE;
		public int START_MODE
		{
			get { return fSTART_MODE; }
			set { SetPropertyValue<int>("START_MODE", ref fSTART_MODE, value); }
		}
		DateTime fSTART_TIME;
		public DateTime START_TIME
		{
			get { return fSTART_TIME; }
			set { SetPropertyValue<DateTime>("START_TIME", ref fSTART_TIME, value); }
		}
		DateTime fOFFSET_TIME;
		public DateTime OFFSET_TIME
		{
			get { return fOFFSET_TIME; }
			set { SetPropertyValue<DateTime>("OFFSET_TIME", ref fOFFSET_TIME, value); }
		}
		DateTime fMAX_EXEC_TIME;
		public DateTime MAX_EXEC_TIME
		{
			get { return fMAX_EXEC_TIME; }
			set { SetPropertyValue<DateTime>("MAX_EXEC_TIME", ref fMAX_EXEC_TIME, value); }
		}
		byte[] fJOB_OPTION;
		/// <summary>
		/// Unlimited binary column; MemberDesignTimeVisibility(true) keeps the property visible in
		/// designers.
		/// </summary>
		[Size(-1), MemberDesignTimeVisibility(true)]
		public byte[] JOB_OPTION
		{
			get { return fJOB_OPTION; }
			set { SetPropertyValue<byte[]>("JOB_OPTION", ref fJOB_OPTION, value); }
		}
	}

	/// <summary>
	/// One log entry: a session number, a timestamp, a device, a status code and a message of up to
	/// 300 characters.
	/// </summary>
	public class log : XPLiteObject
	{
		public log(Session session)
			: base(session)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fID_LOG;
		/// <summary>
		/// The database generates the key; the DbType attribute sets the column type used when
		/// the schema is created.
		/// </summary>
		[Key(true), DbType("int")]
		public int ID_LOG
		{
			get { return fID_LOG; }
			set { SetPropertyValue<int>("ID_LOG", ref fID_LOG, value); }
		}
		int fID_SESSION;
		/// <summary>
		/// A plain int with a named index, not an association, so no object navigation exists from
		/// a log entry to a session.
		/// </summary>
		[Indexed(Name = "log_fk")]
		public int ID_SESSION
		{
			get { return fID_SESSION; }
			set { SetPropertyValue<int>("ID_SESSION", ref fID_SESSION, value); }
		}
		DateTime fDATE_TIME;
		public DateTime DATE_TIME
		{
			get { return fDATE_TIME; }
			set { SetPropertyValue<DateTime>("DATE_TIME", ref fDATE_TIME, value); }
		}
		devices fID_DEVICE;
		[Association(@"logReferencesdevices")]
		public devices ID_DEVICE
		{
			get { return fID_DEVICE; }
			set { SetPropertyValue<devices>("ID_DEVICE", ref fID_DEVICE, value); }
		}
		int fSTATUS;
		public int STATUS
		{
			get { return fSTATUS; }
			set { SetPropertyValue<int>("STATUS", ref fSTATUS, value); }
		}
		string fMESSAGE;
		[Size(300)]
		public string MESSAGE
		{
			get { return fMESSAGE; }
			set { SetPropertyValue<string>("MESSAGE", ref fMESSAGE, value); }
		}
	}

	/// <summary>
	/// Defines a user field for modifications; values hang off it through
	/// modification_user_field_valuess.
	/// </summary>
	public class modification_user_field_definition : XPLiteObject
	{
		public modification_user_field_definition(Session session)
			: base(session)
		{ }
		public modification_user_field_definition()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		string ffield_name;
		public string field_name
		{
			get { return ffield_name; }
			set { SetPropertyValue<string>("field_name", ref ffield_name, value); }
		}
		string ffield_type;
		public string field_type
		{
			get { return ffield_type; }
			set { SetPropertyValue<string>("field_type", ref ffield_type, value); }
		}
		user_field_enum_definition fuser_enum;
		/// <summary>
		/// Persistent maps the user_enum property to the column id_enum, so queries in SQL must use
		/// the column name.
		/// </summary>
		[Association(@"modification_user_field_definitionReferencesuser_field_enum_definition"), Persistent(@"id_enum")]
		public user_field_enum_definition user_enum
		{
			get { return fuser_enum; }
			set { SetPropertyValue<user_field_enum_definition>("user_enum", ref fuser_enum, value); }
		}
		[Association(@"modification_user_field_valuesReferencesmodification_user_field_definition")]
		public XPCollection<modification_user_field_values> modification_user_field_valuess { get { return GetCollection<modification_user_field_values>("modification_user_field_valuess"); } }
	}

	/// <summary>
	/// Holds one value of a modification user field for one modification record.
	/// </summary>
	public class modification_user_field_values : XPLiteObject
	{
		public modification_user_field_values(Session session)
			: base(session)
		{ }
		public modification_user_field_values()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		modification_user_field_definition fdefinition;
		/// <summary>
		/// Stored in the column definition_id; the association name pairs with the collection on
		/// modification_user_field_definition.
		/// </summary>
		[Persistent(@"definition_id"), Association(@"modification_user_field_valuesReferencesmodification_user_field_definition")]
		public modification_user_field_definition definition
		{
			get { return fdefinition; }
			set { SetPropertyValue<modification_user_field_definition>("definition", ref fdefinition, value); }
		}
		string fvalue_text;
		public string value_text
		{
			get { return fvalue_text; }
			set { SetPropertyValue<string>("value_text", ref fvalue_text, value); }
		}
		int? fvalue_int;
		public int? value_int
		{
			get { return fvalue_int; }
			set { SetPropertyValue<int?>("value_int", ref fvalue_int, value); }
		}
		double? fvalue_double;
		public double? value_double
		{
			get { return fvalue_double; }
			set { SetPropertyValue<double?>("value_double", ref fvalue_double, value); }
		}
		DateTime? fvalue_datetime;
		public DateTime? value_datetime
		{
			get { return fvalue_datetime; }
			set { SetPropertyValue<DateTime?>("value_datetime", ref fvalue_datetime, value); }
		}
		string fvalue_enum;
		public string value_enum
		{
			get { return fvalue_enum; }
			set { SetPropertyValue<string>("value_enum", ref fvalue_enum, value); }
		}
		user_field_enum_values fvalue_enum_id;
		[Association(@"modification_user_field_valuesReferencesuser_field_enum_values")]
		public user_field_enum_values value_enum_id
		{
			get { return fvalue_enum_id; }
			set { SetPropertyValue<user_field_enum_values>("value_enum_id", ref fvalue_enum_id, value); }
		}
		modifications fmodification;
		[Persistent(@"modification_id"), Association(@"modification_user_field_valuesReferencesmodifications")]
		public modifications modification
		{
			get { return fmodification; }
			set { SetPropertyValue<modifications>("modification", ref fmodification, value); }
		}
	}

	/// <summary>
	/// A user-defined entity type that owns field definitions and data rows; each value row ties
	/// one row to one field.
	/// </summary>
	public class new_entities : XPLiteObject
	{
		public new_entities(Session session)
			: base(session)
		{ }
		public new_entities()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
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
		int fentity_class;
		public int entity_class
		{
			get { return fentity_class; }
			set { SetPropertyValue<int>("entity_class", ref fentity_class, value); }
		}
		/// <summary>
		/// Fields of this type. Deleting the type does not remove these by itself, because no
		/// aggregation is declared here.
		/// </summary>
		[Association(@"new_entities_fieldsReferencesnew_entities")]
		public XPCollection<new_entities_fields> new_entities_fieldss { get { return GetCollection<new_entities_fields>("new_entities_fieldss"); } }
		[Association(@"new_entities_rowsReferencesnew_entities")]
		public XPCollection<new_entities_rows> new_entities_rowss { get { return GetCollection<new_entities_rows>("new_entities_rowss"); } }
	}

	/// <summary>
	/// One column of a custom entity type; new_entities_valuess lists the values stored under it
	/// across all rows.
	/// </summary>
	public class new_entities_fields : XPLiteObject
	{
		public new_entities_fields(Session session)
			: base(session)
		{ }
		public new_entities_fields()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		new_entities fid_entity_type;
		[Association(@"new_entities_fieldsReferencesnew_entities")]
		public new_entities id_entity_type
		{
			get { return fid_entity_type; }
			set { SetPropertyValue<new_entities>("id_entity_type", ref fid_entity_type, value); }
		}
		string ffield_name;
		public string field_name
		{
			get { return ffield_name; }
			set { SetPropertyValue<string>("field_name", ref ffield_name, value); }
		}
		string ffield_type;
		public string field_type
		{
			get { return ffield_type; }
			set { SetPropertyValue<string>("field_type", ref ffield_type, value); }
		}
		[Association(@"new_entities_valuesReferencesnew_entities_fields")]
		public XPCollection<new_entities_values> new_entities_valuess { get { return GetCollection<new_entities_values>("new_entities_valuess"); } }
	}

	/// <summary>
	/// One record of a custom entity type, with an optional postal address and group; its cell
	/// values are in new_entities_valuess.
	/// </summary>
	public class new_entities_rows : XPLiteObject
	{
		public new_entities_rows(Session session)
			: base(session)
		{ }
		public new_entities_rows()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		new_entities fid_entity_type;
		[Association(@"new_entities_rowsReferencesnew_entities")]
		public new_entities id_entity_type
		{
			get { return fid_entity_type; }
			set { SetPropertyValue<new_entities>("id_entity_type", ref fid_entity_type, value); }
		}
		string fname;
		public string name
		{
			get { return fname; }
			set { SetPropertyValue<string>("name", ref fname, value); }
		}
		acc_PostAdress fid_postaddress;
		[Association(@"new_entities_rowsReferencesacc_PostAdress")]
		public acc_PostAdress id_postaddress
		{
			get { return fid_postaddress; }
			set { SetPropertyValue<acc_PostAdress>("id_postaddress", ref fid_postaddress, value); }
		}
		acc_groups fid_group;
		[Association(@"new_entities_rowsReferencesacc_groups")]
		public acc_groups id_group
		{
			get { return fid_group; }
			set { SetPropertyValue<acc_groups>("id_group", ref fid_group, value); }
		}
		[Association(@"new_entities_valuesReferencesnew_entities_rows")]
		public XPCollection<new_entities_values> new_entities_valuess { get { return GetCollection<new_entities_values>("new_entities_valuess"); } }
	}

	/// <summary>
	/// One cell of a custom entity: the intersection of a row and a field, with typed value
	/// columns.
	/// </summary>
	public class new_entities_values : XPLiteObject
	{
		public new_entities_values(Session session)
			: base(session)
		{ }
		public new_entities_values()
			: base(Session.DefaultSession)
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		new_entities_rows fid_entity_row;
		[Association(@"new_entities_valuesReferencesnew_entities_rows")]
		public new_entities_rows id_entity_row
		{
			get { return fid_entity_row; }
			set { SetPropertyValue<new_entities_rows>("id_entity_row", ref fid_entity_row, value); }
		}
		new_entities_fields fid_entity_field;
		/// <summary>
		/// NoForeignKey stops XPO from creating a database constraint for this link, so the
		/// database does not check that the field row exists.
		/// </summary>
		[NoForeignKey, Association(@"new_entities_valuesReferencesnew_entities_fields")]
		public new_entities_fields id_entity_field
		{
			get { return fid_entity_field; }
			set { SetPropertyValue<new_entities_fields>("id_entity_field", ref fid_entity_field, value); }
		}
		string fvalue_text;
		public string value_text
		{
			get { return fvalue_text; }
			set { SetPropertyValue<string>("value_text", ref fvalue_text, value); }
		}
		/// <summary>
		/// These value columns are not nullable, so when a row is saved the unused ones hold 0 or
		/// DateTime.MinValue rather than null.
		/// </summary>
		int fvalue_int;
		public int value_int
		{
			get { return fvalue_int; }
			set { SetPropertyValue<int>("value_int", ref fvalue_int, value); }
		}
		double fvalue_double;
		public double value_double
		{
			get { return fvalue_double; }
			set { SetPropertyValue<double>("value_double", ref fvalue_double, value); }
		}
		DateTime fvalue_datetime;
		public DateTime value_datetime
		{
			get { return fvalue_datetime; }
			set { SetPropertyValue<DateTime>("value_datetime", ref fvalue_datetime, value); }
		}
	}

	public partial class okonh : XPLiteObject, PowerExt.References.IReference
	{
		/// <summary>
		/// XPO uses this constructor when it loads okonh rows through a session.
		/// </summary>
		public okonh(Session session)
			: base(session)
		{ }
		public okonh()
		{ }
		public override void AfterConstruction()
		{
			base.AfterConstruction();

		}
		int fokonhID;
		[Key(true), Persistent(@"OKONHID")]
		public int okonhID
		{
			get { return fokonhID; }
			set { SetPropertyValue<int>("okonhID", ref fokonhID, value); }
		}
		string fCode;
		[Size(10), Persistent(@"CODE")]
		public string Code
		{
			get { return fCode; }
			set { SetPropertyValue<string>("Code", ref fCode, value); }
		}
		string fName;
		[Size(250), Persistent(@"NAME")]
		public string Name
		{
			get { return fName; }
			set { SetPropertyValue<string>("Name", ref fName, value); }
		}
		bool fisGroup;
		[Persistent(@"ISGROUP")]
		public bool isGroup
		{
			get { return fisGroup; }
			set { SetPropertyValue<bool>("isGroup", ref fisGroup, value); }
		}
		int? fGroupID;
		/// <summary>
		/// Links a classifier entry to its group entry by id; null means the entry has no parent.
		/// </summary>
		[Indexed(Name = @"okonh_IX_okonh"), Persistent(@"GROUPID")]
		public int? GroupID
		{
			get { return fGroupID; }
			set { SetPropertyValue<int?>("GroupID", ref fGroupID, value); }
		}
		[Association(@"customersReferencesokonh")]
		public XPCollection<customers> customersCollection { get { return GetCollection<customers>("customersCollection"); } }
		/// <summary>
		/// Fixed table name reported through IReference; it matches the class name, not a
		/// Persistent mapping.
		/// </summary>
		[NonPersistent]
		public string TableName
		{
			get
			{
				return "okonh";
			}
		}
		[NonPersistent]
		public string[] FieldNames
		{
			get
			{
				// Names reported through IReference, in the order ID, code, name, group flag,
				// group link.
				return new string[] { "okonhID", "Code", "Name", "isGroup", "Group_ID" };
			}
		}
		[NonPersistent]
		public string FullName
		{
			get
			{
				// A null Name yields an empty string, so callers never get null; surrounding
				// spaces are removed.
				return Name == null ? "" : Name.Trim();
			}
			set
			{
				// A null value throws NullReferenceException from Trim before Name is changed.
				Name = value.Trim();
			}
		}
		[NonPersistent]
		public StorageNetExt Storage
		{
			// Update, Save and IsParent all reach the storage context through this field, so it
			// must be assigned before any of them is called.
			get
			{
				return _storage;
			}
			set
			{
				_storage = value;
			}
		}
		public uint Group_ID()
		{
			// Null GroupID maps to 0. For example, GroupID null gives 0, and GroupID 12 gives 12u.
			return (uint)(GroupID == null ? 0 : GroupID);
		}
		public void set_GroupId(uint id)
		{
			// Stores the uint as an int; the set goes through the GroupID setter, so the change is
			// tracked like any edit.
			GroupID = (int)id;
		}
		[NonPersistent]
		public uint Id
		{
			get
			{
				// Exposes the int key as uint to match IReference. A new unsaved object reports 0.
				return (uint)(okonhID);
			}
		}
		[NonPersistent]
		public bool Is_Group
		{
			get
			{
				return isGroup;
			}
			set
			{
				isGroup = value;
			}
		}
		public bool Edit(System.Windows.Forms.Form Owner)
		{
			// The dialog receives this object and edits it in place, so changes made in the form
			// are already on the object when it closes.
			System.Windows.Forms.Form Form = new PowerExt.References.Forms.FReference(this);
			Form.Owner = Owner;
			Form.Text = "";
			Form.ShowDialog();
			// DialogResult stays readable after Dispose.
			Form.Dispose();

			// On OK the result is whatever Save returns; any other dialog result gives false and
			// leaves the edits on the object unsaved.
			if (Form.DialogResult == System.Windows.Forms.DialogResult.OK)
				if (Id >= 0)
					return Save();
				else return true;
			else return false;
		}
		public bool IsParent(PowerExt.References.IReference parent)
		{
			// True when this entry lies above parent in the group chain, as for streets. A null
			// parent, or an entry that names itself as its group, ends the walk with false.
			if (parent == null || parent.Group_ID() == parent.Id) return false;
			// Otherwise the walk goes on from the entry whose Id equals parent.Group_ID(), or null
			// if there is none.
			return parent.Group_ID() == Id || IsParent(Storage.StorageContext.okonh.Where(s => s.Id == parent.Group_ID()).SingleOrDefault());
		}
		public void Update()
		{
			// Submits all pending changes in the shared storage context, not only this object's.
			_storage.StorageContext.SubmitChanges();
		}
		public bool Save()
		{
			try
			{
				// Saves through the XPO session first, then submits the storage context; both must
				// succeed for true.
				base.Save();
				_storage.StorageContext.SubmitChanges();
			}
			catch (Exception ex)
			{
				// On any failure the object is reloaded from the store, so the unsaved edits on it
				// are discarded before false is returned.
				Reload();
				return false;
			}
			return true;
		}
		public PowerExt.References.IReference Parent
		{
			get
			{
				// Casts the XPO session to the data context to query okonh. A null GroupID
				// searches for ID 0, and the result is null when no entry matches.
				return ((dbPowerExtDataContext)Session).okonh.FirstOrDefault(o => o.okonhID == (GroupID ?? 0));
			}
		}
	}
	
}
