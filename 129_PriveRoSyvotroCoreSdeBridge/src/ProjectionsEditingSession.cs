using System;
using static Module1;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public partial class ProjectionsEditingSession
    {
        /// <summary>
        /// The native editing session of the projection base that every edit acts on.
        /// </summary>
        private unsafe ProjectionsEditSession* ProjectionEditor;

        /// <summary>
        /// Opens a native editing session; ProjectionsEditingManager makes one per call.
        /// </summary>
        public unsafe ProjectionsEditingSession()
        {
            ProjectionEditor = ACComponentsLoader_ProjectionsEditSession_Create();
        }
    }
}
