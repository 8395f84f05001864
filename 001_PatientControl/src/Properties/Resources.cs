/*
 * Loads program images by name from the embedded Resources set through one shared ResourceManager;
 * each property fetches and casts the image on every read.
 */
using System.Drawing;
using System.Resources;

namespace PatientControl.Properties
{
    /// <summary>
    /// Изображения программы (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        static readonly ResourceManager resourceMan = new ResourceManager("PatientControl.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap Refresh_32x32 => (Bitmap)resourceMan.GetObject("Refresh_32x32");

        internal static Bitmap Add_32x32 => (Bitmap)resourceMan.GetObject("Add_32x32");
    }
}
