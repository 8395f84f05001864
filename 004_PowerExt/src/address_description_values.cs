/*
 * Holds one value of an address descriptive field for one postal address. The row links its
 * definition to an acc_PostAdress and offers separate typed slots for text, integer, double,
 * date-time, enum text and enum reference. The class does not tie the slot that gets filled to
 * definition.field_type. Code that reads these rows must look at the definition to know which slot
 * carries the value.
 */
namespace PowerExt
{
	using System;
	using DevExpress.Xpo;
	using DevExpress.Data.Filtering;

	public class address_description_values : XPLiteObject
	{
		int fid;
		[Key(true)]
		public int id
		{
			get { return fid; }
			set { SetPropertyValue<int>("id", ref fid, value); }
		}
		address_description_definition fdefinition;
		/// <summary>
		/// Column definition_id; paired with
		/// address_description_definition.address_description_valuess by the shared association
		/// name.
		/// </summary>
		[Persistent(@"definition_id"), Association(@"address_description_valuesReferencesaddress_description_definition")]
		public address_description_definition definition
		{
			get { return fdefinition; }
			set { SetPropertyValue<address_description_definition>("definition", ref fdefinition, value); }
		}
		acc_PostAdress facc_postaddress;
		/// <summary>
		/// Column acc_postaddress_id, linking the value to the address it describes.
		/// </summary>
		[Persistent(@"acc_postaddress_id"), Association(@"address_description_valuesReferencesacc_PostAdress")]
		public acc_PostAdress acc_postaddress
		{
			get { return facc_postaddress; }
			set { SetPropertyValue<acc_PostAdress>("acc_postaddress", ref facc_postaddress, value); }
		}
		string fvalue_text;
		public string value_text
		{
			get { return fvalue_text; }
			set { SetPropertyValue<string>("value_text", ref fvalue_text, value); }
		}
		/// <summary>
		/// The numeric and date slots are nullable, so slots that are not used store NULL instead
		/// of 0 or DateTime.MinValue.
		/// </summary>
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
		/// <summary>
		/// Lacking a Persistent attribute, the reference is stored in a column named after the
		/// property, value_enum_id.
		/// </summary>
		user_field_enum_values fvalue_enum_id;
		[Association(@"address_description_valuesReferencesuser_field_enum_values")]
		public user_field_enum_values value_enum_id
		{
			get { return fvalue_enum_id; }
			set { SetPropertyValue<user_field_enum_values>("value_enum_id", ref fvalue_enum_id, value); }
		}
		/// <summary>
		/// Uses XPO's default session; call ConnectionHelper.Connect first so that session sits on
		/// the intended data layer.
		/// </summary>
		public address_description_values() : base(DevExpress.Xpo.Session.DefaultSession) {
		}
		public address_description_values(DevExpress.Xpo.Session session) : base(session) {
		}
		public override void AfterConstruction() {
			base.AfterConstruction();
		}
	}

}
