namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIVCSSystem
	{
		/// <summary>
		/// Solves the system; the solver's status says whether it converged.
		/// </summary>
		public unsafe VCSStatus Solve(uint solveMode, bool bCacheBeforeSolve)
		{
			return NativeModule.Solve(m_pVCS, solveMode, bCacheBeforeSolve);
		}

		/// <summary>
		/// Moves the one body back to where it was placed.
		/// </summary>
		public unsafe void Solve1Body(VCSRigidBody* body)
		{
			NativeModule.Solve1Body(m_pVCS, body);
		}

		private unsafe void ReleaseVCSSystem()
		{
			if (m_pVCS != null)
			{
				NativeModule.ReleaseVCSSystem(m_pVCS);
				m_pVCS = null;
			}
		}
	}
}
