using System;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	/// <summary>
	/// Static wrappers over native RealDWG calls; each returns whatever the native side reports.
	/// </summary>
	public class FIDwgUtil
	{
		public unsafe static void DeactivateCurrentDatabase()
		{
			Module1.vf(0L);
		}

		public unsafe static void SetDimensionStyleLinearScale(char* styleTypeName, double dimlfac)
		{
			Module1.vq(styleTypeName, dimlfac);
		}

		public static void SetDimensionUnitByLinearScale(double dimlfac)
		{
			Module1.vy(dimlfac);
		}

		public static int GetStylePrecision(bool bAngular)
		{
			return Module1.vn(bAngular);
		}

		/// <summary>
		/// The unmanaged copy of the file name is passed as a wide-char pointer and is not freed
		/// here, so each call leaves one allocation behind.
		/// </summary>
		public unsafe static bool LoadDimensionFormatting(string dimensionStyleFileName)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(dimensionStyleFileName);
			return Module1.ux((char*)intPtr.ToPointer());
		}

		public static int GetCurrentDwgVersion()
		{
			return (int)Module1.uv();
		}

		public static int GetCurrentMaintenanceVersion()
		{
			return (int)Module1.vs();
		}

		public static int GetCurrentVersionNumber()
		{
			return Module1.uw();
		}

		/// <summary>
		/// The drawing version a file was saved with, the modeller's file format version inside it
		/// and the id of the document it holds.
		/// </summary>
		public static void GetFileVersion(string fileName, ref int fileVersion, ref int fileMaintenanceVersion, ref int formatVersion, ref int formatMaintenanceVersion, ref Guid fileGuid)
		{
			Module1.GetFileVersion(fileName, ref fileVersion, ref fileMaintenanceVersion, ref formatVersion, ref formatMaintenanceVersion, ref fileGuid);
		}

		/// <summary>
		/// The file format version of the open document with that id.
		/// </summary>
		public static void GetCurrentDocumentVersion(ref int docVersion, ref int docMaintenanceVersion, Guid fileGuid)
		{
			Module1.GetCurrentDocumentVersion(ref docVersion, ref docMaintenanceVersion, fileGuid);
		}

		/// <summary>
		/// Both native calls are made in this order; DisableUndoRecording pairs with it using its
		/// own two calls.
		/// </summary>
		public static void EnableUndoRecording()
		{
			Module1.vm();
			Module1.vj();
		}

		public static void DisableUndoRecording()
		{
			Module1.vi();
			Module1.vb();
		}

		public static bool Redo()
		{
			return Module1.vh();
		}

		public static bool Undo()
		{
			return Module1.vx();
		}

		public static void InitializeRealDWG()
		{
			Module1.uy();
		}

		/// <summary>
		/// Same unmanaged string handling as LoadDimensionFormatting: the copy is not freed after
		/// the call.
		/// </summary>
		public unsafe static bool IsLockedByOtherApps(string fileName)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(fileName);
			return Module1.un((char*)intPtr.ToPointer());
		}

		public static void AssertDia()
		{
			Module1.vl();
		}

		/// <summary>Erases the dimension with the handle from the drawing database (native): whether it did.</summary>
		public static bool RemoveDimension(ulong dimensionHandle)
		{
			return Module1.RemoveDimension(dimensionHandle);
		}

		/// <summary>Erases the block reference with the handle from the drawing database (native;
		/// the flag is passed on as given).</summary>
		public static void DeleteBlockReference(ulong handle, bool bFlag)
		{
			Module1.DeleteBlockReference(handle, bFlag);
		}

		/// <summary>Makes a block of the name in the drawing database (native); blockHandle gets its handle.</summary>
		public static void CreateDwgBlock(ref ulong blockHandle, string name)
		{
			Module1.CreateDwgBlock(ref blockHandle, name);
		}

		/// <summary>Inserts a reference to the block (native); blockReferenceHandle gets its handle.</summary>
		public static void CreateDwgBlockReference(ulong blockHandle, ref ulong blockReferenceHandle)
		{
			Module1.CreateDwgBlockReference(blockHandle, ref blockReferenceHandle);
		}

		/// <summary>Shows or hides the drawing object with the handle (native).</summary>
		public static void SetVisibility(ulong handle, bool visible)
		{
			Module1.SetVisibility(handle, visible);
		}

		/// <summary>Erases the solid with the handle from the drawing database (native).</summary>
		public static void DeleteBody(ulong solidHandle)
		{
			Module1.DeleteBody(solidHandle);
		}

		/// <summary>
		/// The preview image stored in the drawing file (a bitmap handle from the native half), or null.
		/// </summary>
		public static System.Drawing.Bitmap GetThumbnail(string fileName)
		{
			IntPtr hBitmap = Module1.GetThumbnail(fileName);
			return hBitmap == IntPtr.Zero ? null : System.Drawing.Image.FromHbitmap(hBitmap);
		}

		public FIDwgUtil()
		{
		}
	}
}
