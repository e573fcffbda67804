// Stand-in for the modeller's kernel: its translator model (FTModel) services, which read foreign
// files (SAT, Parasolid, Granite/ProE, ...) into a translator model, build one from a component's
// bodies, write one out and put one into a component. The kernel and its readers/writers are not
// here and it holds no B-rep: a model is the stand-in's own record of a component's bodies (kind,
// visibility, name) and of the components it places (placement, visibility, name, their bodies and
// placements in turn), written as plain text under a header naming the stand-in and the format.
// Only such a file is read back; any other file gives no model (zero). The handle is the record's
// number: the requests free no model (038's bases never do), so the records live with the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FITranslatorUtility
{
    public static class FTModelTranslator
    {
        private class FTModel
        {
            public string Name;
            public List<string> Lines = new List<string>();
        }

        private static readonly List<FTModel> sModels = new List<FTModel>();

        private static string Header(string format)
        {
            return "FTModel stand-in (ModellerKernel) " + format;
        }

        private static IntPtr Add(FTModel model)
        {
            lock (sModels)
            {
                sModels.Add(model);
                return (IntPtr)sModels.Count;
            }
        }

        private static FTModel Get(IntPtr model)
        {
            lock (sModels)
            {
                long index = (long)model - 1;
                return index >= 0 && index < sModels.Count ? sModels[(int)index] : null;
            }
        }

        /// <summary>The translator model read from the file in the given format; zero for a file not written in it here.</summary>
        public static IntPtr ReadFile(string fileName, string format)
        {
            if (!File.Exists(fileName))
                return IntPtr.Zero;
            List<string> lines = new List<string>(File.ReadAllLines(fileName));
            if (lines.Count == 0 || lines[0] != Header(format))
                return IntPtr.Zero;
            lines.RemoveAt(0);
            return Add(new FTModel { Name = Path.GetFileNameWithoutExtension(fileName), Lines = lines });
        }

        /// <summary>The translator model of the component's bodies and the components it places (zero without a component).</summary>
        public static IntPtr CreateModel(FreewayDocument document, FreewayComponent component)
        {
            if (component == null)
                return IntPtr.Zero;
            FTModel model = new FTModel { Name = component.FreewayName };
            Write(component, model.Lines);
            return Add(model);
        }

        private static void Write(FreewayComponent component, List<string> lines)
        {
            foreach (Body body in component.Bodies)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if (freewayBody != null)
                    lines.Add("body " + freewayBody.BodyType + " " + (freewayBody.Visible ? 1 : 0) + " " + freewayBody.FreewayName);
            }
            foreach (ComponentInstance instance in component.ReferencedComponentInstances)
            {
                FreewayComponent child = instance.Child as FreewayComponent;
                if (child == null)
                    continue;
                string line = "component " + (instance.Visible ? 1 : 0);
                for (int i = 0; i < 16; i++)
                    line += " " + instance.ChildToParentTransform[i].ToString("R", CultureInfo.InvariantCulture);
                lines.Add(line + " " + child.FreewayName);
                Write(child, lines);
                lines.Add("end");
            }
        }

        /// <summary>Writes the model to the file in the given format (the version is not kept); false when it cannot be written.</summary>
        public static bool WriteFile(IntPtr model, string fileName, string format, int version)
        {
            FTModel record = Get(model);
            if (record == null)
                return false;
            try
            {
                File.WriteAllLines(fileName, new[] { Header(format) }.Concat(record.Lines));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Puts the model's bodies and placed components into the component, or, for an insert, into a new
        /// component (named after the model) placed in the target node's component (the given one when the
        /// node is no placement); returns the placed instance (null for no insert or no model).
        /// </summary>
        public static FreewayComponentInstance PopulateComponent(IntPtr model, FreewayDocument document, FreewayComponent component, bool insert, PathedObject targetNode)
        {
            FTModel record = Get(model);
            if (record == null || component == null)
                return null;
            int line = 0;
            if (!insert)
            {
                Read(record.Lines, ref line, document, component);
                return null;
            }
            ComponentInstance target = targetNode == null ? null : targetNode.Object as ComponentInstance;
            if (target != null && target.Child is FreewayComponent)
                component = (FreewayComponent)target.Child;
            FreewayComponent placed = new FreewayComponent(document) { FreewayName = record.Name };
            Read(record.Lines, ref line, document, placed);
            return Place(component, placed, new Matrix3d(), true);
        }

        private static void Read(List<string> lines, ref int line, FreewayDocument document, FreewayComponent component)
        {
            while (line < lines.Count && lines[line] != "end")
            {
                string text = lines[line++];
                string[] words = text.Split(new[] { ' ' }, text.StartsWith("body ") ? 4 : 19);
                if (words[0] == "body" && words.Length == 4)
                {
                    FreewayBody body = new FreewayBody(component.Bodies);
                    body.BodyType = (FreewayBodyType)Enum.Parse(typeof(FreewayBodyType), words[1]);
                    body.FreewayName = words[3];
                    component.AddBody(body);
                    body.Visible = words[2] == "1";
                }
                else if (words[0] == "component" && words.Length == 19)
                {
                    Matrix3d transform = new Matrix3d();
                    for (int i = 0; i < 16; i++)
                        transform[i] = double.Parse(words[i + 2], CultureInfo.InvariantCulture);
                    FreewayComponent child = new FreewayComponent(document) { FreewayName = words[18] };
                    Place(component, child, transform, words[1] == "1");
                    Read(lines, ref line, document, child);
                }
            }
            line++;
        }

        private static FreewayComponentInstance Place(FreewayComponent parent, FreewayComponent child, Matrix3d transform, bool visible)
        {
            FreewayComponentInstance instance = new FreewayComponentInstance { Child = child, FreewayDisplayName = child.FreewayName, Visible = visible };
            instance.ChildToParentTransform = transform;
            child.InstanceCount++;
            parent.ReferencedComponentInstances.Add(instance);
            return instance;
        }
    }
}
