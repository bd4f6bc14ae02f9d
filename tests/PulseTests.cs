/*
 * Tests the plug-in against the host stubs. Each test builds a fresh component through
 * Program.Load and ticks it by expiring with recompute, then reading output 0. The tests check the
 * plug-in's identity and output list, and that the pulse alternates starting with true. They also
 * check that a warning appears only on the first tick, and how values stored under the component's
 * runtime-data key stop, hold and resume the output.
 */
using Grasshopper.Kernel;
using Pulse.Example;
using Xunit;

namespace Pulse.Tests
{
    public class PulseTests
    {
        private readonly GH_AssemblyInfo info;
        private readonly GH_Component component;

        public PulseTests()
        {
            component = Program.Load(out info);
        }

        /// <summary>
        /// Reading index 0 throws KeyNotFoundException if the solve set no data.
        /// </summary>
        private object Tick()
        {
            component.ExpireSolution(true);
            return component.OutputData[0];
        }

        [Fact]
        public void LoadsThePluginAndItsComponent()
        {
            Assert.Equal("Pulse 8a8d0197-be88-4905-bd24-8fb6d4c18f54", info.Name + " " + info.Id);
            Assert.Equal("CyvaLor Control Pulse", $"{component.Category} {component.SubCategory} {component.Name}");
            Assert.Equal(new[] { "Pulse (Boolean)" }, component.Outputs);
            Assert.Equal(24, component.Icon_24x24.Width);
        }

        [Fact]
        public void EachSolveFlipsTheOutputAndExpiresDownstream()
        {
            // On a fresh component the first solve gives true, and the message matches the
            // output's text.
            foreach (var expected in new[] { true, false, true })
            {
                Assert.Equal(expected, Tick());
                Assert.Equal(expected.ToString(), component.Message);
                Assert.True(component.DownstreamExpired);
            }
        }

        [Fact]
        public void WarnsUntilTheFirstTrigger()
        {
            Tick();
            Assert.Equal(new[] { "Warning: Wait for Trigger" }, component.RuntimeMessages);
            Tick();
            Assert.Empty(component.RuntimeMessages);
        }

        [Fact]
        public void RuntimeDataStopsHoldsAndResumesThePulse()
        {
            // The key includes InstanceGuid, so values left in the shared static ActiveDoc by one
            // test do not reach another test's component.
            var key = "Pulse_" + component.InstanceGuid;
            Tick();
            Tick();
            // After two ticks the output is false. Storing true makes the next tick give true with
            // the message Stopped while still expiring downstream. The tick after that holds true
            // without expiring downstream.
            Rhino.RhinoDoc.ActiveDoc.RuntimeData[key] = true;
            Assert.Equal(true, Tick());
            Assert.Equal("Stopped", component.Message);
            Assert.True(component.DownstreamExpired);
            Assert.Equal(true, Tick());
            Assert.False(component.DownstreamExpired);
            // After false is stored, the output shows true for one more tick and then false.
            Rhino.RhinoDoc.ActiveDoc.RuntimeData[key] = false;
            Assert.Equal(true, Tick());
            Assert.Equal(false, Tick());
            // A string value is stored as well, and the next tick, which follows a false output,
            // gives true.
            Rhino.RhinoDoc.ActiveDoc.RuntimeData[key] = "yes";
            Assert.Equal(true, Tick());
        }
    }
}
