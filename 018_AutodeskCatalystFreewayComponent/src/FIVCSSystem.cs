/*
 * Holds a native VCSSystem pointer that NativeModule creates in the constructor, hands it out
 * through GetVCSSystem, and frees it through ReleaseVCSSystem on Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil
{
	public partial class FIVCSSystem : IDisposable
	{
		private unsafe VCSSystem* m_pVCS;

		public unsafe FIVCSSystem()
		{
			m_pVCS = (VCSSystem*)(void*)0;
			if (m_pVCS == null)
			{
				m_pVCS = NativeModule.CreateVCSSystem();
			}
		}

		public void InitExtCollDetector()
		{
		}

		public unsafe VCSSystem* GetVCSSystem()
		{
			return m_pVCS;
		}

		/// <summary>
		/// Releases the native system only when b is true; a false argument does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				ReleaseVCSSystem();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
