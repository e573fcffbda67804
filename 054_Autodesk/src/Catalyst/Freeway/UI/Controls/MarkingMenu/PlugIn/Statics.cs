/*
 * Maps the image keys used by the marking menu to bitmaps held in static fields, all loaded from
 * FreewayResource when the class is first used. GetImage is a string switch over those fields, and
 * any unknown key returns a new 1x1 bitmap instead of null. The MM keys come as number plus d, o
 * or r triples with some region variants. The command icon keys come in o and r pairs, and both
 * fields of a pair read the same resource property.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.MarkingMenu.Plugin
{
	/// <summary>
	/// Class defines some basic constants that can be used throughout the Plug-In
	/// </summary>
	abstract class Statics
	{
		/// <summary>
		/// GetImage Internal Function 
		/// </summary>
		/// <param name="imageName">STRING: Name of the image</param>
		/// 
		/// <returns>
		/// Returns the image based on the input name.
		/// </returns>
		internal static Bitmap GetImage(string imageName)
		{
			// A C# string switch compares exactly and case-sensitively, so "MM1d" or "iundoo"
			// falls to the default. A null key also reaches the default rather than throwing.
			switch (imageName)
			{
				// Known keys return the shared static Bitmap itself, so a caller that disposes or
				// draws on it changes what every later GetImage call returns.
				case "mm1d":
					return MM1d;
				case "mm1o":
					return MM1o;
				case "mm1r":
					return MM1r;
				case "mm2d":
					return MM2d;
				case "mm2o":
					return MM2o;
				case "mm2r":
					return MM2r;
				// Region images have their own keys beside the triples: horizontal and vertical
				// variants for 2, one each for 4 and 8, plus smm73regions further down.
				case "mm2regionshor":
					return MM2regionsHor;
				case "mm2regionsver":
					return MM2regionsVer;
				case "mm3d":
					return MM3d;
				case "mm3o":
					return MM3o;
				case "mm3r":
					return MM3r;
				case "mm4d":
					return MM4d;
				case "mm4o":
					return MM4o;
				case "mm4r":
					return MM4r;
				// The key mm4regions is served by the field MM4rerions, which holds
				// IconMM4regions.
				case "mm4regions":
					return MM4rerions;
				case "mm5d":
					return MM5d;
				case "mm5o":
					return MM5o;
				case "mm5r":
					return MM5r;
				case "mm6d":
					return MM6d;
				case "mm6o":
					return MM6o;
				case "mm6r":
					return MM6r;
				// The mm711, mm712 and mm713 keys are whole cases of their own, so mm711d never
				// resolves to the mm7d image.
				case "mm711d":
					return MM711d;
				case "mm711o":
					return MM711o;
				case "mm711r":
					return MM711r;
				case "mm712d":
					return MM712d;
				case "mm712o":
					return MM712o;
				case "mm712r":
					return MM712r;
				case "mm713d":
					return MM713d;
				case "mm713o":
					return MM713o;
				case "mm713r":
					return MM713r;
				case "mm7d":
					return MM7d;
				case "mm7o":
					return MM7o;
				case "mm7r":
					return MM7r;
				case "mm8d":
					return MM8d;
				case "mm8o":
					return MM8o;
				case "mm8r":
					return MM8r;
				case "mm8regions":
					return MM8regions;
				// From here the keys start with a lowercase i and map to command icons. The o and
				// r keys of a pair return two fields read from one resource property, so both give
				// the same image content.
				case "iPressPullo":
					return IPressPullo;
				case "iPressPullr":
					return IPressPullr;
				case "iHoleo":
					return IHoleo;
				case "iHoler":
					return IHoler;
				case "iUndoo":
					return IUndoo;
				case "iUndor":
					return IUndor;
				case "iRepeatLasto":
					return IRepeatLasto;
				case "iRepeatLastr":
					return IRepeatLastr;
				case "iDeleteo":
					return IDeleteo;
				case "iDeleter":
					return IDeleter;
				case "iSelecto":
					return ISelecto;
				case "iSelectr":
					return ISelectr;
				case "iMoveo":
					return IMoveo;
				case "iMover":
					return IMover;
				case "iCMo":
					return ICMo;
				case "iCMr":
					return ICMr;
				case "iOKo":
					return IOKo;
				case "iOKr":
					return IOKr;
				case "iCancelo":
					return ICancelo;
				case "iCancelr":
					return ICancelr;
				// smm73regions sits among the command keys but returns a region image field.
				case "smm73regions":
					return SMM73regions;
				// For the view icons the r key comes before the o key; case order has no effect in
				// a switch.
				case "iDelViewr":
					return IDelViewr;
				case "iDelViewo":
					return IDelViewo;
				case "iInsViewr":
					return IInsViewr;
				case "iInsViewo":
					return IInsViewo;
				// A new Bitmap is created on every miss and never cached, so each unknown lookup
				// allocates an image that is not shared with other callers.
				default:
					return new Bitmap(1, 1);
			}
		}

		/// <summary>
		/// Image setters from the ressources file
		/// </summary>
		internal static Bitmap MM1d = Freeway.Properties.FreewayResource.IconMM1d;
		/// <summary>
		/// The type initializer sets these fields once, in textual order. If any resource load
		/// throws, the first use of Statics fails with a TypeInitializationException.
		/// </summary>
		internal static Bitmap MM1o = Freeway.Properties.FreewayResource.IconMM1o;
		internal static Bitmap MM1r = Freeway.Properties.FreewayResource.IconMM1r;
		internal static Bitmap MM2d = Freeway.Properties.FreewayResource.IconMM2d;
		internal static Bitmap MM2o = Freeway.Properties.FreewayResource.IconMM2o;
		internal static Bitmap MM2r = Freeway.Properties.FreewayResource.IconMM2r;
		internal static Bitmap MM2regionsHor = Freeway.Properties.FreewayResource.IconMM2regionshor;
		internal static Bitmap MM2regionsVer = Freeway.Properties.FreewayResource.IconMM2regionsver;
		internal static Bitmap MM3d = Freeway.Properties.FreewayResource.IconMM3d;
		internal static Bitmap MM3o = Freeway.Properties.FreewayResource.IconMM3o;
		internal static Bitmap MM3r = Freeway.Properties.FreewayResource.IconMM3r;
		internal static Bitmap MM4d = Freeway.Properties.FreewayResource.IconMM4d;
		internal static Bitmap MM4o = Freeway.Properties.FreewayResource.IconMM4o;
		internal static Bitmap MM4r = Freeway.Properties.FreewayResource.IconMM4r;
		internal static Bitmap MM4rerions = Freeway.Properties.FreewayResource.IconMM4regions;
		internal static Bitmap MM5d = Freeway.Properties.FreewayResource.IconMM5d;
		internal static Bitmap MM5o = Freeway.Properties.FreewayResource.IconMM5o;
		internal static Bitmap MM5r = Freeway.Properties.FreewayResource.IconMM5r;
		internal static Bitmap MM6d = Freeway.Properties.FreewayResource.IconMM6d;
		internal static Bitmap MM6o = Freeway.Properties.FreewayResource.IconMM6o;
		internal static Bitmap MM6r = Freeway.Properties.FreewayResource.IconMM6r;
		internal static Bitmap MM711d = Freeway.Properties.FreewayResource.IconMM711d;
		internal static Bitmap MM711o = Freeway.Properties.FreewayResource.IconMM711o;
		internal static Bitmap MM711r = Freeway.Properties.FreewayResource.IconMM711r;
		internal static Bitmap MM712d = Freeway.Properties.FreewayResource.IconMM712d;
		internal static Bitmap MM712o = Freeway.Properties.FreewayResource.IconMM712o;
		internal static Bitmap MM712r = Freeway.Properties.FreewayResource.IconMM712r;
		internal static Bitmap MM713d = Freeway.Properties.FreewayResource.IconMM713d;
		internal static Bitmap MM713o = Freeway.Properties.FreewayResource.IconMM713o;
		internal static Bitmap MM713r = Freeway.Properties.FreewayResource.IconMM713r;
		internal static Bitmap MM7d = Freeway.Properties.FreewayResource.IconMM7d;
		internal static Bitmap MM7o = Freeway.Properties.FreewayResource.IconMM7o;
		internal static Bitmap MM7r = Freeway.Properties.FreewayResource.IconMM7r;
		internal static Bitmap MM8d = Freeway.Properties.FreewayResource.IconMM8d;
		internal static Bitmap MM8o = Freeway.Properties.FreewayResource.IconMM8o;
		internal static Bitmap MM8r = Freeway.Properties.FreewayResource.IconMM8r;
		internal static Bitmap MM8regions = Freeway.Properties.FreewayResource.IconMM8regions;
		/// <summary>
		/// Each command icon pair reads the same resource property twice, once for the o field and
		/// once for the r field.
		/// </summary>
		internal static Bitmap IPressPullo = Freeway.Properties.FreewayResource.IconMMPressPull;
		internal static Bitmap IPressPullr = Freeway.Properties.FreewayResource.IconMMPressPull;
		internal static Bitmap IHoleo = Freeway.Properties.FreewayResource.IconMMHole;
		internal static Bitmap IHoler = Freeway.Properties.FreewayResource.IconMMHole;
		internal static Bitmap IUndoo = Freeway.Properties.FreewayResource.IconMMUndo;
		internal static Bitmap IUndor = Freeway.Properties.FreewayResource.IconMMUndo;
		internal static Bitmap IRepeatLasto = Freeway.Properties.FreewayResource.IconMMRepeatLastCmd;
		internal static Bitmap IRepeatLastr = Freeway.Properties.FreewayResource.IconMMRepeatLastCmd;
		internal static Bitmap IDeleteo = Freeway.Properties.FreewayResource.IconMMDelete;
		internal static Bitmap IDeleter = Freeway.Properties.FreewayResource.IconMMDelete;
		internal static Bitmap ISelecto = Freeway.Properties.FreewayResource.IconMMSelect;
		internal static Bitmap ISelectr = Freeway.Properties.FreewayResource.IconMMSelect;
		internal static Bitmap IMoveo = Freeway.Properties.FreewayResource.IconMMMove;
		internal static Bitmap IMover = Freeway.Properties.FreewayResource.IconMMMove;
		internal static Bitmap ICancelo = Freeway.Properties.FreewayResource.IconMMCancel;
		internal static Bitmap ICancelr = Freeway.Properties.FreewayResource.IconMMCancel;
		internal static Bitmap IOKo = Freeway.Properties.FreewayResource.IconMMOK;
		internal static Bitmap IOKr = Freeway.Properties.FreewayResource.IconMMOK;
		internal static Bitmap ICMo = Freeway.Properties.FreewayResource.IconMMCtxMenu;
		internal static Bitmap ICMr = Freeway.Properties.FreewayResource.IconMMCtxMenu;
		/// <summary>
		/// Here the r field precedes the o field, the reverse of the pairs above; both read
		/// IconDeleteView32, as the insert pair below both read IconInsertView32.
		/// </summary>
		internal static Bitmap IDelViewr = Freeway.Properties.FreewayResource.IconDeleteView32;
		internal static Bitmap IDelViewo = Freeway.Properties.FreewayResource.IconDeleteView32;
		internal static Bitmap IInsViewr = Freeway.Properties.FreewayResource.IconInsertView32;
		internal static Bitmap IInsViewo = Freeway.Properties.FreewayResource.IconInsertView32;
		/// <summary>
		/// Reached only through the smm73regions key.
		/// </summary>
		internal static Bitmap SMM73regions = Freeway.Properties.FreewayResource.IconMMsmm73regions;
	}
}
