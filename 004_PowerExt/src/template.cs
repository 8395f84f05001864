/*
 * Describes a named configuration template for a parent device type, stored through XPO; its rows
 * are template_configuration records reached through template_configurations. The parameterless
 * constructor binds to Session.DefaultSession, so that session must be configured before it is
 * used.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class template : DevExpress.Xpo.XPLiteObject
    {
        int fid_template;
        [Key(true)]
        public int id_template
        {
            get { return fid_template; }
            set { SetPropertyValue<int>("id_template", ref fid_template, value); }
        }
        string ftemplate_name;
        public string template_name
        {
            get { return ftemplate_name; }
            set { SetPropertyValue<string>("template_name", ref ftemplate_name, value); }
        }
        Devices_Type fparent_device_type;
        /// <summary>
        /// One end of an association whose other side is a collection on Devices_Type; both ends
        /// must use the same association name.
        /// </summary>
        [Association("templateReferencesDevices_Type")]
        public Devices_Type parent_device_type
        {
            get { return fparent_device_type; }
            set { SetPropertyValue<Devices_Type>("parent_device_type", ref fparent_device_type, value); }
        }
        bool finclude_resources;
        public bool include_resources
        {
            get { return finclude_resources; }
            set { SetPropertyValue<bool>("include_resources", ref finclude_resources, value); }
        }
        int? ftemplate_level;
        public int? template_level
        {
            get { return ftemplate_level; }
            set { SetPropertyValue<int?>("template_level", ref ftemplate_level, value); }
        }

        /// <summary>
        /// Child rows of this template; each row points back here through id_template under the
        /// same association name.
        /// </summary>
        [Association("template_configurationReferencestemplate")]
        public XPCollection<template_configuration> template_configurations
        {
            get { return GetCollection<template_configuration>("template_configurations"); }
        }
        public template() : base(Session.DefaultSession) { }
        public template(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

    }
}
