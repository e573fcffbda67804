using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Cube.Utilities
{
    /// <summary>
    /// Root element when creating UiMap.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("VarName")]
    public class UIElementRoot : UIElementMeta
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UIElementRoot() : base()
        {
            // The root always reports this variable name; the base class may use VarName when
            // generating code for the desktop root.
            this.VarName = "DesktopRoot";
        }

        /********************************Element Property Properties********************************/
        /// <summary>
        /// Gets or sets the Name property for AutomationElement
        /// </summary>
        [Description("Name property")]
        [Category("Element Property")]
        [DataMember]
        public override string Name
        {
            get
            {
                // Fixed value so the root gets the same name in every saved map; the setter
                // ignores assignments, including those made during deserialization.
                return "DesktopRoot";
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the absolute path of the root control
        /// </summary>
        [Description("used to define the root of the control")]
        [Category("Code Generation")]
        [DataMember]
        public override string RootPath
        {
            get
            {
                // Fixed root path; the empty setter keeps deserialized or edited values from
                // changing it.
                return "Root";
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the AutomationElement handeled
        /// </summary>
        [XmlIgnore]
        public override AutomationElement AutomationElement
        {
            get
            {
                // Always the live desktop root, so the element is re-resolved on each access
                // instead of stored or serialized.
                return AutomationElement.RootElement;
            }
            set
            {
            }
        }
        /********************************InfoString Properties********************************/
        /// <summary>
        /// Gets or sets whether to include the Name property in InfoString
        /// </summary>
        [Description("Name in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool NameInInfoString
        {
            get
            {
                // The desktop root's name is not part of its info string; only ClassName and
                // ControlType are included.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the ClassName property
        /// </summary>
        [Description("ClassName property")]
        [Category("Element Property")]
        [DataMember]
        public override string ClassName
        {
            get
            {
                // Read live from the desktop element on each call, so the value reflects the
                // current session rather than any stored data.
                return this.AutomationElement.Current.ClassName;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include the ClassName property in InfoString
        /// </summary>
        [Description("ClassName in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool ClassNameInInfoString
        {
            get
            {
                // ClassName is one of the two properties always written to the root's info string.
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the AutoamtionId property of AutomationElement
        /// </summary>
        [Description("AutoamtionId property")]
        [Category("Element Property")]
        [DataMember]
        public override string AutoamtionId
        {
            get
            {
                // Read live from the desktop element; the setter discards any value assigned to
                // it.
                return this.AutomationElement.Current.AutomationId;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include the AutoamtionId property in InfoString
        /// </summary>
        [Description("AutoamtionId in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool AutomationIdInInfoString
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the HelpText property of AutomationElement
        /// </summary>
        [Description("HelpText property")]
        [Category("Element Property")]
        [DataMember]
        public override string HelpText
        {
            get
            {
                return this.AutomationElement.Current.HelpText;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include the HelpText property in InfoString
        /// </summary>
        [Description("HelpText in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool HelpTextInInfoString
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// The LocalizedControlType property of AutomationElement
        /// </summary>
        [Description("LocalType property")]
        [Category("Element Property")]
        [DataMember]
        public override string LocalType
        {
            get
            {
                return this.AutomationElement.Current.LocalizedControlType;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include LocalType property in InfoString
        /// </summary>
        [Description("LocalType in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool LocalTypeInInfoString
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// The ControlType property of AutomationElement
        /// </summary>
        [Description("ControlType property")]
        [Category("Element Property")]
        [DataMember]
        public override string ControlType
        {
            get
            {
                // Delegates to GetCubeType on the base class, so ControlType and CubeControlType
                // can differ for the root.
                return this.GetCubeType();
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets CubeControlType property
        /// </summary>
        [Description("CubeControlType property")]
        [Category("Element Property")]
        [DataMember]
        public override string CubeControlType
        {
            get
            {
                // Strips the "ControlType." prefix, e.g. "ControlType.Pane" becomes "Pane".
                return this.AutomationElement.Current.ControlType.ProgrammaticName.Replace("ControlType.", "");
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include the ControlType property in InfoString
        /// </summary>
        [Description("ControlType in InfoString")]
        [Category("InfoString")]	
        [DataMember]
        public override bool ControlTypeInInfoString
        {
            get
            {
                // ControlType is always written to the root's info string together with ClassName.
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the level in child tree.
        /// </summary>
        [Description("Level property")]
        [Category("Element Property")]
        [DataMember]
        public override int Level
        {
            get
            {
                // The root is the top of the child tree, so its level is fixed at 0.
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether to include the Level property in InfoString
        /// </summary>
        [Description("Level in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool LevelInInfoString
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets whether to include the Index property in InfoString
        /// </summary>
        [Description("Index in InfoString")]
        [Category("InfoString")]
        [DataMember]
        public override bool IndexInInfoString
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        // ************************************************************
        // Static method
        // ************************************************************
        /// <summary>
        /// Build a DataContractSerializer for UiElementRoot
        /// </summary>
        /// <returns>DataContractSerializer</returns>
        public static DataContractSerializer GetSerializer()
        {
            // Every type that can appear in a serialized UiMap graph must be listed here; a
            // missing one makes serialization fail for graphs that contain it.
            List<Type> knownTypes = new List<Type>();
            knownTypes.Add(typeof(UIElementMeta));
            knownTypes.Add(typeof(UIElementRoot));
            knownTypes.Add(typeof(MatchType));
            knownTypes.Add(typeof(UiReferenceTypeEnum));
            knownTypes.Add(typeof(ClickType));
            knownTypes.Add(typeof(UIElementMetaCollection));

            // The arguments allow at most 100000 objects in the graph, ignore extension data, and
            // preserve object references so shared nodes and cycles survive a round trip.
            DataContractSerializer serializer = new DataContractSerializer(typeof(UIElementMeta), "PROXY", "www.autodesk.com", knownTypes, 100000, true, true, null);

            return serializer;
        }
    }
}
