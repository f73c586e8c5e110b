// Properties.Resources: the bitmaps that the dialogs take their icons from, read from the PNGs
// embedded beside the browser toolbar's images (blank placeholders).
using System.Drawing;

namespace Rennetor.LiveLink.ApplicationsLaunching.Properties
{
    internal class Resources
    {
        internal static Bitmap rennetor_server { get { return Load("rennetor_server"); } }

        internal static Bitmap rennetor_medium { get { return Load("rennetor_medium"); } }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Rennetor.LiveLink.ApplicationsLaunching.Resources." + name + ".png"));
        }
    }
}
