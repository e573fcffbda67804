// Stand-in for the modeller's object model: the modeller's document, a model document whose root
// component holds the design.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayDocument : ModelDocument, Autodesk.Catalyst.Components.Interfaces.Framework.ITranslationSupport, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject,
        Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreeway3DCreationContext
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

        private readonly Stack<string> mRecentUserTags = new Stack<string>();

        /// <summary>The user tag names used last in the document, the latest on top.</summary>
        public Stack<string> RecentUserTags
        {
            get { return mRecentUserTags; }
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

        /// <summary>The status of the last failed request, shown as the document's error glyph: its words in the
        /// main frame's status bar (the host's, where it made one).</summary>
        public FreewayStatus ErrorGlyphStatus { get; private set; }

        public void ShowErrorGlyph(FreewayStatus status)
        {
            ErrorGlyphStatus = status;
            ShowInStatusBar(status.StatusString());
        }

        /// <summary>Takes the error glyph of the last failed request away (its words from the status bar).</summary>
        public void FlushErrorGlyph()
        {
            if (ErrorGlyphStatus != null)
                ShowInStatusBar(string.Empty);
            ErrorGlyphStatus = null;
        }

        private void ShowInStatusBar(string text)
        {
            if (Application != null)
                Application.StatusBarText = text;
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

        /// <summary>The file the document's drawing database was read from or saved to.</summary>
        public string DatabaseName
        {
            get { return Storage.Filename; }
        }

        /// <summary>The component being edited: the root component (the stand-in edits no other in place).</summary>
        public FreewayComponent ActiveComponent
        {
            get { return RootComponent; }
        }

        /// <summary>The occurrence path of the component being edited, from the 3-D sheet (the root's: the sheet alone).</summary>
        public FreewayOccurrencePath FreewayActiveOccurrencePath()
        {
            return new FreewayOccurrencePath(new PathedObject(Sheet3D));
        }

        PathedObject Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreeway3DCreationContext.FreewayActiveOccurrencePath()
        {
            return FreewayActiveOccurrencePath();
        }

        /// <summary>Whether the document was handed over by the application that invoked the modeller.</summary>
        public bool IsExternalAppDocument { get; set; }

        private ModelSheet3D mSheet3D;

        /// <summary>The document's 3-D sheet, whose model holds the root component (the first of the document's sheets).</summary>
        public ModelSheet3D Sheet3D
        {
            get { return mSheet3D; }
            set { mSheet3D = value; ListSheets(); }
        }

        /// <summary>Lists the document's sheets in its Sheets, each the document's: the 3-D sheet, then each drawing sheet in order.</summary>
        private void ListSheets()
        {
            Sheets.Clear();
            if (mSheet3D != null)
                Sheets.Add(mSheet3D);
            Sheets.AddRange(mSheet2Ds);
            foreach (Autodesk.Catalyst.Components.Framework.Objects.Sheet sheet in Sheets)
                sheet.Document = this;
        }

        /// <summary>Tells the sheet event's listeners what happened to a sheet of the document.</summary>
        private void FireSheetEvent(ModelSheet sheet, SheetOperationType operationType)
        {
            if (SheetEvent != null)
                SheetEvent(this, sheet, operationType);
        }

        /// <summary>Makes the sheet the active one, a switch to it also when it was active already.</summary>
        private void ActivateSheet(ModelSheet sheet)
        {
            ActiveModelSheet = sheet;
            FireSheetEvent(sheet, SheetOperationType.Switch);
        }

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
        /// the same way), then UpdateUI. The transactions made on the way, also in another document with no
        /// step open, form one undo item (or join the document's open step), whichever document is active.
        /// </summary>
        public void ProcessChangeRequest(Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request request, ref FreewayStatus status)
        {
            Autodesk.Catalyst.Components.Framework.Objects.TransactionManager manager = Application != null ? Application.TransactionManager : null;
            if (manager != null)
                manager.StartRequestMultiTransaction(this, request.GetType().Name);
            try
            {
                RunRequest(request, ref status);
            }
            finally
            {
                if (manager != null)
                    manager.EndRequestMultiTransaction(this);
            }
            request.UpdateUI(status);
        }

        private static void RunRequest(Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request request, ref FreewayStatus status)
        {
            request.PreExecute();
            if (request.ExecuteEnabled)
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

        /// <summary>Adds a drawing sheet made before (one put back, or read from a file) after the others.</summary>
        public void AddSheet2D(FreewaySheet2D sheet)
        {
            mSheet2Ds.Add(sheet);
            ListSheets();
            FireSheetEvent(sheet, SheetOperationType.New);
        }

        /// <summary>Adds a new, empty drawing sheet with its scene and its camera (looking through the document's window), numbered
        /// after the others, and makes it the active sheet. It and its layout are named after its number ("Sheet1" for the first);
        /// the layout starts on an A3 landscape page.</summary>
        public FreewaySheet2D AddSheet2D()
        {
            int id = 0;
            foreach (FreewaySheet2D existing in mSheet2Ds)
                if (existing.FreewayModel2D != null && existing.FreewayModel2D.IncrementID > id)
                    id = existing.FreewayModel2D.IncrementID;
            FreewaySheet2D sheet = new FreewaySheet2D();
            sheet.Model2D = new FreewayModel2D { IncrementID = id + 1 };
            sheet.Scene = new Autodesk.Catalyst.Components.Display.Scene.Scene((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null);
            sheet.FreewayModel2D.Layout.DisplayName = "Sheet" + (id + 1);
            sheet.FreewayModel2D.Layout.PageSize = FreewayPageSizeType.FromName("A3");
            sheet.FreewayModel2D.Layout.IsPageLandscape = true;
            sheet.Name = sheet.FreewayModel2D.Layout.DisplayName;
            sheet.ActiveCamera = new Camera { Window = DefaultWindow as ModelWindow };
            AddSheet2D(sheet);
            ActivateSheet(sheet);
            return sheet;
        }

        /// <summary>Recomputes the 3-D dimensions' text after a drawing setting changed: the text is the lost drawing library's, so nothing changes here.</summary>
        public void RecomputeDimensions()
        {
        }

        /// <summary>The background the document keeps for its 3-D sheet.</summary>
        public Autodesk.Catalyst.Components.Interfaces.Display.IBackground Background { get; private set; }

        /// <summary>Keeps the background as the document's (saved with it).</summary>
        public void ChangeBackGround(Autodesk.Catalyst.Components.Interfaces.Display.IBackground background)
        {
            Background = background;
        }

        /// <summary>The id of the active sheet, as SwitchSheet takes it: 0 the 3-D sheet, else the drawing sheet's model id.</summary>
        public int ActiveSheetIndex
        {
            get
            {
                FreewaySheet2D sheet = ActiveModelSheet as FreewaySheet2D;
                return sheet != null && sheet.FreewayModel2D != null ? sheet.FreewayModel2D.IncrementID : 0;
            }
        }

        /// <summary>Takes the drawing sheet out of the document; when it was the active sheet, the 3-D sheet becomes active.</summary>
        public void RemoveSheet2D(FreewaySheet2D sheet)
        {
            mSheet2Ds.Remove(sheet);
            ListSheets();
            FireSheetEvent(sheet, SheetOperationType.Delete);
            if (ActiveModelSheet == sheet)
                ActivateSheet(Sheet3D);
        }

        /// <summary>
        /// Makes a sheet active: 0 the 3-D sheet, any other id the drawing sheet whose model has it
        /// (an unknown id leaves the active sheet as it is).
        /// </summary>
        public void SwitchSheet(int sheetId)
        {
            if (sheetId == 0)
            {
                ActivateSheet(Sheet3D);
                return;
            }
            FreewaySheet2D sheet = mSheet2Ds.Find(s => s.FreewayModel2D != null && s.FreewayModel2D.IncrementID == sheetId);
            if (sheet != null)
                ActivateSheet(sheet);
        }

        private readonly FreewayNamedViews mNamedViews = new FreewayNamedViews();
        private readonly List<KeyValuePair<FreewayOccurrencePath, ulong>> mOccurrenceHandles = new List<KeyValuePair<FreewayOccurrencePath, ulong>>();

        /// <summary>The document's named views.</summary>
        public FreewayNamedViews NamedViews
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
        private readonly Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayFavorites mFavorites;

        /// <summary>A document whose favourites' root folder belongs to it.</summary>
        public FreewayDocument()
        {
            mFavorites = new FreewayFavorites(this);
        }

        /// <summary>The document's favourites: the root folder of the browser's favourites pane.</summary>
        public FreewayFavorites Favorites
        {
            get { return mFavorites; }
        }

        private readonly List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> mBrowseableObjects = new List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject>();

        /// <summary>The objects the browser shows at the document's top, before the root component's.</summary>
        public List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> BrowseableObjects()
        {
            // a copy: the browser appends the root component's objects to the list it is given
            return new List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject>(mBrowseableObjects);
        }

        /// <summary>The document's section tool (set by the view-layout plug-in when the document opens).</summary>
        public object SceneSlicer { get; set; }

        /// <summary>The objects whose visibility an isolate toggled; null when nothing is isolated.</summary>
        public List<object> ObjectsToggledInIsolate { get; set; }

        private readonly HashSet<object> mMaterialOverrides = new HashSet<object>();

        /// <summary>The bodies and component instances given their own appearance.</summary>
        public HashSet<object> MaterialOverrides
        {
            get { return mMaterialOverrides; }
        }

        public bool BodyMaterailOverride(Autodesk.Catalyst.Components.Body.Objects.Body body)
        {
            return mMaterialOverrides.Contains(body);
        }

        public bool ComponentMaterailOverride(ComponentInstance componentInstance)
        {
            return mMaterialOverrides.Contains(componentInstance);
        }

        /// <summary>How many components the document has made (names new ones).</summary>
        public int ComponentCount { get; set; }

        /// <summary>The document's identity, written into its drawing.</summary>
        public System.Guid DocumentGuid { get; set; } = System.Guid.NewGuid();

        /// <summary>The document's library material of the asset (added when it has none).</summary>
        public ProteinMaterial GetProteinMaterial(string assetDefinitionName, System.IntPtr assetInstance)
        {
            ProteinMaterial material = ProteinMaterials.Find(m => m.AssetDefinitionName == assetDefinitionName);
            if (material == null)
            {
                material = new ProteinMaterial(ProteinMaterials, assetDefinitionName, null);
                material.AssetInstance = assetInstance;
                ProteinMaterials.Add(material);
            }
            return material;
        }

        /// <summary>Makes the pasted component the document's root.</summary>
        public void PasteRootComponent(FreewayComponent component)
        {
            RootComponent = component;
        }

        /// <summary>A new, empty component placed in the component the target instance places (the root when none).</summary>
        public ComponentInstance CreateNewComponent(ComponentInstance targetInstance)
        {
            ComponentDefinition parent = targetInstance != null && targetInstance.Child != null ? targetInstance.Child : RootComponent;
            ComponentCount++;
            FreewayComponent component = new FreewayComponent(this);
            component.FreewayName = "Component" + ComponentCount;
            FreewayComponentInstance instance = new FreewayComponentInstance();
            instance.Child = component;
            component.InstanceCount++;
            parent.ReferencedComponentInstances.Add(instance);
            return instance;
        }

        /// <summary>A new instance of the source's component, placed in the target's component.</summary>
        public ComponentInstance CreateNewInstance(PathedObject target, PathedObject source, ref FreewayStatus status)
        {
            return CreateNewInstance(target, source, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.AT_TARGET, ref status);
        }

        /// <summary>A new instance of the source's component placed in the parent's component, by the drop target instance.</summary>
        public ComponentInstance CreateNewInstance(PathedObject parent, PathedObject source, PathedObject dropTarget, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition position, ref FreewayStatus status)
        {
            ComponentInstance sourceInstance = source == null ? null : source.Object as ComponentInstance;
            if (sourceInstance == null || sourceInstance.Child == null)
                return null;
            ComponentInstance parentInstance = parent == null ? null : parent.Object as ComponentInstance;
            ComponentDefinition parentComponent = parentInstance != null && parentInstance.Child != null ? parentInstance.Child : RootComponent;
            // A component is never placed inside itself, nor inside a component it places.
            if (Places(sourceInstance.Child, parentComponent))
            {
                status.AddStatusCode(new FreewayErrorCode(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_WRONG_PASTE));
                return null;
            }
            FreewayComponentInstance instance = new FreewayComponentInstance();
            instance.Child = sourceInstance.Child;
            instance.ChildToParentTransform = sourceInstance.ChildToParentTransform;
            FreewayComponent component = sourceInstance.Child as FreewayComponent;
            if (component != null)
                component.InstanceCount++;
            ComponentInstance reference = dropTarget == null ? null : dropTarget.Object as ComponentInstance;
            if (reference != null && (position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.eBefore
                || position == Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.Before))
                parentComponent.ReferencedComponentInstances.AddBefore(instance, reference);
            else
                parentComponent.ReferencedComponentInstances.AddAfter(instance, reference);
            return instance;
        }

        /// <summary>Whether the component is the other one or places it, at any depth.</summary>
        private static bool Places(ComponentDefinition component, ComponentDefinition other)
        {
            if (component == other)
                return true;
            foreach (ComponentInstance placed in component.ReferencedComponentInstances)
                if (placed.Child != null && Places(placed.Child, other))
                    return true;
            return false;
        }

        /// <summary>Moves the body into the component (its features go with it; the kernel renumbers none here).</summary>
        public void MoveBody(FreewayComponent target, FreewayBody body, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition position,
            List<FreewayFeature> features, out bool isChildConstraint, Dictionary<int, int> oldVsNewFeatureIds, List<FreewayFeature> addedFeatures)
        {
            isChildConstraint = false;
            Autodesk.Catalyst.Components.Body.Objects.Bodies from = (body.Owner as ComponentDefinition)?.Bodies;
            if (from != null && from != target.Bodies)
                from.Remove(body);
            if (from != target.Bodies)
                target.Bodies.Add(body);
            if (features != null)
            {
                foreach (FreewayFeature feature in features)
                {
                    target.Features.Add(feature);
                    feature.Component = target;
                    if (addedFeatures != null)
                        addedFeatures.Add(feature);
                }
            }
        }

        /// <summary>Moves the mesh body into the component.</summary>
        public void MoveMeshBody(FreewayComponent target, FreewayMeshBody body, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition position, object reference)
        {
            Autodesk.Catalyst.Components.Body.Objects.Bodies from = (body.Owner as FreewayComponent)?.MeshBodies;
            if (from != null && from != target.MeshBodies)
                from.Remove(body);
            if (from != target.MeshBodies)
                target.MeshBodies.Add(body);
        }
    
        /// <summary>The modeller's selection set.</summary>
        public new Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.SelectionSet.FreewaySelectionSet SelectionSet
        {
            get { return (Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.SelectionSet.FreewaySelectionSet)base.SelectionSet; }
            set { base.SelectionSet = value; }
        }

        protected override Autodesk.Catalyst.Components.Framework.Objects.SelectionSet CreateSelectionSet()
        {
            return new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySelectionSet();
        }

        /// <summary>The face or edge of the root component's bodies that has the tag, or null.</summary>
        public Autodesk.Catalyst.Components.Body.Objects.Entity GetEntityFromTag(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType tag)
        {
            if (RootComponent == null)
                return null;
            foreach (object item in RootComponent.Bodies)
            {
                FreewayBody body = item as FreewayBody;
                Autodesk.Catalyst.Components.Body.Objects.Entity entity = body == null ? null : (Autodesk.Catalyst.Components.Body.Objects.Entity)body.GetFaceFromTag(tag) ?? body.GetEdgeFromTag(tag);
                if (entity != null)
                    return entity;
            }
            return null;
        }

        // The document as the browser's top node: its name is the document's display name.
        public string FreewayDisplayName
        {
            get { return DocDisplayName; }
            set { DocDisplayName = value; }
        }

        public string FreewayEditableName
        {
            get { return DocDisplayName; }
            set { DocDisplayName = value; DisplayName = value; }
        }

        public bool FreewayObjectVisible { get; set; } = true;

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public PathedObject GetPathForBrowserNode(PathedObject browserOccurencePath)
        {
            return browserOccurencePath;
        }

        public Dictionary<string, string> Info()
        {
            return new Dictionary<string, string>();
        }

        public Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Component;
        }

        /// <summary>The document is the browser's top node.</summary>
        public object BrowserParent()
        {
            return null;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }

        private Autodesk.Catalyst.Freeway.Components.FITag.FINameTagDatabase mNameTagDatabase;

        /// <summary>The document's counters of body, face, edge and vertex tags.</summary>
        public Autodesk.Catalyst.Freeway.Components.FITag.FINameTagDatabase FINameTagDatabase
        {
            get { return mNameTagDatabase ?? (mNameTagDatabase = new Autodesk.Catalyst.Freeway.Components.FITag.FINameTagDatabase()); }
        }

        /// <summary>The body with the tag in the document's components, or null.</summary>
        public Autodesk.Catalyst.Components.Body.Objects.Body GetBodyFromTag(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType tag)
        {
            List<FreewayBody> bodies = new List<FreewayBody>();
            if (RootComponent != null)
            {
                RootComponent.GetAllBodies(true, ref bodies);
            }
            foreach (FreewayBody body in bodies)
            {
                if (body.Tag == tag)
                {
                    return body;
                }
            }
            return null;
        }

        /// <summary>Refreshes the bodies' appearances from the kernel (no kernel here).</summary>
        public void UpdateAppearance()
        {
        }

        /// <summary>Refreshes the bodies' physical properties from the kernel (no kernel here).</summary>
        public void UpdatePhysicalProperty()
        {
        }

        /// <summary>Whether closing the document goes back to the external application that
        /// invoked the modeller.</summary>
        public bool IsNeedReturnToExtAppWhenClose { get; set; }

        /// <summary>Where the last component was inserted into this document (the insert command
        /// offers it again).</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject PreviousSelctdInsertComponentPath { get; set; }

        private readonly System.Collections.Generic.Dictionary<ulong, string> mDimensionStyles = new System.Collections.Generic.Dictionary<ulong, string>();

        /// <summary>The index of the dimension style new dimensions take (0 ANSI, 1 ISO).</summary>
        public int CurrentDimensionNameIndex { get; private set; }

        public void SetCurrentDimensionName(int index)
        {
            CurrentDimensionNameIndex = index;
        }

        /// <summary>Gives the dimension of the drawing handle the named style (handle 0: the drawing's current style).</summary>
        public void SetDimensionStyle(ulong handle, string styleName)
        {
            mDimensionStyles[handle] = styleName;
        }

        /// <summary>The style name of the dimension of the handle, or null.</summary>
        public string GetDimensionStyle(ulong handle)
        {
            string name;
            return mDimensionStyles.TryGetValue(handle, out name) ? name : null;
        }
    }
}
