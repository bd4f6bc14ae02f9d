using Grasshopper.Kernel;
using Rhino.DocObjects.Tables;
using System;
using System.Linq;

namespace Pulse
{
    public class PulseComponent : GH_Component
    {
        /// <summary>
        /// The runtime data table is taken from whichever document is active when the component is
        /// created.
        /// </summary>
        private RuntimeDocumentDataTable rhRtData = Rhino.RhinoDoc.ActiveDoc.RuntimeData;
        private object gobjStop = new object();
        bool gboStop;
        bool gboStopOld;
        bool gboTriggerExist;
        bool gboPulse;
        bool gboPulseOld;

        /// <summary>
        /// Initializes a new instance of the PulseComponent class.
        /// </summary>
        public PulseComponent()
          : base("Pulse", "Pulse",
              "Pulse Control by using Runtime Data to Stop",
              "CyvaLor", "Control")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddBooleanParameter("Pulse", "Pulse", "Pulse Signal", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //GHのInstanceGuidから一意のValueを設定する（IDがかぶる可能性あり）
            var thisName = InstanceGuid.ToString();
            // Other tools must store their stop flag under this exact key, built from the instance
            // GUID.
            var valName = "Pulse_" + thisName;
            
            // The warning stays until the first run that starts with gboPulse already true.
            if (gboPulse)
            {
                gboTriggerExist = true;
            }
            if(!gboTriggerExist)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Wait for Trigger");
            }

            //Rhinoの一時DictionaryからGHコンポーネントに設定したstopValをチェックして、コンポーネントにセット

            rhRtData.TryGetValue(valName, out gobjStop);

            // A missing key or a non-bool value counts as not stopped, so only a stored bool can
            // halt the pulse.
            if (gobjStop is bool stopFlag)
            {
                gboStop = stopFlag;
            }
            else
            {
                gboStop = false;
            }

            // This is true only on the first run after the flag turns on, so the held value is
            // captured once and not overwritten on later stopped runs.
            var gboFall = gboStop && !gboStopOld;
            gboStopOld = gboStop;
            if (gboFall)
            {
                // On the run where the stop flag first turns on, gboPulse still holds the value
                // output by the previous run, so the inverse recovers the value output one run
                // earlier. If gboPulse was true, the held value is false.
                gboPulseOld = !gboPulse;
            }

            if (gboStop)
            {
                DA.SetData(0, gboPulseOld);
                this.Message = "Stopped";
            }
            else
            {
                gboPulse = !gboPulse;
                DA.SetData(0, gboPulse);
                this.Message = gboPulse.ToString();
            }
        }

        /// <summary>
        /// While stopped, downstream objects are not expired, so wired components are not re-solved
        /// and triggered by this block.
        /// </summary>
        protected override void ExpireDownStreamObjects()
        {
            //Stop ModeでWireをつなげている場合に、下流のObjectがExpireして、Solveされて、Triggerされる
            if(!gboStop)
            {
                base.ExpireDownStreamObjects();
            }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Pulse;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("d1918287-960e-4412-9474-67469a35f849"); }
        }
    }
}
