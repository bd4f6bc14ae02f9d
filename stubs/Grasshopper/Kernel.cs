// Stand-in for the host: the members of Grasshopper that Pulse and its start call, solved in
// Grasshopper's order. Grasshopper itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Grasshopper.Kernel
{
    public enum GH_ParamAccess
    {
        item
    }

    public enum GH_RuntimeMessageLevel
    {
        Blank = 0,
        Warning = 10
    }

    public interface IGH_DataAccess
    {
        bool SetData(int paramIndex, object data);
    }

    public abstract class GH_AssemblyInfo
    {
        public abstract string Name { get; }
        public abstract Bitmap Icon { get; }
        public abstract string Description { get; }
        public abstract Guid Id { get; }
        public abstract string AuthorName { get; }
        public abstract string AuthorContact { get; }
    }

    public abstract class GH_Component
    {
        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
        {
            Name = name;
            Category = category;
            SubCategory = subCategory;
            RegisterInputParams(new GH_InputParamManager());
            RegisterOutputParams(new GH_OutputParamManager { Outputs = Outputs });
        }

        public string Name { get; }
        public string Category { get; }
        public string SubCategory { get; }
        public Guid InstanceGuid { get; } = Guid.NewGuid();
        public string Message { get; set; }
        public abstract Guid ComponentGuid { get; }
        public Bitmap Icon_24x24 => Icon;
        protected virtual Bitmap Icon => null;

        // What the start reads: the outputs, the last solution's data, messages and expiry.
        public List<string> Outputs { get; } = new List<string>();
        public DataAccess OutputData { get; } = new DataAccess();
        public List<string> RuntimeMessages { get; } = new List<string>();
        public bool DownstreamExpired { get; private set; }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);

        public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
        {
            if (level != GH_RuntimeMessageLevel.Blank)
            {
                RuntimeMessages.Add(level + ": " + text);
            }
        }

        /// <summary>
        /// This stub clears the last results and calls SolveInstance at once. Grasshopper instead
        /// asks the component's document for a new solution.
        /// </summary>
        public void ExpireSolution(bool recompute)
        {
            OutputData.Clear();
            RuntimeMessages.Clear();
            DownstreamExpired = false;
            ExpireDownStreamObjects();
            if (recompute)
            {
                SolveInstance(OutputData);
            }
        }

        /// <summary>
        /// Here expiring downstream only raises a flag for the start to read, whereas Grasshopper
        /// expires the objects that take this component's outputs.
        /// </summary>
        protected virtual void ExpireDownStreamObjects()
        {
            DownstreamExpired = true;
        }

        public class GH_InputParamManager
        {
        }

        public class GH_OutputParamManager
        {
            internal List<string> Outputs;

            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access)
            {
                Outputs.Add(name + " (Boolean)");
                return Outputs.Count - 1;
            }
        }

        public class DataAccess : Dictionary<int, object>, IGH_DataAccess
        {
            public bool SetData(int paramIndex, object data)
            {
                this[paramIndex] = data;
                return true;
            }
        }
    }
}
