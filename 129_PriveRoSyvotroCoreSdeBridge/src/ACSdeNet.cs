/*
 * Bridges a native spatial data engine, held as a raw pointer, to managed callers. Layer previews
 * move between the engine's layers and query objects, with native bitmaps converted to or from
 * System.Drawing bitmaps through SystemNet. A layer's drawing styles are copied into a managed
 * list, native object type codes are mapped to map drawing types, and selected object ids are
 * grouped by map index. Four events report which layers changed, and the engine pointer is
 * released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using PriveRo.Syvotro.Common;
using Gdiplus;
using PriveRo.Syvotro.Core.GISCore;
using PriveRo.Syvotro.Core.Sde;
using PriveRo.Syvotro.Common.Localization;


namespace PriveRo.Syvotro.Core.SdeBridge
{
	public partial class ACSdeNet : PlatformComponent, IDisposable
	{
		/// <summary>
		/// Native engine that every layer lookup goes through; owned by this object, released in
		/// Dispose and null afterwards.
		/// </summary>
		private unsafe ACSde* sde;

		private bool disposed;

		/// <summary>
		/// Raised by OnLayersSpatialDataChanged with the ids of the affected layers; the other
		/// three events follow the same pattern through their own On methods.
		/// </summary>
		public event LayersChangedEventHandler LayersSpatialDataChanged;
		public event LayersChangedEventHandler LayersChangesSaved;
		public event LayersChangedEventHandler LayersChangesCancelled;
		public event LayersChangedEventHandler LayersDeleted;

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Reads the input layer's preview into the query. The native bitmap from GetPreview(0) is
		/// converted first and then deleted, so only the managed bitmap reaches the query. A
		/// missing layer or layer info leaves the query unchanged and sets no attribute.
		/// </summary>
		private unsafe void GetLayerPreview(QueryNet query)
		{
			ACLayer* layer = null;
			Gdiplus.Bitmap* preview = null;
			System.Drawing.Bitmap bitmap = null;

			int layerId = query.GetInputLayerID();
			layer = this.sde->GetLayer(layerId);

			if (layer != null && layer->GetInfo() != null)
			{
				preview = layer->GetInfo()->GetPreview(0);
				System.IntPtr previewHandle = new System.IntPtr(preview);
				bitmap = SystemNet.ConvertBitmapToManaged(previewHandle);

				preview->Delete();

				query.SetLayerPreview(bitmap);

				query.GetQuery()->SetAttribute(16056320, 0L, 0u);
			}

		}

		/// <summary>
		/// Writes a preview into the input layer: the query's managed bitmap converted to a native
		/// one here when present, otherwise the native bitmap pointer stored in the query
		/// attribute, used as is.
		/// </summary>
		private unsafe void SetLayerPreview(QueryNet query)
		{
			Gdiplus.Bitmap* preview = null;
			ACLayer* layer = null;
			System.Drawing.Bitmap bitmap = null;

			int layerId = query.GetInputLayerID();
			layer = this.sde->GetLayer(layerId);
			preview = null;

			bitmap = query.GetLayerPreview();

			if (bitmap == null)
			{
				preview = (Gdiplus.Bitmap*)query.GetQuery()->GetAttributeValue(-67104764, 0);
			}
			else
			{
				System.IntPtr unmanagedBitmap = SystemNet.ConvertBitmapToUnmanaged(bitmap);
				preview = (Gdiplus.Bitmap*)unmanagedBitmap.ToPointer();
			}

			if (layer != null && layer->GetInfo() != null)
			{
				if (preview != null)
				{
					// SetPreview runs only if PreparePreview succeeds, and only when both succeed
					// are the info marked modified and the query attribute set.
					if (layer->GetInfo()->PreparePreview(1) && layer->GetInfo()->SetPreview(preview))
					{
						layer->SetInfoModified();
						query.GetQuery()->SetAttribute(15990784, 0L, 0u);
					}
				}
			}

			// Only a native bitmap made from the managed one above is released; a pointer taken
			// from the query attribute is not freed here. This runs even when the layer was not
			// found.
			if (bitmap != null)
			{
				System.IntPtr unmanagedBitmap = new System.IntPtr(preview);
				SystemNet.ReleaseUnmanagedBitmap(unmanagedBitmap);
			}
		}

		/// <summary>
		/// Appends to objectsForDraw.Styles without clearing it; a null objectsForDraw does
		/// nothing.
		/// </summary>
		private unsafe void FillStyles(ACLayer* layer, LayerObjectsForDrawNet objectsForDraw, DrawParameters parameters)
		{
			if (objectsForDraw != null)
			{
				// Layers with this class code are read as grid layers with one style per level;
				// others take every entry of their style list, and a null list adds nothing.
				if ((int)layer->GetClass() == 537133056)
				{
					for (int i = 0; i < layer->GetLevelNum(); i++)
					{
						objectsForDraw.Styles.Add(BaseStyleNet.GetBaseStyleNet(((ACGridLayer*)layer)->GetStyle(i)));
					}
				}
				else
				{
					ACStyleList* styles = layer->GetStyles();
					if (styles != null)
					{
						for (int i = 0; i < styles->GetCount(); i++)
						{
							objectsForDraw.Styles.Add(BaseStyleNet.GetBaseStyleNet(styles->GetStyle(i)));
						}
					}
				}


			}
		}


		public static MapObjectsForDrawNet.MapObjectType GetMapObjectType(SystemNet.ObjectsNetEnum type, bool for3D)
		{
			return ACSdeNet.GetMapObjectType((int)type, for3D);
		}

		/// <summary>
		/// Codes not listed give Undefinied. In 3D mode the delegating group falls back to its 2D
		/// type, so 65538 gives Point and 65555 gives Region. Codes 262401, 262659, 263169 and
		/// 263170 give RegularNet only in 2D and 524800 only in 3D; each gives Undefinied in the
		/// other mode.
		/// </summary>
		private static MapObjectsForDrawNet.MapObjectType GetMapObjectType(int type, bool for3D)
		{
			MapObjectsForDrawNet.MapObjectType result = MapObjectsForDrawNet.MapObjectType.Undefinied;
			if (for3D)
			{
				switch (type)
				{
				case 65537:
				case 65539:
				case 65540:
				case 69632:
				case 69633:
				case 73728:
					result = MapObjectsForDrawNet.MapObjectType.Point3D;
					break;
				case 65553:
				case 65569:
					result = MapObjectsForDrawNet.MapObjectType.MultiPoint3D;
					break;
				case 65554:
					result = MapObjectsForDrawNet.MapObjectType.Line3D;
					break;
				case 65586:
				case 65602:
					result = MapObjectsForDrawNet.MapObjectType.PolyLine3D;
					break;
				case 65538:
				case 65555:
				case 65570:
				case 65571:
				case 65585:
				case 65618:
					// The recursive call passes false, so it ends after one level.
					result = ACSdeNet.GetMapObjectType(type, false);
					break;
				case 131585:
				case 132097:
					result = MapObjectsForDrawNet.MapObjectType.Cover;
					break;
				case 131587:
					result = MapObjectsForDrawNet.MapObjectType.Net3D;
					break;
				case 135683:
					result = MapObjectsForDrawNet.MapObjectType.Node3DSet;
					break;
				case 524800:
					result = MapObjectsForDrawNet.MapObjectType.RegularNet;
					break;
				case 16777216:
					result = MapObjectsForDrawNet.MapObjectType.TIN;
					break;
				case 33554432:
					result = MapObjectsForDrawNet.MapObjectType.Shell;
					break;
				case 67108864:
					result = MapObjectsForDrawNet.MapObjectType.Graph3D;
					break;
				case 1073741824:
				case 1073742081:
				case 1073742339:
				case 1073742849:
				case 1073742850:
					result = MapObjectsForDrawNet.MapObjectType.UCSO;
					break;
				}
			}
			else
			{
				switch (type)
				{
				case 65537:
				case 65538:
				case 65539:
				case 65540:
				case 69632:
				case 69633:
				case 73728:
					result = MapObjectsForDrawNet.MapObjectType.Point;
					break;
				case 65553:
				case 65569:
				case 65585:
					result = MapObjectsForDrawNet.MapObjectType.MultiPoint;
					break;
				case 65554:
				case 65618:
					result = MapObjectsForDrawNet.MapObjectType.Line;
					break;
				case 65555:
				case 65571:
					result = MapObjectsForDrawNet.MapObjectType.Region;
					break;
				case 65570:
				case 65586:
				case 65602:
					result = MapObjectsForDrawNet.MapObjectType.PolyLine;
					break;
				case 131585:
				case 132097:
					result = MapObjectsForDrawNet.MapObjectType.Cover;
					break;
				case 131587:
					result = MapObjectsForDrawNet.MapObjectType.Net;
					break;
				case 135683:
					result = MapObjectsForDrawNet.MapObjectType.NodeSet;
					break;
				case 262401:
				case 262659:
				case 263169:
				case 263170:
					result = MapObjectsForDrawNet.MapObjectType.RegularNet;
					break;
				case 16777216:
					result = MapObjectsForDrawNet.MapObjectType.TIN;
					break;
				case 33554432:
					result = MapObjectsForDrawNet.MapObjectType.Shell;
					break;
				case 67108864:
					result = MapObjectsForDrawNet.MapObjectType.Graph3D;
					break;
				case 1073741824:
				case 1073742081:
				case 1073742339:
				case 1073742849:
				case 1073742850:
					result = MapObjectsForDrawNet.MapObjectType.UCSO;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Ids whose MapID is below zero or not below countMaps are dropped: for countMaps 2 and
		/// MapIDs 0, 1, 1, 3 the result is [[first], [second, third]]. A null selection gives null;
		/// an empty one gives countMaps empty lists.
		/// </summary>
		private static List<List<ATIDNet>> GroupObjectsIdsByMapDirectories(int countMaps, List<ATIDNet> selectedObjects)
		{
			ATIDNet atidnet = null;
			List<List<ATIDNet>> result = null;
			atidnet = null;
			result = null;
			if (selectedObjects != null)
			{
				result = new List<List<ATIDNet>>();
				for (int i = 0; i < countMaps; i++)
				{
					result.Add(new List<ATIDNet>());
				}
				for (int i = 0; i < selectedObjects.Count; i++)
				{
					atidnet = selectedObjects[i];
					if (atidnet.MapID >= 0 && atidnet.MapID < countMaps)
					{
						result[atidnet.MapID].Add(atidnet);
					}
				}

			}
			return result;
		}

		/// <summary>
		/// The stored 64-bit value is reinterpreted as unsigned, so -1 becomes ulong.MaxValue; a
		/// query without the attribute gives 0.
		/// </summary>
		private unsafe ulong GetBlockingCode(QueryNet query)
		{
			ulong result;
			if (query.GetQuery()->HasAttribute(3604488))
			{
				result = (ulong)(*(long*)query.GetQuery()->GetAttributeValue(3604488, 0));
			}
			else
			{
				result = 0uL;
			}
			return result;
		}

		/// <summary>
		/// Does nothing without subscribers; the args keep the array passed in, not a copy.
		/// </summary>
		protected virtual void OnLayersSpatialDataChanged(int[] layers)
		{
			if (this.LayersSpatialDataChanged != null)
			{
				this.LayersSpatialDataChanged(this, new LayersChangedEventArgs(layers));
			}
		}
		protected virtual void OnLayersChangesSaved(int[] layers)
		{
			if (this.LayersChangesSaved != null)
			{
				this.LayersChangesSaved(this, new LayersChangedEventArgs(layers));
			}
		}
		protected virtual void OnLayersChangesCancelled(int[] layers)
		{
			if (this.LayersChangesCancelled != null)
			{
				this.LayersChangesCancelled(this, new LayersChangedEventArgs(layers));
			}
		}
		protected virtual void OnLayersDeleted(int[] layers)
		{
			if (this.LayersDeleted != null)
			{
				this.LayersDeleted(this, new LayersChangedEventArgs(layers));
			}
		}

		/// <summary>
		/// Starts with no engine; Clear and both preview methods dereference sde and need it set.
		/// </summary>
		public unsafe ACSdeNet()
		{
			this.sde = null;
			this.disposed = false;
		}

		/// <summary>
		/// Releases the native engine once; the flag makes a second call do nothing.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (this.sde != null)
				{
					Module1.ReleaseAcSde(this.sde, 1u);
				}
				this.sde = null;
				this.disposed = true;
			}
		}

		public virtual unsafe void Clear()
		{
			this.sde->Clear();
		}

		/// <summary>
		/// The first object's native category cast through int to the managed enum; IntPtr.Zero
		/// gives NullObject without touching memory.
		/// </summary>
		public static unsafe SystemNet.ObjectsNetEnum FirstObjectType(IntPtr collection)
		{
			SystemNet.ObjectsNetEnum result;
			if (collection != IntPtr.Zero)
			{
				result = (SystemNet.ObjectsNetEnum)((int)((ACObjectCollection*)collection.ToPointer())->GetFirstObjectCategory());
			}
			else
			{
				result = SystemNet.ObjectsNetEnum.NullObject;
			}
			return result;
		}

		/// <summary>
		/// The layer's native class code, the one FillStyles tests, as SpatialDataEnum; IntPtr.Zero
		/// gives SDNull.
		/// </summary>
		public static unsafe SystemNet.SpatialDataEnum LayerType(IntPtr layer)
		{
			SystemNet.SpatialDataEnum result;
			if (layer != IntPtr.Zero)
			{
				result = (SystemNet.SpatialDataEnum)((int)((ACLayer*)layer.ToPointer())->GetClass());
			}
			else
			{
				result = SystemNet.SpatialDataEnum.SDNull;
			}
			return result;
		}

	}
}
