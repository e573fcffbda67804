/*
 * Keeps an ordered list of display attributes for one scene node, or for no node, and answers
 * typed lookups and get/set requests keyed by attribute type, client id and override path.
 * Alongside the list it caches the union of the attributes' type bits, two summary flags and the
 * union of their node dirty flags. Add and Remove keep those caches correct, register or
 * unregister the owning node as an override source on a target node, and send dirty notifications.
 * The single-value setters follow one pattern: remove the caller's existing attribute, then add a
 * new one only when the value differs from the getter's default. ApplyTo resolves this collection
 * and a target collection into a new one, skipping attributes that disabling attributes reached
 * through an Iterator switch off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LinearAlgebra = Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Shaders.FloorReflection;
using Autodesk.Catalyst.Components.Display.Shaders.FloorShadow;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    /// <summary>
    /// Generic container for Catalyst attributes.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Types: {AttributeTypes}")]
    public class Attributes : StorageObject, System.Collections.Generic.IEnumerable<Attribute>
    {
        // ***** Construction

        public Attributes()
            : base(GlobalStorageProvider.Instance)
        {
            // A collection with no node is detached: Add and Remove register no override sources
            // and send no dirty notifications. Every query method that returns an Attributes
            // builds its result with this constructor, so filling those results has no side
            // effects on the scene.
            mNode = null;
            mAttributes = new System.Collections.Generic.List<Attribute>();
        }

        public Attributes(Node node)
            : base(GlobalStorageProvider.Instance)
        {
            // The node given here receives the dirty notifications for attributes that have no
            // usable override path. It is also the node registered as an override source on the
            // targets of attributes that do have one.
            mNode = node;
            mAttributes = new System.Collections.Generic.List<Attribute>();
        }

        /// <summary>
        /// This constructor sets none of the fields itself. Load assigns the node, the list and the
        /// cached unions from the storage stream when the stored version is 0.
        /// </summary>
        public Attributes(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        // ***** Copy constructor
        public Attributes(Attributes other)
            : base(other._StorageProvider)
        {
            // setup node
            this.mNode = other.mNode;
            // copy over states
            this.mAttributes = new System.Collections.Generic.List<Attribute>(other.mAttributes);
            // The list is new, so adding to or removing from the copy leaves the original
            // unchanged, but both lists hold the same attribute instances. The cached unions and
            // flags are copied as they are rather than rebuilt from the list.
            this.mAttributeTypes = other.mAttributeTypes;
            this.mAttributesFlags = other.mAttributesFlags;
            this.mNodeDirtyFlags = other.mNodeDirtyFlags;
            // done
        }

        // ***** Implementation

        private void AccountForAttributeInState(Attribute attribute)
        {
            // This only ORs bits in and can never clear them. That is why Remove resets all three
            // cached values and calls this again for each remaining attribute instead of trying to
            // subtract the removed one.
            this.mAttributeTypes |= attribute.AttributeType;
            // if the attribute has an override path then mark the attributes as 
            // having overrides. The logic here is to mark all new attributes as
            // "stale". Once they are applied into a scene they behavior will change
            // to be updatable.
            if (null != attribute.OverridePath)
            {
                this.mAttributesFlags |= AttributesFlags.HasOverrides;
            }
            // if the attribute has qualifications set the flag indicating this
            // as well.
            if (attribute.HasQualifications)
            {
                this.mAttributesFlags |= AttributesFlags.HasQualifications;
            }
            // track the union of dirty flags on this commponent.
            this.mNodeDirtyFlags |= attribute.NodeDirtyFlags;
        }

        // ***** Access
        internal Attribute GetAttributeByAttributeType(Attribute.AttributeTypes attributeType)
        {
            // Returns the first attribute in list order whose type shares any bit with the
            // request, or null if there is none. The cached union lets a miss return without a
            // scan. For example, if the collection holds only Visibility and Transform attributes,
            // a request for Opacity ANDs to zero and returns null at once.
            Attribute found = null;
            if (0 < (mAttributeTypes & attributeType))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    // The match is on any overlapping bit, so a request that combines several type
                    // bits returns the first attribute of any of those types.
                    if (attrib != null && 0 < (attrib.AttributeType & attributeType))
                    {
                        found = attrib;
                        break;
                    }
                }
            }
            return found;
        }

        // ***** Access
        internal Attributes GetAttributesByAttributeTypes(Attribute.AttributeTypes attributeTypes)
        {
            // The result is a detached collection, and Add reorders what it receives: attributes
            // without input types go to the front. The result can therefore list the matches in a
            // different order from this collection.
            Attributes found = new Attributes();
            if (0 < (attributeTypes & this.mAttributeTypes))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    // This check runs without the null test that the single-result lookup uses, so
                    // a null entry in the list would throw here.
                    if (0 < (attributeTypes & attrib.AttributeType))
                    {
                        found.Add(attrib);
                    }
                }
            }
            return found;
        }

        // ***** Access
        public Attribute GetAttributeResolvedWith(Attribute attribute)
        {
            // Asks the argument whether it resolves with each stored attribute in turn and returns
            // the first stored attribute it accepts. Unlike the type lookups, there is no union
            // shortcut, so a miss walks the whole list.
            Attribute found = null;
            for (int i = 0; i < Count; ++i)
            {
                if (attribute.ResolvesWith(this[i]))
                {
                    found = this[i];
                    break;
                }
            }
            return found;
        }

        // ***** Access
        public Attributes GetAttributesResolvedWith(Attribute attribute)
        {
            // This is the same test as GetAttributeResolvedWith, but it collects every stored
            // attribute the argument accepts, in a detached collection that Add may reorder.
            Attributes found = new Attributes();
            for (int i = 0; i < Count; ++i)
            {
                if (attribute.ResolvesWith(this[i]))
                {
                    found.Add(this[i]);
                }
            }
            return found;
        }

        // ***** Access
        internal short GetNumberOfAttributesByAttributeTypes(Attribute.AttributeTypes attributeTypes)
        {
            // The count is a short. With the union check, a collection that holds none of the
            // requested types returns 0 without a scan.
            short found = 0;

            if (0 < (attributeTypes & this.mAttributeTypes))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    if (0 < (attributeTypes & attrib.AttributeType))
                    {
                        found++;
                    }
                }
            }
            return found;
        }

        // ***** Access
        internal Attribute GetAttributeByAttributeTypeAndNodePath(Attribute.AttributeTypes attributeType, NodePath path)
        {
            // An attribute whose override path matches the given path wins at once. An attribute
            // of the right type with no override path is kept only as a fallback, and a later one
            // of those replaces an earlier one. For example, with [A no path, B path X, C no path]
            // and path X, the result is B; with path Y, the result is C.
            Attribute found = null;
            if (0 < (this.mAttributeTypes & attributeType))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    if (0 < (attrib.AttributeType & attributeType))
                    {
                        // Attributes with no override path apply to any path, so they are
                        // remembered. The loop keeps going in case a more specific path match
                        // follows.
                        if (null == attrib.OverridePath)
                        {
                            found = attrib;
                        }
                        else if (attrib.OverridePath.Compare(path))
                        {
                            found = attrib;
                            break;
                        }
                    }
                }
            }
            return found;
        }

        // ***** Implementation

        private void Dirty(Attribute attribute, bool adding)
        {
            // A detached collection has no node to notify and no override sources to dirty, so it
            // returns here.
            if (null == mNode) return;

            DirtyContext overriden = null;

            if (null != attribute.OverridePath)
            {
                NodePath path = attribute.OverridePath;
                if (null != path)
                {
                    // The dirty context carries its own NodePath built from the attribute's path,
                    // together with whether the attribute is being added or removed.
                    overriden = new DirtyContext(new NodePath(path), adding);
                }
            }

            // If the override path is valid and not empty, the notification goes to the last node
            // of that path, which is the node the attribute overrides. Otherwise it goes to this
            // collection's own node. In both cases the attribute's own dirty flags are passed
            // along.
            if (null != attribute.OverridePath && 0 < attribute.OverridePath.Count && attribute.OverridePath.IsValid)
            {
                attribute.OverridePath.Last.OnDirty(attribute.NodeDirtyFlags, overriden);
            }
            else
            {
                if (null != mNode)
                {
                    mNode.OnDirty(attribute.NodeDirtyFlags, overriden);
                }
            }
        }

        // temp backwards compatibility
        public Attribute this[int index]
        {
            get
            {
                // Indexing goes straight to the list, so an index outside 0..Count-1 throws the
                // list's ArgumentOutOfRangeException.
                return mAttributes[index];
            }
        }

        public void Add(Attribute attribute)
        {
            // When an attribute with a valid, non-empty override path is added to an owned
            // collection, the target node (the last node of the path) gets this node registered as
            // an override source. The Contains test skips registration when the attribute already
            // sits in the target node's own attributes. Remove applies the same test before it
            // unregisters.
            if (null != attribute.OverridePath && null != mNode && attribute.OverridePath.IsValid
                && 0 < attribute.OverridePath.Count && !attribute.OverridePath.Last.Attributes.Contains(attribute))
            {
                attribute.OverridePath.Last.AddOverrideSource(mNode);
            }

            // Order matters because every first-match lookup scans from index 0. Attributes
            // without input types are put at the front, so they are found before attributes that
            // have input types. Attributes with input types are appended in the order they are
            // added.
            if (attribute.HasInputTypes)
            {
                mAttributes.Add(attribute);
            }
            else
            {
                mAttributes.Insert(0, attribute);
            }

            // The cached unions are updated before the dirty notification, so the collection's
            // summaries already include the new attribute when the notification is sent.
            AccountForAttributeInState(attribute);

            Dirty(attribute, true);
        }

        internal void Append(Attributes other)
        {
            // Each attribute goes through Add, so each one is placed by the input-types rule,
            // registered as an override source and dirtied individually.
            for (int i = 0; i < other.Count; ++i)
            {
                Add(other[i]);
            }
        }

        public void Remove(Attribute attribute)
        {
            // A null attribute is ignored. The rest of the method reads properties of the
            // attribute and would throw on null.
            if (attribute == null) return;

            // List.Remove drops only the first equal entry. If the same attribute was added twice,
            // the second copy stays and still contributes to the rebuilt unions.
            mAttributes.Remove(attribute);

            // This mirrors the registration done in Add, so the target node stops listing this
            // node as an override source. It runs after the list removal but tests the target
            // node's attributes, not this list.
            if (null != attribute.OverridePath && null != mNode && attribute.OverridePath.IsValid
                && 0 < attribute.OverridePath.Count && !attribute.OverridePath.Last.Attributes.Contains(attribute))
            {
                attribute.OverridePath.Last.RemoveOverrideSource(mNode);
            }

            // reset iterative state
            this.mAttributeTypes = Attribute.AttributeTypes.None;
            // The unions are rebuilt from the remaining attributes because another attribute may
            // still carry a bit the removed one had. For example, after removing one of two
            // Visibility attributes, Visibility must stay in AttributeTypes, which ORing alone
            // could not work out.
            this.mAttributesFlags = AttributesFlags.None;
            this.mNodeDirtyFlags = DirtyFlags.None;

            // run thorugh the attributes and re-create the tracking state.
            for (int i = 0; i < Count; i++)
            {
                Attribute attrib = this[i];
                AccountForAttributeInState(attrib);
            }

            // The dirty notification for the removed attribute goes out after the unions have been
            // rebuilt without it.
            Dirty(attribute, false);
        }

        public void Remove(Attributes attributes)
        {
            // Each removal rebuilds the cached unions from the whole remaining list, so removing m
            // attributes costs about m full passes. Attributes that are not in this collection
            // still trigger a rebuild and a dirty notification.
            for (int i = 0; i < attributes.Count; i++)
            {
                Attribute attribute = attributes[i];
                Remove(attribute);
            }
        }

        public void Remove(Attribute.AttributeTypes attributeTypes)
        {
            // This checks the union first, so nothing is scanned or dirtied when none of the
            // requested types are present.
            if (0 < (this.mAttributeTypes & attributeTypes))
            {
                // The walk goes from the last element to the first, because each Remove shifts the
                // elements after it down by one. For example, with [A, B, C] where A and C match,
                // removing C at index 2 and then A at index 0 never skips an element. A forward
                // walk would have moved B into A's slot after the removal.
                for (int i = mAttributes.Count, j = 0; j < i; j++)
                {
                    Attribute attribute = mAttributes[i - j - 1];
                    if (0 < (attributeTypes & attribute.AttributeType))
                    {
                        Remove(attribute);
                    }
                }
            }
        }

        public void RemoveByClientId(byte clientId)
        {
            // The matches are collected into a detached collection first, so the removal loop
            // never walks the list it is shrinking.
            Attributes attributes = GetAttributesByClientId(clientId);
            Remove(attributes);
        }

        public void Clear()
        {
            // Remove changes mAttributes, so the loop works on a snapshot taken first. This way
            // each original element is removed exactly once, and each removal still unregisters
            // override sources and sends its dirty notification.
            System.Collections.Generic.List<Attribute> clone = new System.Collections.Generic.List<Attribute>();
            for (int i = 0; i < mAttributes.Count; i++)
            {
                Attribute attribute = mAttributes[i];
                clone.Add(attribute);
            }

            for (int i = 0; i < clone.Count; ++i)
            {
                Attribute attribute = clone[i];
                Remove(attribute);
            }
        }

        public int Count
        {
            get
            {
                return mAttributes.Count;
            }
        }

        public bool Contains(Attribute attribute)
        {
            // Membership uses the list's own equality test, so it finds the attribute instance or
            // any attribute that Equals it.
            return mAttributes.Contains(attribute);
        }

        // ***** Query

        // deprecate, we need to have this other then the bitfields in the objects
        //make sure we test that we dont have a hierarchy issue, but rather the parent trickles down to the
        //child. You can ot select a part, but you may be able to select the whole arm.. etc.
        public Attribute.AttributeTypes AttributeTypes
        {
            get
            {
                // The union of the type bits of all attributes currently in the list. Add keeps it
                // current, and every Remove rebuilds it.
                return mAttributeTypes;
            }
        }

        // called when the containing Node is made dirty.
        public DirtyFlags NodeDirtyFlags
        {
            // The union of the dirty flags of all current attributes, maintained the same way as
            // AttributeTypes.
            get { return mNodeDirtyFlags; }
        }

        // true/false if there are attributes in the set that may
        // override the state in the graph. 
        public bool HasOverrides
        {
            // Set once any attribute with a non-null override path has been added, and cleared
            // again only by a Remove rebuild that finds none left.
            get { return (0 < (mAttributesFlags & AttributesFlags.HasOverrides)); }
        }

        // true/false if there are attributes in the set that have
        // qualifications. Qualifications are used to define 'sub-parts'
        // that a target node represents.
        public bool HasQualifications
        {
            // Set from each attribute's HasQualifications and rebuilt on every Remove, like
            // HasOverrides.
            get { return (0 < (mAttributesFlags & AttributesFlags.HasQualifications)); }
        }

        // ***** Query

        private bool AttributeDisabledBy(
            NodePath nodeResolutionPath,
            Attribute attribute,
            Iterator disabledAttributes)
        {
            // Walks every attribute the iterator yields and reports whether any DisabledAttribute
            // among them disables the given attribute. A disabler counts only if it has no
            // override path or the resolution path Includes its path. Attributes of other classes
            // that the iterator yields are ignored.
            bool isDisabled = false;

            if (null != disabledAttributes)
            {
                // This rewinds the caller's iterator. Its cursor is shared with every other use of
                // the same iterator, so the caller does not get back the position it had before
                // the call.
                disabledAttributes.Reset();
                Attribute disabledQualification;
                while (disabledAttributes.GetNext(out disabledQualification))
                {
                    DisabledAttribute disabled = disabledQualification as DisabledAttribute;
                    if (null != disabled)
                    {
                        // make sure they have matching override paths
                        if (null == disabled.OverridePath || nodeResolutionPath.Includes(disabled.OverridePath))
                        {
                            // The first matching disabler ends the scan, because one is enough to
                            // skip the attribute.
                            if (disabled.Disables(attribute))
                            {
                                isDisabled = true;
                                break;
                            }
                        }
                    }
                }
            }
            return isDisabled;
        }

        public Attributes ApplyTo(
            Common.View view,
            NodePath resolutionPath,
            Attributes targetAttributes,
            Iterator disabledAttributes,
            ushort qualifications,
            Attribute.AttributeClassifications classificationsResolved,
            bool bAccumulate)
        {
            // This overload passes no context, and the next overload turns off qualification
            // resolving.
            return ApplyTo(view, resolutionPath, targetAttributes, disabledAttributes, qualifications, classificationsResolved, bAccumulate, null);
        }

        // ***** Implementation

        internal Attributes ApplyTo(
            Common.View view,
            NodePath resolutionPath,
            Attributes targetAttributes,
            Iterator disabledAttributes,
            ushort qualifications,
            Attribute.AttributeClassifications classificationsResolved,
            bool bAccumulate,
            Context ctx)
        {
            // Forwards with qualification resolving turned off. Only the full overload below
            // accepts that switch.
            return ApplyTo(view, resolutionPath, targetAttributes, disabledAttributes, qualifications, classificationsResolved, bAccumulate, ctx, false);
        }

        //------
        internal Attributes ApplyTo(
            Common.View view,
            NodePath resolutionPath,
            Attributes targetAttributes,
            Iterator disabledAttributes,
            ushort qualifications,
            Attribute.AttributeClassifications classificationsResolved,
            bool bAccumulate,
            Context ctx,
            bool resloveQualification)
        {
            // Resolution writes into a new collection held in the context's TargetAttributes, so
            // this collection and the target collection are only read here. The context starts
            // with this collection as its source and is changed to the target collection later.
            Attributes resolvedAttrs = new Attributes();
            AttributeResolveContext rc = new AttributeResolveContext(ctx);
            rc.View = view;
            rc.TargetPath = resolutionPath;
            rc.TargetAttributes = resolvedAttrs;
            rc.SourceAttributes = this;
            rc.AttributeQualifications = qualifications;
            rc.ResolveQulification = resloveQualification;

            // Resolve the attributes with our containing node
            for (int i = 0; i < Count; ++i)
            {
                Attribute attrib = this[i];
                // Only this collection's own attributes are filtered by classification. An
                // attribute whose classification shares no bit with classificationsResolved is
                // neither resolved nor checked against the disablers.
                if (0 < (classificationsResolved & attrib.AttributeClassification))
                {
                    if (false == AttributeDisabledBy(resolutionPath, attrib, disabledAttributes))
                    {
                        attrib.Resolve(rc);
                    }
                }
            }

            // With no target collection, the result holds only what this collection's attributes
            // produced.
            if (null == targetAttributes)
            {
                return resolvedAttrs;
            }

            // Connect the next group of attributes
            rc.SourceAttributes = targetAttributes;

            // Either accumulate - or resolve.
            if (bAccumulate)
            {
                // In accumulate mode each enabled target attribute calls Accumulate instead of
                // Resolve, with the context's source now pointing at the target collection. Target
                // attributes skip the classification filter and pass only the disabled check.
                for (int i = 0; i < targetAttributes.Count; ++i)
                {
                    Attribute attrib = targetAttributes[i];
                    if (false == AttributeDisabledBy(resolutionPath, attrib, disabledAttributes))
                    {
                        attrib.Accumulate(rc);
                    }
                }
            }
            else
            {
                // In resolve mode the target attributes go through the same Resolve call as this
                // collection's own attributes, into the same result. The classification filter
                // again does not apply to them.
                for (int i = 0; i < targetAttributes.Count; ++i)
                {
                    Attribute attrib = targetAttributes[i];
                    if (false == AttributeDisabledBy(resolutionPath, attrib, disabledAttributes))
                    {
                        attrib.Resolve(rc);
                    }
                }
            }

            return resolvedAttrs;
        }

        // ***** Access

        public DisabledAttribute GetDisabledAttributeByAttribute(Attribute attribute)
        {
            // Finds the first attribute carrying the Disabled type bit whose Disables test accepts
            // the given attribute. The union check returns null at once when the collection has no
            // Disabled attributes.
            DisabledAttribute found = null;
            if (0 < (this.mAttributeTypes & Attribute.AttributeTypes.Disabled))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    if (0 < (attrib.AttributeType & Attribute.AttributeTypes.Disabled))
                    {
                        if ((attrib as DisabledAttribute).Disables(attribute))
                        {
                            found = attrib as DisabledAttribute;
                            break;
                        }
                    }
                }
            }
            return found;
        }

        // ***** Access
        public Attribute GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes attributeType, byte clientID)
        {
            // Passing a null override path means this lookup matches only attributes that have no
            // override path. So every setter that uses it replaces the caller's general attribute
            // and leaves that client's path-specific attributes alone.
            return GetAttributeByAttributeTypeAndClientIdAndOverridePath(attributeType, clientID, null);
        }

        public Attribute GetAttributeByAttributeTypeAndClientIdAndOverridePath(Attribute.AttributeTypes attributeType, byte clientID, NodePath overridePath)
        {
            Attribute found = null;
            if (0 < (this.mAttributeTypes & attributeType))
            {
                for (int i = 0; i < Count; ++i)
                {
                    Attribute attrib = this[i];
                    if (0 < (attrib.AttributeType & attributeType) && attrib.ClientId == clientID)
                    {
                        // A match needs the same reference, which covers both paths being null, or
                        // an override path that Equals the requested one. An attribute with a path
                        // never matches a null request, and a null-path attribute never matches a
                        // non-null request.
                        if (attrib.OverridePath == overridePath ||
                            (null != attrib.OverridePath && attrib.OverridePath.Equals(overridePath)))
                        {
                            found = attrib;
                            break;
                        }
                    }
                }
            }
            return found;
        }

        public Attributes GetAttributesByClientId(byte clientId)
        {
            // Collects every attribute owned by the client id, of any type and path, into a
            // detached result. RemoveByClientId relies on this method.
            Attributes found = new Attributes();
            for (int i = 0; i < Count; ++i)
            {
                Attribute attrib = this[i];
                if (attrib.ClientId == clientId)
                {
                    found.Add(attrib);
                }
            }
            return found;
        }

        public Attributes GetAttributesByOverridePath(NodePath overridePath)
        {
            Attributes found = new Attributes();
            for (int i = 0; i < Count; ++i)
            {
                Attribute attrib = this[i];
                // The query path must end with the attribute's own override path. So a shorter
                // stored path such as [C] is returned for a query of [A, B, C], but a stored [A,
                // B] is not.
                if (null != attrib.OverridePath && overridePath.EndsWith(attrib.OverridePath))
                {
                    found.Add(attrib);
                }
            }
            return found;
        }

        public bool IsViewDependent
        {
            get
            {
                // True if any of the four view-driven type bits is present in the cached union.
                // The answer costs nothing per attribute.
                return 0 != (AttributeTypes & (Attribute.AttributeTypes.Billboarding | Attribute.AttributeTypes.PixelScaling |
                    Attribute.AttributeTypes.ScreenPositioning | Attribute.AttributeTypes.ViewPlacement));
            }
        }

        // ***** Access
        public Attribute[] ToArray()
        {
            // Returns a snapshot. Later Add or Remove calls do not change the returned array.
            return mAttributes.ToArray();
        }

        /// <summary>
        /// True if this <see cref="Attribute.Interface"/> evaluates to a dynamic composite
        /// </summary>
        /// <value>if this <see cref="Attribute.Interface"/> has a composite that needs redrawwn for every
        /// context, this value is true</value>
        public bool HasDynamicComposite
        {
            get
            {
                bool foundDynamic = false;
                // The scan runs from the last attribute backwards and stops at the first one
                // reporting a dynamic composite. An empty collection gives false.
                for (int i = mAttributes.Count - 1; false == foundDynamic && 0 <= i; --i)
                {
                    foundDynamic = mAttributes[i].DynamicComposite;
                }

                return foundDynamic;
            }
        }

        // ***** Access

        // see also IFlexAttributes::AntiAliasing
        public AntiAliasingAttribute AntiAliasingAttribute
        {
            get
            {
                // Each single-attribute accessor returns the first attribute of its type in list
                // order, cast with as. It gives null when none is present or when that attribute
                // is not of the expected class.
                return GetAttributeByAttributeType(Attribute.AttributeTypes.AntiAliasing) as AntiAliasingAttribute;
            }
        }

        // see also IFlexAttributes::AntiAliasing
        public Attributes AntiAliasingAttributes
        {
            get
            {
                // Each plural accessor returns a new detached collection with every attribute of
                // that type. Editing it does not change this collection.
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.AntiAliasing);
            }
        }

        // see also IFlexAttributes::Appearance
        public AppearanceAttribute AppearanceAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Appearance) as AppearanceAttribute;
            }
        }

        // see also IFlexAttributes::Appearance
        public Attributes AppearanceAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Appearance);
            }
        }

        public AppearanceAttribute SetAppearanceAttribute(Common.StdMaterial stdMaterial, MaterialResolution materialResolution, NodePath overridePath, byte clientID = 21)
        {
            // Any existing appearance attribute for this client and path is replaced. A non-null
            // path looks only at attributes with exactly that path. A null path looks only at
            // attributes without a path.
            bool hasOverride = (overridePath != null);
            AppearanceAttribute existingApAttrib = null;
            if (hasOverride)
            {
                existingApAttrib =
                    GetAttributeByAttributeTypeAndClientIdAndOverridePath(Attribute.AttributeTypes.Appearance, clientID, overridePath) as AppearanceAttribute;
            }
            else
            {
                existingApAttrib =
                    GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Appearance, clientID) as AppearanceAttribute;
            }
            if (null != existingApAttrib)
            {
                // The DisabledAttribute that a NodeMaterialWins call added alongside the old
                // appearance is removed first. This finds the first disabler that Disables the old
                // attribute, so the old appearance's disabler goes before the appearance itself.
                DisabledAttribute existingDisabledApAttrib = GetDisabledAttributeByAttribute(existingApAttrib);
                if (null != existingDisabledApAttrib)
                {
                    Remove(existingDisabledApAttrib as Attribute);
                }
                Remove(existingApAttrib);
            }

            if (null != stdMaterial)
            {
                // The new appearance gets priority 3 and the caller's client id, and carries the
                // override path only when one was given.
                AppearanceAttribute apAttrib = new AppearanceAttribute(stdMaterial);
                apAttrib.Priority = 3;
                apAttrib.ClientId = clientID;
                if (hasOverride)
                {
                    apAttrib.OverridePath = overridePath;
                }
                Add(apAttrib);
                // only stop traversal to descendents on session and node changes...
                if (materialResolution == MaterialResolution.NodeMaterialWins)
                {
                    // This disabler is added with no client id or override path set, which leaves
                    // those properties at whatever value DisabledAttribute gives them.
                    DisabledAttribute disabled = new DisabledAttribute(Attribute.AttributeTypes.Appearance);
                    Add(disabled);
                }

                return apAttrib;

            }
            // A null material only clears the existing appearance and its disabler, then reports
            // null.
            return null;

        }

        /// <summary>
        /// This overload works like the material version above, but the client id is fixed at 21
        /// and cannot be passed in. So it replaces only the appearance attribute that carries
        /// client id 21.
        /// </summary>
        public AppearanceAttribute SetAppearanceAttribute(Common.StdProteinMaterial stdProteinMaterial, ProteinMaterialResolution materialResolution, NodePath overridePath)
        {
            bool hasOverride = (overridePath != null);
            AppearanceAttribute existingApAttrib = null;
            if (hasOverride)
            {
                existingApAttrib =
                    GetAttributeByAttributeTypeAndClientIdAndOverridePath(Attribute.AttributeTypes.Appearance, 21, overridePath) as AppearanceAttribute;
            }
            else
            {
                existingApAttrib =
                    GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Appearance, 21) as AppearanceAttribute;
            }
            if (null != existingApAttrib)
            {
                DisabledAttribute existingDisabledApAttrib = GetDisabledAttributeByAttribute(existingApAttrib);
                if (null != existingDisabledApAttrib)
                {
                    Remove(existingDisabledApAttrib as Attribute);
                }
                Remove(existingApAttrib);
            }

            if (null != stdProteinMaterial)
            {
                AppearanceAttribute apAttrib = new AppearanceAttribute(stdProteinMaterial);
                apAttrib.Priority = 3;
                apAttrib.ClientId = 21;
                if (hasOverride)
                {
                    apAttrib.OverridePath = overridePath;
                }
                Add(apAttrib);
                // only stop traversal to descendents on session and node changes...
                if (materialResolution == ProteinMaterialResolution.NodeMaterialWins)
                {
                    DisabledAttribute disabled = new DisabledAttribute(Attribute.AttributeTypes.Appearance);
                    Add(disabled);
                }

                return apAttrib;

            }
            return null;

        }

        // see also IFlexAttributes::Billboarding
        public BillboardingAttribute BillboardingAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Billboarding) as BillboardingAttribute;
            }
        }

        // see also IFlexAttributes::Billboarding
        public Attributes BillboardingAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Billboarding);
            }
        }

        // see also IFlexAttributes::Clipable
        public bool Clipable
        {
            get
            {
                // With no clipability attribute the node counts as clipable. Only an attribute
                // that says otherwise turns clipping off.
                ClipabilityAttribute attr = ClipabilityAttribute;
                return null == attr || attr.Clipable;
            }
        }

        // see also IFlexAttributes::Cappable
        public bool Cappable
        {
            get
            {
                // Capping defaults to true in the same way: only an existing clipability attribute
                // can turn it off.
                ClipabilityAttribute attr = ClipabilityAttribute;
                return null == attr || attr.Cappable;
            }
        }

        // see also IFlexAttributes::Clipability
        public ClipabilityAttribute ClipabilityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Clipability) as ClipabilityAttribute;
            }
        }

        // see also IFlexAttributes::ClipabilityAttributes
        public Attributes ClipabilityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Clipability);
            }
        }

        public void SetClipability(bool bClipable, byte clientId)
        {
            // Clipable is the default, so only a false request leaves an attribute behind. Passing
            // true just removes this client's existing attribute.
            ClipabilityAttribute clipability = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Clipability, clientId)
                as ClipabilityAttribute;
            if (null != clipability)
            {
                Remove(clipability);
            }

            if (!bClipable)
            {
                clipability = new ClipabilityAttribute(false);
                clipability.ClientId = clientId;
                Add(clipability);
            }
        }

        // see also IFlexAttributes::ClippingPlane
        public ClippingPlaneAttribute ClippingPlaneAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ClippingPlane) as ClippingPlaneAttribute;
            }
        }

        // see also IFlexAttributes::ClippingPlaneAttributes
        public Attributes ClippingPlaneAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ClippingPlane);
            }
        }

        // see also IFlexAttributes::NumberOfClippingPlaneAttributes
        public short NumberOfClippingPlaneAttributes
        {
            get
            {
                return GetNumberOfAttributesByAttributeTypes(Attribute.AttributeTypes.ClippingPlane);
            }
        }

        // see also IFlexAttributes::HasUnionClippingPlanes
        public bool HasUnionClippingPlanes
        {
            get
            {
                bool hasUnionPlanes = false;
                // Each entry of the plural result is cast to ClippingPlaneAttribute by the
                // foreach. The first one with UnionPlanes set ends the search.
                foreach (ClippingPlaneAttribute c in ClippingPlaneAttributes)
                {
                    if (c.UnionPlanes)
                    {
                        hasUnionPlanes = true;
                        break;
                    }
                }
                return hasUnionPlanes;
            }
        }

        // see also IFlexAttributes::UnionClippingPlaneAttributes
        public Attributes UnionClippingPlaneAttributes
        {
            get
            {
                // Collects the union-flagged clipping planes into a new detached collection.
                Attributes unionPlaneAttributes = new Attributes();
                foreach (ClippingPlaneAttribute c in ClippingPlaneAttributes)
                {
                    if (c.UnionPlanes)
                    {
                        unionPlaneAttributes.Add(c);
                    }
                }
                return unionPlaneAttributes;
            }
        }

        // see also IFlexAttributes::StandardClippingPlaneAttributes
        public Attributes StandardClippingPlaneAttributes
        {
            get
            {
                // Returns the complement of UnionClippingPlaneAttributes: clipping planes whose
                // UnionPlanes is false.
                Attributes unionPlaneAttributes = new Attributes();
                foreach (ClippingPlaneAttribute c in ClippingPlaneAttributes)
                {
                    if (!c.UnionPlanes)
                    {
                        unionPlaneAttributes.Add(c);
                    }
                }
                return unionPlaneAttributes;
            }
        }

        // see also IFlexAttributes::ClippingRectangle
        public ClippingRectangleAttribute ClippingRectangleAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ClippingRectangle) as ClippingRectangleAttribute;
            }
        }

        // see also IFlexAttributes::ClippingRectangleAttributes
        public Attributes ClippingRectangleAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ClippingRectangle);
            }
        }

        // see also IFlexAttributes::ColorBlend
        public ColorBlendAttribute ColorBlendAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ColorBlend) as ColorBlendAttribute;
            }
        }

        // see also IFlexAttributes::ColorBlendAttributes
        public Attributes ColorBlendAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ColorBlend);
            }
        }

        // see also IFlexAttributes::Decal
        public DecalAttribute DecalAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Decal) as DecalAttribute;
            }
        }

        // see also IFlexAttributes::DecalAttributes
        public Attributes DecalAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Decal);
            }
        }

        // see also IFlexAttributes::DepthLayer
        public DepthLayerAttribute DepthLayerAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.DepthLayer) as DepthLayerAttribute;
            }
        }

        // see also IFlexAttributes::DepthLayerAttributes
        public Attributes DepthLayerAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.DepthLayer);
            }
        }

        // see also IFlexAttributes::DepthLayer
        public byte DepthLayer
        {
            get
            {
                DepthLayerAttribute depthLayerAttribute = DepthLayerAttribute;
                if (null != depthLayerAttribute)
                {
                    return depthLayerAttribute.DepthLayer;
                }
                // With no depth layer attribute the layer is 128. SetDepthLayer treats 128 as "no
                // attribute", so setting 128 just removes this client's attribute.
                return 128;
            }
        }

        public void SetDepthLayer(byte depthLayer, byte clientId)
        {
            DepthLayerAttribute depthLayerAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.DepthLayer, clientId)
                as DepthLayerAttribute;
            if (null != depthLayerAttribute)
            {
                Remove(depthLayerAttribute);
            }

            // Only a layer other than the default 128 creates a new attribute. For example,
            // setting 200 adds one, and setting 128 afterwards clears it.
            if (depthLayer != 128)
            {
                depthLayerAttribute = new DepthLayerAttribute(depthLayer);
                depthLayerAttribute.ClientId = clientId;
                Add(depthLayerAttribute);
            }
        }

        // see also IFlexAttributes::DepthPriority
        public DepthPriorityAttribute DepthPriorityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.DepthPriority) as DepthPriorityAttribute;
            }
        }

        // see also IFlexAttributes::DepthPriorityAttributes
        public Attributes DepthPriorityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.DepthPriority);
            }
        }

        // see also IFlexAttributes::DepthPriority
        public byte DepthPriority
        {
            get
            {
                DepthPriorityAttribute depthPriorityAttribute = DepthPriorityAttribute;
                if (null != depthPriorityAttribute)
                {
                    return depthPriorityAttribute.DepthPriority;
                }
                // The default depth priority is 16, and SetDepthPriority treats 16 as "no
                // attribute".
                return 16;
            }
        }

        public void SetDepthPriority(byte depthPriority, byte clientId)
        {
            DepthPriorityAttribute depthPriorityAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.DepthPriority, clientId)
                as DepthPriorityAttribute;
            if (null != depthPriorityAttribute)
            {
                Remove(depthPriorityAttribute);
            }

            // Any priority other than 16 adds a new attribute owned by this client.
            if (depthPriority != 16)
            {
                depthPriorityAttribute = new DepthPriorityAttribute(depthPriority);
                depthPriorityAttribute.ClientId = clientId;
                Add(depthPriorityAttribute);
            }
        }

        // see also IFlexAttributes::DepthRange
        public DepthRangeAttribute DepthRangeAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.DepthRange) as DepthRangeAttribute;
            }
        }

        // see also IFlexAttributes::DepthRangeAttributes
        public Attributes DepthRangeAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.DepthRange);
            }
        }

        // see also IFlexAttributes::Disabled
        public DisabledAttribute DisabledAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Disabled) as DisabledAttribute;
            }
        }

        // see also IFlexAttributes::DisabledAttributes
        public Attributes DisabledAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Disabled);
            }
        }

        // see also IFlexAttributes::KnockOut
        public KnockOutAttribute KnockOutAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.KnockOut) as KnockOutAttribute;
            }
        }

        // see also IFlexAttributes::KnockOutAttributes
        public Attributes KnockOutAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.KnockOut);
            }
        }

        // see also IFlexAttributes::LineAppearance
        public LineAppearanceAttribute LineAppearanceAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.LineAppearance) as LineAppearanceAttribute;
            }
        }

        // see also IFlexAttributes::LineAppearanceAttributes
        public Attributes LineAppearanceAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.LineAppearance);
            }
        }

        // see also IFlexAttributes::Longevity
        public LongevityAttribute LongevityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Longevity) as LongevityAttribute;
            }
        }

        // see also IFlexAttributes::LongevityAttributes
        public Attributes LongevityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Longevity);
            }
        }

        // see also IFlexAttributes::Longevity
        public LongevityAttribute.Durations Longevity
        {
            get
            {
                LongevityAttribute longevityAttribute = LongevityAttribute;
                if (null != longevityAttribute)
                {
                    return longevityAttribute.Longevity;
                }
                // Without a longevity attribute the getter reports LongTerm.
                return Autodesk.Catalyst.Components.Display.Attributes.LongevityAttribute.Durations.LongTerm;
            }
        }

        public void SetLongevity(LongevityAttribute.Durations longevity, byte clientId)
        {
            Attribute longevityAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Longevity, clientId);
            if (null != longevityAttribute)
            {
                Remove(longevityAttribute);
            }

            // A duration whose value is 0 only removes this client's attribute. Every other value
            // adds a new one. This test compares against 0, not against the LongTerm default that
            // the getter reports.
            if (longevity != 0)
            {
                LongevityAttribute matAttrib = new LongevityAttribute(longevity);
                matAttrib.ClientId = clientId;
                Add(matAttrib);
            }
        }

        // see also IFlexAttributes::ObjectId
        public ObjectIdAttribute ObjectIdAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ObjectId) as ObjectIdAttribute;
            }
        }

        // see also IFlexAttributes::ObjectIdAttributes
        public Attributes ObjectIdAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ObjectId);
            }
        }

        // see also IFlexAttributes::Opacity
        public OpacityAttribute OpacityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Opacity) as OpacityAttribute;
            }
        }

        // see also IFlexAttributes::OpacityAttributes
        public Attributes OpacityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Opacity);
            }
        }

        // see also IFlexAttributes::DisableOpacityClamp
        public bool DisableOpacityClamp
        {
            get
            {
                // The clamp flag comes from the first opacity attribute. With none present the
                // result is false.
                bool disableClamp = false;
                OpacityAttribute opacityAttribute = OpacityAttribute;
                if (null != opacityAttribute)
                {
                    disableClamp = opacityAttribute.DisableClamp;
                }

                return disableClamp;
            }
        }

        // see also IFlexAttributes::Opacity
        public float Opacity
        {
            get
            {
                // Full opacity, 1, is assumed when no opacity attribute exists.
                float opacity = 1f;
                OpacityAttribute opacityAttribute = OpacityAttribute;
                if (null != opacityAttribute)
                {
                    opacity = opacityAttribute.Opacity;
                }

                return opacity;
            }
        }

        public void SetOpacity(float fOpacity, byte clientId)
        {
            OpacityAttribute opacityAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Opacity, clientId)
                as OpacityAttribute;
            if (null != opacityAttribute)
            {
                Remove(opacityAttribute);
            }

            // Only values below 1 create an attribute. For example, 0.5 adds one, while 1.0 or any
            // larger value just removes this client's existing attribute, so the getter then
            // reports 1.
            if (fOpacity < 1.0)
            {
                opacityAttribute = new OpacityAttribute(fOpacity);
                opacityAttribute.ClientId = clientId;
                Add(opacityAttribute);
            }
        }

        // see also IFlexAttributes::OcclusionGroup
        public OcclusionGroupAttribute OcclusionGroupAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.OcclusionGroup) as OcclusionGroupAttribute;
            }
        }

        // see also IFlexAttributes::OcclusionAttributes
        public Attributes OcclusionAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.OcclusionGroup);
            }
        }

        // see also IFlexAttributes::PixelScaling
        public PixelScalingAttribute PixelScalingAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.PixelScaling) as PixelScalingAttribute;
            }
        }

        // see also IFlexAttributes::PixelScaling
        public Attributes PixelScalingAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.PixelScaling);
            }
        }

        // see also IFlexAttributes::ScreenPositioning
        public ScreenPositioningAttribute ScreenPositioningAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ScreenPositioning) as ScreenPositioningAttribute;
            }
        }

        // see also IFlexAttributes::ScreenPositioningAttributes
        public Attributes ScreenPositioningAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ScreenPositioning);
            }
        }

        // see also IFlexAttributes::Selectability
        public Selectability Selectability
        {
            get
            {
                SelectabilityAttribute select = SelectabilityAttribute;

                if (null != select)
                {
                    return select.Selectability;
                }
                else
                {
                    // With no selectability attribute the node is treated as selectable when
                    // visible.
                    return Autodesk.Catalyst.Components.Display.Attributes.Selectability.SelectableWhenVisible;
                }
            }
        }

        // see also IFlexAttributes::SelectabilityAttribute
        public SelectabilityAttribute SelectabilityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Selectability) as SelectabilityAttribute;
            }
        }

        // see also IFlexAttributes::SelectabilityAttributes
        public Attributes SelectabilityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Selectability);
            }
        }

        public void SetSelectability(bool selectableWhenVisible, byte clientId)
        {
            SetSelectability(selectableWhenVisible, false, clientId);
        }

        /// <summary>
        /// Sets whether a node is selectable when visiable and whether it is traversable even
        /// when the node is not selectable.
        /// </summary>
        /// <param name="selectableWhenVisible">when true the node will be "selectable" when visiable</param>
        /// <param name="traversalAlways">when true the node will always be traversabl</param>
        /// <param name="clientId">the client id that owns these settings</param>
        public void SetSelectability(bool selectableWhenVisible, bool traversalAlways, byte clientId)
        {
            // True maps to SelectableWhenVisible and false to NotSelectable.
            Selectability selectability = selectableWhenVisible ? Selectability.SelectableWhenVisible : Selectability.NotSelectable;
            SetSelectability(selectability, traversalAlways, clientId);
        }

        public void SetSelectability(Selectability selectability, byte clientId)
        {
            SetSelectability(selectability, false, clientId);
        }

        /// <summary>
        /// Sets whether a node is selectable when visiable and whether it is traversable even
        /// when the node is not selectable.
        /// </summary>
        /// <param name="selectability">defines the selecability aspects of the node</param>
        /// <param name="traversalAlways">when true the node will always be traversabl</param>
        /// <param name="clientId">the client id that owns these settings</param>
        public void SetSelectability(Selectability selectability, bool traversalAlways, byte clientId)
        {
            SelectabilityAttribute selectabilityAttrib = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Selectability, clientId)
                as SelectabilityAttribute;
            if (null != selectabilityAttrib)
            {
                Remove(selectabilityAttrib);
            }
            // The default setting leaves no attribute, and with it no TraversableAlways flag. So
            // traversalAlways takes effect only together with a non-default selectability.
            if (Autodesk.Catalyst.Components.Display.Attributes.Selectability.SelectableWhenVisible != selectability)
            {
                selectabilityAttrib = new SelectabilityAttribute(selectability);
                selectabilityAttrib.ClientId = clientId;
                selectabilityAttrib.TraversableAlways = traversalAlways;
                Add(selectabilityAttrib);
            }
        }

        // see also IFlexAttributes::Shader
        public ShaderAttribute ShaderAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Shader) as ShaderAttribute;
            }
        }

        // see also IFlexAttributes::Shader
        public Attributes ShaderAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Shader);
            }
        }

        // see also IFlexAttributes::ShadowCast
        public bool ShadowCast
        {
            get
            {
                ShadowCastAttribute shadowCastAttribute = ShadowCastAttribute;
                // Shadow casting defaults to on, and only an attribute can turn it off.
                // SetShadowCast therefore stores an attribute only for false.
                return null == shadowCastAttribute || shadowCastAttribute.ShadowCast;
            }
        }

        // see also IFlexAttributes::ShadowCast
        public ShadowCastAttribute ShadowCastAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ShadowCast) as ShadowCastAttribute;
            }
        }

        // see also IFlexAttributes::ShadowCastAttributes
        public Attributes ShadowCastAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ShadowCast);
            }
        }

        public void SetShadowCast(bool bCast, byte clientId)
        {
            ShadowCastAttribute castShadowAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.ShadowCast, clientId)
                as ShadowCastAttribute;
            if (null != castShadowAttribute)
            {
                Remove(castShadowAttribute);
            }

            // Casting is the default, so only a false request adds an attribute for this client.
            if (!bCast)
            {
                castShadowAttribute = new ShadowCastAttribute(false);
                castShadowAttribute.ClientId = clientId;
                Add(castShadowAttribute);
            }
        }

        // see also IFlexAttributes::ShadowReceive
        public bool ShadowReceive
        {
            get
            {
                ShadowReceiveAttribute receiveShadowAttribute = ShadowReceiveAttribute;
                // Shadow receiving follows the same pattern as casting: default on, turned off
                // only by an attribute.
                return null == receiveShadowAttribute || receiveShadowAttribute.ShadowReceive;
            }
        }

        // see also IFlexAttributes::ShadowReceive
        public ShadowReceiveAttribute ShadowReceiveAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ShadowReceive) as ShadowReceiveAttribute;
            }
        }

        // see also IFlexAttributes::ShadowReceiveAttributes
        public Attributes ShadowReceiveAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ShadowReceive);
            }
        }

        public void SetShadowReceive(bool bReceive, byte clientId)
        {
            ShadowReceiveAttribute receiveShadowAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.ShadowReceive, clientId)
                as ShadowReceiveAttribute;
            if (null != receiveShadowAttribute)
            {
                Remove(receiveShadowAttribute);
            }

            // Receiving is the default, so only a false request adds an attribute for this client.
            if (!bReceive)
            {
                receiveShadowAttribute = new ShadowReceiveAttribute(false);
                receiveShadowAttribute.ClientId = clientId;
                Add(receiveShadowAttribute);
            }
        }

        // see also IFlexAttributes::Transform
        public LinearAlgebra.Matrix3d Transform
        {
            get
            {
                TransformAttribute tmAttributes = TransformAttribute;
                if (null == tmAttributes)
                {
                    // With no transform attribute the node uses the identity matrix.
                    return LinearAlgebra.Matrix3d.Identity;
                }
                return tmAttributes.Transform;
            }
        }

        // see also IFlexAttributes::Transform
        public TransformAttribute TransformAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Transform) as TransformAttribute;
            }
        }

        // see also IFlexAttributes::TransformAttributes
        public Attributes TransformAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Transform);
            }
        }

        public TransformAttribute SetTransform(LinearAlgebra.Matrix3d transform, byte clientId, bool bForce = false, NodePath nodePath = null)
        {
            // The lookup matches client id and override path exactly. So transforms for the same
            // client at different paths, or with and without a path, live side by side and are
            // replaced independently.
            TransformAttribute transformAttribute = GetAttributeByAttributeTypeAndClientIdAndOverridePath(Attribute.AttributeTypes.Transform, clientId, nodePath)
                as TransformAttribute;
            if (null != transformAttribute)
            {
                Remove(transformAttribute);
            }

            // An identity matrix adds nothing unless bForce is set, and the method then returns
            // null. bForce keeps an explicit identity attribute, which would also take precedence
            // over any later transform attribute of another client in first-match lookups.
            if (bForce || !transform.isIdentity())
            {
                transformAttribute = new TransformAttribute(transform);
                transformAttribute.ClientId = clientId;
                transformAttribute.OverridePath = nodePath;
                Add(transformAttribute);

                return transformAttribute;
            }

            return null;
        }

        /// <summary>
        /// Sets the pixel scaling factor to adjust the zoom level at which this attributes would be drawn larger
        /// </summary>
        /// <param name="pixelScaling">pixel scale for zooming factor used to adjust the resolution at which the model is rendered based on the view's size</param>
        /// <param name="clientId">specifies the client Id for the attribute</param>
        public void SetPixelScaling(float pixelScaling, byte clientId)
        {
            PixelScalingAttribute pixelScalingAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.PixelScaling, clientId)
                as PixelScalingAttribute;
            if (null != pixelScalingAttribute)
            {
                // Setting the same value again returns early. The existing attribute stays in
                // place and no remove-and-add dirty notifications go out.
                if (pixelScalingAttribute.PixelScaling == pixelScaling)
                    return;
                Remove(pixelScalingAttribute);
            }

            // No value here counts as a default. Any new value, including 0, adds an attribute for
            // this client.
            pixelScalingAttribute = new PixelScalingAttribute(pixelScaling);
            pixelScalingAttribute.ClientId = clientId;
            Add(pixelScalingAttribute);
        }

        /// <summary>
        /// Set the appearance when proteins is turned on.
        /// </summary>
        /// <param name="mtl">Appearance of the underlying CAD Brep Model</param>
        /// <param name="clientId">specifies the client Id for the attribute</param>
        public void SetAppearance(Common.StdMaterial mtl, byte clientId)
        {
            // Unlike SetAppearanceAttribute, this sets no priority, adds no disabler and leaves
            // any existing disabler in place. It replaces only this client's appearance attribute
            // that has no override path.
            AppearanceAttribute appearanceAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Appearance, clientId)
                as AppearanceAttribute;
            if (null != appearanceAttribute)
            {
                Remove(appearanceAttribute);
            }
            if (null != mtl)
            {
                appearanceAttribute = new AppearanceAttribute(mtl);
                appearanceAttribute.ClientId = clientId;
                Add(appearanceAttribute);
            }
        }

        /// <summary>
        /// Set the Line appearance
        /// </summary>
        /// <param name="lineAppearnace">Appearance of the underlying Line Model</param>
        /// <param name="clientId">specifies the client Id for the attribute</param>
        public void SetLineAppearance(Common.LineAppearance lineAppearnace, byte clientId)
        {
            // This client's line appearance without an override path is replaced. A null
            // appearance only removes it.
            LineAppearanceAttribute lineAppearanceAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.LineAppearance, clientId)
                as LineAppearanceAttribute;
            if (null != lineAppearanceAttribute)
            {
                Remove(lineAppearanceAttribute);
            }
            if (null != lineAppearnace)
            {
                lineAppearanceAttribute = new LineAppearanceAttribute(lineAppearnace);
                lineAppearanceAttribute.ClientId = clientId;
                Add(lineAppearanceAttribute);
            }
        }

        // see also IFlexAttributes::Traversal
        public TraversalAttribute TraversalAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Traversal) as TraversalAttribute;
            }
        }

        // see also IFlexAttributes::TraversalAttributes
        public Attributes TraversalAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Traversal);
            }
        }

        // see also IFlexAttributes::ViewPlacement
        public bool ViewPlacement
        {
            get
            {
                // True when any attribute has set the ViewPlacement bit in the cached union. No
                // attribute needs to be fetched.
                return (AttributeTypes & Attribute.AttributeTypes.ViewPlacement) == Attribute.AttributeTypes.ViewPlacement;
            }
        }

        // see also IFlexAttributes::ViewPlacement
        public ViewPlacementAttribute ViewPlacementAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.ViewPlacement) as ViewPlacementAttribute;
            }
        }

        // see also IFlexAttributes::ViewPlacementAttributes
        public Attributes ViewPlacementAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.ViewPlacement);
            }
        }

        public void SetViewPlacement(bool bViewPlacement, byte clientId)
        {
            ViewPlacementAttribute viewPlacementAttribute = GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.ViewPlacement, clientId)
                as ViewPlacementAttribute;
            if (null != viewPlacementAttribute)
            {
                Remove(viewPlacementAttribute);
            }

            // Placement is off by default, so only true leaves an attribute behind.
            if (bViewPlacement)
            {
                viewPlacementAttribute = new ViewPlacementAttribute();
                viewPlacementAttribute.ClientId = clientId;
                Add(viewPlacementAttribute);
            }
        }

        // see also IFlexAttributes::Visible
        public bool Visible
        {
            get
            {
                VisibilityAttribute visibilityAttribute = VisibilityAttribute;
                // A node is visible unless its first visibility attribute says otherwise. An empty
                // collection is visible.
                return null == visibilityAttribute || visibilityAttribute.Visible;
            }
        }

        // see also IFlexAttributes::VisibilityAttribute
        public VisibilityAttribute VisibilityAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Visibility) as VisibilityAttribute;
            }
        }

        // see also IFlexAttributes::VisibilityAttributes
        public Attributes VisibilityAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Visibility);
            }
        }

        ///<summary>
        /// Sets the visibility attribute for the node. 
        /// </summary>
        ///	<param name="bVisible">if true item is visible; false otherwise.</param>
        ///	<param name="clientId">constrains if this node is replaced by a/the slab</param>
        public void SetVisibility(bool bVisible, byte clientId)
        {
            // The short overloads fill in priority 1 and the qualification mask 65532 whenever the
            // caller does not give them, and they all end in the full overload.
            SetVisibility(bVisible, clientId, (byte)1, (ushort)65532);
        }

        // ***** Implementation

        public void SetVisibility(bool bVisible, byte clientId, NodePath nodePath)
        {
            SetVisibility(bVisible, clientId, (byte)1, (ushort)65532, nodePath);
        }

        public void SetVisibility(bool bVisible, byte clientId, byte priority)
        {
            SetVisibility(bVisible, clientId, priority, (ushort)65532);
        }

        public void SetVisibility(bool bVisible, byte clientId, ushort qualifiedNodes)
        {
            SetVisibility(bVisible, clientId, (byte)1, qualifiedNodes);
        }

        public void SetVisibility(bool bVisible, byte clientId, byte priotity, ushort qualifiedNodes)
        {
            SetVisibility(bVisible, clientId, priotity, qualifiedNodes, null);
        }

        /// <summary>
        /// Sets the visibility attribute for the node path given
        /// </summary>
        /// <param name="bVisible">if true item is visible; false otherwise.</param>
        /// <param name="clientId">constrains if this node is replaced by a/the slab</param>
        /// <param name="priotity">priority of the attribute when evaluated</param>
        /// <param name="qualifiedNodes">qualifications for the visibility (this has to be there but) this must
        /// match up with the Node.QualificationAttribute for the node that houses this attrib</param>
        /// <param name="nodePath">path to node if the visiblity attribute is to be attached flat to a node path </param>
        public void SetVisibility(bool bVisible, byte clientId, byte priotity, ushort qualifiedNodes, NodePath nodePath)
        {
            // Without a node path, the lookup matches only this client's visibility attribute that
            // has no override path. With a path, it matches only the attribute with exactly that
            // path.
            VisibilityAttribute visibilityAttribute = (null == nodePath) ?
                GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Visibility, clientId)
                as VisibilityAttribute :
                GetAttributeByAttributeTypeAndClientIdAndOverridePath(Attribute.AttributeTypes.Visibility, clientId, nodePath)
                as VisibilityAttribute;
            if (null != visibilityAttribute)
            {
                Remove(visibilityAttribute);
            }

            // Visible is the default, so only hiding leaves an attribute. It records this client,
            // the priority, the qualification mask and the override path, which may be null.
            if (!bVisible)
            {
                visibilityAttribute = new VisibilityAttribute(false);
                visibilityAttribute.ClientId = clientId;
                visibilityAttribute.Priority = priotity;
                visibilityAttribute.QualifiedNodes = qualifiedNodes;
                visibilityAttribute.OverridePath = nodePath;
                Add(visibilityAttribute);
            }
        }

        // see also IFlexAttributes::Qualifications
        public ushort Qualifications
        {
            get
            {
                QualificationAttribute qualificationAttribute = QualificationAttribute;
                if (null != qualificationAttribute)
                {
                    return qualificationAttribute.Bits;
                }

                // Without a qualification attribute the getter reports 4.
                return 4;
            }
        }

        // see also IFlexAttributes::QualificationAttribute
        public QualificationAttribute QualificationAttribute
        {
            get
            {
                return GetAttributeByAttributeType(Attribute.AttributeTypes.Qualification) as QualificationAttribute;
            }
        }

        // see also IFlexAttributes::QualificationAttributes
        public Attributes QualificationAttributes
        {
            get
            {
                return GetAttributesByAttributeTypes(Attribute.AttributeTypes.Qualification);
            }
        }

        // ***** IEnumerator

        System.Collections.Generic.IEnumerator<Attribute> System.Collections.Generic.IEnumerable<Attribute>.GetEnumerator()
        {
            // Enumeration goes directly over the internal list. Calling Add or Remove during a
            // foreach over this collection makes the list's enumerator throw
            // InvalidOperationException.
            return mAttributes.GetEnumerator();
        }

        // ***** IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mAttributes.GetEnumerator();
        }

        /// <summary>
        /// The flag values can be combined, and they are stored as one byte that Save writes and
        /// Load reads back.
        /// </summary>
        [System.Flags]
        private enum AttributesFlags : byte
        {
            None = 0x00,
            HasOverrides = 0x01,
            HasQualifications = 0x02
        }

        /// <summary>
        /// Writes the node reference, the attribute list and the cached type union and flags. The
        /// cached dirty-flag union is not written.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            IStorageStream data = context.CurrentStream;

            data.SaveStorageObject("Node", this.mNode);
            data.SaveListBase("Attributes", this.mAttributes);
            data.SaveUInt32("Types", (uint)this.mAttributeTypes);
            data.SaveByte("Flags", (byte)this.mAttributesFlags);
        }

        public override void Load(IStorageContext context)
        {
            // The stream is read only when the stored version is 0. For any other version, no
            // field is assigned here.
            TypeVersion version = context.CurrentObject.StorageObjectVersion;
            if (0 == version)
            {
                IStorageStream data = context.CurrentStream;

                data.LoadStorageObject("Node", out this.mNode);
                data.LoadListBase("Attributes", out this.mAttributes);

                UInt32 types = (UInt32)Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes.None;
                data.LoadUInt32("Types", out types);
                this.mAttributeTypes = (Autodesk.Catalyst.Components.Display.Attributes.Attribute.AttributeTypes)types;

                byte flags = (byte)AttributesFlags.None;
                data.LoadByte("Flags", out flags);
                this.mAttributesFlags = (AttributesFlags)flags;

                // Resync Override Paths
                List<Autodesk.Catalyst.Components.Display.Attributes.Attribute> attributesToDelete = new List<Display.Attributes.Attribute>();
                // Override registrations are not stored, so after loading each attribute with a
                // non-empty override path on an owned collection registers this node again on its
                // target. Attributes whose path is no longer valid are marked for removal. Null
                // entries and empty paths are skipped.
                foreach (Attribute attr in this.mAttributes)
                {
                    if (null != attr && null != attr.OverridePath && null != mNode && attr.OverridePath.Count > 0)
                    {
                        if (attr.OverridePath.IsValid)
                        {
                            if (!attr.OverridePath.Last.Attributes.Contains(attr))
                            {
                                attr.OverridePath.Last.AddOverrideSource(mNode);
                            }
                        }
                        else
                        {
                            attributesToDelete.Add(attr);
                        }
                    }
                }

                if (0 < attributesToDelete.Count)
                {
                    // Invalid-path attributes are removed straight from the list, without Remove.
                    // So no dirty notifications are sent, and the loaded type union and flags are
                    // not rebuilt.
                    mAttributes.RemoveAll(
                        delegate(Autodesk.Catalyst.Components.Display.Attributes.Attribute attr)
                        {
                            return attributesToDelete.Contains(attr);
                        });
                }
            }
        }

        // ***** Attributes
        private Node mNode;
        /// <summary>
        /// The order of this list decides every first-match lookup. See Add for how the order is
        /// chosen.
        /// </summary>
        private System.Collections.Generic.List<Attribute> mAttributes;

        /// <summary>
        /// These three fields are the cached unions described in AccountForAttributeInState. They
        /// must match the list after every Add and Remove.
        /// </summary>
        private Attribute.AttributeTypes mAttributeTypes;
        private AttributesFlags mAttributesFlags;
        private Autodesk.Catalyst.Components.Display.Common.DirtyFlags mNodeDirtyFlags;

        /// <summary>
        /// Walks attributes from a stack of source collections. It runs through the sources in the
        /// order they were pushed, and through each source from index 0, holding its position as a
        /// source level and an index within that level. Subclasses narrow what it yields by
        /// overriding the two Include checks.
        /// </summary>
        public class Iterator
        {
            public Iterator()
            { }

            /// <summary>
            /// The base iterator includes every attribute and every source.
            /// </summary>
            protected virtual bool Include(Attribute att)
            {
                return true;
            }

            protected virtual bool Include(Attributes att)
            {
                return true;
            }

            /// <summary>
            /// Rewinds to the first attribute of the first source. The pushed sources stay in
            /// place.
            /// </summary>
            public void Reset()
            {
                mStackLevel = 0;
                mLevelIdx = 0;
            }

            /// <summary>
            /// The source array starts with room for 4 and doubles whenever it is full. For
            /// example, a fifth push grows it to 8. Pushing null is allowed, and GetNext skips a
            /// null level.
            /// </summary>
            public void PushSource(Attributes atts)
            {
                // grow as needed
                if (mOccupiedLevels >= mAttributesStack.Length)
                {
                    Attributes[] temp = new Attributes[mAttributesStack.Length * 2];
                    mAttributesStack.CopyTo(temp, 0);
                    mAttributesStack = temp;
                }

                mAttributesStack[mOccupiedLevels++] = atts;
            }

            public void PopSource()
            {
                // Drops the most recently pushed source. The read position is not adjusted, so
                // Reset afterwards if the position pointed past the remaining levels.
                mAttributesStack[--mOccupiedLevels] = null;
            }


            /// <summary>
            /// Continues from the stored position. Within the current source it advances the index
            /// past each attribute it examines. When a source is exhausted, null, or rejected as a
            /// whole, it moves to the next level at index 0. For example, with sources [A, B] and
            /// [C] and everything included, successive calls yield A, B, C and then false.
            /// </summary>
            public bool GetNext(out Attribute next)
            {
                bool found = false;
                next = null;

                while (mStackLevel < mOccupiedLevels)
                {
                    if (null != mAttributesStack[mStackLevel] &&
                        Include(mAttributesStack[mStackLevel]))
                    {
                        while (mLevelIdx < mAttributesStack[mStackLevel].Count)
                        {
                            Attribute candidate = mAttributesStack[mStackLevel][mLevelIdx++];
                            if (Include(candidate))
                            {
                                next = candidate;
                                found = true;
                                break;
                            }
                        }
                    }

                    if (found)
                        break;

                    ++mStackLevel;
                    mLevelIdx = 0;
                }

                return found;
            }

            public int Count
            {
                get
                {
                    // Counts by resetting and running GetNext to the end, then restores the saved
                    // position in the finally block. Reading Count leaves the caller's walk where
                    // it was.
                    int count = 0;
                    int stackLevel = mStackLevel;
                    int levelIdx = mLevelIdx;
                    try
                    {
                        Reset();
                        Attribute next;
                        while (GetNext(out next))
                        {
                            ++count;
                        }
                    }
                    finally
                    {
                        mStackLevel = stackLevel;
                        mLevelIdx = levelIdx;
                    }
                    return count;
                }
            }

            public bool HasItems
            {
                get
                {
                    // Like Count, this resets, asks GetNext once and restores the saved position.
                    // It is true when at least one included attribute exists.
                    bool found = false;
                    int stackLevel = mStackLevel;
                    int levelIdx = mLevelIdx;
                    try
                    {
                        Reset();
                        Attribute next;
                        found = GetNext(out next);
                    }
                    finally
                    {
                        mStackLevel = stackLevel;
                        mLevelIdx = levelIdx;
                    }
                    return found;
                }
            }

            /// <summary>
            /// mOccupiedLevels is the number of pushed sources. mStackLevel and mLevelIdx are the
            /// read position.
            /// </summary>
            private int mOccupiedLevels;
            private int mStackLevel;
            private int mLevelIdx;

            Attributes[] mAttributesStack = new Attributes[4];
        }

        /// <summary>
        /// Yields only attributes whose type shares a bit with the chosen types.
        /// </summary>
        public class TypesIterator : Iterator
        {
            public TypesIterator(Attribute.AttributeTypes types)
            {
                mTypes = types;
            }

            protected override bool Include(Attribute att)
            {
                return (0 != ((uint)(att.AttributeType & mTypes)));
            }

            /// <summary>
            /// Uses the source's cached type union to skip whole sources that contain none of the
            /// wanted types, without looking at their attributes.
            /// </summary>
            protected override bool Include(Attributes att)
            {
                return (0 != ((uint)(att.AttributeTypes & mTypes)));
            }

            public Attribute.AttributeTypes Types
            {
                get
                {
                    return mTypes;
                }
                set
                {
                    // Changing the filter rewinds the walk, so it starts again from the first
                    // source under the new types.
                    Reset();
                    mTypes = value;
                }
            }

            private Attribute.AttributeTypes mTypes;
        }

        /// <summary>
        /// Yields only shader attributes whose shader id is the identifier of the floor reflection
        /// or floor shadow shader factory.
        /// </summary>
        public class GroundEffectIterator : TypesIterator
        {
            public GroundEffectIterator()
                : base(Attribute.AttributeTypes.Shader)
            { }

            protected override bool Include(Attribute att)
            {
                if ((att.AttributeType & Types) != 0)
                {
                    ShaderAttribute sa = att as ShaderAttribute;
                    return null != sa && 
                        ((sa.ShaderId == Shaders.FloorReflection.ShaderFactory.kUniqueIdentifier) || (sa.ShaderId == Shaders.FloorShadow.ShaderFactory.kUniqueIdentifier));
                }

                return false;
            }

            protected override bool Include(Attributes atts)
            {
                if ((atts.AttributeTypes & Types) != 0)
                {
                    // A source is visited only if at least one of its attributes passes the
                    // attribute test. The scan runs from the end and stops at the first hit.
                    for (int i = atts.Count - 1; 0 <= i; --i)
                    {
                        if (Include(atts[i]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Yields the attributes that the chosen attribute ResolvesWith. With no attribute set it
        /// yields nothing. Sources are not filtered, so every source is scanned.
        /// </summary>
        internal class ResolvedWithIterator : Iterator
        {
            public ResolvedWithIterator()
            { }

            protected override bool Include(Attribute att)
            {
                return null != mAttribute && mAttribute.ResolvesWith(att);
            }

            public Attribute ResolveAttribute
            {
                get
                {
                    return mAttribute;
                }
                set
                {
                    // Setting a new attribute to resolve against rewinds the walk.
                    Reset();
                    mAttribute = value;
                }
            }

            private Attribute mAttribute;
        }

    }
}
