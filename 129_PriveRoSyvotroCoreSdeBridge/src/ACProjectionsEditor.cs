/*
 * Edits projections and geographic coordinate systems through the native edit session held in the
 * session's ProjectionEditor handle. Each delete or move converts the managed Projection or
 * CoorSys objects to native descriptions, passes them to the native call, and then releases every
 * description that is not null. SaveSession and DiscardSession finish the edits by calling the
 * native save or reject. ProjectionsEditingManager keeps one lazily created instance that hands
 * out new sessions.
 */
using System;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    using PriveRo.Syvotro.Core.GISCore;

    public partial class ProjectionsEditingSession
    {
        #region public methods

        public unsafe void DeleteProjectionSystem(Projection projection)
        {
            // The converted description is owned by this method and is released only after the
            // native delete has used it. A null result is still passed to the delete, but the
            // release is skipped.
            IntPtr projectionHandle = ReprojectionNet.ProjectionToU(projection);
            PrjCoorSys *system = (PrjCoorSys *)projectionHandle.ToPointer();
            ACComponentsLoader_ProjectionsEditSession_DeleteProjectionSystem(ProjectionEditor, system);
            if (system != null) PrjCoorSys_ACComponent_release(system, 1U);
        }

        public unsafe void MoveProjection(Projection sourceProjection, Projection targetProjection, bool insertAfter)
        {
            IntPtr sourceHandle = ReprojectionNet.ProjectionToU(sourceProjection);
            PrjCoorSys *sourceProjectionDescription = (PrjCoorSys*)sourceHandle.ToPointer();
            IntPtr targetHandle = ReprojectionNet.ProjectionToU(targetProjection);
            PrjCoorSys *targetProjectionDescription = (PrjCoorSys*)targetHandle.ToPointer();
            // insertAfter is passed through unchanged; both descriptions stay alive until the
            // native move returns.
            ACComponentsLoader_ProjectionsEditSession_MoveProjection(ProjectionEditor,
                                                                     sourceProjectionDescription,
                                                                     targetProjectionDescription,
                                                                     insertAfter);

            // Each description is released separately, so one null description does not prevent
            // the other from being released.
            if (sourceProjectionDescription != null)
                PrjCoorSys_ACComponent_release(sourceProjectionDescription, 1U);
            if (targetProjectionDescription != null)
                PrjCoorSys_ACComponent_release(targetProjectionDescription, 1U);
        }

        public unsafe void DeleteCoordinateSystem(CoorSys coorSys)
        {
            IntPtr coorSysHandle = ReprojectionNet.CoorSysToU(coorSys);
            GeoCoorSys *geoCoordinateSystemDescription = (GeoCoorSys*)coorSysHandle.ToPointer();
            // The same rule as for projections applies: delete first, then release the non-null
            // description.
            ACComponentsLoader_ProjectionsEditSession_DeleteGeographicCoordinateSystem(ProjectionEditor,
                                                                                       geoCoordinateSystemDescription);
            if (geoCoordinateSystemDescription != null)
                GeoCoorSys_ACComponent_Release(geoCoordinateSystemDescription, 1U);
        }

        public unsafe void MoveCoordinateSystem(CoorSys sourceCoorSys, CoorSys targetCoorSys,
                                                bool insertAfter)
        {
            IntPtr sourceHandle = ReprojectionNet.CoorSysToU(sourceCoorSys);
            GeoCoorSys *sourceCoordinateSystemDescription = (GeoCoorSys*)sourceHandle.ToPointer();
            IntPtr targetHandle = ReprojectionNet.CoorSysToU(targetCoorSys);
            GeoCoorSys *targetCoordinateSystemDescription = (GeoCoorSys*)targetHandle.ToPointer();
            ACComponentsLoader_ProjectionsEditSession_MoveGeographicCoordinateSystem(
                ProjectionEditor, sourceCoordinateSystemDescription, targetCoordinateSystemDescription,
                insertAfter);

            if (sourceCoordinateSystemDescription != null)
                GeoCoorSys_ACComponent_Release(sourceCoordinateSystemDescription, 1U);
            if (targetCoordinateSystemDescription != null)
                GeoCoorSys_ACComponent_Release(targetCoordinateSystemDescription, 1U);
        }

        /// <summary>
        /// Forwards directly to the native save for this session's editor.
        /// </summary>
        public unsafe void SaveSession()
        {
            ACComponentsLoader_ProjectionsEditSession_Save(ProjectionEditor);
        }

        public unsafe void DiscardSession()
        {
            ACComponentsLoader_ProjectionsEditSession_Reject(ProjectionEditor);
        }
        #endregion
    }

    public class ProjectionsEditingManager
    {
        #region fields
        private static ProjectionsEditingManager instance;
        private static bool initialized = false;

        /// <summary>
        /// initialized is false here, so the first read of Instance creates the manager.
        /// </summary>
        static ProjectionsEditingManager()
        {
            initialized = false; 
        }
        #endregion
        #region methods
        /// <summary>
        /// Every call returns a new, independent session; the manager keeps no reference to it.
        /// </summary>
        public ProjectionsEditingSession GetNewEditorSession()
        {
            ProjectionsEditingSession session = new ProjectionsEditingSession();
            return session;
        }
        #endregion
        #region properties
        /// <summary>
        /// The first get creates the instance and sets initialized; every later get returns that
        /// same object.
        /// </summary>
        public static ProjectionsEditingManager Instance
        {
            get
            {
                if (!initialized)
                {
                    instance = new ProjectionsEditingManager();
                    initialized = true;
                }
                ProjectionsEditingManager result = instance;
                return result;
            }
        }
        #endregion
    }
}
