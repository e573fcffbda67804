/*
 * Maps a selected model object to glyphs, which are on-screen handles with flyout command menus,
 * and caches one glyph list per entity type. A caller passes the selection to GetGlyphs. GetGlyphs
 * classifies it with GetEntityType and then either reuses the cached list for that type or calls
 * BuildGlyphs. BuildGlyphs chooses a handle command and an ordered set of flyout command ids for
 * the type and turns them into FreewayObjectGlyph objects through ConstructGlyph. The one shared
 * instance, obtained from GetInstance, holds the application and the cache. Clear empties the
 * cache so that later requests rebuild, and IsObjectGlyphable and IsObjectVisible let a caller
 * check beforehand whether a selection should get a glyph at all.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Manager
{
    /// <summary>
    /// The private constructor leaves GetInstance as the only way to get an object, so every caller
    /// shares one cache and one Application reference for as long as the process runs.
    /// </summary>
    internal class EntityMapManager
    {
        #region Members
        /// <summary>
        /// Passed to every glyph and menu structure made in ConstructGlyph, and read for the active
        /// document when the profile menu is built.
        /// </summary>
        private Application mApplication;
        /// <summary>
        /// Holds at most one list per classified entity type, so two different faces of the same
        /// type share one list until it is rebuilt or cleared.
        /// </summary>
        private Dictionary<EntityType, List<FreewayObjectGlyph>> mGlyphMap;
        /// <summary>
        /// Set by the first GetInstance call and never reset anywhere in this class.
        /// </summary>
        private static EntityMapManager mInstance = null;
        #endregion Members

        #region Constructors/Destructors

        /// <summary>
        /// Constructor 
        /// </summary>
        private EntityMapManager(Application application)
        {
            mApplication = application;
            mGlyphMap = new Dictionary<EntityType, List<FreewayObjectGlyph>>();
        }

        #endregion Constructors/Destructors

        #region Operations

        /// <summary>
        /// Creat an single instance of the EntityMapManager
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        public static EntityMapManager GetInstance(Application application)
        {
            // The application given on the first call is the one that is kept. Later calls return
            // the same instance and ignore their argument, so the first caller decides which
            // Application all glyphs use.
            if (null == mInstance)
            {
                mInstance = new EntityMapManager(application);
            }
            return mInstance;
        }

        /// <summary>
        /// Only GetAllGlyphs reads through this property; the other members use mGlyphMap directly.
        /// </summary>
        private Dictionary<EntityType, List<FreewayObjectGlyph>> GlyphMap
        {
            get
            {
                return mGlyphMap;
            }
        }

        /// <summary>
        /// Get all the glyphs available in the templates
        /// </summary>
        /// <returns></returns>
        public List<FreewayObjectGlyph> GetAllGlyphs()
        {
            // A new list, so adding or removing items in it leaves the cached lists unchanged,
            // although the glyph objects themselves are shared with the cache.
            List<FreewayObjectGlyph> outList = new List<FreewayObjectGlyph>();
            // Order follows the dictionary's enumeration of entity types and then each list's own
            // order; an empty cache yields an empty list.
            foreach (List<FreewayObjectGlyph> glyphs in GlyphMap.Values)
            { 
                foreach (FreewayObjectGlyph glyph in glyphs)
                { 
                    outList.Add(glyph);
                }
            }
            return outList;
        }

        /// <summary>
        /// Construct the glyphs based on the selected object
        /// </summary>
        /// <param name="entity"></param>
        public List<FreewayObjectGlyph> GetGlyphs(object entity)
        {
            // Stays null only when the entity is null. Any other entity, even an unrecognised one,
            // gets a list back.
            List<FreewayObjectGlyph> outGlyphs = null;
            
            if (null != entity)
            {
                // Convert the selection to an entity type
                EntityType entityType = GetEntityType(entity);
                // The cache is keyed only by type, so for example a second planar face selected
                // after the first gets the list that was built for the first.
                if (mGlyphMap.ContainsKey(entityType))
                {
                    // For every type except sketch geometry and profile, the cached list is
                    // returned unchanged, even when the entity differs from the one the glyphs
                    // were built for.
                    outGlyphs = mGlyphMap[entityType];
                    
                    // In the case of sketch geometry and profiles we need to clear our map
                    // and construct a new glyph because the arrowhead diriection might have
                    // changed depending on the type of constraint that has been selected.
                    if (EntityType.SketchGeometry == entityType || EntityType.Profile == entityType)
                    {
                        // The removal must come before the Add below, because Dictionary.Add
                        // throws on a key that is already present.
                        mGlyphMap.Remove(entityType);
                        if ((outGlyphs != null) && (outGlyphs.Count > 0))
                        {
                            // hide the flyout menu until the glyph can be removed from screen
                            foreach (FreewayObjectGlyph glyph in outGlyphs)
                            {
                                // The old glyphs are only hidden and set inactive here; after the
                                // rebuild they are no longer in the cache, and nothing else in
                                // this class refers to them.
                                glyph.HideFlyoutMenu();
                                glyph.Active = false;
                            }
                        }
                        // Rebuilt on every call because the sketch geometry menu depends on the
                        // constraints that apply to the current selection, and the profile menu
                        // depends on whether a sketch is active.
                        outGlyphs = BuildGlyphs(entityType, entity);
                        mGlyphMap.Add(entityType, outGlyphs);
                    }
                }
                else
                {
                    // Create and add the new handle type
                    outGlyphs = BuildGlyphs(entityType, entity);
                    // Caches whatever BuildGlyphs returns. An unrecognised selection classified as
                    // None has no case there, so an empty list is stored under None and returned
                    // for later None selections.
                    mGlyphMap.Add(entityType, outGlyphs);
                }
            }

            return outGlyphs;
        }

        /// <summary>
        /// Check the entity passed in to see if there is a glyph assoicated with it
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        internal EntityType GetEntityType(object entity)
        {
            // Starts as None, which IsObjectGlyphable treats as having no glyph. Each branch sets
            // a broad type first and narrows it afterwards, so a check that fails leaves the broad
            // type in place.
            EntityType entityType = EntityType.None;
            // For faces: a face on a sketch body becomes Profile. On a surface body it becomes
            // SurfaceFace, or SurfacePlanarFace when it is planar and not cylindrical or conical.
            // On any other FreewayBody it becomes CylindricalConicalFace, PlanarFace or plain
            // Face, and the cylindrical or conical test wins.
            if (entity is FreewayFace)
            {
                // Get the FreeWayFace entity
                entityType = EntityType.Face;

                // Check to see if the entity selected is a profile
                if (IsEntitySketchProfile(entity as Entity))
                {
                    entityType = EntityType.Profile;
                }
                else
                {
                    // Reached only for faces that are not sketch profiles. A face with no payload,
                    // or whose body is not a FreewayBody, stays Face.
                    Face inFace = entity as Face;
                    if (inFace.Payload != null)
                    {
                        // Check if the face belongs to a surface body
                        FreewayBody freewayBody = (entity as FreewayFace).Payload.Body as FreewayBody;
                        if (freewayBody != null)
                        {
                            // The surface-body check comes before the solid face kinds, so a
                            // planar face on a surface body never becomes PlanarFace.
                            if (freewayBody.IsSurface())
                            {
                                entityType = EntityType.SurfaceFace;
                                // Example: a cylindrical face on a surface body fails this test
                                // and keeps SurfaceFace without IsFacePlanar being called.
                                if (!IsFaceCylindricalConical(inFace))
                                {
                                    if (IsFacePlanar(inFace))
                                    {
                                        entityType = EntityType.SurfacePlanarFace;
                                    }
                                }
                            }
                            else if (IsFaceCylindricalConical(inFace))
                            {
                                entityType = EntityType.CylindricalConicalFace;
                            }
                            else if (IsFacePlanar(inFace))
                            {
                                // A face that is neither cylindrical, conical nor planar on a
                                // solid body keeps the plain Face type and its smaller press-pull
                                // menu.
                                entityType = EntityType.PlanarFace;
                            }
                        }
                    }
                }
            }
            else if (entity is SketchGeometry)
            {
                // Handle Sketch Geometry (lines, points, curves)
                entityType = EntityType.SketchGeometry;
            }
            else if (entity is SketchGridObject)
            {
                // Handle the SketchGrid
                entityType = EntityType.SketchGrid;

                // if the user is previewing the selected sketch we will want to 
                // display unlock and lock with a different set of glyphs
                if ((entity as SketchGridObject).Preview)
                {
                    // Only a grid in preview is split by lock state. A grid not in preview stays
                    // SketchGrid and gets the stop, reorient and look-at glyph instead of the
                    // three navigation glyphs.
                    if ((entity as SketchGridObject).LockingGrid)
                    {
                        entityType = EntityType.SketchGridPreviewLocked;
                    }
                    else
                    {
                        entityType = EntityType.SketchGridPreviewUnLocked;
                    }
                }
            }
            else if (entity is Edge)
            {
                // Get the Edge entity
                entityType = EntityType.Edge;

                // Check if the user has clicked on a free edge of a surface.
                Edge inEdge = entity as Edge;
                // Without a payload the edge stays a plain Edge and gets the fillet, chamfer and
                // edit menu.
                if (inEdge.Payload != null)
                {
                    // Check if the body is a surface
                    FreewayBody freewayBody = (entity as Edge).Payload.Body as FreewayBody;
                    if (freewayBody != null)
                    {
                        if (freewayBody.IsSurface())
                        {
                            // Starts true, so a surface-body edge without Freeway edge provider
                            // information is treated as free and gets the surface edge glyph.
                            bool IsEdgeFreeEdge = true;
                            FreewayProviderInformationForEdge FreeProvider = inEdge.ProviderInformation as FreewayProviderInformationForEdge;
                            if (null != FreeProvider)
                            {
                                // Only a free edge of a surface body becomes SurfaceEdge. An edge
                                // of a surface body that is not free falls back to Edge.
                                IsEdgeFreeEdge = Components.FIBodyUtil.FIBodyUtility.IsEdgeFreeEdge(FreeProvider.mEdgeID);
                            }
                            if (IsEdgeFreeEdge)
                            {
                                entityType = EntityType.SurfaceEdge;
                            }
                        }

                        else if (FreewayBodyType.eSketch == freewayBody.BodyType)
                        {
                            // Edges of sketch bodies get None, so IsObjectGlyphable rejects them
                            // and BuildGlyphs builds nothing for them.
                            entityType = EntityType.None;
                        }
                    }
                }
            }
            else if (entity is FreewayMeshBody)
            {
                // Tested before the Body branch, so an object that passes both checks is
                // classified as MeshBody and gets the move and material menu.
                entityType = EntityType.MeshBody;
            }
            else if (entity is Body)
            {
                entityType = EntityType.Body;

                // A Body that is not a FreewayBody stays Body. Only a FreewayBody that reports
                // IsSurface becomes SurfaceBody.
                FreewayBody freewayBody = entity as FreewayBody;
                if (null != freewayBody)
                {                    // Check if the body is a surface
                    if (freewayBody.IsSurface())
                    {
                        entityType = EntityType.SurfaceBody;
                    }
                }
            }
            else if (entity is FreewayComponentInstance)
            {
                entityType = EntityType.ComponentInstance;
            }
            else if (entity is FreewayWorkPlane)
            {
                entityType = EntityType.WorkPlane;
            }
            else if (entity is FreewayAssyConstraint)
            {
                entityType = EntityType.AssyConstraint;
            }

            // An object that matches none of the branches returns None, and so does null, because
            // every is check fails for null.
            return entityType;
        }

        /// <summary>
        /// See if the entity is flyoutable. Temporary component instances 
        /// need special processing so we don't want to want to display flyouts on them.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool IsObjectGlyphable(object entity)
        {
            // Classifies first so that the temporary-instance check runs only for component
            // instances.
            EntityType entityType = GetEntityType(entity);

            bool isTemporaryComponentInstance = false;
            if (EntityType.ComponentInstance == entityType)
            {
                FreewayComponentInstance componentInstance = entity as FreewayComponentInstance;
                if (null != componentInstance)
                {
                    // An instance is treated as temporary when it is the component instance of the
                    // model on the document's active 3D model sheet. With any other document type,
                    // sheet type or missing model, the instance counts as normal.
                    if (componentInstance.Document is FreewayDocument)
                    {
                        Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D modelSheet = (componentInstance.Document as FreewayDocument).ActiveModelSheet
                            as Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D;
                        if (null != modelSheet)
                        {
                            if ((null != modelSheet.Model) && (modelSheet.Model.ComponentInstance == componentInstance))
                            {
                                isTemporaryComponentInstance = true;
                            }
                        }
                    }
                }
            }

            // if there is not a glyph implementation then we don't want to display a glypn
            if ((EntityType.None == entityType) || (isTemporaryComponentInstance))
            {
                // None means BuildGlyphs has no case for the entity and would return an empty
                // list, so the answer is false before any glyph is requested.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports whether the selected object is currently shown, reading visibility from
        /// whichever owner controls it. Any type not handled below, and null, yields false.
        /// </summary>
        public bool IsObjectVisible(object entity)
        {
            bool outVisible = false;
            // get the body from the report    
            if ((entity is FreewayFace) || (entity is Edge))
            {
                // Faces and edges take their visibility from the owning body. A missing payload or
                // body leaves the result false.
                Entity inEntity = entity as Entity;
                if (null != inEntity)
                {
                    if ((null != inEntity.Payload) && (null != inEntity.Payload.Body))
                    {
                        outVisible = inEntity.Payload.Body.Visible;
                    }
                }

            }
            else if (entity is FreewayWorkPlane)
            {
                FreewayWorkPlane workPlane = entity as FreewayWorkPlane;
                // The plane counts as visible only when its own flag is set and its browser
                // parent, if that parent is a FreewayWorkGeometries, is visible too. Example: a
                // visible plane under a hidden work geometry parent reports false, while a parent
                // of any other type is ignored.
                FreewayWorkGeometries geoWrapper = workPlane.BrowserParent() as FreewayWorkGeometries;
                bool isVisible = workPlane.Visible;
                if (geoWrapper != null && !geoWrapper.Visible)
                {
                    if (isVisible)
                    {
                        isVisible = false;
                    }
                }
                outVisible = isVisible;
            }
            else if (entity is SketchGridObject)
            {
                outVisible = (entity as SketchGridObject).Visible;
            }
            else if (entity is SketchGeometry)
            {
                // Sketch geometry is as visible as its sketch. Geometry with no sketch is reported
                // as hidden.
                Sketch activeSketch = (entity as SketchGeometry).Sketch;
                if (activeSketch != null)
                {
                    outVisible = activeSketch.FreewayObjectVisible;
                }
            }
            else if (entity is FreewayComponentInstance)
            {
                outVisible = (entity as FreewayComponentInstance).Visible;
            }
            else if (entity is Body)
            {
                outVisible = (entity as Body).Visible;
            }
            else if (entity is FreewayAssyConstraint)
            {
                outVisible = (entity as FreewayAssyConstraint).FreewayObjectVisible;
            }
            return outVisible;
        }

        /// <summary>
        /// Based on the entity type passed in we are going to construct the glyphs
        /// </summary>
        /// <param name="entityType"></param>
        private List<FreewayObjectGlyph> BuildGlyphs(EntityType entityType, object entity)
        {
            // A null entity returns null. Any other input gets a list, which is empty when the
            // type has no case below or when ConstructGlyph fails.
            List<FreewayObjectGlyph> outGlyphs = null;

            if (null == entity)
            {
                return outGlyphs;
            }

            // create an empty list
            outGlyphs = new List<FreewayObjectGlyph>();

            // Each case chooses a handle command id and an ordered list of flyout command ids. In
            // most cases the handle command is also the first flyout entry, and one glyph is built
            // with index 0.
            switch (entityType)
            {
                case EntityType.ComponentInstance:
                {
                    // The as casts depend on GetEntityType having matched the type. ConstructGlyph
                    // returns null for a null parent, so a mismatch yields no glyph rather than an
                    // exception.
                    FreewayComponentInstance componentInstance = entity as FreewayComponentInstance;

                    string handleCommandId = Names.Commands.MoveCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.AssembleComponentCommand);
                    flyoutIds.Add(Names.Commands.BooleanCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, componentInstance, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.MeshBody:
                {
                    Body inBody = entity as Body;

                    string handleCommandId = Names.Commands.MoveCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.MaterialCommand);

                    // Mesh bodies offer material where other bodies offer the boolean command.
                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inBody, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.Body:
                {
                    Body inBody = entity as Body;

                    string handleCommandId = Names.Commands.MoveCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.BooleanCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inBody, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.Edge:
                {
                    Edge inEdge = entity as Edge;

                    string handleCommandId = Names.Commands.DragFilletEdgeCommand;

                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.DragFilletEdgeCommand);
                    // Solid edges default to fillet dragging, with chamfer and edge editing in the
                    // flyout.
                    flyoutIds.Add(Names.Commands.ChamferCommand);
                    flyoutIds.Add(Names.Commands.EditEdgeCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inEdge, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }

                    break;
                }
                case EntityType.Face:
                {
                    FreewayFace inFace = entity as FreewayFace;

                    string handleCommandId = Names.Commands.PressPullCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.PressPullCommand);
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.OffsetFaceWorkPlaneCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.PlanarFace:
                {
                    FreewayFace inFace = entity as FreewayFace;

                    string handleCommandId = Names.Commands.PressPullCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.PressPullCommand);
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.OffsetFaceWorkPlaneCommand);
                    // Planar faces extend the plain face menu with look-at, new sketch and slice
                    // commands, six entries in total.
                    flyoutIds.Add(Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandLookAt);
                    flyoutIds.Add(Names.Commands.NewSketchCommand);
                    flyoutIds.Add(Names.Commands.SliceGraphicsCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.CylindricalConicalFace:
                {
                    FreewayFace inFace = entity as FreewayFace;

                    string handleCommandId = Names.Commands.PressPullCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.PressPullCommand);
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    // Cylindrical and conical faces offer a tangent work plane where planar faces
                    // offer an offset work plane.
                    flyoutIds.Add(Names.Commands.TangentFaceWorkPlaneCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.Profile:
                {
                    FreewayFace inFace = entity as FreewayFace;

                    string handleCommandId = Names.Commands.ExtrudeCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.ExtrudeCommand);
                    flyoutIds.Add(Names.Commands.RevolveCommand);
                    flyoutIds.Add(Names.Commands.SweepCommand);
                    flyoutIds.Add(Names.Commands.LoftCommand);
                    flyoutIds.Add(Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandLookAt);

                    // Edit sketch is offered only when no sketch is active in the 3D creation
                    // context. With a sketch active the menu has five entries instead of six.
                    FreewayDocument freewayDocument = mApplication.ActiveDocument as FreewayDocument;
                    if (null != freewayDocument)
                    {
                        if (null == freewayDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch)
                        {
                            flyoutIds.Add(Names.Commands.EditSketchCommand);
                        }
                    }

                    // Create the glyph to send back
                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.SketchGrid:
                {
                    SketchGridObject inSketchGridObject = entity as SketchGridObject;

                    string handleCommandId = Names.Commands.StopSketchCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.StopSketchCommand);
                    flyoutIds.Add(Names.Commands.ReorientSketchCommand);
                    flyoutIds.Add(Names.Commands.LookAtSketchGridCommand);

                    // A grid not in preview gets a single glyph whose handle stops sketching.
                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inSketchGridObject, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.SketchGridPreviewLocked:
                {
                    SketchGridObject inSketchGridObject = entity as SketchGridObject;

                    // handle multiple sketch grid glyph types at the same time.
                    for (int count = 0; count < 3; count++)
                    {
                        // Builds three glyphs with indices 0, 1 and 2. For count 0 no switch case
                        // matches, so it keeps the previous-grid command; count 1 gets unlock and
                        // count 2 gets next.
                        string handleCommandId = SketchGridObject.mPreviousGrid;
                        switch(count)
                        {
                            case 1:
                                handleCommandId = SketchGridObject.mUnLockGrid;
                                break;
                            case 2:
                                handleCommandId = SketchGridObject.mNextGrid;
                                break;
                        }

                        // These navigation glyphs carry an empty flyout list, which ConstructGlyph
                        // accepts because it rejects only a null list.
                        List<string> flyoutIds = new List<string>();;

                        FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inSketchGridObject, count);
                        if (null != outGlyph)
                        {
                            outGlyphs.Add(outGlyph);
                        }
                    }
                    break;
                }
                case EntityType.SketchGridPreviewUnLocked:
                {
                    SketchGridObject inSketchGridObject = entity as SketchGridObject;

                    // handle multiple sketch grid glyph types at the same time.
                    for (int count = 0; count < 3; count++)
                    {
                        string handleCommandId = SketchGridObject.mPreviousGrid;
                        switch(count)
                        {
                            case 1:
                                // Same layout as the locked case, except that the middle glyph at
                                // index 1 offers lock instead of unlock.
                                handleCommandId = SketchGridObject.mLockGrid;
                                break;
                            case 2:
                                handleCommandId = SketchGridObject.mNextGrid;
                                break;
                        }

                        List<string> flyoutIds = new List<string>();;

                        FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inSketchGridObject, count);
                        if (null != outGlyph)
                        {
                            outGlyphs.Add(outGlyph);
                        }
                    }
                    break;
                }
                case EntityType.SketchGeometry:
                {
                    SketchGeometry inSketchGeometry = entity as SketchGeometry;

                    // Check to see if the active sketch is the same as the selected sketch geometry
                    if(inSketchGeometry.Sketch.Equals(Sketch.GetActiveSketch()))
                    {
                        // Get the potential constraints for the current selection
                        List<SketchGeomConstraintType> constraintTypes = SketchGeomConstraint.GetPotentialConstraintsForCurSelection();
                        // Constraint commands are offered only for geometry in the active sketch,
                        // and they come from the potential constraints of the current selection
                        // rather than from this entity alone.
                        if (constraintTypes.Count > 0)
                        {
                            List<string> flyoutIds = new List<string>();;

                            // create the flyout menu from the valid constraints
                            foreach (SketchGeomConstraintType constraintType in constraintTypes)
                            {
                                string flyoutCommandId = GetCommandIdFromConstraintType(constraintType);
                                // Constraint types without a mapping return an empty string and
                                // are skipped, so the menu can be shorter than constraintTypes.
                                if (!string.IsNullOrEmpty(flyoutCommandId))
                                {
                                    flyoutIds.Add(flyoutCommandId);
                                }
                            }

                            // Curves also get the four surface commands after the constraint
                            // commands; points and other geometry that is not a curve get the
                            // constraint commands only.
                            if (inSketchGeometry is SketchCurve)
                            {
                                flyoutIds.Add(Names.Commands.SurfaceExtrudeCommand);
                                flyoutIds.Add(Names.Commands.SurfaceRevolveCommand);
                                flyoutIds.Add(Names.Commands.SurfaceSweepCommand);
                                flyoutIds.Add(Names.Commands.SurfaceLoftCommand);
                            }

                            // handle the first constraint in the list as the default selected constraint
                            string handleCommandId = GetCommandIdFromConstraintType(constraintTypes[0]);

                            // The handle uses the command of the first constraint type. If that
                            // type has no mapping, the handle id is an empty string, which still
                            // passes ConstructGlyph's null check.
                            FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inSketchGeometry, 0);
                            if (null != outGlyph)
                            {
                                outGlyphs.Add(outGlyph);
                            }
                        }
                        else if(inSketchGeometry is SketchCurve)
                        {
                            // When no constraints apply, curves fall back to a surface-creation
                            // glyph with extrude as the handle, and other geometry gets an empty
                            // list.
                            List<string> flyoutIds = new List<string>();
                            flyoutIds.Add(Names.Commands.SurfaceExtrudeCommand);
                            flyoutIds.Add(Names.Commands.SurfaceRevolveCommand);
                            flyoutIds.Add(Names.Commands.SurfaceSweepCommand);
                            flyoutIds.Add(Names.Commands.SurfaceLoftCommand);

                            string handleCommandId = Names.Commands.SurfaceExtrudeCommand;

                            FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, entity, 0);
                            if (null != outGlyph)
                            {
                                outGlyphs.Add(outGlyph);
                            }
                        }
                    }
                    else if (inSketchGeometry is SketchCurve)
                    {
                        // Geometry outside the active sketch: curves get the same surface-creation
                        // glyph, and geometry that is not a curve gets an empty list.
                        List<string> flyoutIds = new List<string>();
                        flyoutIds.Add(Names.Commands.SurfaceExtrudeCommand);
                        flyoutIds.Add(Names.Commands.SurfaceRevolveCommand);
                        flyoutIds.Add(Names.Commands.SurfaceSweepCommand);
                        flyoutIds.Add(Names.Commands.SurfaceLoftCommand);

                        string handleCommandId = Names.Commands.SurfaceExtrudeCommand;

                        FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, entity, 0);
                        if (null != outGlyph)
                        {
                            outGlyphs.Add(outGlyph);
                        }
                    }
                    break;
                }
                case EntityType.WorkPlane:
                {
                    FreewayWorkPlane workPlane = entity as FreewayWorkPlane;

                    // Work planes default to look-at and share the offset work plane, new sketch
                    // and slice commands with planar faces.
                    string handleCommandId = Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandLookAt;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandLookAt);
                    flyoutIds.Add(Names.Commands.MoveCommand);
                    flyoutIds.Add(Names.Commands.OffsetFaceWorkPlaneCommand);
                    flyoutIds.Add(Names.Commands.NewSketchCommand);
                    flyoutIds.Add(Names.Commands.SliceGraphicsCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, workPlane, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.SurfaceEdge:
                {
                    Edge inEdge = entity as Edge;

                    // Default Flyout menu on single click
                    string handleCommandId = Names.Commands.ExtendCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.ExtendCommand);
                    flyoutIds.Add(Names.Commands.PatchCommand);
                    flyoutIds.Add(Names.Commands.EditEdgeCommand);

                    int index = 0;
                    // Free surface edges offer extend, patch and edge editing instead of the
                    // fillet menu used for solid edges.
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inEdge, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }

                    break;
                }
                case EntityType.SurfaceFace:
                {
                    Face inFace = entity as Face;

                    // Default Flyout menu on single click
                    string handleCommandId = Names.Commands.ThickenCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.ThickenCommand);
                    flyoutIds.Add(Names.Commands.SurfaceOffsetCommand);
                    flyoutIds.Add(Names.Commands.ReverseNormalCommand);

                    int index = 0;
                    // Non-planar surface faces get three entries, with thicken as the handle.
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.SurfacePlanarFace:
                {
                    Face inFace = entity as Face;

                    // Default Flyout menu on single click
                    string handleCommandId = Names.Commands.ThickenCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.ThickenCommand);
                    flyoutIds.Add(Names.Commands.SurfaceOffsetCommand);
                    flyoutIds.Add(Names.Commands.ReverseNormalCommand);
                    // Planar surface faces extend the surface face menu with surface creation,
                    // offset work plane, look-at and new sketch, ten entries in total.
                    flyoutIds.Add(Names.Commands.SurfaceExtrudeCommand);
                    flyoutIds.Add(Names.Commands.SurfaceRevolveCommand);
                    flyoutIds.Add(Names.Commands.SurfaceSweepCommand);
                    flyoutIds.Add(Names.Commands.SurfaceLoftCommand);
                    flyoutIds.Add(Names.Commands.OffsetFaceWorkPlaneCommand);
                    flyoutIds.Add(Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandLookAt);
                    flyoutIds.Add(Names.Commands.NewSketchCommand);

                    // Create the glyph to send back
                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, inFace, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }
                case EntityType.SurfaceBody:
                {
                    Body surface = entity as Body;

                    // Default Flyout menu on single click
                    string handleCommandId = Names.Commands.UnstitchCommand;
                    List<string> flyoutIds = new List<string>();
                    flyoutIds.Add(Names.Commands.UnstitchCommand);
                    flyoutIds.Add(Names.Commands.StitchCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, surface, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }

                case EntityType.AssyConstraint:
                {
                    FreewayAssyConstraint assyConstraint = entity as FreewayAssyConstraint;

                    string handleCommandId = Names.Commands.AssyEditConstraintCommand;
                    List<string> flyoutIds = new List<string>();
                    // The handle command is reused as the first flyout entry, followed by delete.
                    flyoutIds.Add(handleCommandId);

                    flyoutIds.Add(Names.Commands.DeleteCommand);

                    int index = 0;
                    FreewayObjectGlyph outGlyph = ConstructGlyph(handleCommandId, flyoutIds, assyConstraint, index);
                    if (null != outGlyph)
                    {
                        outGlyphs.Add(outGlyph);
                    }
                    break;
                }


            }

            // A type with no case, including None, falls through the switch and returns the empty
            // list created above.
            return outGlyphs;
        }

        /// <summary>
        /// Create a new glyph with the information passed in
        /// </summary>
        /// <param name="glyphHdlCommandId"></param>
        /// <param name="glyphFlyoutMenuItemIds"></param>
        /// <param name="parent"></param>
        /// <param name="glyphIndex"></param>
        /// <returns></returns>
        private FreewayObjectGlyph ConstructGlyph(string glyphHdlCommandId, List<string> glyphFlyoutMenuItemIds,
            object parent, int glyphIndex)
        {
            FreewayObjectGlyph outGlyph = null;
            // Any null argument makes the result null. Every BuildGlyphs case checks for null
            // before adding, so a failed glyph is left out of the list without an error.
            if ((glyphHdlCommandId != null) && (glyphFlyoutMenuItemIds != null) && (parent != null))
            {
                // Create the basic glyph
                FreewayGlyphStruct inFreewayGlyphStruct = Statics.GlyphStruct(mApplication,
                    glyphHdlCommandId, GlyphPositionEnum.eSingle);
                // Statics.GlyphStruct builds the handle structure for the command id; when it
                // returns null, no glyph is made.
                if (inFreewayGlyphStruct == null)
                {
                    return null;
                }

                // Set the entity that the glyph is geting applied to so when the SDK calls back
                // we know what the glyph is on
                inFreewayGlyphStruct.ParentEntity = parent;
                
                // Fill in the flyout menu
                int position = 0;
                // Menu items are added in list order, each with -1 as its position argument, so
                // the order set in BuildGlyphs is the order in which they are added to the glyph
                // structure.
                foreach (string menuId in glyphFlyoutMenuItemIds)
                {
                    inFreewayGlyphStruct.AddMenuItem(Statics.GlyphMenuStruct(mApplication,
                        menuId, GlyphPositionEnum.eSingle), -1);
                    position++;
                }

                // Add the new glyph to our list
                outGlyph = new FreewayObjectGlyph(mApplication, inFreewayGlyphStruct, glyphIndex);
            }

            return outGlyph;
        }

        /// <summary>
        /// Clear the glyph map out
        /// </summary>
        public void Clear()
        {
            // Only empties the cache. Glyphs already handed out are not hidden or set inactive
            // here, and the next GetGlyphs call for each type rebuilds its list.
            if (null != mGlyphMap)
            {
                mGlyphMap.Clear();
            }
        }

        /// <summary>
        /// Check if the enity passed in is a sketch profile
        /// </summary>
        /// <param name="inEntity"></param>
        /// <returns></returns>
        private bool IsEntitySketchProfile(Entity inEntity)
        {
            // Check if an empty face is selected
            if (null != inEntity)
            {
                // True only for a face whose payload body is a sketch body. Non-face entities, a
                // missing payload or a missing body return false.
                if (inEntity is Face)
                {
                    if (null != inEntity.Payload)
                    {
                        Body inBody = inEntity.Payload.Body;
                        if (null != inBody)
                        {
                            if (FreewayBodyType.eSketch == (inBody as FreewayBody).BodyType)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check if the face is associated with a FreewayBody of type Cylindrical Conical 
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        private bool IsFaceCylindricalConical(Face face)
        {
            bool returnVal = false;
            if (null != face)
            {
                // Check if the freeway face is cylindrical
                FreewayProviderInformationForFace freewayFace = face.ProviderInformation as FreewayProviderInformationForFace;
                if (null != freewayFace)
                {
                    // A face counts when the body utility reports its face id as cylindrical or as
                    // conical. A face without Freeway face provider information returns false.
                    if ((Components.FIBodyUtil.FIBodyUtility.IsFaceCylindrical(freewayFace.mFaceID)) ||
                        (Components.FIBodyUtil.FIBodyUtility.IsFaceConical(freewayFace.mFaceID)))
                    {
                        returnVal = true;
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Check if the selected face is a planar face
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        private bool IsFacePlanar(Face face)
        {
            bool returnVal = false;
            if (null != face)
            {
                // Check if the freeway face is planar
                FreewayProviderInformationForFace freewayFace = face.ProviderInformation as FreewayProviderInformationForFace;
                if (null != freewayFace)
                {
                    // Same lookup pattern as IsFaceCylindricalConical but for planar faces.
                    // Without provider information the face is reported as not planar.
                    if (Components.FIBodyUtil.FIBodyUtility.IsFacePlanar(freewayFace.mFaceID))
                    {
                        returnVal = true;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Give back the command id of the selected constraint type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetCommandIdFromConstraintType(SketchGeomConstraintType type)
        {
            // Thirteen constraint types map to sketching commands, and grounded maps to the lock
            // geometry command. Any other value returns an empty string, which BuildGlyphs leaves
            // out of the flyout list.
            switch (type)
            {
                case SketchGeomConstraintType.eCoincidentSketchGeomConstraintType:  
                    return Names.Commands.CoincidentConstraintSketchingCommand;

                case SketchGeomConstraintType.eCollinearSketchGeomConstraintType:   
                    return Names.Commands.CollinearConstraintSketchingCommand;

                case SketchGeomConstraintType.eConcentricSketchGeomConstraintType:  
                    return Names.Commands.ConcentricConstraintSketchingCommand;

                case SketchGeomConstraintType.eGroundedSketchGeomConstraintType:    
                    return Names.Commands.LockGeometrySketchCommand;

                case SketchGeomConstraintType.eParallelSketchGeomConstraintType:    
                    return Names.Commands.ParallelConstraintSketchingCommand;

                case SketchGeomConstraintType.ePerpendicularSketchGeomConstraintType: 
                    return Names.Commands.PerpendicularConstraintSketchingCommand;

                case SketchGeomConstraintType.eHorizontalSketchGeomConstraintType:  
                    return Names.Commands.HorizontalConstraintSketchingCommand;

                case SketchGeomConstraintType.eVerticalSketchGeomConstraintType:    
                    return Names.Commands.VerticalConstraintSketchingCommand;

                case SketchGeomConstraintType.eTangentSketchGeomConstraintType:     
                    return Names.Commands.TangentConstraintSketchingCommand;

                case SketchGeomConstraintType.eSmoothSketchGeomConstraintType:      
                    return Names.Commands.SmoothConstraintSketchingCommand;

                case SketchGeomConstraintType.eSymmetricSketchGeomConstraintType:   
                    return Names.Commands.SymmetricConstraintSketchingCommand;

                case SketchGeomConstraintType.eEqualSketchGeomConstraintType:       
                    return Names.Commands.EqualConstraintSketchingCommand;

                case SketchGeomConstraintType.eMidPointSketchGeomConstraintType:    
                    return Names.Commands.MidPointConstraintSketchingCommand;

                default:                                                            
                    return string.Empty;
            }
        }

        #endregion Operations
    }
}
