/*
 * Reads and writes the plot settings of drawing files through a DwgDatabase wrapper, translating
 * between the application's Page/PageSetup model and DwgPlotSettings. GetLayouts opens a drawing,
 * copies every layout's plot settings, closes the database, and then builds one Page per layout
 * with device, orientation, paper size, color mode and scale. ApplyPlotSettings goes the other
 * way: it turns a Page's scale, size, watermark and stamp into settings structs, writes them into
 * the drawing, then saves and closes it. Watermark and stamp font names are resolved to font file
 * names through a dictionary built lazily from the Windows font registry key.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
	internal class DwgPrintUtil
	{
		/// <summary>
		/// Orders layouts by ascending TabOrder; the subtraction yields the negative, zero or
		/// positive result IComparer expects.
		/// </summary>
		internal class LayoutComparer : IComparer<Layout>
		{
			public int Compare(Layout x, Layout y)
			{
				return x.TabOrder - y.TabOrder;
			}
		}

		public const string DEVICE_EXTENSION_PC3 = ".pc3";

		public const string STYLE_EXTENSION_CTB = ".ctb";

		public static List<string> ExtraDevices = null;

		public static List<string> PlotStyles = null;

		/// <summary>
		/// Maps lowercased font display names to font file names, filled by
		/// InitialSystemFontsDictionary on first read of SystemFontsDictionary.
		/// </summary>
		private static Dictionary<string, string> m_systemFontsDic = new Dictionary<string, string>();

		/// <summary>
		/// Two paper sizes match when both dimensions differ by less than 5.0, either as given or
		/// with one size turned; e.g. 850x1100 matches 1102x848 through the rotated test.
		/// </summary>
		private static MatchPaperSize m_IsMatchPaperSizePc3 = (PaperSize sizeA, PaperSize sizeB) =>
		{
			bool sameOrientation = Math.Abs(sizeA.Width - sizeB.Width) < 5.0 && Math.Abs(sizeA.Height - sizeB.Height) < 5.0;
			bool rotatedMatch = Math.Abs(sizeA.Height - sizeB.Width) < 5.0 && Math.Abs(sizeA.Width - sizeB.Height) < 5.0;
			bool result;
			if (!sameOrientation)
			{
				result = rotatedMatch;
			}
			else
			{
				result = true;
			}
			return result;
		};

		public static Dictionary<string, string> SystemFontsDictionary
		{
			get
			{
				Dictionary<string, string> result;
				// A non-empty map counts as loaded, so if the registry yields no values the key is
				// read again on every access.
				if (DwgPrintUtil.m_systemFontsDic.Count > 0)
				{
					result = DwgPrintUtil.m_systemFontsDic;
				}
				else
				{
					DwgPrintUtil.InitialSystemFontsDictionary();
					result = DwgPrintUtil.m_systemFontsDic;
				}
				return result;
			}
		}

		/// <summary>
		/// Each registry value name is a font display name and its data is the font file; the 9x
		/// platform (Win32Windows) uses the Windows key and every other platform the Windows NT
		/// key.
		/// </summary>
		private static void InitialSystemFontsDictionary()
		{
			string name = string.Empty;
			OperatingSystem osVersion = Environment.OSVersion;
			PlatformID platform = osVersion.Platform;
			if (platform == PlatformID.Win32Windows)
			{
				name = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Fonts";
			}
			else
			{
				name = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts";
			}
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(name);
			string[] valueNames = registryKey.GetValueNames();
			for (int i = 0; i < valueNames.Length; i++)
			{
				string keyName = valueNames[i];
				string fontName = keyName;
				string fontFile = (string)registryKey.GetValue(fontName);
				// Strips resolution and type suffixes, so "Arial Bold (TrueType)" becomes "arial
				// bold" after the lowercasing below; TrimEnd with an empty array trims whitespace.
				if (fontName.Contains(" (TrueType)"))
				{
					fontName = fontName.Replace(" (TrueType)", string.Empty);
				}
				if (fontName.Contains(" (All res)"))
				{
					fontName = fontName.Replace(" (All res)", string.Empty);
				}
				if (fontName.Contains(" (VGA res)"))
				{
					fontName = fontName.Replace(" (VGA res)", string.Empty);
				}
				fontName = fontName.TrimEnd(new char[0]).ToLower();
				// A combined entry such as "cambria & cambria math" also registers each trimmed
				// part as its own key, all pointing to the same file, besides the full combined
				// name below.
				if (fontName.Contains("&"))
				{
					string[] fontNameParts = fontName.Split(new char[]
					{
						'&'
					});
					for (int j = 0; j < fontNameParts.Length; j++)
					{
						string fontNamePart = fontNameParts[j];
						string trimmedFontNamePart = fontNamePart.TrimEnd(new char[0]).TrimStart(new char[0]);
						if (!DwgPrintUtil.m_systemFontsDic.ContainsKey(trimmedFontNamePart))
						{
							DwgPrintUtil.m_systemFontsDic.Add(trimmedFontNamePart, fontFile);
						}
					}
				}
				// On duplicate names the first registry value wins.
				if (!DwgPrintUtil.m_systemFontsDic.ContainsKey(fontName))
				{
					DwgPrintUtil.m_systemFontsDic.Add(fontName.ToLower(), fontFile);
				}
			}
		}

		/// <summary>
		/// Writes the page's settings into the drawing in place and returns a FileInfo for the same
		/// path; any exception, including an unknown font in the dictionary lookups, is swallowed
		/// and the page's original File is returned instead.
		/// </summary>
		public static FileInfo ApplyPlotSettings(Page setup)
		{
			FileInfo result;
			try
			{
				string fullName = setup.File.FullName;
				DwgDatabase dwgDatabase = new DwgDatabase(fullName);
				DwgPlotSettings setting = default(DwgPlotSettings);
				setting.name = setup.Sheet;
				// Type 0 is fit-to-page, matching case 0 in GetLayouts; every other scale is
				// written as type 1, which GetLayouts reads back as CUSTOM with stdScale as the
				// percentage.
				if (setup.Setup.Scale == PageSetup.SetupScale.FIT_TO_PAGE)
				{
					setting.stdScaleType = 0;
				}
				else
				{
					setting.stdScaleType = 1;
				}
				setting.stdScale = setup.Setup.ScalePercentage;
				bool fitToPage = setup.Setup.Scale == PageSetup.SetupScale.FIT_TO_PAGE;
				// Divides by 100 and, unless fit-to-page, by ScalePercentage; e.g. Width 1100 at
				// ScalePercentage 2 gives 5.5, and when fitting to page gives 11.
				double paperWidth = setup.Size.Width / 100.0 / (fitToPage ? 1.0 : setup.Setup.ScalePercentage);
				double paperHeight = setup.Size.Height / 100.0 / (fitToPage ? 1.0 : setup.Setup.ScalePercentage);
				// Swaps so landscape ends with width at least height and portrait with width at
				// most height.
				if (setup.Setup.Orientation == PageSetup.SetupOrientation.LANDSCAPE)
				{
					if (paperWidth < paperHeight)
					{
						double swap = paperWidth;
						paperWidth = paperHeight;
						paperHeight = swap;
					}
				}
				else if (paperWidth > paperHeight)
				{
					double swap = paperWidth;
					paperWidth = paperHeight;
					paperHeight = swap;
				}
				setting.paperSize.width = paperWidth;
				setting.paperSize.height = paperHeight;
				DBTextSettings waterMark = default(DBTextSettings);
				DBTextSettings stamp = default(DBTextSettings);
				// When disabled the struct keeps its default values, so enabled stays false.
				if (setup.Watermark.Enabled)
				{
					waterMark.enabled = setup.Watermark.Enabled;
					waterMark.isCenter = (setup.Watermark.Location == Watermark.WatermarkLocation.CENTER);
					waterMark.isDiagonal = (setup.Watermark.Orientation == Watermark.WatermarkOrientation.DIAGONAL);
					waterMark.text = setup.Watermark.Text;
					waterMark.font = setup.Watermark.Font;
					waterMark.textStyleName = DwgPrintUtil.SystemFontsDictionary[setup.Watermark.Font.ToLower()];
					waterMark.color.colorRed = setup.Watermark.Color.R;
					waterMark.color.colorGreen = setup.Watermark.Color.G;
					waterMark.color.colorBlue = setup.Watermark.Color.B;
					waterMark.color.colorAlpha = setup.Watermark.Color.A;
					// Small and unknown sizes give 0.1, medium 0.2 and large 0.3; like the paper
					// size, the text size is divided by ScalePercentage when not fitting to page
					// so it keeps its share of the sheet.
					switch (setup.Watermark.Size)
					{
					case Watermark.WatermarkSize.MEDIUM:
						waterMark.textSize = 0.2;
						break;
					case Watermark.WatermarkSize.LARGE:
						waterMark.textSize = 0.3;
						break;
					default:
						waterMark.textSize = 0.1;
						break;
					}
					if (!fitToPage)
					{
						waterMark.textSize = waterMark.textSize / (double)setup.Setup.ScalePercentage;
					}
				}
				if (setup.Stamp.Enabled)
				{
					stamp.enabled = setup.Stamp.Enabled;
					stamp.isHorizontal = (setup.Stamp.Orientation == Stamp.StampOrientation.HORIZONTAL);
					stamp.text = PrinterUtil.GetFormattedStamp(setup);
					stamp.font = setup.Stamp.Font;
					stamp.textStyleName = DwgPrintUtil.SystemFontsDictionary[setup.Stamp.Font.ToLower()];
					stamp.color.colorRed = setup.Stamp.Color.R;
					stamp.color.colorGreen = setup.Stamp.Color.G;
					stamp.color.colorBlue = setup.Stamp.Color.B;
					stamp.color.colorAlpha = setup.Stamp.Color.A;
					// An unrecognized location falls to top right, and an unrecognized size to
					// 0.3, unlike the watermark's 0.1 default.
					switch (setup.Stamp.Location)
					{
					case Stamp.StampLocation.BOTTOM_LEFT:
						stamp.location = DBTextLocation.BottomLeft;
						break;
					case Stamp.StampLocation.BOTTOM_RIGHT:
						stamp.location = DBTextLocation.BottomRight;
						break;
					case Stamp.StampLocation.TOP_LEFT:
						stamp.location = DBTextLocation.TopLeft;
						break;
					default:
						stamp.location = DBTextLocation.TopRight;
						break;
					}
					switch (setup.Stamp.Size)
					{
					case Stamp.StampSize.SMALL:
						stamp.textSize = 0.1;
						break;
					case Stamp.StampSize.MEDIUM:
						stamp.textSize = 0.2;
						break;
					default:
						stamp.textSize = 0.3;
						break;
					}
					if (!fitToPage)
					{
						stamp.textSize = stamp.textSize / (double)setup.Setup.ScalePercentage;
					}
				}
				// Settings are applied before Save and Close, so the saved file carries them when
				// the FileInfo is rebuilt.
				dwgDatabase.ApplyPlotSettings(setting, waterMark, stamp);
				dwgDatabase.Save(false);
				dwgDatabase.Close();
				result = new FileInfo(fullName);
			}
			catch
			{
				result = setup.File;
			}
			return result;
		}

		/// <summary>
		/// Measures text along its run direction from its geometric extents: the box diagonal when
		/// diagonal (a 3 by 4 box gives 5), otherwise the width when horizontal or the height.
		/// </summary>
		private static double CalcTextLength(DBText text, bool isDiagonal, bool isHorizontal)
		{
			Extents3d geometricExtents = text.GeometricExtents;
			double height = geometricExtents.MaxPoint.Y - geometricExtents.MinPoint.Y;
			double width = geometricExtents.MaxPoint.X - geometricExtents.MinPoint.X;
			double result;
			if (isDiagonal)
			{
				result = Math.Sqrt(height * height + width * width);
			}
			else if (isHorizontal)
			{
				result = width;
			}
			else
			{
				result = height;
			}
			return result;
		}

		/// <summary>
		/// Drops the last character and remeasures until the length no longer exceeds sheetsize,
		/// updating both the text and textLength.
		/// </summary>
		private static void ShrinkTextLength(ref DBText text, double sheetsize, ref double textLength, bool isDiaonal, bool isHorizontal)
		{
			while (textLength > sheetsize)
			{
				text.TextString = text.TextString.Remove(text.TextString.Length - 1);
				textLength = DwgPrintUtil.CalcTextLength(text, isDiaonal, isHorizontal);
			}
		}

		public static List<Page> GetLayouts(FileInfo fi)
		{
			List<Page> list = new List<Page>();
			DwgDatabase dwgDatabase = new DwgDatabase(fi.FullName);
			List<DwgPlotSettings> layoutsPlotSettings;
			// The settings are copied out inside try/finally, so the database is closed even when
			// reading fails, and the loop below works only on the copied list.
			try
			{
				layoutsPlotSettings = dwgDatabase.GetLayoutsPlotSettings();
			}
			finally
			{
				dwgDatabase.Close();
			}
			foreach (DwgPlotSettings current in layoutsPlotSettings)
			{
				DwgPlotSettings settings = current;
				string modelLayoutName = DwgPrintUtil.GetModelLayoutName(settings.name);
				Page page = new Page(fi, modelLayoutName);
				// Falls back to the default printer when no device is named, or when the named
				// device is neither an installed printer nor a .pc3 file name.
				if (StringUtils.IsNullOrEmpty(settings.plotConfigurationName) || (!PrinterUtil.IsPrinterInstalled(settings.plotConfigurationName) && !settings.plotConfigurationName.ToLower().EndsWith(".pc3")))
				{
					page.Device = PrinterUtil.DefaultPrinter;
				}
				else
				{
					page.Device = settings.plotConfigurationName;
				}
				double width = settings.paperSize.width;
				double height = settings.paperSize.height;
				// Converts millimetres to hundredths of an inch; e.g. 297 mm gives about 1169.3.
				width = width / 25.4 * 100.0;
				height = height / 25.4 * 100.0;
				// Rotations 0 and 2 take orientation straight from width against height, and any
				// other rotation inverts it; a square sheet becomes portrait in the first case and
				// landscape in the second.
				if (settings.plotRotation == 0 || settings.plotRotation == 2)
				{
					if (width > height)
					{
						page.Setup.Orientation = PageSetup.SetupOrientation.LANDSCAPE;
					}
					else
					{
						page.Setup.Orientation = PageSetup.SetupOrientation.PORTRAIT;
					}
				}
				else if (width > height)
				{
					page.Setup.Orientation = PageSetup.SetupOrientation.PORTRAIT;
				}
				else
				{
					page.Setup.Orientation = PageSetup.SetupOrientation.LANDSCAPE;
				}
				page.Size = new PaperSize(width, height);
				// IsInch is set from settings.unit, where 0 means inches, before the sheet size is
				// formatted into the setup.
				SheetSize sheetSize = PrinterUtil.GetSheetSize(page.Size.MeasureWidth, page.Size.MeasureHeight, page.Size.IsInch, Thread.CurrentThread.CurrentCulture.NumberFormat);
				if (sheetSize != null)
				{
					sheetSize.IsInch = (settings.unit == 0);
					page.Setup.SheetSize = sheetSize.ToString();
				}
				// Only installed printers have their size snapped to one of their paper sizes
				// through the tolerant matcher; .pc3 devices keep the drawing's own size.
				if (PrinterUtil.IsPrinterInstalled(page.Device))
				{
					page.Size = DwgPrintUtil.GetCompatiblePaperSize(page);
				}
				// An empty style sheet means full color; otherwise the sheet name becomes the plot
				// style.
				if (StringUtils.IsNullOrEmpty(settings.currentStyleSheet))
				{
					page.Setup.Color = PageSetup.SetupColor.COLORFUL;
				}
				else
				{
					page.Setup.Color = PageSetup.SetupColor.STYLE_SHEET;
					page.Setup.PlotStyle = settings.currentStyleSheet;
				}
				// Known standard scale codes map to fixed ratios; any other code, including 1 from
				// ApplyPlotSettings, becomes CUSTOM carrying stdScale as the percentage.
				switch (settings.stdScaleType)
				{
				case 0:
					page.Setup.Scale = PageSetup.SetupScale.FIT_TO_PAGE;
					break;
				case 16:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_1;
					break;
				case 17:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_2;
					break;
				case 18:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_4;
					break;
				case 20:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_8;
					break;
				case 21:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_10;
					break;
				case 22:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_16;
					break;
				case 23:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_20;
					break;
				case 24:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_30;
					break;
				case 25:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_40;
					break;
				case 26:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_50;
					break;
				case 27:
					page.Setup.Scale = PageSetup.SetupScale.STD_1_100;
					break;
				case 28:
					page.Setup.Scale = PageSetup.SetupScale.STD_2_1;
					break;
				case 29:
					page.Setup.Scale = PageSetup.SetupScale.STD_4_1;
					break;
				case 30:
					page.Setup.Scale = PageSetup.SetupScale.STD_8_1;
					break;
				case 31:
					page.Setup.Scale = PageSetup.SetupScale.STD_10_1;
					break;
				default:
					page.Setup.Scale = PageSetup.SetupScale.CUSTOM;
					page.Setup.ScalePercentage = settings.stdScale;
					break;
				}
				list.Add(page);
			}
			return list;
		}

		/// <summary>
		/// The model layout, matched ignoring case, is shown under the localized "sheetName"
		/// string; other names pass through unchanged.
		/// </summary>
		public static string GetModelLayoutName(string name)
		{
			string displayName = name;
			int num = string.Compare(displayName, "Model", true);
			if (num == 0)
			{
				displayName = Utilities.ResourceUtil.GetString("sheetName");
			}
			return displayName;
		}

		public static PaperSize GetCompatiblePaperSize(Page page)
		{
			return PrinterUtil.GetPrinterCompatiblePaperSize(page.Device, page.Size, DwgPrintUtil.m_IsMatchPaperSizePc3);
		}

		/// <summary>
		/// Adds a text style with the given name and font to the drawing, tries to make it current
		/// (a failure there is ignored), and returns its id; on any other failure it returns a
		/// default ObjectId and the uncommitted transaction is rolled back on disposal.
		/// </summary>
		private static ObjectId AddTextStyle(Database db, string textStyleName, string fontname)
		{
			ObjectId result = default(ObjectId);
			using (Transaction transaction = db.TransactionManager.StartTransaction())
			{
				DBObject dBObject = null;
				TextStyleTableRecord textStyleTableRecord = null;
				try
				{
					dBObject = transaction.GetObject(db.TextStyleTableId, OpenMode.ForWrite);
					if (dBObject is TextStyleTable)
					{
						TextStyleTable textStyleTable = (TextStyleTable)dBObject;
						textStyleTableRecord = new TextStyleTableRecord();
						textStyleTableRecord.Name = textStyleName;
						FontDescriptor font = new FontDescriptor(fontname, true, false, 1, 1);
						textStyleTableRecord.Font = font;
						// The font file comes from the registry map, so a font missing there
						// throws and ends in the empty catch below.
						textStyleTableRecord.FileName = DwgPrintUtil.SystemFontsDictionary[fontname.ToLower()];
						textStyleTable.Add(textStyleTableRecord);
						try
						{
							db.Textstyle = textStyleTableRecord.Id;
						}
						catch
						{
						}
						result = textStyleTableRecord.Id;
						transaction.AddNewlyCreatedDBObject(textStyleTableRecord, true);
						transaction.Commit();
					}
				}
				catch
				{
				}
				finally
				{
					if (dBObject != null)
					{
						dBObject.Dispose();
					}
					if (textStyleTableRecord != null)
					{
						textStyleTableRecord.Dispose();
					}
				}
			}
			return result;
		}
	}
}
