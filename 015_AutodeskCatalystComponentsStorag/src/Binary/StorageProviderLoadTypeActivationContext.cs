/*
 * Activation context passed to object creation while reading from a StorageProvider. It carries
 * that provider and reports the Load context type.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
	public class StorageProviderLoadTypeActivationContext : IStorageObjectActivationContext
	{
        #region locals

		private StorageProvider mStorageProvider;

		#endregion

		#region constructors

		public StorageProviderLoadTypeActivationContext(StorageProvider provider)
		{
			mStorageProvider = provider;
		}

		#endregion

		#region properties

		/// <summary>
		/// Virtual so that the copy context can report Copy instead.
		/// </summary>
		public virtual ushort Type
		{
			get { return (ushort)StorageProviderActivationContextType.Load; }
		}

		public virtual IStorageProvider StorageProvider
		{
			get { return mStorageProvider; }
		}

		#endregion		
	}
}
