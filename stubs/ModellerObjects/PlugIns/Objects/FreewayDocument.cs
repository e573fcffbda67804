// Stand-in for the modeller's object model: the modeller's document, a model document whose root
// component holds the design.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDocument : ModelDocument, Autodesk.Catalyst.Components.Interfaces.Framework.ITranslationSupport
    {
        /// <summary>The document guids a drawing the modeller wrote carries (of its two releases).</summary>
        public static readonly System.Guid FusionDocumentGuid = new System.Guid("6f0f3c1e-2a44-4e0b-9b51-3d1f2c7a9e01");
        public static readonly System.Guid PolarisDocumentGuid = new System.Guid("6f0f3c1e-2a44-4e0b-9b51-3d1f2c7a9e02");

        private readonly Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo.FIExternalDatabaseInfo mExternalDatabaseInfo = new Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo.FIExternalDatabaseInfo();

        /// <summary>The document's drawing database.</summary>
        public Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo.FIExternalDatabaseInfo ExternalDatabaseInfo
        {
            get { return mExternalDatabaseInfo; }
        }

        private readonly FreewayApplicationSettings mFreewayApplicationSettings = new FreewayApplicationSettings();

        /// <summary>The modeller's settings the document follows.</summary>
        public FreewayApplicationSettings FreewayApplicationSettings
        {
            get { return mFreewayApplicationSettings; }
        }

        /// <summary>Whether the model browser's context menu is open over the document.</summary>
        public bool BrowserContextMenuShown { get; set; }

        /// <summary>A sheet of a document was made, deleted or switched to.</summary>
        public static event SheetEventHandler SheetEvent;

        /// <summary>The document's units have changed.</summary>
        public event UnitsChangeEventHandler UnitsChangeEvent;

        /// <summary>The name the document is saved under (the file name without extension).</summary>
        public string DocDisplayName { get; set; }

        public bool IsLockedByOtherApp { get; set; }

        /// <summary>Whether the document was made from a plain drafting drawing and not saved yet.</summary>
        public bool IsInInitStatusCreatedFromAcadDwg { get; set; }

        /// <summary>The status of the last failed request, shown as the document's error glyph.</summary>
        public FreewayStatus ErrorGlyphStatus { get; private set; }

        public void ShowErrorGlyph(FreewayStatus status)
        {
            ErrorGlyphStatus = status;
        }

        public bool Translating { get; private set; }

        public bool Updating
        {
            get { return false; }
        }

        public void BeginTranslation(object options)
        {
            Translating = true;
        }

        public void EndTranslation()
        {
            Translating = false;
        }

        public FreewayComponent RootComponent { get; set; }

        /// <summary>The component being edited: the root component (the stand-in edits no other in place).</summary>
        public FreewayComponent ActiveComponent
        {
            get { return RootComponent; }
        }

        /// <summary>Whether the document was handed over by the application that invoked the modeller.</summary>
        public bool IsExternalAppDocument { get; set; }

        /// <summary>The document's 3-D sheet, whose model holds the root component.</summary>
        public ModelSheet3D Sheet3D { get; set; }

        private readonly List<ProteinMaterial> mProteinMaterials = new List<ProteinMaterial>();
        private readonly Dictionary<string, ulong> mProteinMaterialHandles = new Dictionary<string, ulong>();

        /// <summary>The library materials the document uses.</summary>
        public List<ProteinMaterial> ProteinMaterials
        {
            get { return mProteinMaterials; }
        }

        /// <summary>The drawing handle kept for each material, by material name.</summary>
        public Dictionary<string, ulong> ProteinMaterialHandles
        {
            get { return mProteinMaterialHandles; }
        }

        /// <summary>Solves the document's assembly constraints with the solver: null when it succeeds.</summary>
        public FreewayErrorCode SolveAllConstraints(AssySolver solver)
        {
            return solver.SolveAllConstraints();
        }

        /// <summary>The path of every component instance below the root instance.</summary>
        public PathedObjectSet GetOccurrencePaths()
        {
            PathedObjectSet paths = new PathedObjectSet();
            if (Sheet3D != null && Sheet3D.Model != null && Sheet3D.Model.ComponentInstance != null)
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath();
                path.Push(Sheet3D.Model.ComponentInstance);
                AddOccurrencePaths(Sheet3D.Model.ComponentInstance.Child, path, paths);
            }
            return paths;
        }

        private static void AddOccurrencePaths(ComponentDefinition definition, FreewayOccurrencePath path, PathedObjectSet paths)
        {
            if (definition == null)
                return;
            foreach (ComponentInstance instance in definition.ReferencedComponentInstances)
            {
                path.Push(instance);
                paths.Add(new FreewayOccurrencePath(path));
                AddOccurrencePaths(instance.Child, path, paths);
                path.Pop();
            }
        }

        /// <summary>
        /// The drawing handle of the occurrence's block reference. The document's drawing database
        /// is the lost drawing library's, so no occurrence has one here (0).
        /// </summary>
        public ulong GetHandle(FreewayOccurrencePath path)
        {
            return 0UL;
        }

        /// <summary>
        /// Runs a request: PreExecute, Execute, PostExecute, then the requests it queued (each run
        /// the same way), then UpdateUI. The transactions made on the way form one undo item.
        /// </summary>
        public void ProcessChangeRequest(Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request request, ref FreewayStatus status)
        {
            Autodesk.Catalyst.Components.Framework.Objects.TransactionManager manager = Application != null ? Application.TransactionManager : null;
            if (manager != null)
                manager.StartMultiTransaction(this, request.GetType().Name);
            try
            {
                RunRequest(request, ref status);
            }
            finally
            {
                if (manager != null)
                    manager.EndMultiTransaction();
            }
            request.UpdateUI(status);
        }

        private static void RunRequest(Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request request, ref FreewayStatus status)
        {
            request.PreExecute();
            request.Execute(ref status);
            request.PostExecute(ref status);
            foreach (Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request queued in request.QueuedRequests.ToArray())
                RunRequest(queued, ref status);
        }

        /// <summary>Has the updater visit the annotation planes of the root component and of the
        /// components placed below it (each once), then finish.</summary>
        public void VisitAnnotations(FreewayAnnotationUpdater updater)
        {
            VisitAnnotations(RootComponent, updater, new HashSet<ComponentDefinition>());
            updater.PostVisitAll();
        }

        private static void VisitAnnotations(ComponentDefinition definition, FreewayAnnotationUpdater updater, HashSet<ComponentDefinition> visited)
        {
            if (definition == null || !visited.Add(definition))
                return;
            FreewayComponent component = definition as FreewayComponent;
            if (component != null)
                foreach (FreewayAnnotationPlane plane in component.AnnotationPlanes)
                    updater.Visit(plane);
            foreach (ComponentInstance instance in definition.ReferencedComponentInstances)
                VisitAnnotations(instance.Child, updater, visited);
        }
    
        private readonly List<FreewaySheet2D> mSheet2Ds = new List<FreewaySheet2D>();
        private Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterial> mEntityAppearanceDic = new Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterial>();
        private Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, PhysicalProperty> mEntityPhysicalProDic = new Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, PhysicalProperty>();
        private Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterialResolution> mEntityProteinMaterialResolutionDic = new Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterialResolution>();

        /// <summary>The appearance given to single bodies and faces, by tag.</summary>
        public Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterial> EntityAppearanceDic
        {
            get { return mEntityAppearanceDic; }
            set { mEntityAppearanceDic = value; }
        }

        /// <summary>The physical property given to single bodies, by tag.</summary>
        public Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, PhysicalProperty> EntityPhysicalProDic
        {
            get { return mEntityPhysicalProDic; }
            set { mEntityPhysicalProDic = value; }
        }

        /// <summary>The material resolution given to single bodies and faces, by tag.</summary>
        public Dictionary<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType, ProteinMaterialResolution> EntityProteinMaterialResolutionDic
        {
            get { return mEntityProteinMaterialResolutionDic; }
            set { mEntityProteinMaterialResolutionDic = value; }
        }

        /// <summary>The document's drawing sheets, in order.</summary>
        public List<FreewaySheet2D> Sheet2Ds
        {
            get { return mSheet2Ds; }
        }

        public void AddSheet2D(FreewaySheet2D sheet)
        {
            mSheet2Ds.Add(sheet);
        }

        public void RemoveSheet2D(FreewaySheet2D sheet)
        {
            mSheet2Ds.Remove(sheet);
            if (ActiveModelSheet == sheet)
                ActiveModelSheet = Sheet3D;
        }

        /// <summary>
        /// Makes a sheet active: 0 the 3-D sheet, any other id the drawing sheet whose model has it
        /// (an unknown id leaves the active sheet as it is).
        /// </summary>
        public void SwitchSheet(int sheetId)
        {
            if (sheetId == 0)
            {
                ActiveModelSheet = Sheet3D;
                return;
            }
            FreewaySheet2D sheet = mSheet2Ds.Find(s => s.FreewayModel2D != null && s.FreewayModel2D.IncrementID == sheetId);
            if (sheet != null)
                ActiveModelSheet = sheet;
        }

        private readonly List<FreewayNamedView> mNamedViews = new List<FreewayNamedView>();
        private readonly List<KeyValuePair<FreewayOccurrencePath, ulong>> mOccurrenceHandles = new List<KeyValuePair<FreewayOccurrencePath, ulong>>();

        /// <summary>The document's named views.</summary>
        public List<FreewayNamedView> NamedViews
        {
            get { return mNamedViews; }
        }

        /// <summary>Takes the instance out of its parent component (it keeps its parent): false
        /// when the parent does not hold it.</summary>
        public bool DeleteInstance(FreewayComponentInstance instance)
        {
            return instance.Parent != null && instance.Parent.ReferencedComponentInstances.Remove(instance);
        }

        /// <summary>Puts a deleted instance back into its parent component at the index it had.</summary>
        public void ReinstateInstance(FreewayComponentInstance instance, int index)
        {
            instance.Parent.ReferencedComponentInstances.Insert(index, instance);
        }

        /// <summary>Keeps the drawing handle of an occurrence's block reference.</summary>
        public void AddOccurrencePath(FreewayOccurrencePath path, ulong handle)
        {
            mOccurrenceHandles.Add(new KeyValuePair<FreewayOccurrencePath, ulong>(new FreewayOccurrencePath(path), handle));
        }

        /// <summary>Drops what is kept for the occurrence.</summary>
        public void RemoveOccurrencePath(FreewayOccurrencePath path)
        {
            mOccurrenceHandles.RemoveAll(entry => entry.Key.IsSame(path));
        }

        /// <summary>The occurrences kept with their drawing handles.</summary>
        public List<KeyValuePair<FreewayOccurrencePath, ulong>> OccurrenceHandles
        {
            get { return mOccurrenceHandles; }
        }
}
}
