/*
 * Holds three settable strings recording the product line, release and license feature name of a
 * previous open, wrapped in the standard dispose pattern without any resources.
 */
using System;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	public class FreewayFileFingerPrint : IDisposable
	{
		private string mPrevOpenProductLine;

		private string mPrevOpenProductRelease;

		private string mPrevOpenProductLicenseFeatureName;

		public virtual string PrevOpenProductLine
		{
			get
			{
				return this.mPrevOpenProductLine;
			}
			set
			{
				this.mPrevOpenProductLine = value;
			}
		}

		public virtual string PrevOpenProductRelease
		{
			get
			{
				return this.mPrevOpenProductRelease;
			}
			set
			{
				this.mPrevOpenProductRelease = value;
			}
		}

		public virtual string PrevOpenProductLicenseFeatureName
		{
			get
			{
				return this.mPrevOpenProductLicenseFeatureName;
			}
			set
			{
				this.mPrevOpenProductLicenseFeatureName = value;
			}
		}

		public FreewayFileFingerPrint()
		{
		}

		/// <summary>
		/// Releases nothing here. Subclasses can override it, and Dispose calls it with true and
		/// then suppresses finalization.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
