// Stand-in for the drafting host's bindable system variable collection: null for a name the host does not know.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class SystemVariables
    {
        private readonly Dictionary<string, SystemVariable> mVariables = new Dictionary<string, SystemVariable>(StringComparer.OrdinalIgnoreCase);

        public SystemVariable this[string name]
        {
            get
            {
                if (!Core.Application.SystemVariables.ContainsKey(name))
                    return null;
                SystemVariable variable;
                if (!mVariables.TryGetValue(name, out variable))
                    mVariables[name] = variable = new SystemVariable(name);
                return variable;
            }
        }
    }
}
