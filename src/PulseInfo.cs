/*
 * Describes the plugin assembly to Grasshopper by overriding GH_AssemblyInfo properties, each
 * returning a fixed value, such as the name "Pulse", a null icon and a constant Guid identifying
 * the assembly.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace Pulse
{
    public class PulseInfo : GH_AssemblyInfo
    {
        public override string Name
        {
            get
            {
                return "Pulse";
            }
        }
        public override System.Drawing.Bitmap Icon
        {
            get
            {
                return null;
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override Guid Id
        {
            get
            {
                // A new Guid is built on each get, but always from the same constant string, so
                // every call returns an equal identifier.
                return new Guid("8a8d0197-be88-4905-bd24-8fb6d4c18f54");
            }
        }

        public override string AuthorName
        {
            get
            {
                return "";
            }
        }
        public override string AuthorContact
        {
            get
            {
                return "";
            }
        }
    }
}
