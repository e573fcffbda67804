/*
 * Defines an attribute that switches other attributes off, with the test handed to a serialisable
 * rule object. The rule kinds here cover one specific attribute instance, every attribute from one
 * client id, every attribute of one type, and one type from one client. Each rule answers Disables
 * for a candidate attribute and Matches for another rule with the same key, which lets Resolve
 * tell whether two DisabledAttributes aim at the same thing. During resolve a DisabledAttribute
 * joins the target list, or replaces a matching one only when its priority is higher. Every
 * Save/Load pair nests the base state in a pushed scope named after the base class before writing
 * its own fields.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Being a StorageObject lets a rule be saved and loaded as a nested object of
    /// DisabledAttribute; subclasses supply the Disables and Matches tests.
    /// </summary>
    internal abstract class DisabledAttributeRule : StorageObject
    {
        public abstract bool Disables(Attribute attribute);
        public abstract bool Matches(DisabledAttributeRule other);

        /// <summary>
        /// Activation constructor, used when a rule is recreated from storage; its fields stay at
        /// defaults until Load runs.
        /// </summary>
        public DisabledAttributeRule(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Rules made in code are attached to the global storage provider instead of one passed in
        /// by the caller.
        /// </summary>
        public DisabledAttributeRule()
            : base(GlobalStorageProvider.Instance)
        {
        }

        /// <summary>
        /// Subclasses wrap their call to this method in a "DisabledAttributeRule" scope, so the
        /// chain of pushed scopes follows the class chain.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("StorageObject");
            base.Load(context);
            context.CurrentStream.PopBase();
        }
    }

    /// <summary>
    /// Disables exactly one attribute object, the one held in mAttribute.
    /// </summary>
    internal class DisabledAttributeInstanceRule : DisabledAttributeRule
    {
        public DisabledAttributeInstanceRule(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public DisabledAttributeInstanceRule(Attribute attribute)
        {
            mAttribute = attribute;
        }

        public override bool Disables(Attribute attribute)
        {
            return ( attribute == mAttribute );
        }

        public override bool Matches(DisabledAttributeRule other)
        {
            // The as-cast gives null for any other rule class, so an instance rule never matches a
            // client, type or combined rule.
            DisabledAttributeInstanceRule rule = other as DisabledAttributeInstanceRule;
            return ( rule != null && rule.mAttribute == mAttribute );
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The target attribute is written as a nested storage object under "Attribute", and
            // Load reads it back from the same key.
            context.CurrentStream.SaveStorageObject<Attribute>("Attribute", mAttribute);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Load(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.LoadStorageObject<Attribute>("Attribute", out mAttribute);
        }

        private Attribute mAttribute;
    }

    /// <summary>
    /// Disables every attribute whose ClientId equals the stored byte; for example, a rule for
    /// client 3 disables an attribute with ClientId 3 and leaves one with ClientId 4 alone.
    /// </summary>
    internal class DisabledAttributeFromClientRule : DisabledAttributeRule
    {
        public DisabledAttributeFromClientRule(byte clientId)
        {
            mClientId = clientId;
        }

        public DisabledAttributeFromClientRule(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override bool Disables(Attribute attribute)
        {
            return ( mClientId == attribute.ClientId );
        }

        public override bool Matches(DisabledAttributeRule other)
        {
            DisabledAttributeFromClientRule rule = other as DisabledAttributeFromClientRule;
            return ( rule != null && rule.mClientId == mClientId );
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The key is spelled "ClientID" here and in Load; both must stay the same for saved
            // data to reload.
            context.CurrentStream.SaveByte("ClientID", mClientId);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Load(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.LoadByte("ClientID", out mClientId);
        }

        private byte mClientId;
    }

    /// <summary>
    /// Disables attributes by their AttributeType, regardless of client or instance.
    /// </summary>
    internal class DisabledAttributeTypeRule : DisabledAttributeRule
    {
        public DisabledAttributeTypeRule(Attribute.AttributeTypes type)
        {
            mType = type;
        }

        public DisabledAttributeTypeRule(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override bool Disables(Attribute attribute)
        {
            // Compares with exact equality, not the bit test that Resolve uses on the list's
            // AttributeTypes summary.
            return (mType == attribute.AttributeType);
        }

        public override bool Matches(DisabledAttributeRule other)
        {
            // DisabledAttributeTypeAndClientRule derives from this class, so the cast also
            // succeeds for such a rule. A plain type rule therefore matches a type-and-client rule
            // of the same type whatever its client, while the reverse call needs both rules to be
            // type-and-client rules.
            DisabledAttributeTypeRule rule = other as DisabledAttributeTypeRule;
            return (rule != null && rule.mType == mType);
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The enum is stored as its numeric value and cast back in Load, so saved data depends
            // on the enum's numbers staying the same.
            context.CurrentStream.SaveUInt32("Type", (uint)mType);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeRule");
            base.Load(context);
            context.CurrentStream.PopBase();
            UInt32 temp;
            context.CurrentStream.LoadUInt32("Type", out temp);
            mType = (Attribute.AttributeTypes)temp;
        }
        private Attribute.AttributeTypes mType;
    }

    /// <summary>
    /// Narrows a type rule to one client: both the type and the client id must agree.
    /// </summary>
    internal class DisabledAttributeTypeAndClientRule : DisabledAttributeTypeRule
    {
        public DisabledAttributeTypeAndClientRule(Attribute.AttributeTypes type, byte clientID)
            :base(type)
        {
            mClientID = clientID;
        }

        public DisabledAttributeTypeAndClientRule(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override bool Disables(Attribute attribute)
        {
            // For example, a rule for (ColorBlend, 2) disables a ColorBlend attribute from client
            // 2, but not a ColorBlend from client 5 or a ShadowCast from client 2.
            return base.Disables(attribute) && mClientID == attribute.ClientId;
        }

        public override bool Matches(DisabledAttributeRule other)
        {
            DisabledAttributeTypeAndClientRule rule = other as DisabledAttributeTypeAndClientRule;
            // The own client check runs first; base.Matches then checks the type, which also
            // passes because other is already known to be a type rule.
            return (rule != null && rule.mClientID == mClientID && base.Matches( other ));
        }

        public override void Save(IStorageContext context)
        {
            // Save and Load both push "DisabledAttributeTypeRule" here.
            context.CurrentStream.PushBase("DisabledAttributeTypeRule");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveByte("ClientID", mClientID);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("DisabledAttributeTypeRule");
            base.Load(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.LoadByte("ClientID", out mClientID);
        }

        byte mClientID;
    }

    /// <summary>
    /// The attribute is classed as an Instruction, and what it disables is decided entirely by
    /// mRule.
    /// </summary>
    public class DisabledAttribute : Attribute
    {
        /// <summary>
        /// The base is built from the target attribute's _StorageState rather than the default
        /// constructor, and the target is then wrapped in an instance rule.
        /// </summary>
        public DisabledAttribute(Attribute disabledAttribute)
            : base(disabledAttribute._StorageState)
        {
            mRule = new DisabledAttributeInstanceRule(disabledAttribute);
        }

        public DisabledAttribute(byte clientId)
            : base()
        {
            mRule = new DisabledAttributeFromClientRule(clientId);
        }

        public DisabledAttribute(AttributeTypes type)
            : base()
        {
            mRule = new DisabledAttributeTypeRule(type);
        }

        public DisabledAttribute(AttributeTypes type, byte clientID)
            : base()
        {
            mRule = new DisabledAttributeTypeAndClientRule(type, clientID);
        }

        public DisabledAttribute(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public override AttributeClassifications AttributeClassification
        {
            get { return AttributeClassifications.Instruction; }
        }

        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.Disabled; }
        }

        private DisabledAttributeRule Rule
        {
            get { return mRule; }
        }

        /// <summary>
        /// A null rule, which is what remains after Load meets an unknown version, disables
        /// nothing.
        /// </summary>
        public bool Disables(Attribute attribute)
        {
            return (Rule != null && Rule.Disables(attribute) );
        }

        /// <summary>
        /// Matching is left to the rules, so the result depends on which side's rule the call goes
        /// through, as the type-rule inheritance shows.
        /// </summary>
        public bool Matches(DisabledAttribute other)
        {
                return Rule.Matches( other.Rule );
        }

        /// <summary>
        /// Acts only when there is no OverridePath or the target path includes it, and then adds
        /// this attribute to the resolved list. If the list already holds a DisabledAttribute whose
        /// rule matches, this one replaces it only with a strictly higher Priority. For example, an
        /// existing priority 2 is swapped for this priority 5, but an existing 5 stays when this
        /// one is also 5.
        /// </summary>
        public override void Resolve(AttributeResolveContext resolveContext)
        {
            Attributes targetAttributes = resolveContext.TargetAttributes;
            NodePath currentPath = resolveContext.TargetPath;

            if (null == OverridePath || currentPath.Includes(OverridePath))
            {
                // The AttributeTypes summary bits are a quick check: when no Disabled attribute is
                // present, the item-by-item scan is skipped and this one is simply added.
                if (null != targetAttributes && (0 != ((uint)targetAttributes.AttributeTypes & (uint)AttributeTypes.Disabled)))
                {
                    DisabledAttribute foundAttr = null;
                    for (int i = 0; i < targetAttributes.Count; i++)
                    {
                        Attribute attr = targetAttributes[i];
                        if (0 != ((uint)attr.AttributeType & (uint)AttributeTypes.Disabled))
                        {
                            DisabledAttribute chkDisabled = attr as DisabledAttribute;
                            // The existing attribute's rule is asked with this rule as the
                            // argument; with the type-rule inheritance, this order decides whether
                            // a type rule and a type-and-client rule count as the same.
                            bool match = chkDisabled.Rule.Matches(Rule);
                            if (match == true)
                            {
                                foundAttr = chkDisabled;
                                break;
                            }
                        }
                    }

                    if (null == foundAttr)
                    {
                        targetAttributes.Add(this);
                    }
                    else if (Priority > foundAttr.Priority)
                    {
                        targetAttributes.Remove(foundAttr);
                        targetAttributes.Add(this);
                    }
                }
                else
                {
                    if (null == targetAttributes)
                        targetAttributes = new Attributes();
                    targetAttributes.Add(this);
                }

                // Written back because targetAttributes may be a list newly created above, which
                // the context does not yet hold.
                resolveContext.TargetAttributes = targetAttributes;
            }
        }

        /// <summary>
        /// The setter ignores its value, so qualification settings have no effect on this
        /// attribute.
        /// </summary>
        public override ushort QualifiedNodes
        {
            set { }
        }

        public override QualificationInstructions QualifyWith
        {
            set { }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The rule is saved as a nested object under "Rule", which is the layout Load expects
            // for version 1.
            context.CurrentStream.SaveStorageObject<DisabledAttributeRule>("Rule", mRule);
        }

        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;
            context.CurrentStream.PushBase("Attribute");
            base.Load(context);
            context.CurrentStream.PopBase();
            // Version 0 stored the disabled attribute itself under "Attribute" and is turned into
            // an instance rule on load; version 1 stores the rule. Any other version leaves mRule
            // null.
            switch (version)
            {
                case 0:
                    Attribute attribute;
                    context.CurrentStream.LoadStorageObject<Attribute>("Attribute", out attribute);
                    mRule = new DisabledAttributeInstanceRule(attribute);
                    break;
                case 1:
                    context.CurrentStream.LoadStorageObject<DisabledAttributeRule>("Rule", out mRule);
                    break;
            }
        }

        /// <summary>
        /// Empty, so attribute visitors never receive a DisabledAttribute.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }

        private DisabledAttributeRule mRule;
    }
}
