/*
 * Value converters of the model: XMLConverter turns the stored add-in parameter text into an
 * XElement and back; ArrayByteConverter keeps a text property (devices.DEVICE_DATA) in a binary
 * column as UTF-8 bytes. EAdapterType is the adapter kind stored as its number (pt_adapters,
 * acc_ref_adapters); the code maps only numbers below the member count back to members, and
 * pt_adapters says there are three (the report kinds: heat, water, gas).
 */
namespace PowerExt
{
    using System;
    using System.Text;
    using System.Xml.Linq;
    using DevExpress.Xpo.Metadata;

    public enum EAdapterType
    {
        Heat,
        Water,
        Gas
    }

    public class XMLConverter : ValueConverter
    {
        public override Type StorageType { get { return typeof(string); } }

        /// <summary>Empty or missing text gives null.</summary>
        public override object ConvertFromStorageType(object value)
        {
            var text = value as string;
            return string.IsNullOrWhiteSpace(text) ? null : XElement.Parse(text);
        }

        public override object ConvertToStorageType(object value)
        {
            var xml = value as XElement;
            return xml == null ? null : xml.ToString(SaveOptions.DisableFormatting);
        }
    }

    public class ArrayByteConverter : ValueConverter
    {
        public override Type StorageType { get { return typeof(byte[]); } }

        public override object ConvertFromStorageType(object value)
        {
            var bytes = value as byte[];
            return bytes == null ? (value as string) : Encoding.UTF8.GetString(bytes);
        }

        public override object ConvertToStorageType(object value)
        {
            var text = value as string;
            return text == null ? null : Encoding.UTF8.GetBytes(text);
        }
    }
}
