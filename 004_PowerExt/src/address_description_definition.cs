/*
 * Maps one descriptive field that can be attached to postal addresses: its level type, field name,
 * field type text and an optional enum definition. The values entered for this field are stored in
 * address_description_values rows. Each of those rows points back here, and they surface in the
 * address_description_valuess collection.
 */
namespace PowerExt
{
	using System;
	using DevExpress.Xpo;
	using DevExpress.Data.Filtering;

	public class address_description_definition : XPLiteObject
	{
		int fid;
		/// <summary>
		/// Key(true) lets the database generate id on insert, so leave it unset on new objects.
		/// </summary>
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		acc_LevelType fleveltype;
		/// <summary>
		/// Stored in column leveltype_id; XPO pairs association ends by identical name, so this
		/// string must match the one on acc_LevelType.
		/// </summary>
		[Persistent(@"leveltype_id"), Association(@"address_description_definitionReferencesacc_LevelType")]
		public acc_LevelType leveltype
		{
			get { return fleveltype; }
			set { SetPropertyValue<acc_LevelType>("leveltype", ref fleveltype, value); }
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
		user_field_enum_definition fEnum;
		[Persistent(@"id_enum"), Association(@"address_description_definitionReferencesuser_field_enum_definition")]
		public user_field_enum_definition Enum
		{
			get { return fEnum; }
			set { SetPropertyValue<user_field_enum_definition>("Enum", ref fEnum, value); }
		}
		/// <summary>
		/// The other end of address_description_values.definition; XPO fills it from rows whose
		/// definition_id equals this id.
		/// </summary>
		[Association(@"address_description_valuesReferencesaddress_description_definition")]
		public XPCollection<address_description_values> address_description_valuess { get { return GetCollection<address_description_values>("address_description_valuess"); } }
		/// <summary>
		/// Binds to XPO's global default session, so it depends on whatever data layer was last set
		/// as the default.
		/// </summary>
		public address_description_definition() : base(DevExpress.Xpo.Session.DefaultSession) {
		}
		public address_description_definition(DevExpress.Xpo.Session session) : base(session) {
		}
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}
