using System.Drawing;
using System.Resources;

namespace DranoNor.Properties
{
    /// <summary>
    /// The program's images, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name, or every getter below fails.
        /// </summary>
        private static ResourceManager resourceMan = new ResourceManager("DranoNor.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap plus
        {
            // Each getter looks the image up by name on every call.
            get { return (Bitmap)resourceMan.GetObject("plus"); }
        }

        internal static Bitmap minus
        {
            get { return (Bitmap)resourceMan.GetObject("minus"); }
        }

        internal static Bitmap ixsato
        {
            get { return (Bitmap)resourceMan.GetObject("ixsato"); }
        }
    }
}
