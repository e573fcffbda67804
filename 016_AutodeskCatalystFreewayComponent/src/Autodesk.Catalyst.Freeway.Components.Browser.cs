using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Control = System.Windows.Forms.Control;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    // This source file contains a bunch of actual classes for the browser components.
    // Their order in the file is similar to the order in which they appear
    // in the browser gui. 

    // This node is used to show the origin folder of a component. It's basically
    // the same as a BrowserNode with the exception that it has to hold a FreewayOriginFolder
    // instead of a FreewayBodyFolder
    public class BrowserOriginFolderNode : BrowserNode
    {
        public BrowserOriginFolderNode(BrowserTree browser, PathedObject fwobject)
                    : base(browser, fwobject)
        {
            // Gadgets are laid out in list order, so the expander goes first and the caption last;
            // the caption text passed here is only a placeholder.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new OriginFolderGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override object Clone()
        {
            // The clone is built fresh from the same browser and model object, so it holds its own
            // gadgets and shares no node state with this one.
            BrowserOriginFolderNode ret = new BrowserOriginFolderNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing work planes
    public class BrowserWorkPlaneNode : BrowserNode
    {
        public BrowserWorkPlaneNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            // A component node can have several "gadgets". Those are usually small icons or labels.
            // A gadget might also have functionalities that are bound to it. We do not offer yet a system
            // to add actions at runtime; every BrowserNode subclass defines individual gadgets directly.

            // the expander is a plusminus picture that is just a comfort for the user.
            Gadgets.AddFirst(new Expander(this));
            // the eye is for hiding/showing a node
            Gadgets.AddLast(new Eye(this));
            // An icon
            Gadgets.AddLast(new WorkPlaneGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// Reordering is only offered inside the favorites pane and only when this node sits under
        /// a folder; in the assembly tree the order follows the model, so the answer is always
        /// false there.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // This method is used to control whether or not this node can be dragged towards the place of n.
            if ((Browser is FavoriteFolders) &&
                (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            BrowserWorkPlaneNode ret = new BrowserWorkPlaneNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing work axis
    public class BrowserWorkAxisNode : BrowserNode
    {

        // This nodes represent all work axis
        public BrowserWorkAxisNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new WorkAxisGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// Same rule as the work plane node: true only in the favorites pane under a folder node.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // This method is used to control whether or not this node can be dragged towards the place of n.
            if ((Browser is FavoriteFolders) &&
                (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            BrowserWorkAxisNode ret = new BrowserWorkAxisNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing work points
    public class BrowserWorkPointNode : BrowserNode
    {

        // This nodes represent all work points
        public BrowserWorkPointNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new WorkPointGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// Same rule as the work plane node: true only in the favorites pane under a folder node.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // This method is used to control whether or not this node can be dragged towards the place of n.
            if ((Browser is FavoriteFolders) &&
                (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            BrowserWorkPointNode ret = new BrowserWorkPointNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing origin work planes
    public class BrowserOriginWorkPlaneNode : BrowserNode
    {

        // This nodes represent all origin work planes
        public BrowserOriginWorkPlaneNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            // A component node can have several "gadgets". Those are usually small icons or labels.
            // A gadget might also have functionalities that are bound to it. We do not offer yet a system
            // to add actions at runtime; every BrowserNode subclass defines individual gadgets directly.

            // the expander is a plusminus picture that is just a comfort for the user.
            Gadgets.AddFirst(new Expander(this));
            // the eye is for hiding/showing a node
            Gadgets.AddLast(new Eye(this));
            // An icon
            Gadgets.AddLast(new WorkPlaneGadget(this));
            // Origin planes define no IsDraggable or reorder override, unlike ordinary work
            // planes, so they keep whatever the base node allows.
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override object Clone()
        {
            BrowserOriginWorkPlaneNode ret = new BrowserOriginWorkPlaneNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing origin work axis
    public class BrowserOriginWorkAxisNode : BrowserNode
    {
        // This nodes represent all work axis
        public BrowserOriginWorkAxisNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new WorkAxisGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override object Clone()
        {
            BrowserOriginWorkAxisNode ret = new BrowserOriginWorkAxisNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is for showing origin work points
    public class BrowserOriginWorkPointNode : BrowserNode
    {
        // This nodes represent all work points
        public BrowserOriginWorkPointNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new WorkPointGadget(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override object Clone()
        {
            BrowserOriginWorkPointNode ret = new BrowserOriginWorkPointNode(Browser, ModelObject);
            return ret;
        }
    }




    // This node is special, because it hold functionality textures, which
    // represent the current state of the associated model object.
    public class BrowserFeatureNode : BrowserNode
    {
        public BrowserFeatureNode(BrowserTree browser, PathedObject fwobject)
                        : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Feature(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        /// <summary>
        /// Refreshes the feature icon and any face count child from the current feature state; it
        /// does nothing when the model object is not a feature.
        /// </summary>
        public void UpdateFeatureNode()
        {
            // Does this gadget represent a functionality object?
            IFreewayFeatureObject funcObj = ModelObject.Object as IFreewayFeatureObject;

            if (funcObj == null)
                return;

            // Update the icon for the feature node.
            foreach (BrowserGadget gadget in Gadgets)
            {
                // A node may hold several gadgets, and only Feature gadgets carry images that
                // follow the feature state.
                if (gadget is Feature)
                {
                    // After this, its picture holder asks the functionality for its current icon bitmap.
                    (gadget as Feature).UpdateFeatureImages(this);
                }
            }

            // Special case for Surface nodes, we will updated the facecount as well
            if ( Children != null )
            {
                foreach (BrowserNode node in Children)
                {
                    BrowserFaceCountNode FaceCountNode = node as BrowserFaceCountNode;
                    if ( FaceCountNode != null )
                    {
                        // The child is renamed rather than rebuilt, so calling this repeatedly
                        // only replaces the text, for example "12" followed by the postfix
                        // resource.
                        FaceCountNode.Name = funcObj.GetFaceCount().ToString() + Properties.Resources.IDS_FACECOUNT_POSTFIX_TEXT;
                    }
                }
            }

        }


        // Select this object in the model window.
        public override void SelectObject()
        {
            // Add our object to the selection list
            base.SelectObject();
        }

        // Highlight this object in the model window.
        public override void HighlightObject()
        {
            // Filter the objects by existing selection mode
            Interactor interactor = Browser.Document.Interactors.ActiveInteractor;
            // While the plain select command is active every object may be highlighted; under any
            // other command the active filter decides, and a missing filter allows everything.
            if ( interactor != null && ( interactor.Command.UniqueIdentifier != Names.Commands.CommandSelect ) )
            {
                // Only update the highlight set if this is an allowable selection
                FilterSelectionMode sm = Browser.Application.EventManager.SelectionEvents.SelectionMode as FilterSelectionMode;
                bool allowed = ( ( sm == null ) || sm.IsAllowed( ModelObject.Object ) );
                if ( allowed == false ) return;
            }

            base.HighlightObject();
        }

        public override bool IsObjectReferenced(PathedObject po)
        {
            // This override adds nothing to the base result and gives the same answer.
            bool isReferencedObject = base.IsObjectReferenced(po);

            // Are we referenced by the base class implementation?
            if (isReferencedObject)
                return true;

            return false;
        }

        // Load the associated UI with this functionality node, e.g. show
        // the extrude dialog, if the node refers to an extrusion functionality.
        public override void ActivateObject()
        {
            // Does this node hold a functionality object that has edit ability?
            IFreewayFeatureObject feat = ModelObject.Object as IFreewayFeatureObject;
            string cmdUID = null;
            // The out argument only matters when the feature reports itself as smart editable;
            // otherwise nothing happens on activation.
            if (feat != null && feat.IsSmartEditableFeature(out cmdUID))
            {
                // This cast assumes every smart editable feature is a FreewayFeature; any other
                // implementation gives null here.
                FreewayFeature f = feat as FreewayFeature;
                //edit of surfaces should be disabled for now
                if (f.IsWeak)
                    return;

                // Terminate any events so we don't do a thing
                Browser.BrowserControlBehavior.CommitCurrentCommand();

                // Clear out our selection set
                Browser.Document.SelectionSet.Clear();
                // select this object
                SelectObject();
                // Show the UI
                feat.Edit();
            }

        }

        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// Same rule as the work plane node: true only in the favorites pane under a folder node.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // This method is used to control whether or not this node can be dragged towards the place of n.
            if ((Browser is FavoriteFolders) &&
                (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }
        public override object Clone()
        {
            BrowserFeatureNode ret = new BrowserFeatureNode(Browser, ModelObject);
            return ret;
        }

        private FullToolTip mToolTip = new FullToolTip();
    }

    // This node is for exterior work features, it groups work planes, points an axes
    public class BrowserFeatureGroupNode : BrowserNode
    {
        public BrowserFeatureGroupNode(BrowserTree browser, PathedObject fwobject)
                        : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new FeatureGroup(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        public override object Clone()
        {
            BrowserFeatureGroupNode ret = new BrowserFeatureGroupNode(Browser, ModelObject);
            return ret;
        }
    }

    // This node is special for surfaces and represents the number of faces the surface is
    // comprised of.  This node is used to hilite the surface, as well as select the surface.
    public class BrowserFaceCountNode : BrowserNode
    {
        public BrowserFaceCountNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new FeatureFaceCount(this));
            Gadgets.AddLast(new Caption(this, "dummy"));
        }

        /// <summary>
        /// In favorites the action is passed to the matching node in the assembly tree; in the
        /// assembly tree every face of the feature is selected as one group.
        /// </summary>
        public override void SelectObject()
        {
            // Filter the objects by existing selection mode
            if ( Browser is FavoriteFolders )
            {
                if ( AssemblyReference != null )
                {
                    BrowserNode assyRef = AssemblyReference;
                    if ( assyRef != null )
                    {
                        assyRef.SelectObject();
                        return;
                    }
                }
            }
            else
            {
                // Build up a list of the pruned objects we want to select
                List<PathedObject> faceSetPathedObjects = GetFaceSetPathedObjects();

                if ( faceSetPathedObjects != null)
                {
                    // This bool determines it we restore the multi select state to what it was
                    // at the start of this routine.
                    bool restoreMultiSelect = false;
                    // When multi select was already on it is left as it is; otherwise it is turned
                    // on only for this loop and switched off again afterwards.
                    if ( Browser.BrowserControlBehavior.DoMultiSelect == true )
                    {
                        restoreMultiSelect = true;
                    }
                    else
                    {
                        // If multi select is not already on see if it should be on
                        bool control = ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control );
                        bool shift = ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift );
                        // A plain click with nothing selected clears the current selection first;
                        // with Ctrl or Shift held the faces are added to it.
                        if ( ( HasObjectSelected == false ) && ( control == false && shift == false ) )
                        {
                            Browser.Document.SelectionSet.Clear();
                        }

                        // Now set the Multi Select
                        Browser.BrowserControlBehavior.DoMultiSelect = true;
                    }

                    int numPathedObjects = faceSetPathedObjects.Count;

                    // Drawing is suspended so that selecting many faces does not repaint once per
                    // face.
                    Browser.Document.DrawSuspend();
                    for ( int i = 0; i < numPathedObjects; i++ )
                    {
                        PathedObject po = faceSetPathedObjects[i];

                        if ( po != null)
                        {
                            // Only the last selection in the batch is flagged with true, which
                            // marks the end of the group. With 3 faces the flags are false, false,
                            // true.
                            Selection s = new Selection(new DefaultSelectionContext( i == (numPathedObjects-1) ),
                                                        po);
                            if ( s != null)
                            {
                                Autodesk.Catalyst.Components.Framework.Selections.SelectionMode sMode = Browser.Application.EventManager.SelectionEvents.SelectionMode;
                                if ( s != null )
                                {
                                    sMode.SelectObject( Browser.Document, s );
                                }
                            }
                        }
                    }
                    Browser.Document.DrawResume(true);

                    if ( restoreMultiSelect == false)
                    {
                        Browser.BrowserControlBehavior.DoMultiSelect = false;
                    }

                    Browser.Document.Draw();
                }
            }
        }

        /// <summary>
        /// Builds one path per face of the feature, each starting two levels above this node's
        /// parent, then going through Bodies, the body, Faces and the face.
        /// </summary>
        internal List<PathedObject> GetFaceSetPathedObjects()
        {
            List<PathedObject> faceSetPathedObjects = new List<PathedObject>();

            // For any other document type the returned list is empty, never null.
            if (Browser.Document is FreewayDocument)
            {
                Set<BrowserNode> bodyNodes = new Set<BrowserNode>();
                // Get the list of body nodes
                Browser.BrowserControl.AssemblyTree.TopComponent.FindAllTheBodyNodes(ref bodyNodes);

                // Build a pathed object for the component that holds the model object
                PathedObject componentPO = Parent.MakePathedObject();
                // Pop back two levels... once to the component, and twice to the part first
                componentPO.Pop();
                // The first Pop reaches the component and the second reaches the part.
                componentPO.Pop();
                FreewayFaceCount faceCount = ModelObject.Object as FreewayFaceCount;
                List<Object> faceList = faceCount.Feature.GetFeatureFaces();
                if (faceList != null)
                {
                    foreach (object o in faceList)
                    {
                        FreewayFace face = o as FreewayFace;
                        if (face != null &&
                            face != null &&
                            face.Payload != null && face.Payload.Body != null)
                        {
                            // Get the body to which the face belongs
                            FreewayBody body = face.Payload.Body as FreewayBody;

                            if (body != null)
                            {
                                // Find what component holds this body
                                FreewayComponent comp = body.Owner as FreewayComponent;

                                // Build a pathed object to the face
                                PathedObject po = new PathedObject(componentPO);
                                // comp is the body's owner as a FreewayComponent; an owner of
                                // another type gives null here.
                                po.Push(comp.Bodies);
                                po.Push(body);
                                po.Push(body.Faces);
                                po.Push(face);

                                faceSetPathedObjects.Add(po);
                            }
                        }
                    }
                }
            }

            return faceSetPathedObjects;
        }
		
		public override void HighlightObject()
        {
			// Filter the objects by existing selection mode
            if ( Browser is FavoriteFolders )
            {
                if ( AssemblyReference != null )
                {
                    BrowserNode assyRef = AssemblyReference;
                    if ( assyRef != null )
                    {
                        assyRef.HighlightObject();
                        return;
                    }
                }
            }
            else
            {
                // The list can be empty; then the current highlights are left as they are.
                List<PathedObject> faceSetPathedObjects = GetFaceSetPathedObjects();

                if ( faceSetPathedObjects != null && faceSetPathedObjects.Count > 0 )
                {
                    // need to clear out existing highlights before this one is added
                    Browser.Document.HighlightSet.Clear();

                    foreach ( PathedObject po in faceSetPathedObjects)
                    {
                        if ( po != null)
                        {
                            Browser.Document.HighlightSet.Add( po );
                        }
                    }
                    Browser.Document.Draw();
                }
            }
        }

        /// <summary>
        /// Returns the first body node for this body that belongs to the same instance as this
        /// node, or null when none does.
        /// </summary>
        private BrowserNode FindBodyNode( Set<BrowserNode> bodyNodes, FreewayBody body)
        {
            BrowserNode result = null;
            foreach ( BrowserNode n in bodyNodes )
            {
                if (n.ModelObject != null && n.ModelObject.Object == body)
                {
                    PathedObject po = n.MakePathedObject();
                    if (BelongsToSameInstance(po))
                    {
                        result = n;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A face counts as referenced only if it is one of the feature's faces and its path
        /// belongs to this node's instance, so the same face in another instance gives false.
        /// </summary>
        public override bool IsObjectReferenced(PathedObject po)
        {
            bool result = false;
            if (po.Object is Face)
            {
                FreewayFaceCount faceCount = ModelObject.Object as FreewayFaceCount;
                List<Object> faceList = faceCount.Feature.GetFeatureFaces();
                if (faceList != null && BelongsToSameInstance(po) && faceList.Contains(po.Object))
                {
                    result = true;
                }
            }
            return result;
        }
        public override bool IsDraggable
        {
            get { return true; }
        }

        /// <summary>
        /// Same rule as the work plane node: true only in the favorites pane under a folder node.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // This method is used to control whether or not this node can be dragged towards the place of n.
            if ((Browser is FavoriteFolders) &&
                (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        public override object Clone()
        {
            BrowserFaceCountNode ret = new BrowserFaceCountNode(Browser, ModelObject);
            return ret;
        }
    }
}
