/*
 * Browser tree node for a surface-type body, labelled "Quilt": it sets up its gadgets, decides
 * drag reordering, and turns its model path into selection, body and face paths. SelectObject and
 * GetBodyPathedObject convert between two path shapes, one where the body sits under FreewayBodies
 * and one where it sits under nested FreewaySurfaceGroup levels. HighlightObject uses
 * GetFacePathedObjects to get one path per face, replaces the document's highlight set with them
 * and redraws.
 */
#region Using Directives

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Collections.Generic;

#endregion Using Directives

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Class for an browser tree node representing a FreewayBody
    /// </summary>
    public class BrowserQuiltNode : BrowserBodyNode
    {
        #region Constructors

        public BrowserQuiltNode(BrowserTree browser, PathedObject fwobject)
            : base(browser, fwobject)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Add gadgets to the specific nodes
        /// </summary>
        public override void AddGadgets()
        {
            // Expander is put at the front and the rest appended, so the gadget list reads
            // Expander, Eye, Quilt, Caption.
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new Eye(this));
            Gadgets.AddLast(new Quilt(this));
            Gadgets.AddLast(new Caption(this, "Quilt"));
        }

        /// <summary>
        /// Checks if a node can be reordered
        /// </summary>
        /// <param name="n">BrowserNode</param>
        /// <returns>True if it can be reordered</returns>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            // In the assembly tree a move is allowed only onto another quilt node holding a
            // different body in the same group; two bodies whose Group is null also match, since
            // null equals null.
            if (Browser is AssemblyTree)
            {
                if (n is BrowserQuiltNode)
                {
                    FreewayBody body = (this.ModelObject.Object as FreewayBody);
                    FreewayBody otherBody = (n.ModelObject.Object as FreewayBody);

                    if (body != otherBody)
                    {
                        if (body.Group == otherBody.Group)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            else if (Browser is FavoriteFolders && this.Parent is FolderNode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the model in the browser
        /// </summary>
        public override void SelectObject()
        {
            PathedObject po = this.MakePathedObject();
            FreewayBody body = po.Object as FreewayBody;
            // Drop the body so the container it was reached through can be checked.
            po.Pop();
            if (po.Object is FreewayBodies)
            {
                po.Push(body);
            }
            else if (po.Object is FreewaySurfaceGroup)
            {
                // Pop every nested group level and one more, so the path ends at the
                // FreewayComponent, then rebuild it as component, Bodies, body; e.g.
                // Component/X/G1/G2/Body becomes Component/Bodies/Body.
                while (po.Object is FreewaySurfaceGroup)
                {
                    po.Pop();
                }
                po.Pop();
                po.Push((po.Object as FreewayComponent).Bodies);
                po.Push(body);
            }

            Selection sel = new Selection(new DefaultSelectionContext(), po);

            // Selection goes through the current selection mode, so that mode's rules decide the
            // outcome.
            SelectionMode mode = Browser.Application.EventManager.SelectionEvents.SelectionMode;
            if (sel != null)
                mode.SelectObject(Browser.Document, sel);
        }

        /// <summary>
        /// Return the PathedObject for Freeway bodies, PathedObject must contain FreewayBody
        /// </summary>
        /// <param name="po">PathedObject</param>
        public override PathedObject GetBodyPathedObject(PathedObject po)
        {
            PathedObject pathedObject = base.GetBodyPathedObject(po);
            FreewayBody body = pathedObject.Object as FreewayBody;
            if (body != null && body.IsSurface() && body.Group != null)
            {
                // A copy is popped so the parent can be checked without changing pathedObject.
                PathedObject temp = new PathedObject(pathedObject);
                temp.Pop();
                if (temp.Object is FreewayBodies)
                {
                    // FreewayBodies -> [FreewayBody] -> [FreewaySurfaceGroup]
                    pathedObject.Pop();
                    // These two pops remove the body and its FreewayBodies container; if what
                    // remains is not a component, the path is returned this short.
                    pathedObject.Pop();

                    // [FreewayComponent] or [FreewaySurfaceGroup]
                    var fsg = body.Group;

                    var comp = pathedObject.Object as FreewayComponent;
                    if (comp != null)
                    {
                        // FreewayComponent -> FreewaySurfaceGroups
                        pathedObject.Push(comp.FreewaySurfaceGroups);

                        // Build body's parent list
                        FreewaySurfaceGroup group = fsg;
                        // Parents are collected from the body's group upward and reversed so the
                        // root group is pushed first; for a chain G3 under G2 under G1, the list
                        // [G2, G1] becomes [G1, G2], and the path ends G1/G2/G3/body.
                        List<FreewaySurfaceGroup> ancestors = new List<FreewaySurfaceGroup>();
                        while (group.Parent != null)
                        {
                            ancestors.Add(group.Parent);
                            group = group.Parent;
                        }
                        ancestors.Reverse();
                        foreach (FreewaySurfaceGroup i in ancestors)
                            pathedObject.Push(i);

                        // FreewaySurfaceGroups -> [FreewaySurfaceGroup] -> FreewayBodies -> FreewayBody
                        pathedObject.Push(fsg);
                        pathedObject.Push(body);
                    }
                }
            }
            return pathedObject;
        }

        /// <summary>
        /// Return the list of face pathedObjects for this node, PathedObject must contain FreewayBody
        /// </summary>
        internal List<PathedObject> GetFacePathedObjects()
        {
            List<PathedObject> faces = new List<PathedObject>();
            FreewayDocument doc = this.Browser.Document as FreewayDocument;
            if (doc != null)
            {
                // The base is the parent's path with its last two elements removed; a document
                // that is not a FreewayDocument yields an empty list.
                PathedObject pathedObject = this.Parent.MakePathedObject();
                pathedObject.Pop();
                pathedObject.Pop();
                FreewayBody body = this.ModelObject.Object as FreewayBody;
                var fobodyfacelist = body.Faces;
                if (fobodyfacelist != null)
                {
                    foreach (var face in fobodyfacelist)
                    {
                        FreewayFace f = face as FreewayFace;
                        if (f != null)
                        {
                            // Build pathedObject
                            FreewayComponent comp = body.Owner as FreewayComponent;
                            // Each face gets its own copy of the base, so pushes for one face do
                            // not carry into the next; entries that are not FreewayFace are
                            // skipped.
                            PathedObject po = new PathedObject(pathedObject);
                            po.Push(comp.Bodies);
                            po.Push(body);
                            po.Push(body.Faces);
                            po.Push(f);

                            // Add highlight cell
                            faces.Add(po);
                        }
                    }
                }
            }
            return faces;
        }

        /// <summary>
        /// Highlights the body in the 3D view
        /// </summary>
        public override void HighlightObject()
        {
            Interactor interactor = Browser.Document.Interactors.ActiveInteractor;
            // While a command other than Select is active, a filter selection mode can block
            // highlighting of this body; with no filter mode everything is allowed.
            if ((interactor != null) && (interactor.Command.UniqueIdentifier != Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect))
            {
                var filter = Browser.Application.EventManager.SelectionEvents.SelectionMode as FilterSelectionMode;
                var allowed = filter == null || filter.IsAllowed(this.ModelObject.Object);
                if (!allowed)

                    return;

            }

            // Highlight faces
            List<PathedObject> pos = GetFacePathedObjects();
            // The highlight set is cleared only when there is at least one face path, so a body
            // with no faces leaves the previous highlight in place.
            if (pos != null && pos.Count > 0)
            {
                Browser.Document.HighlightSet.Clear();
                foreach (var po in pos)
                {
                    if (po != null)
                        Browser.Document.HighlightSet.Add(po);
                }
                Browser.Document.Draw();
            }
        }

        public override object Clone()
        {
            // The clone is a new node over the same browser and ModelObject reference.
            BrowserQuiltNode bn = new BrowserQuiltNode(this.Browser, this.ModelObject);

            return bn;
        }

        #endregion Methods

    }
}
