/*
 * Filters picks while a component is being positioned and exposes glyph placement for that
 * positioning, along with the command that starts it. GetPickItems returns at most one pick. It
 * first looks for a planar face lying against the single active face, then falls back to any
 * usable face, edge, work plane or work axis on another component. The tag-id helpers feed those
 * shape tests. Glyph members compute a 3D position from the stored pick points and active
 * occurrence paths and push it to the current glyph owner. The command class creates a new
 * interactor on the active document for each run.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Drawing ;
using System . Timers ;
using Autodesk . Catalyst . Freeway . CommandFramework ;
using Autodesk . Catalyst . Freeway . Components . ComponentUtility ;
using Autodesk . Catalyst . Freeway . Components . FreewayInterfaces ;
using Autodesk . Catalyst . Freeway . PlugIns . Objects ;
using Autodesk. Catalyst.Components.Framework.Events.ModelEvents;
using Autodesk. Catalyst . Components . Body . Objects ;
using FIAssemblyRequests = Autodesk . Catalyst . Freeway . Components . FIAssemblyRequests . ComponentRequests . Requests ;
using Autodesk . Catalyst . Freeway . Components . FIAssemblyUtil ;
using Autodesk . Catalyst . UI . Controls . ContextMenu ;
using Autodesk . Catalyst . Components . Core . Geometry ;
using Autodesk . Catalyst . Components . Core . Utility ;
using Autodesk . Catalyst . Components . Controls . Common . Blocks ;
using Autodesk.Catalyst.UI.Controls.Common.Blocks;
using Autodesk . Catalyst . Components . Controls . Common ;
using Autodesk . Catalyst . Freeway . UI . Controls . Common ;
using Autodesk . Catalyst . Components . Controls ;
using Autodesk . Catalyst . Freeway . Components . FIComponentRequests ;
using Autodesk . Catalyst . Freeway . UI . Controls . ContextMenu . Items ;
using Autodesk . Catalyst . Components . Model . Objects ;
using Autodesk . Catalyst . Components . Display . Geometry ;
using Autodesk . Catalyst . Components . Display . Common ;
using Autodesk . Catalyst . Components . Display . Styles ;
using Autodesk . Catalyst . Components . Display . Common . PathedObjects ;
using CatMath = Autodesk . Catalyst . Components . Core . Math ;
using Autodesk . Catalyst . Components . Geometry . Common . Pathed ;
using Autodesk . Catalyst . Freeway . Components . FITag ;
using Autodesk.Catalyst.Freeway.FreewayResources;

using Autodesk . Catalyst . Components . OverlayControls ;
using Autodesk . Catalyst . Freeway . Components . FIEntityTracking ;
using Autodesk . Catalyst . Freeway . Components . FIBodyUtil ;
using System . Diagnostics ;
using FIRequests = Autodesk . Catalyst . Freeway . Components . FIRequests . Requests ;
using Autodesk . Catalyst . Freeway . Components . FIEntityTrackingUtil ;
using Autodesk . Catalyst . Freeway . Components . ChangeRequestNameSpace . Requests ;
using Autodesk . Catalyst . Freeway . UI . ApplicationCommands ;
using Autodesk . Catalyst . Components . Model ;
using Autodesk. Catalyst . Components . Body;
using GL_Geom = Autodesk. Catalyst . Components . Core . Geometry;
using Autodesk ;
using Autodesk . Catalyst ;
using Autodesk. Catalyst.Freeway.FreewayResources.Properties;
using ExternalDatabaseInfo = Autodesk . Catalyst . Freeway . Components . FIExternalDatabaseInfo . FIExternalDatabaseInfo ;
using FIModifyRequests = Autodesk . Catalyst . Freeway . Components . FIBodyModificationRequests . Requests;
using SubThread = System . Threading;

namespace Autodesk . Catalyst . Freeway . UI . ComponentsCommands
{
    public partial class FreewayAssembleComponentCommandInteractor : FreewayHUDCmdInteractor , IContextPageDisplayer , IGlyphHost
    {
        /// <summary>
        /// Returns a list of zero or one items, because the first accepted pick is returned at
        /// once. hitSelf is only ever set to true and never cleared, so the caller must initialise
        /// it.
        /// </summary>
        private List < PickItem > GetPickItems ( PickList pickList , int numHits , ref bool hitSelf )
        {
            List < PickItem > picks = new List < PickItem > ( ) ;

            // The moving component is the leaf instance of the first active occurrence path. With
            // no active paths it stays null and the face-to-face pass is skipped.
            ComponentInstance activeMarker = null ;
            if ( mActiveOccPaths . Count > 0 )
                activeMarker = mActiveOccPaths [ 0 ] . LeafComponentInstance ;

            if ( null != activeMarker )
            {
                int hits = 0 ;
                foreach ( PickItem pickItem in pickList )
                {
                    // Picks on the moving component itself are reported through hitSelf, and only
                    // this first pass sets that flag.
                    FreewayOccurrencePath pickPath = new FreewayOccurrencePath ( pickItem . PathedObjectFull , true ) ;

                    // Don't include the component we are moving...
                    if ( pickPath . LeafComponentInstance == activeMarker )
                        hitSelf = true ;
                    else
                    {
                        // The face-to-face pass applies only when exactly one face and no edges
                        // are active; any other active selection lets every pick fall through to
                        // the second pass.
                        if ( ! ( mActiveEdges . Count == 0 && mActiveFaces . Count == 1 ) )
                            continue ;
                        if ( pickItem . PathedObjectFull . Object is FreewayFace == false )
                            continue ;
                        if ( mActiveFaces . Count == 0 )
                            continue ;

                        Face activeFace = mActiveFaces [ 0 ] ;
                        Face componentFace = pickItem.PathedObjectFull.Object as FreewayFace;

                        // Both faces need a surface and must test planar by tag id, and isPlanar
                        // must then yield a plane for each.
                        if ( null == activeFace.Surface || null == componentFace.Surface )
                            continue ;

                        if ( false == FIBodyUtility . IsFacePlanar ( GetFaceId ( activeFace ) ) || false == FIBodyUtility . IsFacePlanar ( GetFaceId ( componentFace ) ) )
                            continue ;

                        CatMath . Plane activePlane = null ;
                        activeFace . Surface . isPlanar ( out activePlane ) ;
                        CatMath . Plane componentPlane = null ;
                        componentFace . Surface . isPlanar ( out componentPlane ) ;
                        if ( null == activePlane || null == componentPlane )
                            continue ;

                        FreewayOccurrencePath componentPath = new FreewayOccurrencePath ( pickItem . PathedObjectFull ) ;

                        // Brings both planes into a common frame: the active plane through
                        // mOrgMatrix and the picked plane through its occurrence path's net
                        // transformation.
                        CatMath . Plane xformedActivePlane = activePlane.transformBy ( mOrgMatrix ) as CatMath.Plane ;
                        CatMath . Plane xformedComponentPlane = componentPlane.transformBy ( componentPath.NetTransformation ) as CatMath.Plane ;

                        // Accepts parallel planes whose normals are not codirectional. For
                        // example, a face pointing +Z against one pointing -Z is taken, while two
                        // faces both pointing +Z are rejected.
                        if ( ! xformedActivePlane . normal . isCodirectionalTo ( xformedComponentPlane . normal , CatMath.Tol.defaultTol ) &&
                            xformedActivePlane . isParallelTo ( xformedComponentPlane , CatMath.Tol.defaultTol ) )
                        {
                            // With numHits of 1 or more, the first qualifying pick makes hits 1
                            // and is returned alone. With numHits of 0 or less, nothing is ever
                            // added.
                            hits++ ;
                            if ( hits <= numHits )
                                if ( picks . Contains ( pickItem ) == false )
                                {
                                    picks . Add ( pickItem ) ;
                                    return picks ;
                                }
                        }
                    }
                }
            }

            // The second pass runs only when the first added nothing. It also runs with no moving
            // component, in which case a pick on any component qualifies.
            if ( picks . Count == 0 )
            {
                int hits = 0 ;
                foreach ( PickItem pickItem in pickList )
                {
                    FreewayOccurrencePath pickPath = new FreewayOccurrencePath ( pickItem . PathedObjectFull , true ) ;

                    if ( pickPath . LeafComponentInstance != null && pickPath . LeafComponentInstance != activeMarker )
                    {
                        // When there is an active path, picks whose path contains the first active
                        // path are skipped.
                        if ( mActivePaths . Count == 0 || pickPath . Contains ( mActivePaths [ 0 ] ) == false )
                        {
                            // Only faces, edges, work planes and work axes qualify, whether the
                            // work feature is the picked object itself or the last entry of its
                            // object path.
                            if ( pickItem . PathedObjectFull . Object is Face ||
                                 pickItem . PathedObjectFull . Object is Edge ||
                                 pickItem . PathedObjectFull . Object is FreewayWorkPlane ||
                                 pickItem . PathedObjectFull . Object is FreewayWorkAxis ||
                                 pickItem . PathedObjectFull . ObjectPath . Last ( ) is WorkPlane ||
                                 pickItem . PathedObjectFull . ObjectPath . Last ( ) is WorkAxis )
                            {
                                // Filter non-planar and non-linear.
                                if ( pickItem . PathedObjectFull . Object is Face )
                                {
                                    // Faces must be planar or cylindrical, and edges linear or
                                    // circular, judged through their tag ids; other shapes are
                                    // skipped.
                                    Face face = pickItem . PathedObjectFull . Object as Face ;
                                    if ( FIBodyUtility . IsFacePlanar ( GetFaceId ( face ) ) == false &&
                                         FIBodyUtility . IsFaceCylindrical ( GetFaceId ( face ) ) == false )
                                        continue ;
                                }

                                if ( pickItem . PathedObjectFull . Object is Edge )
                                    if (false == FIBodyUtility.IsEdgeLinear(GetEdgeId(pickItem.PathedObjectFull)) && false == FIBodyUtility.IsEdgeCircular(GetEdgeId(pickItem.PathedObjectFull)) )
                                        continue;

                                if ( pickPath . LeafComponentInstance != activeMarker )
                                {
                                    // Same counting as the first pass: the first qualifying pick
                                    // is returned on its own.
                                    hits++ ;
                                    if ( hits <= numHits )
                                        if ( picks . Contains ( pickItem ) == false )
                                        {
                                            picks . Add ( pickItem ) ;
                                            return picks ;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            // Empty when neither pass found a candidate.
            return picks ;
        }

        /// <summary>
        /// Returns the face tag id held in Freeway face provider information. Returns null when the
        /// object is not a face, has no provider information, or holds another provider type.
        /// </summary>
        private TagIdType GetFaceId ( PathedObject pathedObject )
        {
            if ( null != pathedObject )
            {
                Face face = pathedObject . Object as Face ;
                if ( null != face && face . HasProviderInformation ( ) )
                {
                    FreewayProviderInformationForFace providerInfo = face . ProviderInformation as FreewayProviderInformationForFace ;
                    if ( null != providerInfo )
                        return providerInfo . mFaceID ;
                }
            }
            return null ;
        }

        /// <summary>
        /// Same lookup as the overload above for a face already in hand; a null face gives null.
        /// </summary>
        private TagIdType GetFaceId ( Face face )
        {
            if ( null != face && face . HasProviderInformation ( ) )
            {
                FreewayProviderInformationForFace providerInfo = face . ProviderInformation as FreewayProviderInformationForFace ;
                if ( null != providerInfo )
                    return providerInfo . mFaceID ;
            }
            return null ;
        }

        /// <summary>
        /// Edge counterpart: returns the edge tag id from Freeway edge provider information, or
        /// null.
        /// </summary>
        private TagIdType GetEdgeId ( PathedObject pathedObject )
        {
            if ( null != pathedObject )
            {
                Edge edge = pathedObject . Object as Edge ;
                if ( null != edge && edge . HasProviderInformation ( ) )
                {
                    FreewayProviderInformationForEdge providerInfo = edge . ProviderInformation as FreewayProviderInformationForEdge ;
                    if ( null != providerInfo )
                        return providerInfo . mEdgeID ;
                }
            }
            return null ;
        }

        /// <summary>
        /// Linear search that returns the first command state whose UniqueIdentifier equals the
        /// given string, or null.
        /// </summary>
        private FreewayCommandState GetCommandState ( string identifier )
        {
            foreach ( FreewayCommandState cmdState in mCommandStates )
                if ( cmdState . UniqueIdentifier == identifier )
                    return cmdState ;

            return null ;
        }

        /// <summary>
        /// Returns the first TransformationCommandState in the list, or null. GetGlyphPosition uses
        /// the result without a null check.
        /// </summary>
        private TransformationCommandState GetTransformationCommandState ( )
        {
            foreach ( FreewayCommandState cmdState in mCommandStates )
                if ( cmdState is TransformationCommandState )
                    return cmdState as TransformationCommandState ;

            return null ;
        }

#region IGlyphHost Members

        /// <summary>
        /// Write-only. SuspendGlyph clears it, so ResumeGlyph and UpdateGlyphPosition do nothing
        /// until a new owner is set.
        /// </summary>
        public IGlyphable GlyphOwner
        {
            set { mGlyphOwner = value ; }
        }

        /// <summary>
        /// The position depends on how many pick points are stored, and mActiveOccPaths must hold
        /// at least that many entries. Two points use the second point mapped by the second path.
        /// One point uses the transformation state's current position while that state is active,
        /// otherwise the first point mapped by the first path. No points give the origin.
        /// </summary>
        public CatMath . Point3d GetGlyphPosition
        {
            get
            {
                if ( mPickPoints . Count == 2 )
                {
                    // Return a position for the back to go: the pick point, kept in its
                    // component's space, as placed.
                    CatMath . Matrix3d xform = mActiveOccPaths [ 1 ] . NetTransformation ;
                    // The pick point is kept in component space, and the net transformation maps
                    // it to model space. For example, (1,0,0) under a pure translation by (0,0,5)
                    // becomes (1,0,5).
                    return xform * mPickPoints [ 1 ] ;
                }
                else if ( mPickPoints . Count == 1 )
                {
                    // With one pick point a TransformationCommandState must exist, since the
                    // result is dereferenced directly; it is looked up twice here.
                    if ( GetTransformationCommandState ( ) . Active )
                        return GetTransformationCommandState ( ) . CurrentPosition ;

                    CatMath . Matrix3d xform = mActiveOccPaths [ 0 ] . NetTransformation ;
                    return xform * mPickPoints [ 0 ] ;
                }
                else
                    return new CatMath . Point3d ( 0 , 0 , 0 ) ;
            }
        }

        public bool IsGlyphOverlapsModifier
        {
            get
            {
                return false ;
            }
        }

        /// <summary>
        /// Hides the glyph and forgets the owner, so a later ResumeGlyph shows nothing until
        /// GlyphOwner is set again.
        /// </summary>
        public void SuspendGlyph ( )
        {
            if ( null != mGlyphOwner )
                mGlyphOwner . HideGlyph ( ) ;
            mGlyphOwner = null ;
        }

        /// <summary>
        /// Pushes the current position before showing, so the glyph appears at the up-to-date point
        /// rather than a stale one.
        /// </summary>
        public void ResumeGlyph ( )
        {
            if ( null != mGlyphOwner )
            {
                mGlyphOwner . SetGlyph3DPosition = GetGlyphPosition ;
                mGlyphOwner . ShowGlyph ( ) ;
            }
        }

        /// <summary>
        /// Moves the glyph to the current position without changing its visibility.
        /// </summary>
        public void UpdateGlyphPosition ( )
        {
            if ( null != mGlyphOwner )
            {
                mGlyphOwner . SetGlyph3DPosition = GetGlyphPosition ;
            }
        }

#endregion

#region FreewayPlugIn Members
        public string PluginName
        {
            get
            {
                return "FreewayBodyModificationCommandsPlugIn";
            }
        }
#endregion

        public string ContextPageName
        {
            get
            {
                // Read from the component's resource strings rather than fixed in code.
                return Autodesk . Catalyst . Freeway . UI . ComponentsCommands . Properties . Resources . IDS_POSITION_COMP_CONTEXTPAGE_NAME ;
            }
        }

        enum DefaultConstraintType
        {
            E_MATE, E_FLUSH, E_ANGLE, E_TANGENT, E_ALIGN, E_CENTER, E_UNKNOWN
        }

    }

    /// <summary>
    /// Command 
    /// -Voyager UCWP
    /// -Assemble / Position Object
    /// </summary>
    /// <remarks>since 2013-08-09</remarks>
    public class FreewayAssembleComponentCommand : FreewayCommand
    {
        /// <summary>
        /// Each new command starts with snapping off and constraint creation on; both fields are
        /// public, so callers can change them.
        /// </summary>
        public bool mEnableSnapping = false ;

        public bool mCreateConstraints = true;

        public FreewayAssembleComponentCommand ( Autodesk . Catalyst . Components . Framework . Objects . Application application )
            : base ( application )
        {
        }

        public override string UniqueIdentifier
        {
            get
            {
                return Freeway.Components.FreewayInterfaces.Names.Commands . AssembleComponentCommand ;
            }
        }

        /// <summary>
        /// Each run gets a new interactor on the active document; the cast gives null when that
        /// document is not a FreewayDocument.
        /// </summary>
        protected override FreewayCmdInteractor CreateCommandInteractor ( )
        {
            return new FreewayAssembleComponentCommandInteractor 
            (
                Application, 
                Application . ActiveDocument as FreewayDocument , 
                this 
            ) ;
        }

        protected override void SetCommandType ( )
        {
            mCommandType = CommandType . AssembleComponentCommand ;
        }

        /// <summary>
        /// Delegates to a static method on the interactor, so the command and its interactor share
        /// one set of selection criteria.
        /// </summary>
        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation ( )
        {
            return FreewayAssembleComponentCommandInteractor.GetSelectionCriteriaForContextInvocation ( );
        }

        /// <summary>
        /// Adds no condition of its own to the base Enabled state.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled ;
            }
        }
    }
}
