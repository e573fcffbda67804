/*
 * Represents one style collection XML file belonging to a style library and loads it in stages.
 * The constructor normalizes the path, adds a display name from resources, and reads only the root
 * element name and Version attribute; a missing file takes its internal name from the same-named
 * collection in the template library. LoadStyles then parses the whole document into Style objects
 * and builds their dependency graphs. Delete, rename and import change both the _styles list and
 * the shared _xml document and set _edited, which Save checks. ReadWriteStatus and
 * MigrationAllowed read _versionStatus, which stays Unknown until DetectVersionStatus runs.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Autodesk.JalbeMex.StyleManager
{
	public class StyleCollection
	{
		private StyleLibrary _styleLibrary;
		private string _path;
		private string _internalName;
		private GlobalizedString _names;
		private int _version;
		private ArrayList _styles;
		/// <summary>
		/// Load stage reached so far; LoadStyles uses it to skip stages already done, and Unload
		/// drops it back to Unloaded.
		/// </summary>
		private StyleCollection.LoadStatusEnum _loadStatus;
		/// <summary>
		/// Set only by DetectVersionStatus and reset to Unknown by Unload; while Unknown, an
		/// existing file is reported read-only.
		/// </summary>
		private StyleCollection.VersionStatusEnum _versionStatus;
		/// <summary>
		/// The parsed file; empty until LoadStyles reaches its first stage, and the document that
		/// Save writes.
		/// </summary>
		private XmlDocument _xml;
		/// <summary>
		/// Set by every XML change, including changes RenameStyle makes to other collections;
		/// cleared only by a successful Save.
		/// </summary>
		private bool _edited;
		private string _errorText;
		/// <summary>
		/// When true, a load failure is shown in a message box as well as stored in _errorText.
		/// </summary>
		private bool _displayLoadErrors;
		/// <summary>
		/// XML names shared by the XPath queries below; the root element itself is named by
		/// _internalName.
		/// </summary>
		private static string StyleElementName = "Style";
		private static string SubstyleElementName = "SubStyle";
		private static string CollectionAttributeName = "Collection";
		private static string VersionAttributeName = "Version";
		private static string NameElementName = "Name";
		private static string LanguageAttributeName = "Language";
		public StyleLibrary StyleLibrary
		{
			get
			{
				return this._styleLibrary;
			}
		}
		public string Path
		{
			get
			{
				return this._path;
			}
		}
		public string InternalName
		{
			get
			{
				return this._internalName;
			}
		}
		/// <summary>
		/// Default argument 0 is the locale index this class uses for every primary style and
		/// collection name lookup.
		/// </summary>
		[IndexerName("Name")]
		public LocalizedString this[int locale = 0]
		{
			get
			{
				return this._names.GetString(ref locale);
			}
		}
		public GlobalizedString Names
		{
			get
			{
				return this._names;
			}
		}
		public int Version
		{
			get
			{
				return this._version;
			}
		}
		/// <summary>
		/// Each read calls LoadStyles, so the first access parses the file; after a load failure
		/// the list is empty.
		/// </summary>
		public ArrayList Styles
		{
			get
			{
				this.LoadStyles();
				return this._styles;
			}
		}
		public StyleCollection.LoadStatusEnum LoadStatus
		{
			get
			{
				return this._loadStatus;
			}
		}
		public StyleCollection.VersionStatusEnum VersionStatus
		{
			get
			{
				return this._versionStatus;
			}
		}
		public string ErrorText
		{
			get
			{
				return this._errorText;
			}
		}
		public bool DisplayLoadErrors
		{
			get
			{
				return this._displayLoadErrors;
			}
			set
			{
				this._displayLoadErrors = value;
			}
		}
		/// <summary>
		/// A missing file counts as writable, so Save can create it. An existing file is read-only
		/// if its ReadOnly attribute is set or its version is newer or not yet detected; for
		/// example, before DetectVersionStatus runs, _versionStatus is Unknown and the result is
		/// ReadOnlyFiles.
		/// </summary>
		public StyleCollection.ReadWriteStatusEnum ReadWriteStatus
		{
			get
			{
				StyleCollection.ReadWriteStatusEnum readWriteStatusEnum = StyleCollection.ReadWriteStatusEnum.ReadWriteFiles;
				if (!File.Exists(this._path))
				{
					readWriteStatusEnum = StyleCollection.ReadWriteStatusEnum.ReadWriteFiles;
				}
				else
				{
					if ((File.GetAttributes(this._path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						readWriteStatusEnum = StyleCollection.ReadWriteStatusEnum.ReadOnlyFiles;
					}
					else
					{
						if (this._versionStatus == StyleCollection.VersionStatusEnum.NewerVersion || this._versionStatus == StyleCollection.VersionStatusEnum.Unknown)
						{
							readWriteStatusEnum = StyleCollection.ReadWriteStatusEnum.ReadOnlyFiles;
						}
					}
				}
				return readWriteStatusEnum;
			}
		}
		/// <summary>
		/// Migration needs an older, writable collection, and an existing file must still be
		/// loaded. For example, after a failed load Unload sets the status to Unloaded, so an
		/// existing file returns false.
		/// </summary>
		public bool MigrationAllowed
		{
			get
			{
				bool fileExists = File.Exists(this._path);
				bool isLoaded;
				if (this._loadStatus != StyleCollection.LoadStatusEnum.Unknown && this._loadStatus != StyleCollection.LoadStatusEnum.Unloaded)
				{
					isLoaded = true;
				}
				else
				{
					isLoaded = false;
				}
				bool isOlderVersion = this._versionStatus == StyleCollection.VersionStatusEnum.OlderVersion;
				bool isWritable = this.ReadWriteStatus == StyleCollection.ReadWriteStatusEnum.ReadWriteFiles;
				if (fileExists && !isLoaded)
				{
					return false;
				}
				if (!isOlderVersion || !isWritable)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Comparisons are case-sensitive; a name outside the list, such as "dimension", gives icon
		/// 0.
		/// </summary>
		public int IconIndex
		{
			get
			{
				string internalName = this._internalName;
				if (Operators.CompareString(internalName, "Balloon", false) == 0)
				{
					return 1;
				}
				if (Operators.CompareString(internalName, "CenterMark", false) == 0)
				{
					return 2;
				}
				if (Operators.CompareString(internalName, "DatumTarget", false) == 0)
				{
					return 3;
				}
				if (Operators.CompareString(internalName, "Dimension", false) == 0)
				{
					return 4;
				}
				if (Operators.CompareString(internalName, "FeatureControlFrame", false) == 0)
				{
					return 5;
				}
				if (Operators.CompareString(internalName, "Hatch", false) == 0)
				{
					return 6;
				}
				if (Operators.CompareString(internalName, "HoleTable", false) == 0)
				{
					return 7;
				}
				if (Operators.CompareString(internalName, "Id", false) == 0)
				{
					return 8;
				}
				if (Operators.CompareString(internalName, "Layers", false) == 0)
				{
					return 9;
				}
				if (Operators.CompareString(internalName, "Leader", false) == 0)
				{
					return 10;
				}
				if (Operators.CompareString(internalName, "Lighting", false) == 0)
				{
					return 11;
				}
				if (Operators.CompareString(internalName, "ObjectDefaults", false) == 0)
				{
					return 12;
				}
				if (Operators.CompareString(internalName, "PartsList", false) == 0)
				{
					return 13;
				}
				if (Operators.CompareString(internalName, "RevisionTable", false) == 0)
				{
					return 14;
				}
				if (Operators.CompareString(internalName, "SheetMetalRules", false) == 0)
				{
					return 15;
				}
				if (Operators.CompareString(internalName, "SheetMetalUnfold", false) == 0)
				{
					return 16;
				}
				if (Operators.CompareString(internalName, "Standard", false) == 0)
				{
					return 17;
				}
				if (Operators.CompareString(internalName, "StudioLighting", false) == 0)
				{
					return 18;
				}
				if (Operators.CompareString(internalName, "StudioScene", false) == 0)
				{
					return 19;
				}
				if (Operators.CompareString(internalName, "SurfaceTexture", false) == 0)
				{
					return 20;
				}
				if (Operators.CompareString(internalName, "Table", false) == 0)
				{
					return 21;
				}
				if (Operators.CompareString(internalName, "Text", false) == 0)
				{
					return 22;
				}
				if (Operators.CompareString(internalName, "ViewAnnotation", false) == 0)
				{
					return 23;
				}
				if (Operators.CompareString(internalName, "Weld", false) == 0)
				{
					return 24;
				}
				if (Operators.CompareString(internalName, "WeldBead", false) == 0)
				{
					return 25;
				}
				return 0;
			}
		}
		/// <summary>
		/// Throws ArgumentNullException for a null library or path and ArgumentException for an
		/// empty path. The path is made absolute and a trailing separator is removed, so
		/// "C:\Styles\Dimension.xml\" and a relative equivalent give the same _path.
		/// </summary>
		public StyleCollection(ref StyleLibrary theStyleLibrary, ref string thePath)
		{
			this._names = new GlobalizedString();
			this._styles = new ArrayList();
			this._loadStatus = StyleCollection.LoadStatusEnum.Unknown;
			this._versionStatus = StyleCollection.VersionStatusEnum.Unknown;
			this._xml = new XmlDocument();
			this._displayLoadErrors = true;
			if (theStyleLibrary == null || thePath == null)
			{
				throw new ArgumentNullException();
			}
			if (Operators.CompareString(thePath, string.Empty, false) == 0)
			{
				throw new ArgumentException();
			}
			this._styleLibrary = theStyleLibrary;
			string fullPath = System.IO.Path.GetFullPath(thePath);
			char[] trimChars = new char[]
			{
				System.IO.Path.DirectorySeparatorChar
			};
			this._path = fullPath.TrimEnd(trimChars);
			try
			{
				// The display name uses the file name as the resource key, stored under the locale
				// of the Apprentice server.
				int locale = ((Inventor.ApprenticeServer)Utilities.oApprentice).Locale;
				string resourceName = System.IO.Path.GetFileName(this._path);
				string item0 = "";
				string item1 = "";
				string item2 = "";
				string value = StyleCollection.SafeLoadString(ref resourceName, ref item0, ref item1, ref item2);
				LocalizedString localizedString = new LocalizedString(ref locale, ref value);
				this._names.Add(ref localizedString);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw ex;
			}
			// An existing file supplies its own name and version from its first lines. Otherwise
			// the template collection with the same file name, compared case-insensitively,
			// supplies the name, and the version is 0. If none matches, _internalName stays null.
			if (File.Exists(this._path))
			{
				this.GetLightweightInternalNameAndVersion(ref this._internalName, ref this._version);
			}
			else
			{
				foreach (StyleCollection styleCollection in StyleLibrary.TemplateStyleLibrary.StyleCollections)
				{
					if (string.Compare(System.IO.Path.GetFileName(styleCollection.Path), System.IO.Path.GetFileName(this._path), true) == 0)
					{
						this._internalName = styleCollection.InternalName;
						this._version = 0;
						break;
					}
				}
			}
			// Every constructed collection starts at the first stage, ready for LoadStyles.
			this._loadStatus = StyleCollection.LoadStatusEnum.LoadedStyleCollection;
		}
		/// <summary>
		/// Acts only while the version status is Unknown, as after Unload. It rereads the version
		/// from the file and returns the status to LoadedStyleCollection, so the next LoadStyles
		/// parses again. The internal name read here is discarded.
		/// </summary>
		public void Reload()
		{
			this._errorText = string.Empty;
			int version = 0;
			if (this._versionStatus == StyleCollection.VersionStatusEnum.Unknown)
			{
				string internalName = string.Empty;
				this.GetLightweightInternalNameAndVersion(ref internalName, ref version);
				this._version = version;
				this._loadStatus = StyleCollection.LoadStatusEnum.LoadedStyleCollection;
			}
		}
		/// <summary>
		/// Loads the styles first. The name is matched case-insensitively in the locale of the
		/// lookup value, and the first match wins. Styles with no name in that locale are skipped.
		/// </summary>
		public Style GetStyle(ref LocalizedString localizedString)
		{
			if (this.LoadStyles() == StyleCollection.LoadStatusEnum.Unloaded)
			{
				return null;
			}
			foreach (Style style in this._styles)
			{
				LocalizedString styleName = style[localizedString.Locale];
				if (styleName != null && string.Compare(styleName.Text, localizedString.Text, true) == 0)
				{
					return style;
				}
			}
			return null;
		}
		/// <summary>
		/// For example, file version 3 against template version 5 gives OlderVersion, and 5 against
		/// 5 gives CurrentVersion. The result is stored for ReadWriteStatus and MigrationAllowed.
		/// </summary>
		public StyleCollection.VersionStatusEnum DetectVersionStatus(ref int templateVersion)
		{
			if (this._version < templateVersion)
			{
				this._versionStatus = StyleCollection.VersionStatusEnum.OlderVersion;
			}
			else
			{
				if (this._version > templateVersion)
				{
					this._versionStatus = StyleCollection.VersionStatusEnum.NewerVersion;
				}
				else
				{
					this._versionStatus = StyleCollection.VersionStatusEnum.CurrentVersion;
				}
			}
			return this._versionStatus;
		}
		/// <summary>
		/// Loads both collections and does nothing unless at least one is fully loaded. Every style
		/// of the first is marked Unique. Then each style of the second is paired, by primary name,
		/// with its match in the first, or with null if there is none, for
		/// Style.DetermineDifferences.
		/// </summary>
		public static void DetermineDifferences(ref StyleCollection firstStyleCollection, ref StyleCollection secondStyleCollection)
		{
			StyleCollection.LoadStatusEnum firstLoadStatus = firstStyleCollection.LoadStyles();
			StyleCollection.LoadStatusEnum secondLoadStatus = secondStyleCollection.LoadStyles();
			if (firstLoadStatus != StyleCollection.LoadStatusEnum.LoadedStyles && secondLoadStatus != StyleCollection.LoadStatusEnum.LoadedStyles)
			{
				return;
			}
			if (firstLoadStatus == StyleCollection.LoadStatusEnum.LoadedStyles)
			{
				foreach (Style style in firstStyleCollection._styles)
				{
					style.MatchStatus = Style.MatchStatusEnum.Unique;
				}
			}
			if (secondLoadStatus == StyleCollection.LoadStatusEnum.LoadedStyles)
			{
				foreach (Style style in secondStyleCollection._styles)
				{
					Style secondStyle = style;
					LocalizedString localizedString = secondStyle[0];
					Style firstStyle = firstStyleCollection.GetStyle(ref localizedString);
					Style.DetermineDifferences(ref secondStyle, ref firstStyle);
				}
			}
		}
		/// <summary>
		/// Returns false for null or a style whose primary name is not in this collection. A style
		/// that other styles still reference is not deleted; the user sees one "collection &gt;
		/// style" line for each referencing style.
		/// </summary>
		public bool DeleteStyle(ref Style theStyle)
		{
			if (theStyle == null)
			{
				return false;
			}
			LocalizedString localizedString = theStyle[0];
			if (this.GetStyle(ref localizedString) == null)
			{
				return false;
			}
			if (theStyle.Superstyles.Count != 0)
			{
				string strName = "StyleDeleteFailureMessageN";
				LocalizedString styleName = theStyle[0];
				string text = styleName.Text;
				string item1 = "";
				string item2 = "";
				string value = StyleCollection.SafeLoadString(ref strName, ref text, ref item1, ref item2);
				styleName.Text = text;
				foreach (Style style in theStyle.Superstyles)
				{
					value += Environment.NewLine;
					value += string.Format("{0} > {1}", style.StyleCollection[0].Text, style[0].Text);
				}
				string strName2 = "StyleDeleteResultCaption";
				string captionItem0 = "";
				string captionItem1 = "";
				string captionItem2 = "";
				string caption = StyleCollection.SafeLoadString(ref strName2, ref captionItem0, ref captionItem1, ref captionItem2);
				MessageBox.Show(value, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// Detaches the style from everything it references before it is removed from the list
			// and from the XML.
			foreach (Style style2 in theStyle.Substyles)
			{
				style2.RemoveSuperstyle(ref theStyle);
			}
			this._styles.Remove(theStyle);
			// The root element is named after the internal name. Only the first Style element with
			// a Name child equal to the style's name is removed, whatever that child's Language.
			XmlNode xmlNode = this._xml.SelectSingleNode(this._internalName);
			foreach (XmlNode xmlNode2 in xmlNode.SelectNodes(StyleCollection.StyleElementName))
			{
				XmlNode xmlNode3 = xmlNode2.SelectSingleNode(string.Format("{0}[. = {1}]", StyleCollection.NameElementName, StyleCollection.XPathLiteral(theStyle[0].Text)));
				if (xmlNode3 != null)
				{
					xmlNode.RemoveChild(xmlNode2);
					break;
				}
			}
			this._edited = true;
			return true;
		}
		/// <summary>
		/// The name conflicts only if another style already has it. Renaming to a case variant of
		/// the current name, such as "default" to "Default", is allowed, because that lookup finds
		/// the style itself.
		/// </summary>
		public bool RenameStyle(ref Style theStyle, ref string theNewName)
		{
			bool result = false;
			int locale = theStyle[0].Locale;
			LocalizedString localizedString = new LocalizedString(ref locale, ref theNewName);
			if (this.GetStyle(ref localizedString) != null && string.Compare(theStyle[0].Text, theNewName, true) != 0)
			{
				string strName = "RenameStyleConflictMessage";
				string item = "";
				string item2 = "";
				string text = "";
				string prompt = StyleCollection.SafeLoadString(ref strName, ref item, ref item2, ref text);
				strName = "StyleRenameFailedCaption";
				item2 = "";
				item = "";
				text = "";
				string caption = StyleCollection.SafeLoadString(ref strName, ref item2, ref item, ref text);
				MessageBox.Show(prompt, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			try
			{
				// Every superstyle's XML reference to this style is rewritten, and the collection
				// owning that superstyle is marked edited so its own Save writes it. An exception
				// returns false, and any XML already rewritten stays changed.
				foreach (Style style in theStyle.Superstyles)
				{
					XmlElement xmlElement = style.XmlElement;
					// For collection "Dim", locale L and name "A", this builds
					// .//SubStyle[@Collection="Dim" and @Language="L" and .="A"].
					string xPath = string.Format(".//{0}[@{1}={2} and @{3}=\"{4}\" and .={5}]", new object[]
					{
						StyleCollection.SubstyleElementName,
						StyleCollection.CollectionAttributeName,
						StyleCollection.XPathLiteral(theStyle.StyleCollection.InternalName),
						StyleCollection.LanguageAttributeName,
						theStyle[0].Locale.ToString(),
						StyleCollection.XPathLiteral(theStyle[0].Text)
					});
					foreach (XmlNode xmlNode in xmlElement.SelectNodes(xPath))
					{
						xmlNode.InnerText = theNewName;
					}
					style.StyleCollection._edited = true;
				}
				// Only the Name element for the primary locale is changed, in the XML and in
				// memory alike.
				theStyle.XmlElement.SelectSingleNode(string.Format("{0}[@{1}=\"{2}\"]", StyleCollection.NameElementName, StyleCollection.LanguageAttributeName, theStyle[0].Locale)).InnerText = theNewName;
				theStyle[0].Text = theNewName;
				this._edited = true;
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			return result;
		}
		/// <summary>
		/// Substyles are imported first, each into this library's collection with the same internal
		/// name, but only if that collection lacks them or deepCopy is set. Any failure returns
		/// false before this collection changes.
		/// </summary>
		public bool ImportStyle(ref Style theStyle, ref bool deepCopy)
		{
			bool result = false;
			foreach (Style style in theStyle.Substyles)
			{
				Style substyle = style;
				bool imported = true;
				string internalName = substyle.StyleCollection.InternalName;
				StyleCollection styleCollection = this._styleLibrary.GetStyleCollection(ref internalName);
				LocalizedString localizedString = substyle[0];
				if (styleCollection.GetStyle(ref localizedString) == null || deepCopy)
				{
					imported = styleCollection.ImportStyle(ref substyle, ref deepCopy);
				}
				if (!imported)
				{
					return false;
				}
			}
			LocalizedString localizedString2 = theStyle[0];
			Style existingStyle = this.GetStyle(ref localizedString2);
			// A deep copy owned by this document, since nodes from another XmlDocument cannot be
			// appended directly.
			XmlNode xmlNode = this._xml.ImportNode(theStyle.XmlElement, true);
			// A new name is appended under the root and wrapped in a new Style. An existing name
			// has its XML element replaced and its Style object updated in place, so references to
			// that object stay valid.
			if (existingStyle == null)
			{
				try
				{
					this._xml.DocumentElement.AppendChild(xmlNode);
					StyleCollection styleCollection2 = this;
					XmlElement xmlElement = (XmlElement)xmlNode;
					Style newStyle = new Style(ref this._styleLibrary, ref styleCollection2, ref xmlElement);
					xmlNode = xmlElement;
					result = this.AddStyle(ref newStyle);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					result = false;
					ProjectData.ClearProjectError();
					return result;
				}
			}
			else
			{
				XmlNode matchingNode = null;
				// Searches Style elements at any depth for a Name with the same language and text.
				// If none is found, the result stays false, yet the collection is still marked
				// edited.
				foreach (XmlNode styleNode in this._xml.SelectNodes(string.Format(".//{0}", StyleCollection.StyleElementName)))
				{
					string xpath = string.Format("{0}[@{1}=\"{2}\" and .={3}]", new object[]
					{
						StyleCollection.NameElementName,
						StyleCollection.LanguageAttributeName,
						theStyle[0].Locale.ToString(),
						StyleCollection.XPathLiteral(theStyle[0].Text)
					});
					if (styleNode.SelectSingleNode(xpath) != null)
					{
						matchingNode = styleNode;
						break;
					}
				}
				if (matchingNode != null)
				{
					try
					{
						this._xml.DocumentElement.RemoveChild(matchingNode);
						this._xml.DocumentElement.AppendChild(xmlNode);
						result = existingStyle.CloneFromSource(ref theStyle, ref xmlNode);
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ProjectData.ClearProjectError();
					}
				}
			}
			this._edited = true;
			return result;
		}
		/// <summary>
		/// Writes only when the file is writable and something changed; a missing file is created.
		/// Returns true when nothing is left unsaved. A write error is swallowed and keeps _edited
		/// set, so the result is false.
		/// </summary>
		public bool Save()
		{
			if (this.ReadWriteStatus == StyleCollection.ReadWriteStatusEnum.ReadWriteFiles)
			{
				try
				{
					if (this._edited)
					{
						this._xml.Save(this._path);
					}
					this._edited = false;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
			return !this._edited;
		}
		/// <summary>
		/// A missing file returns Unloaded and leaves the stored status unchanged. The first stage
		/// parses the file and creates a Style for each root/Style element. The second stage builds
		/// the dependency graphs once all of this collection's styles exist. Each stage moves
		/// _loadStatus forward, so later calls skip finished work.
		/// </summary>
		public StyleCollection.LoadStatusEnum LoadStyles()
		{
			if (!File.Exists(this._path))
			{
				return StyleCollection.LoadStatusEnum.Unloaded;
			}
			Cursor.Current = Cursors.WaitCursor;
			string errorText = string.Empty;
			try
			{
				if (this._loadStatus == StyleCollection.LoadStatusEnum.LoadedStyleCollection)
				{
					this._xml.Load(this._path);
					foreach (XmlElement element in this._xml.SelectNodes(string.Format("{0}/{1}", this._internalName, StyleCollection.StyleElementName)))
					{
						XmlElement xmlElement = element;
						Style style = null;
						try
						{
							StyleCollection styleCollection = this;
							style = new Style(ref this._styleLibrary, ref styleCollection, ref xmlElement);
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							errorText = style.ErrorText;
							throw ex;
						}
						this.AddStyle(ref style);
					}
					this._loadStatus = StyleCollection.LoadStatusEnum.LoadedStyleNames;
				}
				if (this._loadStatus == StyleCollection.LoadStatusEnum.LoadedStyleNames)
				{
					foreach (Style style2 in this._styles)
					{
						try
						{
							style2.BuildStyleDependencyGraph();
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							errorText = style2.ErrorText;
							throw ex;
						}
					}
					this._loadStatus = StyleCollection.LoadStatusEnum.LoadedStyles;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				this.Unload();
				this._errorText = errorText;
				if (this._displayLoadErrors)
				{
					string message = this._errorText;
					string strName = "StyleLibraryErrorCaption";
					string item = "";
					string item2 = "";
					string text = "";
					string caption = StyleCollection.SafeLoadString(ref strName, ref item, ref item2, ref text);
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				ProjectData.ClearProjectError();
			}
			Cursor.Current = Cursors.Default;
			return this._loadStatus;
		}
		/// <summary>
		/// Path, internal name and display names are kept, so Reload can restore the collection
		/// from the same file.
		/// </summary>
		public void Unload()
		{
			this._version = 0;
			this._styles.Clear();
			this._loadStatus = StyleCollection.LoadStatusEnum.Unloaded;
			this._versionStatus = StyleCollection.VersionStatusEnum.Unknown;
			this._xml.RemoveAll();
		}
		/// <summary>
		/// Runs only after a full load with at least one style.
		/// </summary>
		public void Dump()
		{
			if (this._styles.Count > 0 && this._loadStatus == StyleCollection.LoadStatusEnum.LoadedStyles)
			{
				foreach (Style style in this._styles)
				{
					style.Dump();
				}
			}
		}
		/// <summary>
		/// Reads lines until one contains "Version". For the line &lt;Dimension Version="4"&gt;,
		/// the text from index 1 to the first space gives "Dimension", and the value between the
		/// quotes after Version= gives 4. Conversion.Val parses the leading number and non-integers
		/// are rounded. A file without such a line ends the loop with an exception and returns
		/// false.
		/// </summary>
		private bool GetLightweightInternalNameAndVersion(ref string theInternalName, ref int theVersion)
		{
			bool result;
			try
			{
				StreamReader streamReader = new StreamReader(this._path);
				string line = string.Empty;
				checked
				{
					int versionIndex;
					for (versionIndex = -1; versionIndex == -1; versionIndex = line.IndexOf(StyleCollection.VersionAttributeName))
					{
						line = streamReader.ReadLine();
					}
					int spaceIndex = line.IndexOf(" ");
					theInternalName = line.Substring(1, spaceIndex - 1);
					int openQuoteIndex = line.IndexOf("\"", versionIndex + StyleCollection.VersionAttributeName.Length + 1);
					int closeQuoteIndex = line.IndexOf("\"", openQuoteIndex + 1);
					theVersion = (int)Math.Round(Conversion.Val(line.Substring(openQuoteIndex + 1, closeQuoteIndex - (openQuoteIndex + 1))));
					streamReader.Close();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
				return result;
			}
			return true;
		}
		/// <summary>
		/// Uses ArrayList.Contains, so a style already listed is not added a second time.
		/// </summary>
		private bool AddStyle(ref Style theStyle)
		{
			bool result;
			if (this._styles.Contains(theStyle))
			{
				result = false;
			}
			else
			{
				this._styles.Add(theStyle);
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Removes the style from the list only; the XML and _edited are left unchanged.
		/// </summary>
		public bool RemoveStyle(ref LocalizedString styleName)
		{
			Style style = this.GetStyle(ref styleName);
			if (style == null)
			{
				return false;
			}
			this._styles.Remove(style);
			return true;
		}
		/// <summary>
		/// Reads the named text from the style manager's resource set through
		/// Utilities.SafeLoadString, passing up to three items.
		/// </summary>
		private static string SafeLoadString(ref string strName, [Optional, DefaultParameterValue("")] ref string item0, [Optional, DefaultParameterValue("")] ref string item1, [Optional, DefaultParameterValue("")] ref string item2)
		{
			ResourceManager styleResources = StyleManager.StyleResources;
			return Utilities.SafeLoadString(ref styleResources, ref strName, ref item0, ref item1, ref item2);
		}
		/// <summary>
		/// XPath 1.0 string literals cannot escape quotes. A value with only double quotes is
		/// wrapped in single quotes, and a value with both kinds is split and joined with concat().
		/// For example, He said "hi" it's becomes concat("He said ",'"',"hi",'"'," it's").
		/// </summary>
		private static string XPathLiteral(string value)
		{
			if (value == null)
			{
				value = string.Empty;
			}
			if (!value.Contains("\""))
			{
				return "\"" + value + "\"";
			}
			if (!value.Contains("'"))
			{
				return "'" + value + "'";
			}
			return "concat(\"" + value.Replace("\"", "\",'\"',\"") + "\")";
		}
		/// <summary>
		/// Listed in load order; LoadStyles advances from LoadedStyleCollection to LoadedStyleNames
		/// to LoadedStyles.
		/// </summary>
		public enum LoadStatusEnum
		{
			Unknown,
			Unloaded,
			LoadedStyleCollection,
			LoadedStyleNames,
			LoadedStyles
		}
		public enum ReadWriteStatusEnum
		{
			Unknown,
			ReadOnlyFiles,
			ReadWriteFiles
		}
		/// <summary>
		/// Compares the file's version with the template version given to DetectVersionStatus.
		/// </summary>
		public enum VersionStatusEnum
		{
			Unknown,
			OlderVersion,
			CurrentVersion,
			NewerVersion
		}
	}
}
