/*
 * Loads the plug-in assembly that sits next to the running program, creates its assembly info and
 * its component, and prints their names, category, outputs and icon size. It then reads console
 * lines in a loop, where an empty line expires and re-solves the component and prints what that
 * solve left behind. The words stop, go and set TEXT instead store a value in the active
 * document's runtime data, under a key built from the component's instance id.
 */
using Grasshopper.Kernel;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Pulse.Example
{
    /// <summary>
    /// Does Grasshopper's part: loads Pulse.gha, places its component and solves it on each tick.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Takes the first exported non-abstract type that can be assigned to each base type. First
        /// throws if the assembly has no such type, and LoadFrom throws if the file is missing.
        /// </summary>
        public static GH_Component Load(out GH_AssemblyInfo info)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pulse.gha");
            var types = Assembly.LoadFrom(path).GetExportedTypes().Where(t => !t.IsAbstract);
            info = (GH_AssemblyInfo)Activator.CreateInstance(types.First(typeof(GH_AssemblyInfo).IsAssignableFrom));
            return (GH_Component)Activator.CreateInstance(types.First(typeof(GH_Component).IsAssignableFrom));
        }

        public static void Main()
        {
            var component = Load(out var info);
            var icon = component.Icon_24x24;
            Console.WriteLine($"Plug-in {info.Name} {info.Id}");
            Console.WriteLine($"{component.Category} > {component.SubCategory} > {component.Name}, outputs: {string.Join(", ", component.Outputs)}, icon {icon.Width}x{icon.Height}");
            Console.WriteLine("Placed; an empty line ticks, stop / go / set TEXT store true / false / TEXT");
            var key = "Pulse_" + component.InstanceGuid;
            // Starting with an empty line makes the do loop tick once before the first read. The
            // loop ends when ReadLine returns null at the end of input.
            string line = "";
            do
            {
                if (line == "")
                {
                    component.ExpireSolution(true);
                    Console.WriteLine($"Pulse = {component.OutputData[0]}, Message = {component.Message}, messages: [{string.Join("; ", component.RuntimeMessages)}], downstream expired: {component.DownstreamExpired}");
                }
                else if (line == "stop" || line == "go")
                {
                    // stop stores true and go stores false, both under the same key that set
                    // writes to.
                    Rhino.RhinoDoc.ActiveDoc.RuntimeData[key] = line == "stop";
                }
                else if (line.StartsWith("set "))
                {
                    // Everything after "set " is stored as a string, so the key can hold either a
                    // bool or text.
                    Rhino.RhinoDoc.ActiveDoc.RuntimeData[key] = line.Substring(4);
                }
            }
            while ((line = Console.ReadLine()) != null);
        }
    }
}
