using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.Display.PlugIn;


namespace Autodesk.Catalyst.Components.Display.Attributes
{

    /// <summary>
    /// The base class for Attribute objects.
    /// </summary>
    public abstract class Attribute : StorageObject, IVisitableAttribute
    {
        #region Public Classes

        /// <summary>
        /// Enumerates the types of Attributes.
        /// See Appendix 4: Taxonomy of Attribute Types of Catalyst 2.0 Reference Manual
        /// </summary>
        [System.Flags]
        public enum AttributeTypes : uint
        {
            /// <summary>
            /// An invalid attribute type.
            /// </summary>
            None = 0x00,
            /// <summary>
            /// An appearance attribute type.
            /// </summary>
            Appearance = 0x01,
            /// <summary>
            /// A billboarding attribute type.
            /// </summary>
            Billboarding = 0x02,
            /// <summary>
            /// A clipability attribute type.
            /// </summary>
            Clipability = 0x04,
            /// <summary>
            /// A clipping plane attribute type.
            /// </summary>
            ClippingPlane = 0x08,
            /// <summary>
            /// A clipping rectangle attribute type.
            /// </summary>
            ClippingRectangle = 0x10,
            /// <summary>
            /// A color blend attribute type.
            /// </summary>
            ColorBlend = 0x20,
            /// <summary>
            /// A depth layer attribute type.
            /// </summary>
            DepthLayer = 0x40,
            /// <summary>
            /// A depth priority attribute type.
            /// </summary>
            DepthPriority = 0x80,
            /// <summary>
            /// A depth range attribute type.
            /// </summary>
            DepthRange = 0x100,
            /// <summary>
            /// A disabled attribute type.
            /// </summary>
            Disabled = 0x200,
            /// <summary>
            /// A knock out attribute type.
            /// </summary>
            KnockOut = 0x400,
            /// <summary>
            /// A line appearance attribute type.
            /// </summary>
            LineAppearance = 0x800,
            /// <summary>
            /// A longevity attribute type.
            /// </summary>
            Longevity = 0x1000,
            /// <summary>
            /// An opacity attribute type.
            /// </summary>
            Opacity = 0x2000,
            /// <summary>
            /// A pixel scaling attribute type.
            /// </summary>
            PixelScaling = 0x4000,
            /// <summary>
            /// A screen position attribute type.
            /// </summary>
            ScreenPositioning = 0x8000,
            /// <summary>
            /// A selectability attribute type.
            /// </summary>
            Selectability = 0x10000,
            /// <summary>
            /// A shader attribute type.
            /// </summary>
            Shader = 0x20000,
            /// <summary>
            /// A shadow cast attribute type.
            /// </summary>
            ShadowCast = 0x40000,
            /// <summary>
            /// A shadow receive attribute type.
            /// </summary>
            ShadowReceive = 0x80000,
            /// <summary>
            /// A transform attribute type.
            /// </summary>
            Transform = 0x100000,
            /// <summary>
            /// A traversal attribute type.
            /// </summary>
            Traversal = 0x200000,
            /// <summary>
            /// A view placement attribute type.
            /// </summary>
            ViewPlacement = 0x400000,
            /// <summary>
            /// A visibility attribute type.
            /// </summary>
            Visibility = 0x800000,
            /// <summary>
            /// An anti aliasing attribute type.
            /// </summary>
            AntiAliasing = 0x1000000,
            /// <summary>
            /// The occlusion group attribute type.
            /// </summary>
            OcclusionGroup = 0x2000000,
            /// <summary>
            /// Qualification attribute type
            /// </summary>
            Qualification = 0x4000000,
            /// <summary>
            /// Decal attribute type
            /// </summary>
            Decal = 0x8000000,
            WorldBounds = 0x10000000,
            Prototypical = 0x20000000,
            /// <summary>
            /// Object Id attribute type
            /// </summary>
            ObjectId = 0x10000000,
            /// <summary>
            /// All attribute types.
            /// </summary>
            All = uint.MaxValue
        }

        /// <summary>
        /// The classifications of an Attribute
        /// See Appendix 4 Catalyst 2.0 Reference Manual.
        /// </summary>
        [System.Flags]
        public enum AttributeClassifications : byte
        {
            /// <summary>
            /// An invalid attribute classification.
            /// </summary>
            Unknown = 0x00,
            /// <summary>
            /// An operand attribute classification.
            /// </summary>
            Operand = 0x01,
            /// <summary>
            /// An instruction attribute classification.
            /// </summary>
            Instruction = 0x02,
            /// <summary>
            /// The operand and instruction classifications together.
            /// </summary>
            Standard = Operand | Instruction,
            /// <summary>
            /// The logical or of operand and instruction classifications.
            /// </summary>
            All = 0xFF
        }


        /// <summary>
        /// Masks used to extract specific information from qualifications
        /// of the object.
        /// </summary>
        public enum QualificationMasks : ushort
        {
            /// <summary>
            /// Mask to extract the uppper  bits -- these 
            /// bits are reserved for the applications.
            /// </summary>
            ApplicationBits = 0xFF00,
            /// <summary>
            /// Mask to extract the  bits reserved for the 
            /// library.
            /// </summary>
            CatalystBits = 0xF8,
            /// <summary>
            /// Mask to extract the bit that indicates that the 
            /// user has not specified anything.
            /// </summary>
            UnspecifiedBit = 0x04,
            /// <summary>
            /// Mask to extract qualification bits
            /// </summary>
            InstructionBits = 0x03,
            /// <summary>
            /// Mask to extract the valid qualification bits.
            /// </summary>
            Qualifications = ApplicationBits | CatalystBits | UnspecifiedBit,
        }

        /// <summary>
        /// Enumeration to specify the instructions based on which 
        /// qualifications will be matched.
        /// </summary>
        public enum QualificationInstructions : byte
        {
            /// <summary>
            ///  Indication that any of the qualifications need to match.
            /// </summary>
            MeetAny = 0,
            /// <summary>
            /// Indication that all of the qualifications need to match.
            /// </summary>
            MeetAll = 1,
            /// <summary>
            /// Indication that none of the qualifications need to match.
            /// </summary>
            MeetNone = 2,
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// Accept a pass for an IAttributeVisitor.
        /// See Visitor.cs, IAttributeVisitor.cs
        /// </summary>
        public abstract void Accept(IAttributeVisitor visitor);

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Attribute()
            : this(0)
        {
            // The dirty flags are set again after the chained constructor so that a derived
            // DefaultDirtyFlags override applies.
            mDirtyFlags = DefaultDirtyFlags;
        }

        /// <summary>
        /// The default qualifications set every bit except the two instruction bits, which makes
        /// QualifyWith MeetAny; for example 0xFF00 | 0xF8 | 0x04 gives 0xFFFC.
        /// </summary>
        static ushort kDefaultQualifications = (ushort)QualificationMasks.Qualifications;
        ushort mQualifiedNodes = kDefaultQualifications;

        /// <summary>
        /// Constructor.
        /// </summary>
        ///
        /// <param name="states">   The object states, see Autodesk.Catalyst.Components.Interfaces.Storage.StorageObject.StorageObjectStates.</param>
        public Attribute(StorageObjectStates states)
            : base (GlobalStorageProvider.Instance, states)
        {
            mDirtyFlags = DefaultDirtyFlags;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">
        /// The context in which this object was created.
        /// </param>
        public Attribute(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
            : base(context)
        {
            mDirtyFlags = DefaultDirtyFlags;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The types of attributes this one could affect
        /// </summary>
        public virtual AttributeTypes InputTypes { get { return AttributeType; } }

        /// <summary>
        /// Whether or not this attribute could affect another (different) type of attribute
        /// </summary>
        public bool HasInputTypes
        {
            // True only when InputTypes names a type other than this attribute's own; for example
            // TransformAttribute adds Billboarding, so it is true there.
            get { return (InputTypes & ~AttributeType) != 0; }
        }

        /// <summary>
        /// The type of this attribute
        /// </summary>
        public abstract AttributeTypes AttributeType { get; }

        /// <summary>
        /// Whether this attribute is an instruction, operand (or both).
        /// Instruction Attributes usually do not take effect on their
        /// own but rather modify the accumulated value of Operand
        /// Attributes. (If the classification should come into play
        /// in sorting.)
        /// </summary>
        public virtual AttributeClassifications AttributeClassification { get { return AttributeClassifications.Operand; } }

        /// <summary>
        /// The sorting precendence of this attribute within a particular scope
        /// </summary>
        public byte Priority
        {
            get { return mPriority; }
            set { mPriority = value; }
        }

        /// <summary>
        /// The id of the client that should execute attributes of this type (but see AttributeTypes.Traversal)
        /// </summary>
        public byte ClientId
        {
            get { return mClientId; }
            set { mClientId = value; }
        }

        /// <summary>
        /// Override the path to which this attribute is applied.  If a path is specified here, it is used in
        /// lieu of the path that leads to the target of traversals.  If Paths for both this attribute and attributes
        /// encountered during a traversal are specified, Paths are ignored and the instance with the highest
        /// priority sets the active path.
        /// </summary>
        public Autodesk.Catalyst.Components.Display.Scene.NodePath OverridePath
        {
            get { return mNodePath; }
            set { mNodePath = value; }
        }


        /// <summary>
        /// Whether these attributes are the same type (by default).
        /// </summary>
        public virtual bool ResolvesWith(Attribute other)
        {
            return other.AttributeType == this.AttributeType;
        }

        #region Member Qualifications

        /// <summary>
        /// The qualifications of the nodes to which this attribute is to apply (by default no qualifications are
        /// applied).
        /// </summary>
        public virtual ushort QualifiedNodes
        {
            get
            {
                // The low two bits hold QualifyWith, so they are masked out here; 0xFFFD reads as
                // 0xFFFC.
                return (ushort)(mQualifiedNodes & ~(ushort)(QualificationMasks.InstructionBits));
            }
            set
            {
                // Only the qualification bits are replaced; the instruction bits already stored
                // are kept.
                mQualifiedNodes = (ushort)((value & ~(ushort)(QualificationMasks.InstructionBits)) | 
                    (mQualifiedNodes & ((ushort)QualificationMasks.InstructionBits)));
            }
        }

        /// <summary>
        /// The qualifiers to look for in nodes (by default this instruction is ignored and the attribute is applied 
        /// without regard to matched qualifications).
        /// </summary>
        public virtual QualificationInstructions QualifyWith
        {

            set
            {
                // Only the low two bits are kept, so any value above 3 is truncated, and the
                // qualification bits are left unchanged.
                mQualifiedNodes = (ushort)((mQualifiedNodes & ~(ushort)(QualificationMasks.InstructionBits)) |
                    (((byte)value) & ((byte)QualificationMasks.InstructionBits)));
            }

            get
            {
                return (QualificationInstructions)(byte)((mQualifiedNodes & ((ushort)(QualificationMasks.InstructionBits))));
            }
        }

        /// <summary>
        /// Whether this attribute has specified any qualifiers (and therefore whether the graphics system will
        /// use qualifications when applying the attribute).
        /// </summary>
        public bool HasQualifications
        {
            // An attribute with MeetAny and the full default mask counts as having no
            // qualifications.
            get { return QualifyWith != QualificationInstructions.MeetAny || QualifiedNodes != kDefaultQualifications; }
        }

        /// <summary>
        /// Whether this attribute applies to the target(s) with the specified qualifications.
        /// </summary>
        public bool QualifiesOn(ushort targetQualifications)
        {
            bool doesQualify = false;

            // Only the bits that this attribute and the target share take part in the match.
            ushort matchedQualifications = (ushort)(QualifiedNodes & targetQualifications);

            switch (QualifyWith)
            {
                case QualificationInstructions.MeetAll:

                    // MeetAll needs every qualified bit present; with QualifiedNodes 0x0100 and
                    // target 0x0104 it qualifies.
                    doesQualify = matchedQualifications == QualifiedNodes;

                    break;

                case QualificationInstructions.MeetAny:

                    // MeetAny needs at least one shared bit, so a target of 0 never qualifies.
                    doesQualify = matchedQualifications != 0;

                    break;

                case QualificationInstructions.MeetNone:
                    doesQualify = matchedQualifications == 0;
                    break;

                // The instruction value 3 is not a defined instruction and never qualifies.
                default:
                    break;
            }

            return doesQualify;
        }

        #endregion

        #endregion

        #region Traversal Support

        /// <summary>
        /// Resolves this attribute with a specified context.
        /// </summary>
        /// <param name="resolveContext">
        /// The context used to resolve attribute.
        /// </param>
        public virtual void Resolve(AttributeResolveContext resolveContext)
        {
            Attributes attributes = resolveContext.TargetAttributes;

            // If override path has been specified and if the path being traversed
            // is not equal to override path then continue without creating and
            // resolving the attributes.

            if (OverridePath != null &&
                resolveContext.TargetPath != null &&
                resolveContext.TargetPath.Includes(this.OverridePath) == false)
            {
                return;
            }

            // If the target attributes has not been specified or if the
            // target attributes does not a specified type of attribute then
            // add the attribute to the target attributes.

            Attributes resolving = attributes == null ? null : attributes.GetAttributesResolvedWith(this);
            // The attribute is simply added when nothing resolves with it, or when it is qualified
            // and the context does not resolve qualifications, so qualified attributes stack
            // rather than replace.
            if (resolving == null ||
                resolving.Count == 0 ||
                (HasQualifications && !resolveContext.ResolveQulification))
            {
                if (attributes == null)
                {
                    attributes = new Attributes();
                }

                attributes.Add(this);
            }

            // If there are any attributes of the same type as this attribute then
            // remove it based on its priority and add this attribute to the
            // target attribute resource.
            else
            {
                Attribute priorInstance = null;
                bool replace = false;
                System.Collections.Generic.List<Attribute> toRemove = new System.Collections.Generic.List<Attribute>();
                
                bool shouldCompare = false;
                // Scanning stops at the first comparable prior instance that has equal or higher
                // priority; lower-priority ones met before it are collected for removal.
                for (int index = 0; index < resolving.Count; ++index)
                {
                    priorInstance = resolving[index];

                    if ((priorInstance.HasQualifications == false) ||
                        (resolveContext.ResolveQulification))
                    {
                        shouldCompare = true;
                        if (Priority > priorInstance.Priority)
                        {
                            replace = true;
                            toRemove.Add(priorInstance);
                        }
                        // We terminate the loop even on equality since we don't
                        // want to change the prior instance of the attribute
                        // on equality (we don't know what's more relevant).
                        else
                        {
                            replace = false;
                            break;
                        }
                    }
                    
                }

                // If every prior instance was qualified and skipped, none was compared, so this
                // attribute is added alongside them.
                if (!shouldCompare)
                {
                    if (attributes == null)
                    {
                        attributes = new Attributes();
                    }

                    attributes.Add(this);
                }

                // Otherwise replace it.
                if (replace)
                {
                    // The removals are taken from a copy so that changing attributes does not
                    // disturb the list being read.
                    Attribute[] toRemoveArr = toRemove.ToArray();

                    for (int index = 0; index < toRemoveArr.Length; ++index)
                    {
                        attributes.Remove(toRemoveArr[index]);
                    }

                    attributes.Add(this);
                }

            }

            // The list is written back because it may have been created here.
            resolveContext.TargetAttributes = attributes;
        }

        /// <summary>
        /// Accumulates this attribute with a specified context.
        /// </summary>
        /// <param name="resolveContext">
        /// The context used to accumulate attribute.
        /// </param>
        public virtual void Accumulate(AttributeResolveContext resolveContext)
        {
            // By default accumulation is the same as priority resolution; derived types such as
            // TransformAttribute combine values instead.
            Resolve(resolveContext);
        }
        #endregion

        #region Locality Support
        /// <summary>
        /// Update the attribute based on (optional) Bounds or Proxy within the Group
        /// (e.g. for Pixel Scaling).
        /// </summary>
        public virtual void Update(Common.Bounds b, Attributes att)
        {
        }
        #endregion

        #region Dirty Flags & Staleness Propagation

        /// <summary>
        /// The flags with which this object is created.
        /// </summary>
        protected virtual Common.DirtyFlags DefaultDirtyFlags { get { return Common.DirtyFlags.AttributesDirty; } }

        /// <summary>
        /// Controls whether the renderer should consider this attribute's subtree "dynamic"
        /// </summary>
        public virtual bool DynamicComposite
        {
            set
            {
                if (value == true)
                {
                    // Turning this on starts again from the default flags and drops any other
                    // flags set earlier.
                    mDirtyFlags = (Common.DirtyFlags)((byte)DefaultDirtyFlags | (byte)Common.DirtyFlags.DynamicComposite);
                }
                else
                {
                    // Turning this off clears only the dynamic bit.
                    mDirtyFlags = (Common.DirtyFlags)((byte)mDirtyFlags & ~((byte)Common.DirtyFlags.DynamicComposite));
                }
            }

            get
            {
                return ((byte)((byte)mDirtyFlags & (byte)Common.DirtyFlags.DynamicComposite)) > 0;
            }
        }

        internal Common.DirtyFlags NodeDirtyFlags
        {
            get
            {
                return mDirtyFlags;
            }
        }

        #endregion

        #region StorageObject Methods

        public override void Save(Interfaces.Storage.IStorageContext context)
        {
            context.CurrentStream.SaveByte("ClientId", mClientId);
            context.CurrentStream.SaveByte("Priority", mPriority);
            context.CurrentStream.SaveStorageObject("NodePath", mNodePath);
            // The full 16-bit value is stored, with the instruction bits included, so QualifyWith
            // survives a round trip.
            context.CurrentStream.SaveUInt16("NodeQualifications", mQualifiedNodes);
        }

        public override void Load(Interfaces.Storage.IStorageContext context)
        {
            // Unknown versions load nothing and leave the defaults in place.
            switch ((Globals.RegisteredTypeVersions.Attribute)context.CurrentObject.StorageObjectVersion)
            {
                default:
                    break;

                case Globals.RegisteredTypeVersions.Attribute.Initial:
                    context.CurrentStream.LoadByte("ClientId", out mClientId);
                    context.CurrentStream.LoadByte("Priority", out mPriority);
                    context.CurrentStream.LoadStorageObject("NodePath", out mNodePath);
                    // Initial streams hold no qualifications, so the default mask applies, which
                    // means no qualifications.
                    mQualifiedNodes = kDefaultQualifications;
                    break;

                case Globals.RegisteredTypeVersions.Attribute.V1_QualificationsAvailable:
                    context.CurrentStream.LoadByte("ClientId", out mClientId);
                    context.CurrentStream.LoadByte("Priority", out mPriority);
                    context.CurrentStream.LoadStorageObject("NodePath", out mNodePath);
                    context.CurrentStream.LoadUInt16("NodeQualifications", out mQualifiedNodes);
                    break;
            }
        }

        #endregion

        #region Member Variables

        byte mClientId = 0;
        byte mPriority = 0;
        Autodesk.Catalyst.Components.Display.Scene.NodePath mNodePath;


        Common.DirtyFlags mDirtyFlags;

        #endregion
    }
}
