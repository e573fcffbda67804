/*
 * Builds and maintains the display graph node for a Body. OnCreate wraps the body in a Group that
 * carries its material appearance and visibility attributes, and attaches the body's entity
 * collections and threads to it as children. OnUpdate later edits that same Group in place when a
 * visibility, style or custom body-state update is requested. Material handling is the same in
 * both paths: a protein material takes precedence over a standard material. Both coalesced
 * factories run AdjustBodyStates on the Group once its children exist. Attach, detach and dirty
 * requests go to the base class processing, and delete does nothing.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Graph;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Components.Body.Graphics
{
    public class BodyGraphicsFactory : BaseGraphicsFactory
    {
        #region Instantiation
        /// <summary>
        /// Lazily creates the shared factory on first read and returns that same object on every
        /// later read.
        /// </summary>
        public static BodyGraphicsFactory Instance
        {
            get { if (mInstance == null) mInstance = new BodyGraphicsFactory(); return mInstance; }
        }

        //compute update flags required by the Body graphics factory itself
        [System.Flags]
        public enum CustomUpdateFlags: uint
        {
            /// <summary>
            /// This bit is tested in OnUpdate's CustomFlags case against request.CustomFlags; when
            /// it is set, both coalesced factories re-run AdjustBodyStates on the existing Group.
            /// </summary>
            UpdateBodyStates = 0x00000001,
        }

        public BodyGraphicsFactory() : base()
        {}
        #endregion

        #region Attach/Detach
        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request); //default behavior
        }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            ProcessDetach(request); //default behavior
        }
        #endregion

        #region Create/Update
        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // A request for any object that is not a Body leaves request.Result unset, so no node
            // is produced.
            Body.Objects.Body body = request.DisplayNode.Object as Body.Objects.Body;
            if (body == null)
            {
                return;
            }

            // The Group lives in the body's storage provider and keeps the body as UserData;
            // InstantiatableObjectId is a new BodiesObjectId built for that same provider.
            Group node = new Group(body._StorageProvider);
            node.InstantiatableObjectId = new Body.Objects.BodiesObjectId(body._StorageProvider);
            node.UserData = body;
            node.CullingLimit = true;

            //Order of child attachment determines the entity update ordering

            if (body.ProteinMaterial != null)
            {
                AppearanceAttribute materialAppearance = new AppearanceAttribute(GetProteinMaterial(body.ProteinMaterial));
                //override the appearance of thread lines
                materialAppearance.Priority = 1;
                node.Attributes.Add(materialAppearance);

                // With OneProteinMaterial resolution, a DisabledAttribute of type Appearance is
                // added next to the body appearance; OnUpdate's Style case later removes this pair
                // together through GetDisabledAttributeByAttribute.
                if (body.ProteinMaterialResolution == ProteinMaterialResolution.OneProteinMaterial)
                {
                    DisabledAttribute materialDisabled =
                        new DisabledAttribute(Attribute.AttributeTypes.Appearance);
                    node.Attributes.Add(materialDisabled);
                }
            }
            else if (body.Material != null)
            {
                // Used only when no protein material is set; a body with neither material gets no
                // appearance attribute at all.
                StdMaterial stdMaterial = GetMaterial(body.Material);

                AppearanceAttribute materialAppearance = new AppearanceAttribute(stdMaterial);
                //override the appearance of thread lines
                materialAppearance.Priority = 1;
                node.Attributes.Add(materialAppearance);
            }
            AttachChild(node, body.CoalescedMeshes);
            AttachChild(node, body.CoalescedLineLists);

            AttachChild(node, body.Faces);
            // Threads are attached one at a time, each handle converted to its Thread, so they sit
            // between Faces and Meshes in the child order.
            if (body.HasThreads())
            {
                foreach (StorageObjectHandle<Body.Objects.Thread> threadHandle in body.Threads)
                {
                    Body.Objects.Thread thread = threadHandle;
                    AttachChild(node, thread);
                }
            }
            AttachChild(node, body.Meshes);
            AttachChild(node, body.Edges);
            AttachChild(node, body.Lines);

            // Runs after every child is attached, so both coalesced factories see the complete
            // Group; OnUpdate repeats this same pair of calls for the UpdateBodyStates custom
            // flag.
            CoalescedMeshesGraphicsFactory.Instance.AdjustBodyStates(body, node);
            CoalescedLineListsGraphicsFactory.Instance.AdjustBodyStates(body, node);

            //Toggle the new node attribute to be visible(default) or not
            node.Attributes.SetVisibility(body.Visible,
                (byte)DisplayNodeAttributeSettings.TypesVisibility,
                (byte)DisplayNodeAttributeSettings.TypesInvisibility);

            // Setting Result hands the finished Group back to the caller of the create request.
            request.Result = node;
        }

        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            NodePath nodePath;
            // The existing node is looked up from the request; if it is not a Group, or the object
            // is not a Body, the update is ignored.
            Group node = GetNodeAndPathFromRequest(request, out nodePath) as Group;
            Body.Objects.Body body = request.DisplayNode.Object as Body.Objects.Body;

            if (node == null || body == null)
            {
                return;
            }

            // request.Flags is compared by exact value, so a value that combines several flags
            // matches no case and falls to default.
            switch (request.Flags)
            {
                case UpdateFlags.Visibility:
                {
                    //Showing or hiding an entity should also toggle the new node attribute
                    if (body.Visible)
                    {
                        // Both branches pass the same two settings values and differ only in the
                        // visibility flag, matching the call made in OnCreate.
                        node.Attributes.SetVisibility(true,
                            (byte)DisplayNodeAttributeSettings.TypesVisibility,
                            (byte)DisplayNodeAttributeSettings.TypesInvisibility);
                    }
                    else
                    {
                        node.Attributes.SetVisibility(false,
                            (byte)DisplayNodeAttributeSettings.TypesVisibility,
                            (byte)DisplayNodeAttributeSettings.TypesInvisibility);
                    }
                    break;
                }
                case UpdateFlags.Style:
                {
                    //Remove the existing appearance attribute, and the disabling of child appearances that came with it
                    AppearanceAttribute appearance = node.Attributes.AppearanceAttribute;
                    // The disabled attribute is found through the appearance it belongs to, so it
                    // has to be looked up and removed before the appearance itself.
                    if (appearance != null)
                    {
                        DisabledAttribute appearanceDisabled = node.Attributes.GetDisabledAttributeByAttribute(appearance);
                        if (appearanceDisabled != null)
                        {
                            node.Attributes.Remove(appearanceDisabled);
                        }
                        node.Attributes.Remove(appearance);
                    }

                    //Create a new appearance attribute and attach the new material
                    if (body.ProteinMaterial != null)
                    {
                        // Rebuilds the attributes exactly as OnCreate does, so after a Style
                        // update the node carries the same attribute set a newly created node
                        // would have for the body's current materials.
                        AppearanceAttribute materialAppearance = new AppearanceAttribute(GetProteinMaterial(body.ProteinMaterial));
                        //override the appearance of thread lines
                        materialAppearance.Priority = 1;
                        node.Attributes.Add(materialAppearance);

                        if (body.ProteinMaterialResolution == ProteinMaterialResolution.OneProteinMaterial)
                        {
                            DisabledAttribute materialDisabled =
                                new DisabledAttribute(Attribute.AttributeTypes.Appearance);
                            node.Attributes.Add(materialDisabled);
                        }
                    }
                    else if (body.Material != null)
                    {
                        AppearanceAttribute materialAppearance = new AppearanceAttribute(GetMaterial(body.Material));
                        //override the appearance of thread lines
                        materialAppearance.Priority = 1;
                        node.Attributes.Add(materialAppearance);
                    }
                    break;
                }
                case UpdateFlags.CustomFlags:
                {
                    uint customFlags = request.CustomFlags;
                    // This is a bitwise test, so UpdateBodyStates is acted on even when other
                    // custom bits are set with it; for example, 0x3 still runs both adjustments.
                    if ((customFlags & (uint)CustomUpdateFlags.UpdateBodyStates) > 0)
                    {
                        CoalescedMeshesGraphicsFactory.Instance.AdjustBodyStates(body, node);
                        CoalescedLineListsGraphicsFactory.Instance.AdjustBodyStates(body, node);
                    }
                    break;
                }
                default:
                {
                    //unrecognized update flag
                    break;
                }
            }
        }
        #endregion

        #region Delete/Destroy
        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
            // Default behavior. 
            // Node is destroyed when its owner is destroyed.
        }
        #endregion

        #region Dirty
        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            //Maybe request this nodes parent to dirty
            ProcessDirty(request);
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static BodyGraphicsFactory mInstance;
        #endregion
    }
}
