/*
 * Stores one entry of a device template: the device type, levels and indexes, adapter and
 * parameter names, and resource types that the entry places. Each row belongs to one template
 * through id_template, the association that fills template.template_configurations. The device
 * type and both resource types are plain references without an association attribute, each stored
 * as a key column.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class template_configuration : DevExpress.Xpo.XPLiteObject
    {
        int fid;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }
        template fid_template;
        /// <summary>
        /// Setting this also adds the row to that template's template_configurations collection,
        /// because both ends share the association name.
        /// </summary>
        [Association("template_configurationReferencestemplate")]
        public template id_template
        {
            get { return fid_template; }
            set { SetPropertyValue<template>("id_template", ref fid_template, value); }
        }
        Devices_Type fid_device_type;
        public Devices_Type id_device_type
        {
            get { return fid_device_type; }
            set { SetPropertyValue<Devices_Type>("id_device_type", ref fid_device_type, value); }
        }
        int fdevice_level;
        /// <summary>
        /// The level and index fields are non-nullable ints, so one that is never set is stored as
        /// 0.
        /// </summary>
        public int device_level
        {
            get { return fdevice_level; }
            set { SetPropertyValue<int>("device_level", ref fdevice_level, value); }
        }
        int fdevice_index;
        public int device_index
        {
            get { return fdevice_index; }
            set { SetPropertyValue<int>("device_index", ref fdevice_index, value); }
        }
        int fadapter_index;
        public int adapter_index
        {
            get { return fadapter_index; }
            set { SetPropertyValue<int>("adapter_index", ref fadapter_index, value); }
        }
        int fparam_index;
        public int param_index
        {
            get { return fparam_index; }
            set { SetPropertyValue<int>("param_index", ref fparam_index, value); }
        }
        acc_ResursType fid_resource_type;
        /// <summary>
        /// Two references to the same acc_ResursType, one for the resource and one for the
        /// subresource; neither is an association, so no association names are needed to tell them
        /// apart.
        /// </summary>
        public acc_ResursType id_resource_type
        {
            get { return fid_resource_type; }
            set { SetPropertyValue<acc_ResursType>("id_resource_type", ref fid_resource_type, value); }
        }
        acc_ResursType fid_subresource_type;
        public acc_ResursType id_subresource_type
        {
            get { return fid_subresource_type; }
            set { SetPropertyValue<acc_ResursType>("id_subresource_type", ref fid_subresource_type, value); }
        }
        string fadapter_name;
        /// <summary>
        /// adapter_name and current_adapter_name are stored independently; nothing in this class
        /// keeps them in step.
        /// </summary>
        public string adapter_name
        {
            get { return fadapter_name; }
            set { SetPropertyValue<string>("adapter_name", ref fadapter_name, value); }
        }
        int fresource_index;
        public int resource_index
        {
            get { return fresource_index; }
            set { SetPropertyValue<int>("resource_index", ref fresource_index, value); }
        }
        int fparent_device_index;
        public int parent_device_index
        {
            get { return fparent_device_index; }
            set { SetPropertyValue<int>("parent_device_index", ref fparent_device_index, value); }
        }
        string fcurrent_adapter_name;
        public string current_adapter_name
        {
            get { return fcurrent_adapter_name; }
            set { SetPropertyValue<string>("current_adapter_name", ref fcurrent_adapter_name, value); }
        }
        string fparam_name;
        public string param_name
        {
            get { return fparam_name; }
            set { SetPropertyValue<string>("param_name", ref fparam_name, value); }
        }

        /// <summary>
        /// Binds to Session.DefaultSession, so the default session must be set up before rows are
        /// created this way.
        /// </summary>
        public template_configuration() : base(Session.DefaultSession) { }
        public template_configuration(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();

    }
}
}
