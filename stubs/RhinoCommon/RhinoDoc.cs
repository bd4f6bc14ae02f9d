// Stand-in for the host: the members of RhinoCommon that Pulse and its start call. Rhino itself is
// not rebuilt.
using Rhino.DocObjects.Tables;
using System.Collections.Generic;

namespace Rhino
{
    public class RhinoDoc
    {
        // One document exists from the start, as in Rhino.
        public static RhinoDoc ActiveDoc { get; } = new RhinoDoc();

        public RuntimeDocumentDataTable RuntimeData { get; } = new RuntimeDocumentDataTable();
    }
}

namespace Rhino.DocObjects.Tables
{
    // Values that any tool stores by key while the document is open.
    public class RuntimeDocumentDataTable : Dictionary<object, object>
    {
    }
}
