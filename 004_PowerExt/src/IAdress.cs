/*
 * Declares the address contract, where Street and Town are read-only while Home, Korpus, Kvartira
 * and the StreetDB link can be set and GetXML yields an XElement, plus the UserRole values.
 */
using System.Windows.Forms;
using PowerExt.References;
using System.Xml.Linq;

namespace PowerExt
{
    public interface IAdress
    {
        string Street { get; }
        acc_PostAdress StreetDB { get; set; }
        string Town { get; }
        string Home { get; set; }
        string Korpus { get; set; }
        string Kvartira { get; set; }
        XElement GetXML();
    }
    public enum UserRole
    {
        Пользователь,
        Администратор,
        Ответственный,
        Root
    }
}
