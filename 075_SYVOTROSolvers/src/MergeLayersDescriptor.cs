/*
 * Links the fixed solver ID "MergeLayers" to the ACMergeLayers type; both properties are virtual,
 * so a subclass can redirect either one.
 */
using System;

using PriveRo.Common;
using PriveRo.Syvotro.Common.SolverAPI;
using PriveRo.Syvotro.Common.Platform;

namespace SYVOTRO.Solvers
{
    public class MergeLayersDescriptor : ISolverDescriptor
    {
        #region ISolverDescriptor Members

        public virtual System.Type SolverType
        {
            get { return typeof( ACMergeLayers ); }
        }

        public virtual string SolverID
        {
            get { return "MergeLayers"; }
        }

        #endregion
    }
}
