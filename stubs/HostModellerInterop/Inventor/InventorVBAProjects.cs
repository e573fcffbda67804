// Stand-in for the host modeller's interop: the VBA projects loaded in the host.
// The stand-in reads a VBA project file as a plain description, one declaration a line:
//   Project <name>
//   Module <name>   |   Class <name>
//   [Public|Private] Sub|Function <name>(<arguments>)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Inventor
{
    public class InventorVBAProjects : IEnumerable
    {
        private readonly List<InventorVBAProject> _items = new List<InventorVBAProject>();

        public InventorVBAProject Open(string FileName)
        {
            InventorVBAProject project = null;
            InventorVBAComponent component = null;
            foreach (string line in System.IO.File.ReadAllLines(FileName))
            {
                Match m = Regex.Match(line, @"^\s*(?:(?:Public|Private)\s+)?(Project|Module|Class|Sub|Function)\s+([^\s(]+)\s*(?:\(([^)]*)\))?");
                if (!m.Success)
                {
                    continue;
                }
                string name = m.Groups[2].Value;
                switch (m.Groups[1].Value)
                {
                    case "Project":
                        project = new InventorVBAProject(name, new VBIDE.VBProject(System.IO.Path.GetFullPath(FileName)));
                        break;
                    case "Module":
                    case "Class":
                        component = new InventorVBAComponent(project, name, m.Groups[1].Value == "Module" ? VBIDE.vbext_ComponentType.vbext_ct_StdModule : VBIDE.vbext_ComponentType.vbext_ct_ClassModule);
                        project.InventorVBAComponents.Add(component);
                        break;
                    default:
                        string arguments = m.Groups[3].Value.Trim();
                        component.InventorVBAMembers.Add(new InventorVBAMember(component, name, arguments.Length == 0 ? 0 : arguments.Split(',').Length));
                        break;
                }
            }
            if (project == null)
            {
                throw new ArgumentException("No VBA project in " + FileName);
            }
            _items.Add(project);
            return project;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
