using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Drawing_Resource_Transfer_Wizard
{
	/// <summary>
	/// Deriving from AxHost gives access to its protected picture conversion helper; no control is
	/// created from it.
	/// </summary>
	public class ConvertImage : AxHost
	{
		public ConvertImage() :
			base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
		{
		}

		/// <summary>
		/// Converts an IPicture object into an Image
		/// </summary>
		/// <param name="Image">Image to be converted</param>
		/// <returns>Image</returns>
		public static Image IPictureToImage(stdole.IPictureDisp Image)
		{
			Image img;
			
			try
			{
				img = AxHost.GetPictureFromIPicture(Image);
			}
			catch (System.Exception)
			{
				// A picture that cannot be converted yields null, so callers must check the
				// result.
				img = null;
			}
			return img;
		}

	}

}
