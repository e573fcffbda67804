/*
 * Models one recorded UI element as a node in a tree and turns its settings into text for
 * generated C# source. The constructor reads the live AutomationElement's Current properties,
 * rewrites any '@' in them, and sets match types and recording flags from the control type's
 * required patterns. The Parent setter keeps each node's Nodes list in step with its parent link,
 * and UIContainer falls back to Parent unless a separate container was set. Declaration and
 * Initialize combine VarName, the control type, the escaped bracketed info string, the container
 * path and event hookups. UIElementMetaCollection is the typed list that holds a node's children.
 */
namespace Cube.Utilities {
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Automation;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Text;

    /// <summary>
    /// Used to hold settings and code generation properties for a UIAutomationNode
    /// </summary>
    [DataContract]
    [Serializable]
    [DefaultProperty("VarName")]
    public class UIElementMeta {

        /// <summary>
        /// Leaves every property at its default, with an empty child collection from the field
        /// initializer; CloneSelf starts from this and then copies values in.
        /// </summary>
        public UIElementMeta() {
        }

        /// <summary>
        /// varNameTag is passed unchanged to AutomationElementHelper.GetVarName along with the
        /// element to produce VarName; DefaultVarNameTag is one value a caller can pass.
        /// </summary>
        public UIElementMeta(AutomationElement elem, string varNameTag) {
            InitMembers(elem, varNameTag);
        }

        /// <summary>
        /// Each text property is copied through ValidValue, and its match type is chosen from the
        /// raw value by ValidMatchType. For example, a raw Name "a@b" is stored as "a.b" with
        /// MatchType.Regex, so the regex '.' still matches the original character. Name,
        /// AutomationId and ControlType start out in the info string; the others start out
        /// excluded.
        /// </summary>
        private void InitMembers(AutomationElement elem, string varNameTag) {
            IsHide = false;
            // The backing field is set here rather than the AutomationElement property, so
            // SetAutomationElementProperties does not run on a half-built node. It must also come
            // before GetCubeType on the next line, which reads the element.
            automationElement = elem;
            CubeControlType = GetCubeType();
            Name = ValidValue(elem.Current.Name);
            NameMatchType = ValidMatchType(elem.Current.Name);
            NameInInfoString = true;
            ClassName = ValidValue(elem.Current.ClassName);
            ClassNameMatchType = ValidMatchType(elem.Current.ClassName);
            ClassNameInInfoString = false;
            AutoamtionId = ValidValue(elem.Current.AutomationId);
            AutoamtionIdMatchType = ValidMatchType(elem.Current.AutomationId);
            AutomationIdInInfoString = true;
            HelpText = ValidValue(elem.Current.HelpText);
            HelpTextMatchType = ValidMatchType(elem.Current.HelpText);
            HelpTextInInfoString = false;
            LocalType = ValidValue(elem.Current.LocalizedControlType);
            LocalTypeMatchType = ValidMatchType(elem.Current.LocalizedControlType);
            LocalTypeInInfoString = false;
            // Strips the prefix from the programmatic name, so "ControlType.Button" is stored as
            // "Button".
            ControlType = elem.Current.ControlType.ProgrammaticName.Replace("ControlType.", "");
            ControlTypeInInfoString = true;
            // A recording flag is switched on only when its pattern appears in one of the control
            // type's required pattern sets. Flags with no matching pattern keep their defaults:
            // false, or the default ClickType value for RecordInvoke.
            AutomationPattern[][] patternSets = elem.Current.ControlType.GetRequiredPatternSets();
            foreach (AutomationPattern[] patternSet in patternSets) {
                foreach (AutomationPattern pattern in patternSet) {
                    if (pattern.Id == InvokePattern.Pattern.Id) {
                        RecordInvoke = ClickType.UiEvent;
                    } else if (pattern.Id == SelectionItemPattern.Pattern.Id) {
                        RecordSelect = true;
                    } else if (pattern.Id == ExpandCollapsePattern.Pattern.Id) {
                        RecordExpand = true;
                    } else if (pattern.Id == ValuePattern.Pattern.Id) {
                        RecordValueChange = true;
                    } else if (pattern.Id == TogglePattern.Pattern.Id) {
                        RecordToggle = true;
                    }
                }
            }
            VarName = AutomationElementHelper.GetVarName(elem, varNameTag);
            Level = 1;
            LevelInInfoString = false;
            IndexInInfoString = false;
            // Point starts at (-1,-1). It is written to the info string only once
            // PointInInfoString is turned on.
            Point = new Point(-1, -1);
            PointInInfoString = false;
            // Goes through the AutomationElement property, which probes the element first, so an
            // element that fails that probe is cleared and handed on as null.
            Index = Utility.GetChildIndex(AutomationElement);
            ReferenceType = UiReferenceTypeEnum.Property;
        }

        [DataMember]
        public bool IsHide { get; set; }

        /// <summary>
        /// The parent link is serialized as a plain field. UpdateParents can rebuild it from the
        /// children lists without going through the Parent setter.
        /// </summary>
        [DataMember]
        private UIElementMeta parent;

        /// <summary>
        /// Parent node
        /// </summary>
        [XmlIgnore]
        public virtual UIElementMeta Parent {
            get { return parent; }
            // Keeps both sides of the link consistent by removing this node from the old parent's
            // nodes and adding it to the new parent's nodes. The early return on an unchanged
            // value stops a second Add of the same node. Reparenting also clears containerParent,
            // so UIContainer falls back to the new parent.
            set {
                if (parent == value) { return; }
                if (parent != null) {
                    parent.nodes.Remove(this);
                }
                parent = value;
                containerParent = null;
                if (parent != null) {
                    parent.nodes.Add(this);
                }
            }
        }

        /// <summary>
        /// Null means the container is the same as Parent; UIContainer's setter stores null
        /// whenever the value equals parent.
        /// </summary>
        [DataMember]
        private UIElementMeta containerParent;

        /// <summary>
        /// Returns the name of the parent node for use in a property grid.
        /// </summary>
        /// <returns>parent.varName</returns>
        [Category("Code Generation"), Description("Name of the window parent (parent of the actual window) (set buy shift-drag)")]
        public string ParentName {
            // The placeholder text matters beyond display, because UIContainerPath compares this
            // string with UIContainerName.
            get {
                if (Parent == null) {
                    return "Null - please set the parent (shift-drag)";
                }
                return this.Parent.VarName;
            }
        }

        /// <summary>
        /// Error string to display in property window for automation properties
        /// </summary>
        [Category("Code Generation")]
        [Description("Error string for Automation Element")]
        public string ErrorString { get; set; }

        [DataMember]
        [Description("used to define the root of the control")]
        [Category("Code Generation")]
        public virtual string RootPath { get; set; }

        [DataMember]
        [Description("where file was last saved")]
        [Category("Code Generation")]
        public string SaveFileName { get; set; }


        /// <summary>
        /// Returns the name of the container (win or control)
        /// used on the code generation for this node
        /// </summary>
        [Category("Code Generation")]
        [Description("The name of the container that owns (is parent of) this proxy (set by ctrl-drag)")]
        public string UIContainerName {
            // When neither a container nor a parent is set, this placeholder differs from
            // ParentName's placeholder, which steers UIContainerPath away from its "this"
            // shortcut.
            get {
                if (UIContainer == null) {
                    return "Null - please set container parent (ctrl-drag)";
                }
                return this.UIContainer.VarName;
            }
        }

        /// <summary>
        /// Returns the explicit container if one is set, otherwise Parent, so a node with neither
        /// gives null.
        /// </summary>
        public UIElementMeta UIContainer {
            get {
                if (containerParent != null) {
                    return containerParent;
                }
                return Parent;
            }
            set {
                // Setting the container to Parent stores null, and UIContainer then falls back to
                // Parent anyway.
                if (value == parent) {
                    containerParent = null;
                } else {
                    containerParent = value;
                }
            }
        }

        /// <summary>
        /// Children of this node. In this class the list changes only through the Parent setter.
        /// </summary>
        [DataMember]
        private UIElementMetaCollection nodes = new UIElementMetaCollection();

        /// <summary>
        /// Child Nodes held in a collection object
        /// </summary>
        public UIElementMetaCollection Nodes { get { return nodes; } }

        /// <summary>
        /// The live element handle is not a DataMember, so it is not persisted and must be assigned
        /// again after loading.
        /// </summary>
        private AutomationElement automationElement;

        /// <summary>
        /// The AutomationObject
        /// </summary>
       [XmlIgnore]
        public virtual AutomationElement AutomationElement {
            // The getter has a side effect. It reads BoundingRectangle only to test the element,
            // and any exception drops the cached element to null. Every later reader, including
            // StateIndex and GetCubeType, then treats the node as having no live element.
            get {
                if (automationElement != null) {
                    try {
                        Rect rect = automationElement.Current.BoundingRectangle;
                    } catch {
                        automationElement = null;
                    }
                }
                return automationElement;
            }
            // Assigning a non-null element immediately refreshes the stored properties from it.
            // Assigning null only clears the handle.
            set {
                automationElement = value;
                if (automationElement != null) {
                    SetAutomationElementProperties();
                }
            }
        }

        [DataMember]
        [Category("Element Property"), Description("Name property")]
        public virtual string Name { get; set; }

        [DataMember]
        [Category("Element Property"), Description("Name match type")]
        public virtual MatchType NameMatchType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("Name in InfoString")]
        public virtual bool NameInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("ClassName property")]
        public virtual string ClassName { get { return className; } set { className = value; } }
        private string className;

        [DataMember]
        [Category("Element Property"), Description("ClassName match type")]
        public virtual MatchType ClassNameMatchType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("ClassName in InfoString")]
        public virtual bool ClassNameInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("AutoamtionId property")]
        public virtual string AutoamtionId { get; set; }

        [DataMember]
        [Category("Element Property"), Description("AutoamtionId match type")]
        public virtual MatchType AutoamtionIdMatchType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("AutoamtionId in InfoString")]
        public virtual bool AutomationIdInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("HelpText property")]
        public virtual string HelpText { get; set; }

        [DataMember]
        [Category("Element Property"), Description("HelpText match type")]
        public virtual MatchType HelpTextMatchType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("HelpText in InfoString")]
        public virtual bool HelpTextInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("LocalType property")]
        public virtual string LocalType { get; set; }

        [DataMember]
        [Category("Element Property"), Description("LocalType match type")]
        public virtual MatchType LocalTypeMatchType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("LocalType in InfoString")]
        public virtual bool LocalTypeInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("ControlType property")]
        public virtual string ControlType { get; set; }

        [DataMember]
        [Category("Element Property"), Description("CubeControlType property")]
        public virtual string CubeControlType { get; set; }

        [DataMember]
        [Category("InfoString"), Description("ControlType in InfoString")]
        public virtual bool ControlTypeInInfoString { get; set; }

        /// <summary>
        /// IsRecording is not persisted and is read only by StateIndex.
        /// </summary>
        public bool IsRecording { get; set; }

        [Category("Element Property"), Description("BoundingRectangle property")]
        public Rect BoundingRectangle {
            // Returns an empty Rect when there is no live element, whether none was ever set or
            // the probe cleared it.
            get {
                if (AutomationElement != null) {
                    return AutomationElement.Current.BoundingRectangle;
                }
                return new Rect();
            }
        }

        [DataMember]
        [Category("Element Property"), Description("Level property")]
        public virtual int Level { get; set; }

        [DataMember]
        [Category("InfoString"), Description("Level in InfoString")]
        public virtual bool LevelInInfoString { get; set; }

        [DataMember]
        [Category("Element Property"), Description("ControlType property")]
        public virtual int Index { get; set; }

        [DataMember]
        [Category("InfoString"), Description("Index in InfoString")]
        public virtual bool IndexInInfoString { get; set; }

        /// <summary>
        /// Point and PointInInfoString are not DataMembers, so they are not persisted with the
        /// other settings.
        /// </summary>
        [Category("Element Property"), Description("Point property")]
        public Point Point { get; set; }

        [Category("InfoString"), Description("Point in InfoString")]
        public bool PointInInfoString { get; set; }

        [DataMember]
        [Category("Code Generation"), Description("The UI element variable name in generated source code")]
        public string VarName { get; set; }

        [DataMember]
        [Category("Code Generation"), Description("Type of UI Control Reference")]
        public UiReferenceTypeEnum ReferenceType { get; set; }

        [DataMember]
        [Category("Code Generation"), Description("Record invoke (click) events")]
        public ClickType RecordInvoke { get; set; }

        /// <summary>
        /// SelectionItemPattern
        /// </summary>
        [DataMember]
        [Category("Code Generation"), Description("Record Item select events")]
        public Boolean RecordSelect { get; set; }

        /// <summary>
        /// ExpandCollapsePattern
        /// </summary>
        [DataMember]
        [Category("Code Generation"), Description("Record tree expansion events")]
        public Boolean RecordExpand { get; set; }

        /// <summary>
        /// ValuePattern
        /// </summary>
        [DataMember]
        [Category("Code Generation"), Description("Record text change events")]
        public Boolean RecordValueChange { get; set; }

        /// <summary>
        /// TogglePattern
        /// </summary>
        [DataMember]
        [Category("Code Generation"), Description("Record button toggle events")]
        public Boolean RecordToggle { get; set; }

        /// <summary>
        /// Returns the info string used to generate the code
        /// </summary>
        [Category("Code Generation"), Description("The UI element InfoString in generated source code")]
        public string InfoString {
            // Includes the Level and Index entries whenever their InfoString flags are on, then
            // trims the result.
            get { return GetInfoString().Trim(); }
        }

        /// <summary>
        /// InfoString escaped for the "..." literal it is embedded in by the generated source code
        /// </summary>
        private string InfoStringLiteral {
            // Backslashes are escaped before quotes. For example, a"b\c becomes a\"b\\c. Escaping
            // the quotes first would let the second pass double the backslashes that the first
            // pass added.
            get { return InfoString.Replace("\\", "\\\\").Replace("\"", "\\\""); }
        }

        /// <summary>
        /// Find path to container. Used when creating actual code
        /// </summary>
        [Category("Code Generation"), Description("Path used to construct UIWindow")]
        public string UIContainerPath {
            // When the container and parent names are equal, the container is addressed as "this".
            // Otherwise the path is built by walking up the UIContainer chain and prepending each
            // VarName. For example, container C whose own container is R, with R having none,
            // gives "R.C". With no parent and no container the two placeholders differ, the loop
            // never runs, and the result is "". The test compares VarNames, not object identity.
            get {
                if (UIContainerName == ParentName) {
                    return "this";
                }
                UIElementMeta pn = UIContainer;
                StringBuilder sb = new StringBuilder();
                while (pn != null) {
                    if (sb.Length > 0) {
                        sb.Insert(0, ".");
                    }
                    sb.Insert(0, pn.VarName);
                    pn = pn.UIContainer;
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// returns true if this proxy has child nodes
        /// </summary>
        public bool HasChildren {
            get {
                return Nodes.Count > 0;
            }
        }

        [Category("Code Generation"), Description("The UI element Declaration in generated source code")]
        public string Declaration {
            get {
                // A node with children is emitted as an instance of its generated container class
                // (VarName + "Class", built with Root). A leaf node is emitted as its
                // CubeControlType.
                if (HasChildren) {
                    return BuildDeclarationWithChildren();
                }
                return BuildDeclarationNoChildren();
            }
        }

        /// <summary>
        /// Field returns a one-line declaration whose type comes from GetCubeType(), which is the
        /// live element's type or "UIWindow". Property emits a private backing field that the
        /// getter fills on first use and then caches. DynamicProperty builds a fresh instance on
        /// every get. Placeholder {5} is the container path, {3} the escaped info string and {4}
        /// the event hookups. Any other reference type yields "".
        /// </summary>
        private string BuildDeclarationWithChildren() {
            string varName = "";
            string events = "";
            switch (ReferenceType) {
                case UiReferenceTypeEnum.Field:
                    return string.Format("        public {0} {1};", GetCubeType(), this.VarName).Trim();
                case UiReferenceTypeEnum.Property: {
                        // The backing field is the lowercased VarName, so "OkButton" gets a field
                        // named "okbutton".
                        varName = this.VarName.ToLower();
                        events = BuildEventsList(varName);
                        return string.Format(@"
        #region {0}

        private {1} {2};

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                if ((null =={2}))
                {{
                    {2} = new {1}(Root, {5}, ""{3}"");
                    {4}
                }}
                return {2};
            }}
        }}

        #endregion
",
                  VarName, ContainerClassName(), varName, InfoStringLiteral, events, UIContainerPath);
                    }
                // Nothing is cached here, so each property read in the generated code constructs
                // the object again and reattaches its event handlers.
                case UiReferenceTypeEnum.DynamicProperty: {
                        varName = this.VarName.ToLower();
                        events = BuildEventsList(varName);
                        return string.Format(@"
        #region {0}

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                var {2} = new {1}(Root, {5}, ""{3}"");
                {4}
                return {2};
            }}
        }}

        #endregion
",
                                                VarName, ContainerClassName(), varName, InfoStringLiteral, events, UIContainerPath);
                    }
                default:
                    break;
            }
            return "";
        }

        //source code for container class name
        public string ContainerClassName() {
            return VarName + "Class";
        }

        /// <summary>
        /// Builds the statements placed at {4}, joined with no separator and each ending in ';'.
        /// For example, varName "okbutton" with RecordInvoke = UiEvent and RecordToggle on gives
        /// "okbutton.OnInvoked = CodingUtilites.OnInvoked;okbutton.OnToggle =
        /// CodingUtilites.OnToggle;". With no flags set, the result is "".
        /// </summary>
        private string BuildEventsList(string varName) {
            StringBuilder sb = new StringBuilder();
            if (RecordInvoke == ClickType.UiEvent) sb.Append(varName + ".OnInvoked = CodingUtilites.OnInvoked;");
            if (RecordInvoke == ClickType.UiInvoke) sb.Append(varName + ".OnInvoked = CodingUtilites.OnPureInvoke;");
            else if(RecordInvoke == ClickType.InvokeCommand) sb.Append(varName + ".OnInvoked = CodingUtilites.OnInvokeCommand;");
            if (RecordSelect) sb.Append(varName + ".OnSelect = CodingUtilites.OnSelect;");
            if (RecordExpand) sb.Append(varName + ".OnExpand = CodingUtilites.OnExpand;");
            if (RecordToggle) sb.Append(varName + ".OnToggle = CodingUtilites.OnToggle;");
            if (RecordValueChange) sb.Append(varName + ".OnValueChange = CodingUtilites.OnValueChange;");
            return sb.ToString();
        }

        /// <summary>
        /// Mirrors BuildDeclarationWithChildren, but uses the stored CubeControlType as the type.
        /// The generated constructor takes only the container path and the info string, with no
        /// Root argument.
        /// </summary>
        private string BuildDeclarationNoChildren() {
            string varName = "";
            string events = "";
            switch (ReferenceType) {
                case UiReferenceTypeEnum.Field:
                    return string.Format("        public {0} {1};", CubeControlType, this.VarName).Trim();
                case UiReferenceTypeEnum.Property: {
                        varName = this.VarName.ToLower();
                        events = BuildEventsList(varName);
                        return string.Format(@"
        #region {0}

        private {1} {2};

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                if ((null =={2}))
                {{
                    {2} = new {1}({5}, ""{3}"");
                    {4}
                }}
                return {2};
            }}
        }}

        #endregion
",
                  VarName, CubeControlType, varName, InfoStringLiteral, events, UIContainerPath);
                    }
                case UiReferenceTypeEnum.DynamicProperty: {
                        varName = this.VarName.ToLower();
                        events = BuildEventsList(varName);
                        return string.Format(@"
        #region {0}

        /// <summary>
        /// Control definition for {0}
        /// </summary>
        public {1} {0}
        {{
            get
            {{
                var {2} = new {1}({5}, ""{3}"");
                {4}
                return {2};
            }}
        }}

        #endregion
",
                                                VarName, CubeControlType, varName, InfoStringLiteral, events, UIContainerPath);
                    }
                default:
                    break;
            }
            return "";
        }
        /// <summary>
        /// The UI element Initialize in generated source code
        /// </summary>
        [Category("Code Generation"), Description("The UI element Initialize in generated source code")]
        public string Initialize {
            // Only the Field reference type produces an initializer; every other type returns "".
            // A node with no parent also returns "". A node whose parent has no parent of its own
            // is constructed on "this", and any deeper node on its parent's VarName. The choice
            // follows Parent, not UIContainer.
            get {
                switch (ReferenceType) {
                    case UiReferenceTypeEnum.Field: {
                            string parentName = "";
                            if (Parent == null) {
                                return parentName;
                            }
                            if (Parent.Parent == null) {
                                parentName = "this";
                            } else parentName = Parent.VarName;
                            return string.Format(@"{0} = new {1}({2}, ""{3}""
);", VarName, CubeControlType, parentName, InfoStringLiteral);
                        }
                    default:
                        break;
                }
                return "";
            }
        }

        /// <summary>
        /// Overrides ToString to return this node's VarName
        /// </summary>
        /// <returns>VarName</returns>
        public override string ToString() {
            return VarName;
        }

        public string GetInfoStringWithLevel() {
            string str;
            string matchTag;
            string mainStr;
            str = GetInfoString();
            str = str.Replace("]", "");
            matchTag = FormatMatchTag(InfoStringKeys.Level, MatchType.Normal);
            mainStr = Level.ToString();
            str += matchTag + "=" + mainStr;
            str += "]";
            return str;
        }

        public string GetInfoString(bool includeLevel, bool includeIndex) {
            string str = "";
            string matchTag;
            string mainStr;

            if (!string.IsNullOrEmpty(this.Name) && this.NameInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.Name, this.NameMatchType);
                mainStr = this.Name;
                str += matchTag + "=" + mainStr;
            }

            if (!string.IsNullOrEmpty(this.ClassName) && ClassNameInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.ClassName, this.ClassNameMatchType);
                mainStr = this.ClassName;
                str += matchTag + "=" + mainStr;
            }

            if (!string.IsNullOrEmpty(this.AutoamtionId) && AutomationIdInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.Id, this.AutoamtionIdMatchType);
                mainStr = this.AutoamtionId;
                str += matchTag + "=" + mainStr;
            }

            if (!string.IsNullOrEmpty(this.HelpText) && HelpTextInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.HelpText, this.HelpTextMatchType);
                mainStr = this.HelpText;
                str += matchTag + "=" + mainStr;
            }

            if (!string.IsNullOrEmpty(this.LocalType) && this.LocalTypeInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.LocalType, this.LocalTypeMatchType);
                mainStr = this.LocalType;
                str += matchTag + "=" + mainStr;
            }

            // The Type entry always uses the Normal tag, so ControlType is never given a match
            // suffix.
            if (!string.IsNullOrEmpty(this.ControlType) && this.ControlTypeInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.Type, MatchType.Normal);
                mainStr = this.ControlType;
                str += matchTag + "=" + mainStr;
            }

            // includeLevel and includeIndex can only suppress an entry that its InfoString flag
            // has already enabled. Level needs a value above 0 and Index a value of 0 or more, so
            // the -1 returned by GetContainerLevel drops the Level entry.
            if (this.Level > 0 && this.LevelInInfoString) {
                if (includeLevel) {
                    matchTag = FormatMatchTag(InfoStringKeys.Level, MatchType.Normal);
                    mainStr = Level.ToString();
                    str += matchTag + "=" + mainStr;
                }
            }

            if (this.Index >= 0 && this.IndexInInfoString) {
                if (includeIndex) {
                    matchTag = FormatMatchTag(InfoStringKeys.Index, MatchType.Normal);
                    mainStr = Index.ToString();
                    str += matchTag + "=" + mainStr;
                }
            }

            // Point is written as "X,Y" whenever its flag is on, even for the initial (-1,-1).
            if (this.PointInInfoString) {
                matchTag = FormatMatchTag(InfoStringKeys.Point, MatchType.Normal);
                mainStr = string.Format("{0},{1}", Point.X, Point.Y);
                str += matchTag + "=" + mainStr;
            }

            str = "[" + str + "]";
            return str;
        }

        public string GetInfoString() {
            return GetInfoString(true, true);
        }



        private string FormatMatchTag(InfoStringKeys key, MatchType type) {
            string tag = "@" + key;
            switch (type) {
                case MatchType.Asterisk:
                    tag += "_a"; break;
                case MatchType.AsteriskIgnoreCase:
                    tag += "_ai"; break;
                case MatchType.Regex:
                    tag += "_re"; break;
                case MatchType.RegexIgnoreCase:
                    tag += "_rei"; break;
                case MatchType.Contains:
                    tag += "_c"; break;
                case MatchType.ContainsIgnoreCase:
                    tag += "_ci"; break;
                case MatchType.IgnoreCase:
                    tag += "_i"; break;
            }
            return tag;
        }
        /// <summary>
        /// Reads the AutomationElement property, so a stale element that fails its probe also
        /// produces "UIWindow".
        /// </summary>
        protected string GetCubeType() {
            if (AutomationElement == null) return "UIWindow";
            return CubeInfo.GetCubeType(AutomationElement.Current.ControlType);
        }

        /// <summary>
        /// The event is static, so subscribers receive changes from every instance, with the source
        /// passed as the first argument.
        /// </summary>
        public static event UIElementMetaChangeNotification OnChange;
        private static void FireOnChange(UIElementMeta source, string change) {
            if (OnChange != null) OnChange(source, change);
        }

        public static readonly string DefaultVarNameTag = "{controltype}{automationid}";

        /// <summary>
        /// Re-reads the live element's values. Name, HelpText, ClassName, AutomationId and
        /// LocalType are overwritten only when their match type is Normal, so a pattern the user
        /// set, such as Regex or Contains, survives a refresh. ControlType, Level and Index are
        /// always overwritten. The change notification is raised only when sbErr holds text.
        /// </summary>
        public void SetAutomationElementProperties() {
            if (AutomationElement == null) return;
            string curVal, error;
            StringBuilder sbErr = new StringBuilder();
            string chFmt = "{0}: {1} to {2}";
            curVal = ValidValue(AutomationElement.Current.Name);
            // Each comparison happens before the assignment, so the message can show the old and
            // the new value.
            if (curVal != Name) error = string.Format(chFmt, "Name", Name, curVal);
            if (NameMatchType == MatchType.Normal) Name = curVal;
            curVal = ValidValue(AutomationElement.Current.HelpText);
            if (curVal != HelpText) error = string.Format(chFmt, "HelpText", HelpText, curVal);
            if (HelpTextMatchType == MatchType.Normal) HelpText = curVal;
            curVal = ValidValue(AutomationElement.Current.ClassName);
            if (curVal != ClassName) error = string.Format(chFmt, "ClassName", HelpText, curVal);
            if (ClassNameMatchType == MatchType.Normal) ClassName = curVal;
            curVal = ValidValue(AutomationElement.Current.AutomationId);
            if (curVal != AutoamtionId) error = string.Format(chFmt, "AutomationId", HelpText, curVal);
            if (AutoamtionIdMatchType == MatchType.Normal) AutoamtionId = curVal;
            AutomationElement.AutomationElementInformation info = AutomationElement.Current;
            curVal = info.ControlType.ProgrammaticName.Replace("ControlType.", "");
            if (curVal != ControlType) error = string.Format(chFmt, "ControlType", ControlType, curVal);
            ControlType = curVal;
            curVal = ValidValue(AutomationElement.Current.LocalizedControlType);
            if (curVal != LocalType) error = string.Format(chFmt, "LocalType", HelpText, curVal);
            if (LocalTypeMatchType == MatchType.Normal) LocalType = curVal;
            // Level becomes -1 when there is no container or either element is not live, and
            // GetInfoString then leaves the Level entry out.
            int intVal = GetContainerLevel();
            if (intVal != Level) error = string.Format(chFmt, "Level", Level, intVal);
            Level = intVal;
            intVal = Utility.GetChildIndex(AutomationElement);
            if (intVal != Index) error = string.Format(chFmt, "Index", Index, intVal); ;
            Index = intVal; if (sbErr.Length > 0) FireOnChange(this, sbErr.ToString());
        }

        /// <summary>
        /// Returns the level of "this" node with respect to the UIContainer
        /// that is, if this node is direct child of the container the level is 1...
        /// returns -1 if no relative to container
        /// </summary>
        /// <returns></returns>
        public int GetContainerLevel() {
            // Walks up the control view from this element, counting steps until it reaches the
            // container's element. If the element's parent is the container, the level is 1; with
            // container → pane → this element, it is 2. If the walk runs out of parents without
            // meeting the container, it returns -1.
            if (UIContainer == null ||
                AutomationElement == null ||
                this.UIContainer.AutomationElement == null) return -1;
            TreeWalker tw = TreeWalker.ControlViewWalker;
            int level = 1;
            AutomationElement pn = tw.GetParent(AutomationElement);
            while (pn != null) {
                if (pn == this.UIContainer.AutomationElement) return level;
                level++;
                pn = tw.GetParent(pn);
            }
            return -1;
        }

        /// <summary>
        /// Refreshes the parent references of all child nodes recursively
        /// </summary>
        public void UpdateParents() {
            // Works on a snapshot of the children and assigns the field directly instead of the
            // Parent setter. This restores each child's back-reference without re-adding it to
            // nodes and without clearing its containerParent.
            UIElementMeta[] children = Nodes.ToArray();
            foreach (UIElementMeta node in children) {
                node.parent = this;
                node.UpdateParents();
            }
        }

        //Check a value for prior error encoding
        private MatchType ValidMatchType(string value) {
            // A null value throws here, because Contains is called on it. Any '@' switches the
            // match type to Regex, which pairs with the '.' replacement in ValidValue.
            if (value.Contains("@")) return MatchType.Regex;
            return MatchType.Normal;
        }

        //Check a value for prior error encoding
        private string ValidValue(string value) {
            // Keeps stored values free of '@', which the info string uses to start every key tag.
            if (value.Contains("@")) return value.Replace("@", ".");
            return value;
        }

        /// <summary>
        /// Returns 0 for a live element that is not recording and 3 for a live element that is
        /// recording. Without a live element it returns 1 when ErrorString is empty and 2 when it
        /// is set. Reading AutomationElement here probes the element and may clear it.
        /// </summary>
        public int StateIndex {
            get {
                if (AutomationElement != null) return IsRecording ? 3 : 0;
                if(string.IsNullOrEmpty(ErrorString)) return 1; 
                return 2;
            }
        }

        /// <summary>
        /// The clone shares the same element handle and copies the match settings and info-string
        /// flags. Level is reset to 1 and CubeControlType is recomputed. The clone gets no parent,
        /// container or children. ErrorString, IsRecording, RootPath, SaveFileName,
        /// ReferenceType-independent recording flags such as RecordInvoke and RecordSelect keep
        /// their defaults.
        /// </summary>
        public UIElementMeta CloneSelf() {
            UIElementMeta clone = new UIElementMeta();
            clone.automationElement = this.automationElement;
            clone.IsHide = IsHide;
            clone.automationElement = automationElement;
            clone.CubeControlType = GetCubeType();
            clone.Name = Name;
            clone.NameMatchType = NameMatchType;
            clone.NameInInfoString = NameInInfoString;
            clone.ClassName = ClassName;
            clone.ClassNameMatchType = ClassNameMatchType;
            clone.ClassNameInInfoString = ClassNameInInfoString;
            clone.AutoamtionId = AutoamtionId;
            clone.AutoamtionIdMatchType = AutoamtionIdMatchType;
            clone.AutomationIdInInfoString = AutomationIdInInfoString;
            clone.HelpText = HelpText;
            clone.HelpTextMatchType = HelpTextMatchType;
            clone.HelpTextInInfoString = HelpTextInInfoString;
            clone.LocalType = LocalType;
            clone.LocalTypeMatchType = LocalTypeMatchType;
            clone.LocalTypeInInfoString = LocalTypeInInfoString;
            clone.ControlType = ControlType;
            clone.ControlTypeInInfoString = ControlTypeInInfoString;
            clone.VarName = VarName;
            clone.Level = 1;
            clone.LevelInInfoString = LevelInInfoString;
            clone.IndexInInfoString = IndexInInfoString;
            clone.Point = Point;
            clone.PointInInfoString = PointInInfoString;
            // Index is recomputed only when the shared element passes the probe; otherwise it
            // stays 0.
            if (clone.AutomationElement != null) clone.Index = Utility.GetChildIndex(AutomationElement);
            clone.ReferenceType = ReferenceType;
            return clone;
        }

    }

    /// <summary>
    /// A typed wrapper over CollectionBase. Add accepts duplicates. CollectionBase's Remove throws
    /// ArgumentException for an item that is not in the list, so callers remove only nodes they
    /// know are present, as the Parent setter does.
    /// </summary>
    [Serializable]
    public class UIElementMetaCollection : CollectionBase {
        public void Add(UIElementMeta meta) {
            this.List.Add(meta);
        }
        public void Remove(UIElementMeta meta) {
            this.List.Remove(meta);
        }
        /// <summary>
        /// Copies the items into a new array, so callers can change the list while iterating the
        /// result, as UpdateParents does.
        /// </summary>
        public UIElementMeta[] ToArray() {
            UIElementMeta[] result = new UIElementMeta[List.Count];
            for (int i = 0; i < List.Count; i++) {
                result[i] = List[i] as UIElementMeta;
            }
            return result;
        }
        /// <summary>
        /// The getter's cast throws for an item that is not a UIElementMeta, and the underlying
        /// list rejects an out-of-range index.
        /// </summary>
        public virtual UIElementMeta this[int index] {
            get {
                return (UIElementMeta)List[index];
            }
            set {
                List[index] = value;
            }
        }
    }
}
