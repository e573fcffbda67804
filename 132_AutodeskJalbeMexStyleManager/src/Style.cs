/*
 * Wraps one style's XML element inside a style collection of a style library. The constructor
 * loads each Name child into a GlobalizedString. BuildStyleDependencyGraph then resolves SubStyle
 * references against the library into two-way links: this style's substyles and the referenced
 * style's superstyles. It therefore needs the referenced styles to exist already.
 * DetermineDifferences sets MatchStatus on two styles by comparing collection, primary name and
 * locale, then NormalizedText, a sorted flattening of the XML. CloneFromSource re-points the style
 * at a new node and rebuilds its names and substyle links from another style.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Autodesk.JalbeMex.StyleManager {
    public class Style {
        private StyleLibrary _styleLibrary;
        private StyleCollection _styleCollection;
        private XmlElement _xmlElement;
        private GlobalizedString _names;
        private ArrayList _substyles;
        private ArrayList _superstyles;
        private MatchStatusEnum _matchStatus;
        private string _normalizedText;
        private string _errorText;
        /// <summary>
        /// The k-prefixed members are aliases with the same values as Unique, Partial and Full.
        /// </summary>
        public enum MatchStatusEnum {
            Unknown,
            Unique,
            Partial,
            Full,
            kUnique = Unique,
            kMismatch = Partial,
            kMatch = Full,
        }

        private static string NameElementName = "Name";
        private static string SubstyleElementName = "SubStyle";
        private static string InternalNameAttributeName = "InternalName";
        private static string LanguageAttributeName = "Language";
        private static string CollectionAttributeName = "Collection";

        public StyleLibrary StyleLibrary {
            get { return _styleLibrary; }
        }
        public StyleCollection StyleCollection {
            get { return _styleCollection; }
        }
        public XmlElement XmlElement {
            get { return _xmlElement; }
        }

        // Name
        public GlobalizedString Names {
            get { return _names; }
        }
        /// <summary>
        /// Index 0 equals InvalidLocale, so this[0] is the best-match name. That is the primary
        /// name used for messages, comparisons and ToString.
        /// </summary>
        [IndexerName("Name")]
        public LocalizedString this[int locale = GlobalizedString.InvalidLocale] {
            get { return _names.GetString(ref locale); }
        }

        public ArrayList Substyles {
            get { return _substyles; }
        }
        public ArrayList Superstyles {
            get {return _superstyles; }
        }

        public MatchStatusEnum MatchStatus {
            get { return _matchStatus; }
            set { _matchStatus = value; }
        }

        /// <summary>
        /// Computed on first use and cached. CloneFromSource resets it to empty, which makes it
        /// recompute from the new element.
        /// </summary>
        public string NormalizedText {
            get {
                if (string.IsNullOrEmpty(_normalizedText)) {
                    _normalizedText = AlphabetizeElements(ref _xmlElement);
                }
                return _normalizedText;
            }
        }

        public string ErrorText {
            get { return _errorText; }
        }

        /// <summary>
        /// The collections are created before the null check. For each Name child, Val reads the
        /// leading number of the Language attribute, so "1033" gives 1033. A missing attribute, an
        /// overflowing number or an id that CultureInfo rejects is caught; _errorText is set and
        /// the exception rethrown. A second Name with the same language is dropped, because Add
        /// returns false.
        /// </summary>
        public Style(ref StyleLibrary theStyleLibrary, ref StyleCollection theStyleCollection, ref XmlElement theStyleElement) {
            _names = new GlobalizedString();
            _substyles = new ArrayList();
            _superstyles = new ArrayList();
            if (theStyleLibrary == null || theStyleCollection == null || theStyleElement == null) {
                throw new ArgumentNullException();
            }
            _styleLibrary = theStyleLibrary;
            _styleCollection = theStyleCollection;
            _xmlElement = theStyleElement;
            foreach (XmlElement nameElement in _xmlElement.SelectNodes(NameElementName)) {
                string nameString = string.Empty;
                try {
                    nameString = nameElement.InnerText;
                    int localeInt = checked((int)System.Math.Round(Conversion.Val(nameElement.Attributes.GetNamedItem(LanguageAttributeName).Value)));
                    LocalizedString localizedString = new LocalizedString(ref localeInt, ref nameString);
                    _names.Add(ref localizedString);
                } catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    _errorText = SafeLoadString("FailedToLoadStyleN", _styleCollection[0].Text, nameString, "");
                    throw ex;
                }
            }
            _matchStatus = MatchStatusEnum.Unknown;
        }
        /// <summary>
        /// Searches all descendant SubStyle elements. One lacking a Collection or Language
        /// attribute is skipped without error. internalName is set only once the target collection
        /// is found, so any earlier failure reports the generic load message instead of the
        /// substyle message.
        /// </summary>
        public void BuildStyleDependencyGraph() {
            // Build the style dependency graph
            foreach (XmlElement substyleElement in _xmlElement.SelectNodes(string.Format(".//{0}", SubstyleElementName))) {
                string internalName;
                internalName = string.Empty;
                string styleName = string.Empty;
                try {
                    XmlAttribute internalNameAttribute;
                    styleName = substyleElement.InnerText;
                    internalNameAttribute = (XmlAttribute)substyleElement.Attributes.GetNamedItem(CollectionAttributeName);
                    XmlAttribute languageAttribute = (XmlAttribute)substyleElement.Attributes.GetNamedItem(LanguageAttributeName);
                    if ((internalNameAttribute != null) && (languageAttribute != null)) {
                        string cahInternalName = internalNameAttribute.InnerText;
                        int languageInt = checked((int)System.Math.Round(Conversion.Val(languageAttribute.InnerText)));
                        // Make sure the Name and InternalName have values and the language is a valid value
                        if ((styleName == string.Empty) || (cahInternalName == string.Empty) || (languageInt == GlobalizedString.InvalidLocale)) {
                            // Val returns 0 for non-numeric text, so a non-numeric language also
                            // lands here as InvalidLocale. The XmlException is handled by the
                            // catch below.
                            throw new XmlException();
                        }
                        // Skipping style dependencies for color and materials
                        if ((string.Equals(cahInternalName, "Colors"))
                                || (string.Equals(cahInternalName, "Materials"))) {
                            continue;
                        }
                        // The Collection attribute's text is used as the collection key in the
                        // library.
                        StyleCollection undependedStyleCollection = _styleLibrary.GetStyleCollection(ref cahInternalName);
                        internalName = undependedStyleCollection[0].Text;
                        LocalizedString undependedStyleName = new LocalizedString(ref languageInt, ref styleName);
                        Style undependedStyle = undependedStyleCollection.GetStyle(ref undependedStyleName);
                        if (undependedStyle == null) {
                            throw new XmlException();
                        }
                        // Links are made in both directions. A substyle referenced twice is added
                        // twice, because ArrayList.Add does not check for duplicates.
                        AddSubstyle(ref undependedStyle);
                        Style thisStyle = this;
                        undependedStyle.AddSuperstyle(ref thisStyle);
                    }
                } catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    if (string.Empty == internalName || string.Empty == styleName) {
                        _errorText = SafeLoadString("FailedToLoadStyleN", _styleCollection[0].Text, this[0].Text, "");
                    } else {
                        string formatString = StyleManager.StyleResources.GetString("FailedToResolveSubstyleReferencesN");
                        _errorText = string.Format(formatString, _styleCollection[0].Text, this[0].Text, internalName, styleName);
                    }
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Entries may repeat. RemoveSubstyle and RemoveSuperstyle remove only the first
        /// occurrence.
        /// </summary>
        public void AddSubstyle(ref Style theSubstyle) {
            _substyles.Add(theSubstyle);
        }
        public void RemoveSubstyle(ref Style theSubstyle) {
            if (_substyles.Contains(theSubstyle)) {
                _substyles.Remove(theSubstyle);
            }
        }
        public void AddSuperstyle(ref Style theSuperstyle) {
            _superstyles.Add(theSuperstyle);
        }
        public void RemoveSuperstyle(ref Style theSuperstyle) {
            if (_superstyles.Contains(theSuperstyle)) {
                _superstyles.Remove(theSuperstyle);
            }
        }
        /// <summary>
        /// If only one style is present, it becomes Unique. Styles differing in collection, primary
        /// name (ignoring case) or primary locale are not counterparts, so both get Unknown.
        /// Counterparts get Full when their normalized texts match ignoring case, otherwise
        /// Partial. The length test is a cheap first check: 20 characters against 22 means Partial
        /// without comparing text.
        /// </summary>
        public static void DetermineDifferences(ref Style firstStyle, ref Style secondStyle) {
            if (firstStyle == null && secondStyle == null) {
                return;
            }
            else if (firstStyle != null && secondStyle == null) {
                firstStyle._matchStatus = MatchStatusEnum.Unique;
                return;
            }
            else if (firstStyle == null && secondStyle != null) {
                secondStyle._matchStatus = MatchStatusEnum.Unique;
                return;
            }
            if (string.Compare(firstStyle.StyleCollection.InternalName, secondStyle.StyleCollection.InternalName, StringComparison.CurrentCultureIgnoreCase) != 0 ||
				string.Compare(firstStyle[0].Text, secondStyle[0].Text, StringComparison.CurrentCultureIgnoreCase) != 0 ||
				(firstStyle[0].Locale != secondStyle[0].Locale)) {
                firstStyle.MatchStatus = Style.MatchStatusEnum.Unknown;
                secondStyle.MatchStatus = Style.MatchStatusEnum.Unknown;
            } else if (firstStyle.NormalizedText.Length == secondStyle.NormalizedText.Length &&
				string.Compare(firstStyle.NormalizedText, secondStyle.NormalizedText, StringComparison.CurrentCultureIgnoreCase) == 0) {
                firstStyle._matchStatus = Style.MatchStatusEnum.Full;
                secondStyle._matchStatus = Style.MatchStatusEnum.Full;
            } else {
                firstStyle._matchStatus = MatchStatusEnum.Partial;
                secondStyle._matchStatus = MatchStatusEnum.Partial;
            }
        }
        /// <summary>
        /// _xmlElement is replaced first. _names is cleared through its list and then refilled with
        /// copies through Add, which also clears the cached best match. If a source substyle cannot
        /// be found by collection and primary name in this library, the method returns false at
        /// that point. Links made so far are kept, and MatchStatus and NormalizedText are not
        /// reset.
        /// </summary>
        public bool CloneFromSource(ref Style theSourceStyle, ref XmlNode newNode) {
            _xmlElement = (XmlElement)newNode;
            _names.LocalizedStrings.Clear();
            foreach (LocalizedString localizedString in theSourceStyle.Names.LocalizedStrings) {
                int locale = localizedString.Locale;
                string text = localizedString.Text;
                LocalizedString newString = new LocalizedString(ref locale, ref text);
                _names.Add(ref newString);
            }

            Style thisStyle = this;
            // This style is first removed from its current substyles' superstyle lists; _substyles
            // itself is then cleared.
            foreach (Style substyle in _substyles) {
                substyle.RemoveSuperstyle(ref thisStyle);
            }
            _substyles.Clear();

            foreach (Style sourceSustyle in theSourceStyle.Substyles) {
                string sustyleInternalName = sourceSustyle.StyleCollection.InternalName;
                StyleCollection sustyleCollection = _styleLibrary.GetStyleCollection(ref sustyleInternalName);
                LocalizedString sourceSustyleName = sourceSustyle[0];
                Style sustyle = sustyleCollection.GetStyle(ref sourceSustyleName);
                if (sustyle == null) {
                    return false;
                }
                this.AddSubstyle(ref sustyle);
                sustyle.AddSuperstyle(ref thisStyle);
            }

            _matchStatus = MatchStatusEnum.Unknown;
            _normalizedText = string.Empty;
            return true;
        }
        public override string ToString() {
            return this[0].Text;
        }
        public void Dump() {
        }
        /// <summary>
        /// Builds: the name, the sorted attribute pairs, the InnerText when there is exactly one
        /// child node, then "&gt;", the child elements' own forms sorted, and "&lt;". Because of
        /// the sorting, sibling and attribute order do not matter. Example: A with attribute b="1"
        /// and children C and B x="2" gives "Ab1&gt;Bx2C&lt;". Its two child nodes mean no
        /// InnerText is added.
        /// </summary>
        private static string AlphabetizeElements(ref XmlElement xmlElement) {
            StringBuilder stringBuilder = new System.Text.StringBuilder(xmlElement.Name, xmlElement.OuterXml.Length);
            stringBuilder.Append(AlphabetizeAttributes(ref xmlElement));
            if (xmlElement.ChildNodes.Count == 1) {
                stringBuilder.Append(xmlElement.InnerText);
            }
            ArrayList strings = new ArrayList();
            XmlNodeList xmlNodeList = xmlElement.SelectNodes("*");
            if (xmlNodeList.Count > 0) {
                stringBuilder.Append(">");
                foreach (XmlNode node in xmlNodeList) {
                    XmlElement childElement = (XmlElement)node;
                    strings.Add(AlphabetizeElements(ref childElement));
                }
                strings.Sort();
                foreach (string theString in strings) {
                    stringBuilder.Append(theString);
                }
                stringBuilder.Append("<");
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Each attribute becomes name plus value with no separator. The pairs are sorted, and
        /// their total length sets the builder's capacity.
        /// </summary>
        private static string AlphabetizeAttributes(ref XmlElement xmlElement) {
            ArrayList arrayList = new ArrayList();
            int stringLength = 0;
            foreach (XmlAttribute attribute in xmlElement.Attributes) {
                arrayList.Add(attribute.Name + attribute.Value);
                stringLength += attribute.Name.Length + attribute.Value.Length;
            }
            arrayList.Sort();
            StringBuilder stringBuilder = new System.Text.StringBuilder(stringLength);
            foreach (string s in arrayList) {
                stringBuilder.Append(s);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Passes the style resource manager and the arguments through by reference to
        /// Utilities.SafeLoadString.
        /// </summary>
        private static string SafeLoadString(string strName, string item0 = "", string item1 = "", string item2 = "") {
            System.Resources.ResourceManager resources = StyleManager.StyleResources;
            return Utilities.SafeLoadString(ref resources, ref strName, ref item0, ref item1, ref item2);
        }
    }
}
