/*
 * Gives the toolbox images from the embedded resources by name, each cast to a Bitmap, through one
 * resource manager made on first use.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MetroToolBox.Properties
{
    /// <summary>
    /// Images of the toolbox, read from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("MetroToolBox.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Null, the default, makes GetObject look up the resources for the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap BATTERY_RESCUE_UPLOAD
        {
            // A name missing from the resources gives null rather than an exception.
            get { return (Bitmap)ResourceManager.GetObject("BATTERY_RESCUE_UPLOAD", Culture); }
        }

        internal static Bitmap BROWSE_FILE
        {
            get { return (Bitmap)ResourceManager.GetObject("BROWSE_FILE", Culture); }
        }

        internal static Bitmap EXIT
        {
            get { return (Bitmap)ResourceManager.GetObject("EXIT", Culture); }
        }
    }
}
