using System.Drawing;

namespace Pulse.Properties
{
    /// <summary>
    /// The images embedded in the plug-in.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Pulse
        {
            get
            {
                return new Bitmap(typeof(Resources), "Pulse.png");
            }
        }
    }
}
