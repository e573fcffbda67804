using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Autodesk.Catalyst.Freeway.Components.FIDwg
{
    /// <summary>
    /// Base of the debug dumpers: writes indented property lines, entry lists and section titles to
    /// the trace, and numbers the objects it is shown so they can be told apart.
    /// </summary>
    internal class FIDebugMsgger
    {
        /// <summary>
        /// Where a property line stands in the block of one object: eFirst opens the block, eLast
        /// closes it, a single line is a block of its own.
        /// </summary>
        internal enum OutputPropPosition
        {
            eFirst,
            eMiddle,
            eLast,
            eSingleLine
        }

        /// <summary>The id given to each object shown, in the order they were first shown.</summary>
        protected static Dictionary<object, int> sObjId = new Dictionary<object, int>();

        private static int sIndent;
        private static StringBuilder sEntries;

        /// <summary>Starts a new dump: no indent, no objects numbered.</summary>
        public static void Init()
        {
            sIndent = 0;
            sEntries = null;
            sObjId.Clear();
        }

        public static void IncIndent()
        {
            sIndent++;
        }

        public static void DecIndent()
        {
            if (sIndent > 0)
                sIndent--;
        }

        public static int GetIndentLevel()
        {
            return sIndent;
        }

        /// <summary>"#n" for the object, the same n every time; "null" for none.</summary>
        public static string GetObjId(object o)
        {
            if (o == null)
                return "null";
            int id;
            if (!sObjId.TryGetValue(o, out id))
            {
                id = sObjId.Count + 1;
                sObjId.Add(o, id);
            }
            return "#" + id;
        }

        public static void OutputSeparation(string title)
        {
            Write("==== " + title + " ====");
        }

        public static void OutputProp(string name, string value)
        {
            OutputProp(name, value, OutputPropPosition.eMiddle);
        }

        public static void OutputProp(string name, string value, OutputPropPosition position)
        {
            string line = name + ": " + value;
            if (position == OutputPropPosition.eFirst)
                line = "{ " + line;
            else if (position == OutputPropPosition.eLast)
                line = line + " }";
            Write(line);
        }

        /// <summary>Entries given until EndOutputEntries are written on one line.</summary>
        public static void BeginOutputEntries()
        {
            sEntries = new StringBuilder();
        }

        public static void OutputEntry(string entry)
        {
            if (sEntries.Length > 0)
                sEntries.Append(", ");
            sEntries.Append(entry);
        }

        public static void OutputPair(string key, string value)
        {
            OutputEntry(key + "=" + value);
        }

        public static void EndOutputEntries()
        {
            Write("[" + sEntries + "]");
            sEntries = null;
        }

        private static void Write(string line)
        {
            Trace.WriteLine(new string(' ', 2 * sIndent) + line);
        }
    }
}
