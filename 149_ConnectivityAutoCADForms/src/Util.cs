using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Connectivity.AutoCAD.Forms
{		
	internal class Util
	{
		/// <summary>
		/// Recursively force all child controls of a parent to have the System
		/// flat style, overriding the FlatStyle.Popup style in the original 
		/// designed user controls.
		/// </summary>
		/// <param name="parent">parent control for which to set properties</param>
		public static void SetFlatStyleSystem(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				ButtonBase b = c as ButtonBase;
				GroupBox g = c as GroupBox;
				Label l = c as Label;
				
				if(b != null)
				{
					b.FlatStyle = FlatStyle.System;
				}
				else if(g != null)
				{
					g.FlatStyle = FlatStyle.System;
				}
				else if(l != null)
				{
					l.FlatStyle = FlatStyle.System;
				}

				// Recurses into every child, whether or not its style was changed.
				SetFlatStyleSystem(c);
			}
		}

		private const int _MCW_EM = 0x0008001f;	// Error masks
		private const int _EM_INVALID = 0x00000010;	// Invalid data

		[DllImport("msvcrt.dll")]
		private static extern int _controlfp( int IN_New, int IN_Mask );
		/// <summary>
		/// Only the invalid-operation bit changes. _EM_INVALID is the mask and _MCW_EM includes
		/// that bit, so it becomes set (masked). The other exception masks stay as they were.
		/// </summary>
		public static void FixFPU()
		{
			Util._controlfp( _MCW_EM, _EM_INVALID );
		}

		
	}
} // namespace 
