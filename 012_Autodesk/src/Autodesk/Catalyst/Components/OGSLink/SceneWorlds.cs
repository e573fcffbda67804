using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// The worlds of a scene; hands out the ids of the shader agents.
    /// </summary>
    internal class SceneWorlds
    {
        private static readonly Dictionary<Guid, int> sShaderAgentIds = new Dictionary<Guid, int>();

        /// <summary>
        /// The agent id of a shader: the same shader always gets the same id, a new shader the next
        /// free one, from 0 on.
        /// </summary>
        internal static int GenShaderAgentID(ref Guid shaderId)
        {
            lock (sShaderAgentIds)
            {
                int id;
                if (!sShaderAgentIds.TryGetValue(shaderId, out id))
                {
                    id = sShaderAgentIds.Count;
                    sShaderAgentIds.Add(shaderId, id);
                }
                return id;
            }
        }
    }
}
