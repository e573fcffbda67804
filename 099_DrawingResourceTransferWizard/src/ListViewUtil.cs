/*
 * Draws 8x8 up and down arrow bitmaps, puts them in an image list for a ListView's header, and
 * then rewrites every column's format with SendMessage so only the sorted column shows an arrow.
 * The image list lives in a field, so CreateHeaderSortImageList or SetHeaderImageList must run
 * before UpdateHeader. LVCOLUMN mirrors the native column structure passed to LVM_SETCOLUMN.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	public class ListViewUtil
	{

		public const int LVM_GETHEADER = 4127;
		public const int HDM_SETIMAGELIST = 4616;
		public const int LVM_SETCOLUMN = 4122;
		public const int LVCF_FMT = 1;
		public const int LVCF_IMAGE = 16;
		public const int LVCFMT_IMAGE = 2048;

		private const int HDI_FORMAT = 4;
		private const int HDI_IMAGE = 32;
		private const int HDF_LEFT = 0;
		private const int HDF_RIGHT = 1;
		private const int HDF_CENTER = 2;
		private const int HDF_STRING = 16384;
		private const int HDF_BITMAP_ON_RIGHT = 4096;
		private const int HDF_IMAGE = 2048;
		private const int HDF_SORTUP = 1024;
		private const int HDF_SORTDOWN = 512;

		/// <summary>
		/// Shared by the setup methods and UpdateHeader, which reads its handle on every call.
		/// </summary>
		private System.Windows.Forms.ImageList ImgList;

		public enum ArrowType
		{
			Ascending,
			Descending
		}

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
		public static extern nint SendMessage(
	nint hWnd, int Msg, int wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("User32", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern nint SendMessage(
	nint hWnd, int msg, int wParam, ref LVCOLUMN lParam);

		public void SetHeaderImageList(ImageList IList)
		{
			ImgList = IList;
		}

		public void CreateHeaderSortImageList(ListView list)
		{
			nint hdrHwnd;
			nint lvHwnd, IntPtrRes;

			// Magenta is the transparent colour and matches the fill drawn by GetArrowBitmap, so
			// only the arrow lines show.
			ImgList = new System.Windows.Forms.ImageList();
			ImgList.ImageSize = new System.Drawing.Size(8, 8);
			ImgList.TransparentColor = System.Drawing.Color.Magenta;
			// The order of adding fixes the indices UpdateHeader picks: the ascending arrow is at
			// 0 and the descending arrow is at 1.
			ImgList.Images.Add((Image)GetArrowBitmap(ArrowType.Ascending));
			ImgList.Images.Add((Image)GetArrowBitmap(ArrowType.Descending));

			lvHwnd = SendMessage(list.Handle, LVM_GETHEADER, 0, 0);
			hdrHwnd = SendMessage(lvHwnd, LVM_GETHEADER, 0, 0);
			IntPtrRes = SendMessage(hdrHwnd, HDM_SETIMAGELIST, 0, ImgList.Handle.ToInt32());
		}

		public Bitmap GetArrowBitmap(ArrowType type)
		{
			Bitmap bitmap = new(8, 8);
			Graphics g = System.Drawing.Graphics.FromImage(bitmap);
			Pen white = System.Drawing.SystemPens.ControlLightLight;
			Pen dark = System.Drawing.SystemPens.ControlDark;

			// The whole surface is filled with magenta first, and the image list treats that
			// colour as transparent.
			g.FillRectangle(System.Drawing.Brushes.Magenta, 0, 0, 8, 8);

			// Light and dark system pens give a bevelled look, and any value other than Ascending
			// draws the descending shape.
			if(type == ArrowType.Ascending)
			{
				// draw ascending arrow
				g.DrawLine(white, 0, 7, 7, 7);
				g.DrawLine(white, 7, 7, 4, 0);
				g.DrawLine(dark, 3, 0, 0, 7);
			}
			else
			{
				// draw descending arrow
				g.DrawLine(white, 4, 7, 7, 0);
				g.DrawLine(dark, 3, 7, 0, 0);
				g.DrawLine(dark, 0, 0, 7, 0);
			}
			g.Dispose();

			return bitmap;
		}

		public bool UpdateHeader(ListView ListView1, int SortedColIdx, System.Windows.Forms.SortOrder SortedOrder)
		{
			nint hdrHwnd;
			bool functionReturnValue = false;

			LVCOLUMN hdi = new LVCOLUMN();
			nint IntPtrRes;

			// An index outside the columns returns false and leaves the header untouched.
			if(SortedColIdx < 0 || SortedColIdx >= ListView1.Columns.Count)
			{
				functionReturnValue = false;
			}
			else
			{
				// get the handle of the header control
				hdrHwnd = SendMessage(ListView1.Handle, LVM_GETHEADER, 0, 0);

				// associate the header with the image list
				IntPtrRes = SendMessage(hdrHwnd, HDM_SETIMAGELIST, 0, ImgList.Handle.ToInt32());

				// The image list handle is read above, outside this try, so a failure there is not
				// caught here.
				try
				{
					for(int k = 0; k < ListView1.Columns.Count; k++)
					{
						// The mask marks only fmt and iImage as valid, so the control ignores the
						// text, width and order fields that are zeroed below.
						hdi.mask = LVCF_FMT | LVCF_IMAGE;
						var clm = ListView1.Columns[k];
						// 20480 is HDF_STRING | HDF_BITMAP_ON_RIGHT | HDF_LEFT (16384 + 4096 + 0),
						// 20482 adds HDF_CENTER, and 16385 is HDF_STRING | HDF_RIGHT, so only left
						// and centred columns put the image on the right.
						switch(clm.TextAlign)
						{
							case System.Windows.Forms.HorizontalAlignment.Left:
								hdi.fmt = 20480;
								break;
							case System.Windows.Forms.HorizontalAlignment.Center:
								hdi.fmt = 20482;
								break;
							default:
								hdi.fmt = 16385;
								break;
						}
						// With SortOrder.None no column gets the image flag.
						if(SortedOrder != System.Windows.Forms.SortOrder.None)
							hdi.fmt = hdi.fmt | LVCFMT_IMAGE;
						// SortOrder.Ascending (1) becomes image 0 and Descending (2) becomes image
						// 1, while the other columns get -1, meaning no image.
						if(k == SortedColIdx)
							// set the image
							hdi.iImage = checked((int)SortedOrder - 1);
						else
							hdi.iImage = -1;
						hdi.cchTextMax = 0;
						hdi.cx = 0;
						hdi.iOrder = 0;
						hdi.iSubItem = 0;
						hdi.pszText = (IntPtr)0;

						IntPtrRes = SendMessage(ListView1.Handle, LVM_SETCOLUMN, k, ref hdi);
					}
					// Reached only when every column update ran without an exception; otherwise a
					// message box shows and false is returned.
					functionReturnValue = true;
				}
				catch(Exception ex)
				{
					Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
				}
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Fields follow the native LVCOLUMN order up to iOrder, and the struct is passed by
		/// reference to SendMessage.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
		public struct LVCOLUMN
		{
			public int mask;
			public int fmt;
			public int cx;
			public IntPtr pszText;
			public int cchTextMax;
			public int iSubItem;
			public int iImage;
			public int iOrder;
		}
	}
}
