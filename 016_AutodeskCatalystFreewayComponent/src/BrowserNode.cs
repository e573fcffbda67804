using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using AdornerSelection = Autodesk.Catalyst.Components.Framework.Selections.Selection;
using Autodesk.Catalyst.Components.Framework.Events;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using SelectionMode = Autodesk.Catalyst.Components.Framework.Selections.SelectionMode;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{

    public abstract class BrowserNode : System.ICloneable
    {
        /// <summary>
		/// children nodes will be null until a child is added, so use HasChildren() before using the instance of BrowserNodes.
		/// </summary>
        private BrowserNodes mChildren;
        /// <summary>
        /// parent node will be null until a child is added, so use HasParent() before using the instance of BrowserNode.
        /// </summary>
        private BrowserNode mParent;
        /// <summary>
		/// This is the AssemblyReference for this node if it is not an assemblyNode(i.e. mBrowser is favorites) otherwise assemblyReference is this objects.
		/// </summary>
        private BrowserNode mAssemReference;

        private BrowserTree mBrowser;

        private int mRow = -1;

        private bool mExpanded;

        private PathedObject mPathedObject;

        private LinkedList<BrowserNodeGadget> mGadgets;

        private BrowserInfoPane mInfoPane;

        private string mTestTag;

        #region Highlighting
        /// <summary>
        /// Dictionary of Adorner objects used to highlight.
        /// </summary>
        private Dictionary<PathedObject, Autodesk.Catalyst.Components.Framework.Objects.Adorner> mHighlightAdorners = new Dictionary<PathedObject, Autodesk.Catalyst.Components.Framework.Objects.Adorner>();

        /// <summary>
        /// Timer to cycle through highlights.
        /// </summary>
        private System.Windows.Forms.Timer mHoldTimer = new System.Windows.Forms.Timer();
        
        /// <summary>
        /// used to measure the time the highlight is on.
        /// </summary>
        private int mCycleHighlightTimeOn = 1000;
        /// <summary>
        /// used to measure the time the highlight is off.
        /// </summary>
        private int mCycleHighlightTimeOff = 100;

        /// <summary>
        /// This tells us which cyle we are in.
        /// </summary>
        private int mTickNum = 0;

        /// <summary>
        /// This tells us if our timer is running or not.
        /// </summary>
        private bool mbHighlightTimerStarted = false;
        #endregion
        #region Accessors / Assessors
        public int BoundingBoxX0
        {
            get
            {
                return Gadgets.First.Value.Extents.X;
            }
        }

        public int BoundingBoxY0
        {
            get
            {
                return Gadgets.First.Value.Extents.Y;
            }
        }

        public int BoundingBoxX1
        {
            get
            {
                return Gadgets.Last.Value.Extents.Right;
            }
        }

        public int BoundingBoxY1
        {
            get
            {
                return Gadgets.Last.Value.Extents.Bottom;
            }
        }

        /// <summary>
        /// Height runs from the top of the first gadget to the bottom of the last, so it assumes
        /// the last gadget reaches lowest.
        /// </summary>
        public int Height
        {
            get
            {
                System.Drawing.Rectangle r = Gadgets.Last.Value.Extents;
                return (r.Bottom - Gadgets.First.Value.Extents.Y);
            }
        }

        public BrowserTree Browser
        {
            get
            {
                return mBrowser;
            }
        }

        public bool Expanded
        {
            get
            {
                return mExpanded;
            }

            set
            {
                mExpanded = value;   
            }
        }

        public int Row
        {
            get
            {
                return mRow;
            }
            set
            {
                mRow = value;
            }
        }

        public bool Visible
        {
            get
            {
                // Objects that are not browser objects always report visible, and setting Visible
                // on them does nothing.
                IFreewayBrowserObject node = ModelObject.Object as IFreewayBrowserObject;
                if (node == null)
                {
                    return true;
                }
                return node.FreewayObjectVisible;
            }
            set
            {
                IFreewayBrowserObject node = ModelObject.Object as IFreewayBrowserObject;
                if (node != null)
                {
                    node.FreewayObjectVisible = value;
                }
            }
        }

        public string Name
        {
            get
            {
                // The top row of the assembly tree shows the document name, with "*" while it has
                // unsaved changes.
                if (this == this.Browser.TopComponent && this.Browser is AssemblyTree)
                {
                    if (this.Browser.Document.IsDirty())
                    {
                        return this.Browser.Document.DisplayName + "*";
                    }
                    else
                    {
                        return this.Browser.Document.DisplayName;
                    }
                }
                else
                {
                    if (ModelObject != null)
                    {
                        IFreewayBrowserObject browseObj = ModelObject.Object as IFreewayBrowserObject;
                        if (browseObj == null)
                        {
                            return "";
                        }
                        else
                        {
                            return browseObj.FreewayDisplayName;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            set
            {
                IFreewayBrowserObject browseObj = ModelObject.Object as IFreewayBrowserObject;
                if (browseObj != null)
                {
                    browseObj.FreewayDisplayName = value;
                }
            }
        }

        public PathedObject ModelObject
        {
            get
            {
                return mPathedObject;
            }
            set
            {
                mPathedObject = value;
            }
        }

        public BrowserNodes Children
        {
            get
            {
                return mChildren;
            }
        }

        public BrowserNode Parent
        {
            get
            {
                return mParent;
            }
        }

        public LinkedList<BrowserNodeGadget> Gadgets
        {
            get
            {
                return mGadgets;
            }
        }

        public bool HasMouseInside
        {
            get
            {
                foreach (BrowserGadget g in Gadgets)
                {
                    if (g.Active)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
        /// <summary>
        /// This is used for testing to give us a way to identify the BrowserNode as a string.
        /// </summary>
        public string TestTag
        {
            get
            {
                return mTestTag;
            }
            set
            {
                mTestTag = value;
            }
        }


        public BrowserInfoPane BrowserInfoPane
        {
            get
            {
                // The pane is created once, on first use, and registered with the browser so the
                // browser can manage it.
                if (null == mInfoPane)
                {
                    mInfoPane = new BrowserInfoPane(Browser);
                    mInfoPane.AttachToNode(this);
                    Browser.BrowserInfoPaneList.Add(mInfoPane);
                }
                return mInfoPane;
            }
        }
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="browser">BrowserTree this node belongs to.</param>
        /// <param name="po">PathedObject which tells us the path to the designData object this node represents.</param>
        public BrowserNode(BrowserTree browser, PathedObject po)
        {
            mBrowser = browser;
            ModelObject = po;
            mGadgets = new LinkedList<BrowserNodeGadget>();

            // initialize the node's visibility if necessary info is available
            if (po != null)
            {
                ComponentInstance ci = po.Object as ComponentInstance;
                if (ci != null)
                {
                    Visible = ci.Visible;
                }
                Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane ap = po.Object as Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane;
                if (ap != null)
                {
                    Visible = ap.Visible;
                }
            }

            // Sets the assemblyReference:
            // in awesome case (selection in browser and in favourites, then they are resolved correctly), but
            // in failing case (only selection in browser or something you added later and kept in favourites...)
            // search the assembly to find a matching node and point to that. 
            if (browser is FavoriteFolders)
            {
                // In the favourites tree, a selection of the same object is used to pick the exact
                // assembly occurrence whose full path equals the selected path. Heads-up display
                // items are skipped because they have no assembly occurrence.
                if ((this.Browser.Document.SelectionSet != null) && (this.Browser.Document.SelectionSet.Count > 0))
                {
                    foreach (PathedObject po1 in browser.Document.SelectionSet)
                    {
                        if (!(po1.Object is HeadsUpDisplay || po1.Object is HeadsUpDisplayItem))
                        {
                            if (po != null && po1.Object == po.Object)
                            {
                                Set<BrowserNode> setOfOccurences = new Set<BrowserNode>();
                                this.Browser.BrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(po.Object, setOfOccurences);

                                if (setOfOccurences != null && setOfOccurences.Count > 0)
                                {
                                    foreach (BrowserNode n in setOfOccurences)
                                    {
                                        PathedObject assemPath = n.MakePathedObject();
                                        if (assemPath == po1)
                                        {
                                            AssemblyReference = n;
                                            // The break leaves only the inner loop. Later matching
                                            // selection entries can overwrite the reference.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // no selection
                    if (this.Browser.BrowserControl.AssemblyTree.BrowserControlBehavior.ActiveGadget != null)
                    {
                        BrowserNodeGadget browseGadget = this.Browser.BrowserControl.AssemblyTree.BrowserControlBehavior.ActiveGadget as BrowserNodeGadget;
                        if ((browseGadget != null) &&
                            (browseGadget.BrowserNode != null) &&
                            (ModelObject.Object == browseGadget.BrowserNode.ModelObject.Object))
                        {
                            if (browseGadget.BrowserNode.Browser is FavoriteFolders)
                            {
                                AssemblyReference = browseGadget.BrowserNode.AssemblyReference;
                            }
                            else
                            {
                                AssemblyReference = browseGadget.BrowserNode;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Row

        /// <summary>
        /// Sets this node as the row at that is in the window.
        /// </summary>
        /// <returns>The row the node will return.</returns>
        public int SetRowFromPosition()
        {
            int row;
            int y0 = this.BoundingBoxY0;

            // The row is 1-based and counted from the top component. With a 20-pixel node offset,
            // a node 40 pixels below the top gets row 3.
            row = ((y0 - this.Browser.TopComponent.BoundingBoxY0) / BrowserTree.msNodeYOffset) + 1;
            mRow = row;

            return row;
        }
        #endregion

        #region Child/Parent assessors / mutators

        public virtual void AddChild(BrowserNode n)
        {
            if (!this.HasChildren())
            {
                mChildren = new BrowserNodes();
            }
            // The parent is set after insertion, so AddAndReorder sees the new node without a
            // parent.
            mChildren.AddAndReorder(n, this);
            n.mParent = this;
        }

        public virtual void RemoveChild(BrowserNode n)
        {
            if (mChildren != null)
            {
                n.mParent = null;
                mChildren.Remove(n);
                // The children list goes back to null when emptied, which keeps the "null means no
                // children" rule used by the recursive walks.
                if (mChildren.Count() == 0)
                {
                    mChildren = null;
                }
            }
        }

        public bool HasChildren()
        {
            return (mChildren != null && mChildren.Count() > 0);
        }

        public void FindAllTheObjectOccurrences(object o, Set<BrowserNode> setOfOccurences)
        {
            if (ModelObject != null)
            {
                object temp = ModelObject.Object;
                if (o == temp)
                {
                    setOfOccurences.Add(this);
                }
            }

            // check if this node has children
            if (!HasChildren())
            {
                return;
            }

            // loop through the children
            foreach (BrowserNode node in Children)
            {
                node.FindAllTheObjectOccurrences(o, setOfOccurences);
            }
        }

        /// <summary>
        /// A body node can be added twice, once as a feature and once as a body, when the set keeps
        /// duplicates.
        /// </summary>
        public void FindAllTheObjectsThatContainFace(Face f, Set<BrowserNode> setOfOccurences)
        {
            if (ModelObject != null)
            {
                IFreewayFeatureObject obj = ModelObject.Object as IFreewayFeatureObject;
                if ((obj != null) && (obj.ContainsFace(f)))
                {
                    setOfOccurences.Add(this);
                }

                object o = ModelObject.Object;
                if (o is Autodesk.Catalyst.Components.Body.Objects.Body)
                {
                    BrowserBodyNode bbn = this as BrowserBodyNode;
                    if (bbn != null)
                    {
                        if (bbn.ContainsFace(f))
                        {
                            setOfOccurences.Add(this);
                        }
                    }
                }
            }

            // check if this node has children
            if (!HasChildren())
            {
                return;
            }

            // loop through the children
            foreach (BrowserNode node in Children)
            {
                node.FindAllTheObjectsThatContainFace(f, setOfOccurences);
            }
        }

        /// <summary>
        /// The ref has no effect here, because the set is only added to and never reassigned.
        /// </summary>
        public void FindAllTheBodyNodes(ref Set<BrowserNode> setOfOccurences)
        {
            if (this is BrowserBodyNode)
            {
                setOfOccurences.Add(this);
            }

            // check if this node has children
            if (!HasChildren())
            {
                return;
            }
            // loop through the children
            foreach (BrowserNode node in Children)
            {
                node.FindAllTheBodyNodes(ref setOfOccurences);
            }
        }

        public void FindAllTheNodesOfType(System.Type t, ref Set<BrowserNode> setOfOccurences)
        {
            if (this.GetType() == t)
            {
                setOfOccurences.Add(this);
            }

            // check if this node has children
            if (!HasChildren())
            {
                return;
            }
            // loop through the children
            foreach (BrowserNode node in Children)
            {
                node.FindAllTheNodesOfType(t, ref setOfOccurences);
            }
        }

        /// <summary>
        /// Folders are only walked into. Every non-folder node is collected, and its own children
        /// are not searched.
        /// </summary>
        public void FindAllTheNodesInFavorites(ref Set<BrowserNode> setOfOccurences)
        {
            if (this is FolderNode)
            {
                if (!HasChildren())
                {
                    return;
                }
                // loop through the children
                foreach (BrowserNode node in Children)
                {
                    node.FindAllTheNodesInFavorites(ref setOfOccurences);
                }
            }
            else
            {
                setOfOccurences.Add(this);
            }
        }
        #endregion

        #region Expansion state mutators

        /// <summary>
        /// Toggles expansion of this node.
        /// </summary>
        public void ToggleExpanded()
        {
            if (mExpanded)
            {
                mExpanded = false;
            }
            else
            {
                mExpanded = true;
            }
        }

        /// <summary>
        /// Expands this node and all of it's children.
        /// </summary>
        public void ExpandSubtree()
        {
            mExpanded = true;
            if(mChildren != null)
            {
                foreach(BrowserNode node in mChildren)
                {
                    node.ExpandSubtree();
                }
            }
        }

        /// <summary>
        /// Collapses this node and all of it's children.
        /// </summary>
        public void CollapseSubtree()
        {
            mExpanded = false;
            if(mChildren != null)
            {
                foreach(BrowserNode node in mChildren)
                {
                    node.CollapseSubtree();
                }
            }
        }
        #endregion

        #region Adding, Removing, Repositioning within the window

        /// <summary>
        /// This is the recursive function to add this node to the assemblyTree window.
        /// </summary>
        /// <param name="point">This is the point at which this node is to be inserted. This parameter gets updated according to the next available space to add nodes.</param>
        /// <param name="n">This is the node at which the recursive calls should stop. Stops at the node speficied.</param>
        /// <param name="found">This determines if the recursive calls have hit node n and should stop or not.</param>
        public void RecursivelyAddToWindow(ref Point point, BrowserNode n, ref bool found)
        {
            // check if we found the node and need to stop recursing down..
            if (this == n)
            {
                found = true;
            }
            if (found)
            {
                // A node is attached to the window only when both its top and bottom, plus the
                // tolerance, are visible. Off-screen nodes only get positions, yet they are still
                // listed as visible nodes.
                if (this.Browser.HitVisible(point.Y) && this.Browser.HitVisible(point.Y + this.Height + BrowserTree.hitVisibleTolerance))
                {
                    AddToWindow(ref point);
                }
                else
                {
                    SetPosition(ref point);
                }
                Browser.VisibleNodes.Add(this);
            }


            // stop recursion if there are no children
            if (mChildren == null)
            {
                return;
            }
            // Collapsed children are never placed, and the point does not advance for them.
            if (mExpanded)
            {
                point.X += BrowserTree.msNodeXOffset;
                foreach (BrowserNode childNode in mChildren)
                {
                    // if node is a feature node and we're not showing these, it does not count against the tree
                    if (childNode is BrowserFeatureNode && !this.Browser.ShowFeatureNodes)
                    {
                        continue;
                    }

                    point.Y += BrowserTree.msNodeYOffset;
                    childNode.RecursivelyAddToWindow(ref point, n, ref found);
                }
                // The X indent is restored so siblings of this node line up at the parent's level.
                point.X -= BrowserTree.msNodeXOffset;
            }
        }


        /// <summary>
        /// Removes this node from the assemblyTree window.
        /// </summary>
        public void RemoveFromWindow()
        {
			foreach (BrowserNodeGadget g in this.Gadgets)
			{
				g.RemoveFromWindow();
			}
        }

        /// <summary>
        /// This recursively removes the node from the assemblyTree window by stopping at a specified node.
        /// </summary>
        /// <param name="n">This is the node at which the recursive calls should stop. Stops at the node speficied.</param>
        /// <param name="found">This determines if the recursive calls have hit node n and should stop or not.</param>
        public void RecursivelyRemoveFromWindow(BrowserNode n, ref bool found)
        {
            // check if we found the node and need to stop recursing down..
            if (this == n)
            {
                found = true;
            }
            if (found)
            {
                RemoveFromWindow();
                Browser.VisibleNodes.Remove(this);
            }
            // stop recursion if there are no children
            if (mChildren == null)
            {
                return;
            }
            // Removal follows the same expanded-only walk as adding, so a node collapsed after
            // being added leaves its children's gadgets attached.
            if (mExpanded)
            {
                foreach (BrowserNode childNode in mChildren)
                {
                    childNode.RecursivelyRemoveFromWindow(n, ref found);
                }
            }
        }

        /// <summary>
        /// This determines if this node is a child of n.
        /// </summary>
        /// <param name="n">The BrowserNode to check this node against.</param>
        /// <returns>True if this node is considered a child of n.</returns>
        public bool IsChildOf(BrowserNode n)
        {
            // This searches the whole subtree of n depth first. A node is never a child of itself.
            if (n.mChildren == null)
            {
                return false;
            }
            foreach (BrowserNode node in n.mChildren)
            {
                if (node == this)
                {
                    return true;
                }
                else if (IsChildOf(node))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool HasObjectSelected
        {
            get
            {
                foreach (BrowserNode node in Browser.SelectedNodes)
                {
                    if (node == this)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public virtual bool HasObjectPreSelected
        {
            get
            {
                foreach (BrowserNode node in Browser.PreselectedNodes)
                {
                    if (node == this)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public virtual bool HasActiveObject
        {
            get
            {
                if (Browser.ActiveNodes == null)
                {
                    return false;
                }

                if (Browser.ActiveNodes.Contains(this))
                {
                    return true;
                }
                return false;
            }
        }

        public virtual bool HasChildSelected
        {
            get
            {
                if (Browser.ChildSelectedNodes == null)
                {
                    return false;
                }
                if (Browser.ChildSelectedNodes.Contains(this))
                {
                    return true;
                }
                return false;
            }
        }

        public virtual Rectangle BoundingBox
        {
            get
            {
                return new Rectangle(BoundingBoxX0, BoundingBoxY0, BoundingBoxX1 - BoundingBoxX0, BoundingBoxY1 - BoundingBoxY0);
            }
        }

        public virtual Rectangle BackgroundBox
        {
            get
            {
                int xPos0 = 0;
                int xPos1 = 0;

                // The background starts 2 pixels left of the gadget after the first. Both branches
                // do the same, so the second gadget must exist.
                Expander e = Gadgets.First.Value as Expander;
                if (e == null)
                {
                    Rectangle r = Gadgets.First.Next.Value.Extents;
                    xPos0 = r.X - 2;
                    xPos1 = BoundingBoxX1 + 2;
                }
                else
                {
                    xPos0 = Gadgets.First.Next.Value.Extents.X - 2;
                    xPos1 = BoundingBoxX1 + 2;
                }
                return new Rectangle(xPos0, BoundingBoxY0, (xPos1 - xPos0), BoundingBoxY1 - BoundingBoxY0);
            }
        }
        /// <summary>
        /// All subclasses of BrowserNode need to implement what gets used to determine the other rectangles
        /// </summary>
        public virtual BrowserNodeGadget TypeGadget
        {
            get
            {
                // The type gadget is the first gadget, or the second when the first is an
                // expander.
                Expander e = Gadgets.First.Value as Expander;
                if (e == null)
                {
                    return Gadgets.First.Value;
                }
                return Gadgets.First.Next.Value;
            }
        }

        /// <summary>
        /// All subclasses of BrowserNode need to implement what gets used to determine the other caption rectangles.
        /// </summary>
        public virtual BrowserNodeGadget CaptionGadget
        {
            get
            {
                foreach (BrowserNodeGadget g in Gadgets)
                {
                    if (g is Caption)
                    {
                        return g;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Line placement

        public virtual int GetX()
        {
            return Gadgets.First.Value.Extents.X;
        }

        public virtual int GetY()
        {
            return Gadgets.First.Value.Extents.Y;
        }

        /// <summary>
        /// Sets the position of the node so it can be used. It does NOT move it on the screen, that is AddTo and RemoveFrom Window functions.
        /// </summary>
        /// <param name="point"></param>
        public virtual void SetPosition(ref Point point)
        {
            Point pointCopy = new Point(point.X, point.Y);
            int width = 0;
            // Gadgets are laid left to right from the point. The caller's point is not moved, even
            // though it is passed by ref.
            foreach (BrowserNodeGadget g in Gadgets)
            {
                g.SetPosition(pointCopy);
                width = g.Extents.Size.Width;

                pointCopy.X += width;
            }
        }

        /// <summary>
        /// This adds this node to the assemblyTree window.
        /// </summary>
        /// <param name="point">The point to insert this node into the window.</param>
        public virtual void AddToWindow(ref Point point)
        {
            // A node without gadgets is not drawn. The bounding-box properties assume at least one
            // gadget and would throw.
            if (Gadgets.Count == 0)
            {
                return;
            }
            Point pointCopy = new Point(point.X, point.Y);
            int width = 0;
            foreach (BrowserNodeGadget g in Gadgets)
            {
                try
                {
                    g.AttachImages();
                    g.AddToWindow(ref pointCopy);
                    width = g.Extents.Size.Width;

                    pointCopy.X += width;
                }
                catch (System.ArgumentException)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// This hit tests the gadget.
        /// </summary>
        /// <param name="p">The point to hit the gadget with.</param>
        /// <returns>The gadget that was hit. This will return null if nothing was hit.</returns>
        public virtual BrowserGadget GadgetHitTest(ref Point p)
        {
            foreach (BrowserNodeGadget g in Gadgets)
            {
                if (g.Extents.Contains(p))
                {
                    return g;
                }
            }
            return null;
        }

        /// <summary>
        /// This hit tests the node.
        /// </summary>
        /// <param name="p">The point to hit the node with.</param>
        /// <returns>True if the node was hit, or False if the node was not hit.</returns>
        public bool NodeHitTest(ref Point p)
        {
            // Edges count as hits, because both bounds are inclusive.
            if ((p.Y >= BoundingBoxY0 && p.Y <= BoundingBoxY1) && (p.X >= BoundingBoxX0 && p.X <= BoundingBoxX1))
            {
                return true;
            }
            return false;
        }

        #region Selection

        private bool GetObjectPath(NodePath nodePath, out object[] objectPath)
        {
            objectPath = null;
            if (nodePath != null)
            {
                // The scene nodes are copied into an object array so the pathed-object utility can
                // build a model path. A null or empty result counts as failure.
                object[] tempPath = new object[nodePath.Count];
                int i = 0;
                foreach (Node node in nodePath)
                {
                    tempPath[i++] = node;
                }
                Autodesk.Catalyst.Components.Core.Utility.PathedObject po = Singletons.PathedObjectUtility.CreatePathForModel(tempPath);
                if (null != po)
                {
                    objectPath = po.ToObjectArray();
                } 
            }
            return (null != objectPath && objectPath.Length > 0);
        }

        private Node GetSceneNode()
        {
            IDisplayNode displayNode = ModelObject.Object as IDisplayNode;
            if (null != displayNode)
            {
                return displayNode.GraphicsCache as Node;
            }

            return null;
        }

        internal PathedObject GetPathForNodeFromSceneNode(PathedObject browserOccurencePath)
        {
            if(null == ModelObject.Object)
            {
                return null;
            }
            object[] objPath = null;
            PathedObject objectPath = null;
            Node sceneNode = GetSceneNode();
            // A scene node can appear under several tree nodes, one per instance. The first one
            // whose components cover the browser path wins.
            if ((null != sceneNode) && (sceneNode.TreeNodes.Count > 0))
            {
                foreach (Autodesk.Catalyst.Components.Display.Scene.Resolve.TreeNode tn in sceneNode.TreeNodes)
                {
                    if (GetObjectPath(tn.NodePath, out objPath))
                    {
                        List<ComponentInstance> componentPath = new List<ComponentInstance>();
                        for (int i = 0; i < objPath.Length; i++)
                        {
                            ComponentInstance ci = objPath[i] as ComponentInstance;
                            if (null != ci)
                            {
                                componentPath.Add(ci);
                            }
                        }

                        bool componentsMatch = true;
                        // A scene path matches when it contains every component instance in the
                        // browser occurrence path. Order is not checked. An empty occurrence path
                        // matches the first scene path found.
                        foreach (ComponentInstance ci in browserOccurencePath)
                        {
                            if (!componentPath.Contains(ci))
                            {
                                componentsMatch = false;
                                break;
                            }
                        }

                        if (componentsMatch)
                        {
                            objectPath = new PathedObject(objPath);
                            return objectPath;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This makes the pathed object from this node.
        /// </summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject MakePathedObject()
        {
            if (this.ModelObject.Object == null)
            {
                return null;
            }
            Autodesk.Catalyst.Components.Core.Utility.PathedObject po = null;
            PathedObject browserOccurencePath = this.GetBrowserOccurencePath();

            // po is always null here, so the browser object is always asked first.
            if (null == po)
            {
                IFreewayBrowserObject browseObj = this.ModelObject.Object as IFreewayBrowserObject;
                if (null != browseObj)
                {
                    // With an empty occurrence path the object is not asked, and the scene graph
                    // is used instead.
                    if (0 < browserOccurencePath.Length)
                    {
                        po = browseObj.GetPathForBrowserNode(browserOccurencePath);
                    }
                }
            }

            // Paths shorter than three entries are treated as not specific enough, and the scene
            // node is tried. If that also fails, the object alone becomes a one-level path.
            if ((null == po) || po.Length < 3)
            {
                po = GetPathForNodeFromSceneNode(browserOccurencePath);
            }

            if (null == po)
            {
                po = new PathedObject(this.ModelObject.Object);
            }

            return po;
        }

        private void RecursivelySetAssemRef(BrowserNode startNode)
        {
            if (startNode == null)
            {
                return;
            }
            BrowserNode currNode;
            BrowserNode node = startNode.Parent;
            BrowserNode nextNode = startNode;
            // The walk climbs from startNode toward the root until it reaches an ancestor that has
            // an assembly reference. It then resolves the child below that ancestor inside that
            // reference's subtree.
            while (node != null)
            {
                if (node.AssemblyReference != null)
            {
                BrowserNode assem = node.AssemblyReference;

                Set<BrowserNode> setOfOccurences = new Set<BrowserNode>();
                assem.FindAllTheObjectOccurrences(nextNode.ModelObject.Object, setOfOccurences);
                if (setOfOccurences != null && setOfOccurences.Count > 0)
                {
                        currNode = nextNode;
                        // Only the first occurrence in the referenced subtree is taken. Duplicates
                        // of the same object inside that subtree are not told apart.
                        nextNode.AssemblyReference = setOfOccurences.GetAt(0);
                        if (currNode == startNode)
                        {
                            break;
                        }

                        // Once an intermediate ancestor is resolved, the walk restarts from
                        // startNode so the next level down can use the new reference. It stops
                        // when startNode itself is set.
                        RecursivelySetAssemRef(startNode);
                        return;
                    }
                }
                nextNode = node;
                node = nextNode.Parent;
            }
        }

        public PathedObject GetBrowserOccurencePath()
        {
            LinkedList<ComponentInstance> mCompInstList = new LinkedList<ComponentInstance>();
            BrowserNode n = null;
            if (this.Browser is AssemblyTree)
            {
                n = this;
            }
            else if(AssemblyReference != null)
            {
                n = AssemblyReference;
            }
            else 
            {
                RecursivelySetAssemRef(this);
                n = AssemblyReference;
            }


            // If no assembly reference resolves, these are fallbacks. First comes the tree's first
            // node for the object, then a full occurrence search. If both fail, the result is an
            // empty path.
            if (n == null)
            {
                n = this.Browser.BrowserControl.AssemblyTree.FindFirstNodeWith(this.ModelObject.Object);
            }

            if (n == null)
            {
                Set<BrowserNode> setOfOccurences = new Set<BrowserNode>();
                this.Browser.BrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(this.ModelObject.Object, setOfOccurences);
                if (setOfOccurences.Count > 0)
                {
                    n = setOfOccurences.GetAt(0);
                }
            }

            // The path runs from the assembly node up to the root. AddFirst reverses it, so the
            // path is ordered root first and holds only ComponentInstance levels.
            while (n != null)
            {
                ComponentInstance ci = n.ModelObject.Object as ComponentInstance;
                if (null != ci)
                {
                    mCompInstList.AddFirst(ci);
                }

                n = n.Parent;
            }

            PathedObject po = new PathedObject();
            foreach (ComponentInstance ci in mCompInstList)
            {
                po.Push(ci);
            }
            return po;
        }

        public virtual void SelectObject()
        {
            if (FilterAndSelectObject(MakePathedObject()))
            {
                Browser.Document.Draw();
            }
        }

        internal bool FilterAndSelectObject(PathedObject po)
        {
            // generate existing selection api object to drive scenario behavior
            AdornerSelection selection = CreateSelectionObject(po);

            // now check the selection mode and give it an opportunity to make other changes
            SelectionMode mode = Browser.Application.EventManager.SelectionEvents.SelectionMode;

            return null != selection && mode.SelectObject(Browser.Document, selection);
        }

        private AdornerSelection CreateSelectionObject(PathedObject po)
        {
            Document d = Browser.Document;
            Interactor activeInteractor = d.Interactors.ActiveInteractor;
            // Filtering applies only while a command other than plain select is active. With no
            // interactor or the select command, every object may be chosen.
            if (null != activeInteractor && activeInteractor.Command.UniqueIdentifier != Names.Commands.CommandSelect)
            {
                // if no interactor or simple select interactor, we are not in a command that expects a filtered selection
                // check selection mode of not - if it has it, ensure that this component is allowed
                FilterSelectionMode mode = this.Browser.Application.EventManager.SelectionEvents.SelectionMode as FilterSelectionMode;
                // Without a filter selection mode, the object is allowed.
                bool allowed = null == mode || mode.IsAllowed(po.Object);

                if (!allowed)
                {
                    // user cannot select this object and no command is active - prevent in main viewport
                    return null;
                }
            }

            AdornerSelection selection = null;

            // A face keeps the caller's path, so the leaf face stays in it. Every other object
            // gets a freshly built path from this node, and the po argument is ignored except for
            // the filter check.
            if (po.Object is Face)
            {
                // when selecting a face, browser row will be representative of path, but need to include
                // leaf face in the selection.
                selection = new AdornerSelection(new DefaultSelectionContext(), po);
            }
            else
            {
                PathedObject goodSelectionPath = MakePathedObject();
                if ((null != goodSelectionPath) && goodSelectionPath.Length > 0)
                    selection = new AdornerSelection(new DefaultSelectionContext(), goodSelectionPath);
            }

            return selection;
        }

        public virtual HighlightType HighlightType
        {
            get
            {
                return HighlightType.HighlightStandard;
            }
        }

        /// <summary>
        /// Will highlight this node's object in the viewport.
        /// </summary>
        public virtual void HighlightObject()
        {
            switch (HighlightType)
            {
                case HighlightType.HighlightStandard:
                {
                    if(FilterAndHighlightObject(ModelObject))
                    {
                        // and redraw
                        Browser.Document.Draw();
                    }
                    break;
                }
                case HighlightType.HighlightCyclic:
                {
                    Cyclic_HighlightObject();
                    break;
                }
                default:
                {
                    // no default for now
                    break;
                }

            }
        }

        internal bool FilterAndHighlightObject(PathedObject po)
        {
            // generate existing selection api object to drive scenario behavior
            AdornerSelection selection = CreateSelectionObject(po);

            // confirm pathed object is allowed to be selected by guard method
            if (null != selection && null != selection.PathedObject)
            {
                // The highlight is refused when the application service cannot map the path into
                // the scene.
                PathedObject pObj = Browser.Application.ServiceManager.ApplicationService.EnsureScenePath(selection.PathedObject);

                if (null == pObj)
                {
                    return false;
                }
            }

            // now check the selection mode and give it an opportunity to make other changes...
            SelectionMode mode = Browser.Application.EventManager.SelectionEvents.SelectionMode;

            return null != selection && mode.HighlightObject(Browser.Document, selection);
        }

        /// <summary>
        /// Tells the TreeView to ask the implementing object to involke it's default action
        /// 
        /// ActivateObject() is used by the node which when the mouse clicks on the icon gadget of the node.
        /// This should be overriden by subclasses that have active somthing they can perform. 
        /// </summary>
        public virtual void ActivateObject()
        {
        }

        public virtual void OnMouseLeave()
        {
            // Stop highlight timer
            if (HighlightType == HighlightType.HighlightCyclic)
            {
                StartEndHighlightTimer(false);
            }
        }
        #endregion

        /// <summary>
        /// This is used by the removing of event handlers for the nodes in the document view refresh event.
        /// </summary>
        /// <param name="po">This is the pathed object corresponrding to the occurrence of this node's object.</param>
        /// <returns></returns>
        public virtual bool IsObjectReferenced(PathedObject po)
        {
            PathedObject p = this.MakePathedObject();
            if (po == p)
            {
                return true;
            }
            return false;
        }

        #region assem reference
        public virtual BrowserNode AssemblyReference
        {
            get
            {
                bool isSubNode = false;
                Set<BrowserNode> setOfOccurences = new Set<BrowserNode>();
                if (Browser != null && Browser.BrowserControl != null &&
                    Browser.BrowserControl.AssemblyTree != null &&
                    ModelObject != null && ModelObject.Object != null)
                {
                    // This getter walks the whole assembly tree on every read, so callers in loops
                    // pay for a full search each time.
                    Browser.BrowserControl.AssemblyTree.TopComponent.FindAllTheObjectOccurrences(ModelObject.Object, setOfOccurences);
                    if (mAssemReference != null)
                    {
                        isSubNode = mAssemReference.IsChildOf(Browser.BrowserControl.AssemblyTree.TopComponent);
                    }
                }
                if (mAssemReference != null)
                {
                    // A cached reference is dropped when the object no longer occurs in the
                    // assembly tree, or when the cached node is no longer under its top component,
                    // for example after the tree was rebuilt.
                    if (setOfOccurences.Count == 0 || !isSubNode)
                    {
                        mAssemReference = null;
                    }
                }
                // Otherwise the first occurrence found is used. When one object appears in several
                // instances, the choice depends on the order of the Set.
                if (mAssemReference == null && setOfOccurences.Count > 0)
                {
                    mAssemReference = setOfOccurences.GetAt(0);
                }
                return mAssemReference;
            }

            set
            {
                mAssemReference = value;
            }
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// The base class returns null. Callers must handle null unless a subclass overrides Clone.
        /// </summary>
        public virtual object Clone()
        {
            return null;
        }

        #endregion

        public virtual bool IsDraggable
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            return false;
        }

        public virtual bool CanDropNodeInside(ref BrowserNode n)
        {
            return false;
        }

        #region Highlights


        public virtual List<PathedObject> CyclicObjectsToHighlight()
        {
            List<PathedObject> pObjs = new List<PathedObject>();
            // Children is null until a child is added, so this throws for a childless node.
            // Overrides that use the cyclic highlight must supply their own list.
            foreach (BrowserNode child in this.Children)
            {
                PathedObject nPath = child.ModelObject;
                pObjs.Add(nPath);
            }
            return pObjs;
        }

        /// <summary>
        /// Tbe cyclic highlight function
        /// </summary>
        private void Cyclic_HighlightObject()
        {
            Document doc = this.Browser.Document;

            // Clear highlight set
            doc.HighlightSet.Clear();
            
            bool inSelect = false;
            foreach (PathedObject pObj in CyclicObjectsToHighlight())
            {
                if (doc.SelectionSet.Contains(pObj))
                {
                    inSelect = true;
                    break;
                }
            }

            // When any cycled child is already selected, no cycle starts, so the selection
            // highlight is not overdrawn. The highlight set has already been cleared at this
            // point.
            if (inSelect)
            {
                return;
            }

            // Start highlight timer
            StartEndHighlightTimer(true);

            ShowInCycle();
        }

        /// <summary>
        /// Shows the highlight adorner for the given object.
        /// </summary>
        /// <param name="pObj"></param>
        private void ShowAdorner(PathedObject pObj)
        {
            SelectionEventQueryAdornerContext context = new SelectionEventQueryAdornerContext(Browser.Application,
                        Browser.Application, pObj);
            Browser.Application.EventManager.SelectionEvents.FireQueryHighlightAdorner(context);
            Autodesk.Catalyst.Components.Framework.Objects.Adorner adorner = context.Adorner;
            if (null != adorner)
            {
                mHighlightAdorners[pObj] = adorner;
                Browser.Document.Adorners.Add(adorner);
            }
        }

        private void ClearAdorners()
        {
            foreach (PathedObject pObj in mHighlightAdorners.Keys)
            {
                Browser.Document.Adorners.Remove(mHighlightAdorners[pObj]);
            }
            mHighlightAdorners.Clear();
        }

        /// <summary>
        /// Shows the next step of the highlight cycle.
        /// </summary>
        private void ShowInCycle()
        {
            // Adorners from the previous step are always removed first, so an "off" tick leaves
            // the view clear and an "on" tick never stacks highlights.
            ClearAdorners();

            List<PathedObject> pObjs = CyclicObjectsToHighlight();
            int objectCount = pObjs.Count;

            // Two ticks make one box: an even tick shows adorners with the long interval and the
            // following odd tick blanks them with the short interval, so with 3 children, boxes
            // 0, 1, 2 and 3 give k = 0, 1, 2 and 3 (box mod 4).
            int boxNumber = mTickNum / 2;
            if (mTickNum % 2 == 0)
            {
                // A value of k = 0 shows every child at once, and k = 1..objectCount shows the
                // single child at index k - 1. The modulus is objectCount + 1, so with no children
                // k is always 0 and nothing is shown.
                int k = boxNumber % (objectCount + 1);
                if (k == 0)
                {
                    foreach (PathedObject pObj in pObjs)
                    {
                        this.ShowAdorner(pObj);
                    }
                }
                else
                {
                    this.ShowAdorner(pObjs[k - 1]);
                }
                mHoldTimer.Interval = mCycleHighlightTimeOn;
            }
            else
            {
                mHoldTimer.Interval = mCycleHighlightTimeOff;
            }
			this.Browser.Document.Draw();
            
            // The tick count advances after drawing, so the first call from Cyclic_HighlightObject
            // uses tick 0 (all children on), and the timer ticks continue from 1.
            mTickNum++;
        }

        void mHoldTimer_Tick(object sender, System.EventArgs e)
        {
            ShowInCycle();
        }

        /// <summary>
        /// This tells our cyclic cubes when it's time to cycle.
        /// </summary>
        /// <param name="start"></param>
        private void StartEndHighlightTimer(bool start)
        {
            if (start)
            {
                // This guard keeps the Tick handler from being attached twice. Hovering again
                // while cycling would otherwise double the rate of ShowInCycle calls.
                if (mbHighlightTimerStarted)
                {
                    return;
                }
                mTickNum = 0;
                mHoldTimer.Interval = mCycleHighlightTimeOn;
                mHoldTimer.Tick += new System.EventHandler(this.mHoldTimer_Tick);
                mHoldTimer.Start();
                mbHighlightTimerStarted = true;
            }
            else
            {
                if (!mbHighlightTimerStarted)
                {
                    return;
                }
                // A new delegate instance still detaches the handler, because delegate removal
                // compares target and method, not reference.
                mHoldTimer.Tick -= new System.EventHandler(this.mHoldTimer_Tick);
                mHoldTimer.Stop();
                mbHighlightTimerStarted = false;
                // Stopping also removes any adorner still showing, because no further tick will
                // clear it.
                ClearAdorners();
            }
        }
        /// <summary>
        /// This tells us if this is a node that is in a given pathed object.
        /// </summary>
        /// <param name="po">PathedObject to check against. </param>
        /// <returns>Returns true if this is a node that is in the pathed object. False otherwise.</returns>
        public virtual bool BelongsToSameInstance(PathedObject po)
        {
            bool retVal = true;
            PathedObject pathToThisNode = GetBrowserOccurencePath();
            if (pathToThisNode != null)
            {
                foreach (object o in pathToThisNode)
                {
                    if (!po.ObjectPath.Contains(o))
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }
        #endregion
    }
}
