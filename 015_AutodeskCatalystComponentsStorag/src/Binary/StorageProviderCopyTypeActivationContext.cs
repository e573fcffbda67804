/*
 * Activation context for copying objects between providers. It acts as a load context for the
 * target provider and also holds the source provider.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
	public class StorageProviderCopyTypeActivationContext : StorageProviderLoadTypeActivationContext, IStorageObjectCopyActivationContext
	{
        #region locals

		private IStorageProvider mSource;

		#endregion

		#region constructors

		/// <summary>
		/// The target goes to the base class, so StorageProvider returns the target, while Source
		/// exposes the provider being copied from.
		/// </summary>
		public StorageProviderCopyTypeActivationContext(StorageProvider source, StorageProvider target)
			: base(target)
		{
			mSource = source;
		}

		#endregion

		#region properties

        internal IStorageProvider Source
        {
            get { return mSource; }
            set { mSource = value; }
        }

		/// <summary>
		/// Reports Copy instead of the base Load value.
		/// </summary>
		public override UInt16 Type
		{
			get { return (UInt16)StorageProviderActivationContextType.Copy; }
		}

		#endregion
	}
}
