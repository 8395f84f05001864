/*
 * Holds the one XPO connection string and the full list of persistent classes, and sets up
 * XPO's global data access from them. Connect must run before objects are built with parameterless
 * constructors, because those use the default session, which draws on XpoDefault.DataLayer. In
 * thread-safe mode the schema for every listed type is loaded up front into a fixed dictionary.
 * The other methods hand out extra providers or data layers on the same string. Callers of those
 * methods own the results.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using MSSQLDrvDotNet;

namespace PowerExt
{
	public static class ConnectionHelper {
		/// <summary>
		/// XPO connection string: the setting PowerExt.ConnectionString of the program's config,
		/// else the local MariaDB (the XPO stand-in serves only XpoProvider=MySql).
		/// </summary>
		public static string ConnectionString = System.Configuration.ConfigurationManager.AppSettings["PowerExt.ConnectionString"] ?? "XpoProvider=MySql;Server=127.0.0.1;Port=3306;Database=power;User ID=power;Password=power";
		/// <summary>
		/// Each persistent class must be listed here. The thread-safe layer's dictionary is built
		/// only from this array, so a class missing from it is unknown to that layer.
		/// </summary>
		static Type[] persistentTypes = new[] { typeof(adapter_parameters),typeof(adapters),typeof(AddinsParams),typeof(code_relations),typeof(customers),typeof(devices),typeof(Devices_Type),typeof(groups),typeof(jobs),typeof(log),typeof(okonh),typeof(param_measures),typeof(property),typeof(users),typeof(versions),typeof(data),typeof(records),typeof(contracts),typeof(acc_Point),typeof(acc_ResursType),typeof(acc_AP_Resurs),typeof(acc_Devices),typeof(acc_PostAdress),typeof(acc_LevelType),typeof(acc_EventType),typeof(acc_Deices_History),typeof(param_dictionary),typeof(param_journals),typeof(reports),typeof(param_types),typeof(param_association),typeof(acc_RealDevice),typeof(acc_ref_parameter),typeof(acc_ref_adapters),typeof(user_accounts),typeof(acc_groups),typeof(pt_adapters),typeof(pt_parameters),typeof(us_resource_param),typeof(pt_config),typeof(acc_Devices_Parameters),typeof(device_class),typeof(user_field_enum_values),typeof(device_user_field_values),typeof(user_field_enum_definition),typeof(device_user_field_definition),typeof(customer_user_field_definition),typeof(customer_user_field_values),typeof(api_logging),typeof(api_Scheduler),typeof(PowerExt.template),typeof(template_configuration),typeof(modifications),typeof(modification_user_field_definition),typeof(modification_user_field_values),typeof(schedules),typeof(acc_realdevice_history),typeof(address_description_definition),typeof(address_description_values),typeof(new_entities),typeof(new_entities_fields),typeof(new_entities_rows),typeof(new_entities_values),typeof(type_adapters),typeof(type_parameters),typeof(type_template) };
		public static Type[] GetPersistentTypes() {
			// Returns a copy so that callers cannot change the private array Connect relies on.
			var copy = new Type[ConnectionHelper.persistentTypes.Length];
			Array.Copy(ConnectionHelper.persistentTypes, copy, ConnectionHelper.persistentTypes.Length);
			return copy;
		}
		public static void Connect(AutoCreateOption autoCreateOption, bool threadSafe = false) {
			if(threadSafe) {
				IDataStore dataStore = XpoDefault.GetConnectionProvider(ConnectionHelper.ConnectionString, autoCreateOption);
				DevExpress.Xpo.Metadata.ReflectionDictionary dictionary = new DevExpress.Xpo.Metadata.ReflectionDictionary();
				// Loads metadata for all types before the layer is built, as ThreadSafeDataLayer
				// needs a complete dictionary from the start.
				dictionary.GetDataStoreSchema(ConnectionHelper.persistentTypes);
				XpoDefault.DataLayer = new ThreadSafeDataLayer(dictionary, dataStore);
			}
			else
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(ConnectionHelper.ConnectionString, autoCreateOption);
			// Clears the cached default session so that the next use of Session.DefaultSession
			// creates one on the new data layer and not the old one.
			XpoDefault.Session = null;
		}
		public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption) {
			return XpoDefault.GetConnectionProvider(ConnectionHelper.ConnectionString, autoCreateOption);
		}
		/// <summary>
		/// The out array holds connection objects that the caller must dispose on disconnect.
		/// </summary>
		public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect) {
			return XpoDefault.GetConnectionProvider(ConnectionHelper.ConnectionString, autoCreateOption, out objectsToDisposeOnDisconnect);
		}
		public static IDataLayer GetDataLayer(AutoCreateOption autoCreateOption) {
			return XpoDefault.GetDataLayer(ConnectionHelper.ConnectionString, autoCreateOption);
		}
		/// <summary>
		/// Delegates entirely to DBInfo, without using ConnectionString.
		/// </summary>
		public static DBInfo[] GetDBs(){
			return DBInfo.enumAvalDBs();
		}
	}
}
