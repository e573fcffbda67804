/*
 * Represents a set of faces in the browser tree and maps it onto the faces it stands for in the
 * scene. GetFaceSetPathedObjects asks the face set for its FreewayFace objects, GetPOFromFace
 * finds the Body nodes in the assembly tree that contain each face, and the resulting body paths
 * are converted to scene face paths. SelectObject and HighlightObject pass those paths to the
 * document's selection or highlight set and store them in mScenePaths, which BelongsToSameInstance
 * and IsObjectReferenced then read. In the favorites browser, selecting and highlighting are
 * handed to the node held in AssemblyReference instead.
 */
using System;
using System.Collections.Generic;
using System.Resources;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.Browser.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class represents a face set browser node
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserFaceSetNode : BrowserNode
    {
        /// <summary>
        /// Cached scene paths for this face set. The constructor fills it from the selection in the
        /// favorites browser, SelectObject and HighlightObject replace it, and ScenePaths rebuilds
        /// it whenever it is null or empty.
        /// </summary>
        List<PathedObject> mScenePaths;

        public BrowserFaceSetNode(BrowserTree browser, PathedObject fwobject) : base(browser, fwobject)
        {
            mScenePaths = new List<PathedObject>();
            Gadgets.AddFirst(new Expander(this));
            Gadgets.AddLast(new FeatureFaceCount(this));            
            Gadgets.AddLast(new Caption(this, "dummy"));
            // In the favorites browser the node is seeded with whatever is selected when it is
            // created. In any other browser the list starts empty and is computed on first read.
            if (browser as FavoriteFolders != null)
            {
                if (browser.Document.SelectionSet != null && browser.Document.SelectionSet.Count > 0)
                {
                    foreach (PathedObject po in browser.Document.SelectionSet)
                    {
                        // Heads-up display objects and their items are left out, so only the
                        // remaining selected paths are kept.
                        if (!(po.Object is HeadsUpDisplay) && !(po.Object is HeadsUpDisplayItem))
                        {
                            mScenePaths.Add(po);
                        }
                    }
                }
            }
        }

        //! @brief Gets or sets the scene paths of the face set.
        //!
        public List<PathedObject> ScenePaths
        {
            get
            {
                // An empty cache counts as missing, so a face set that maps to no scene faces is
                // recomputed on every read.
                if (mScenePaths != null && mScenePaths.Count > 0)
                {
                    return mScenePaths;
                }
                else
                {
                    //If we don't have anything, try to get it from the path
                    mScenePaths = GetFaceSetPathedObjects();
                    return mScenePaths;
                }
            }
            set
            {
                // The value replaces the cache as given; a null or empty list makes the next read
                // recompute it.
                mScenePaths = value;
            }
        }

        //! @brief Selects the faces of the face set.
        //!
        public override void SelectObject()
        {
            // In the favorites browser, when this node has an AssemblyReference, selection is
            // delegated to that node. If the reference is not a BrowserNode, nothing is selected.
            if ((Browser as FavoriteFolders != null) && AssemblyReference != null)
            {
                BrowserNode br = AssemblyReference as BrowserNode;
                if (br != null)
                {
                    br.SelectObject();
                }
            }
            else
            {
                bool wasDoMultiSelect = false;

                // The caller's multi-select state is remembered. When it is off, the selection is
                // cleared once here and multi-select is switched on, so each face below adds to
                // the selection instead of replacing the one before.
                if (this.Browser.BrowserControlBehavior.DoMultiSelect)
                {
                    wasDoMultiSelect = true;
                }
                else
                {
                    this.Browser.Document.SelectionSet.Clear();
                    // do a multi select so we can add all the parents to the selection set
                    this.Browser.BrowserControlBehavior.DoMultiSelect = true;
                }

                List<PathedObject> pathedObjects = new List<PathedObject>();

                pathedObjects = GetFaceSetPathedObjects();

                // Storing the fresh paths keeps ScenePaths, and with it BelongsToSameInstance, in
                // step with what is about to be selected.
                this.ScenePaths = pathedObjects;

                if (pathedObjects != null)
                {
                    //suppress drawing
                    this.Browser.Document.DrawSuspend();
                    // Drawing is suspended around the loop and resumed afterwards, so the scene is
                    // not redrawn once per face.
                    int count = pathedObjects.Count;
                    for (int i = 0; i < count; i++)
                    {
                        PathedObject pathedObject = pathedObjects[i];

                        // Null entries and paths whose object is not a Face are skipped.
                        if (pathedObject != null && pathedObject.Object is Autodesk.Catalyst.Components.Body.Objects.Face)
                        {
                            // The context flag is true only for the final index; with three paths
                            // it is passed false, false, true.
                            Selection selection = new Selection(new DefaultSelectionContext(i == (count - 1)), pathedObject);
                            if (selection != null)
                            {
                                SelectionMode mode = this.Browser.Application.EventManager.SelectionEvents.SelectionMode;

                                if (selection != null)
                                {
                                    mode.SelectObject(this.Browser.Document, selection);
                                }
                            }
                        }
                    }
                    this.Browser.Document.DrawResume(true);
                }
                // Multi-select is turned off again only if this method turned it on, so a caller's
                // multi-select mode is left as it was.
                if (!wasDoMultiSelect)
                {
                    this.Browser.BrowserControlBehavior.DoMultiSelect = false;
                }
                this.Browser.Document.Draw();
            }
        }

        /// <summary>
        /// Builds the scene face paths for every face in the set. It returns an empty list when the
        /// model object is not a FreewayFaceSet or yields no faces. A face contained in several
        /// bodies gives one path per body, so three faces each found in two bodies give six paths.
        /// </summary>
        List<PathedObject> GetFaceSetPathedObjects()
        {
            List<PathedObject> pathedObjects = new List<PathedObject>();
            FreewayFaceSet fwFaceSet = ModelObject.Object as FreewayFaceSet;

            if (fwFaceSet != null)
            {
                List<FreewayFace> fwFaces = fwFaceSet.GetFreewayFaces();
                if (fwFaces != null)
                {
                    foreach (FreewayFace fwFace in fwFaces)
                    {
                        List<PathedObject> allScenePOs = GetPOFromFace(fwFace);
                        if (allScenePOs != null && allScenePOs.Count > 0)
                        {
                            List<PathedObject> allVisibleFacePOs = new List<PathedObject>();
                            foreach (PathedObject scenePO in allScenePOs)
                            {
                                // Each body-level path is wrapped as an occurrence path and
                                // converted to the matching scene path for the face.
                                allVisibleFacePOs.Add(FreewayOccurrencePath.ConvertFaceToScenePath(new FreewayOccurrencePath(scenePO), scenePO.Object as Face));
                            }
                            pathedObjects.AddRange(allVisibleFacePOs);
                        }
                    }
                }
            }
            return pathedObjects;
        }

        //! @brief Gets the pathed objects for a face of the face set.
        //!
        //! @param[in] fwFace The freeway face to search for.
        //!
        //! @return The pathed objects referring to the face.
        //!
        List<PathedObject> GetPOFromFace(FreewayFace fwFace)
        {
            // The search starts at the assembly tree's top component and collects the matching
            // browser nodes into nodesWithFace.
            List<PathedObject> pos = new List<PathedObject>();
            Set<BrowserNode> nodesWithFace = new Set<BrowserNode>();
            this.Browser.BrowserControl.AssemblyTree.TopComponent.FindAllTheObjectsThatContainFace(fwFace, nodesWithFace);
            if ( nodesWithFace != null && nodesWithFace.Count > 0)
            {
                foreach (BrowserNode node in nodesWithFace)
                {
                    // Only nodes whose model object is a Body are used; other nodes that contain
                    // the face are ignored.
                    if (node.ModelObject.Object is Autodesk.Catalyst.Components.Body.Objects.Body)
                    {
                        Autodesk.Catalyst.Components.Body.Objects.Body body = node.ModelObject.Object as Autodesk.Catalyst.Components.Body.Objects.Body;
                        //Another check for footnotes/annotations, we don't want to grab them, only bodies.
                        PathedObject tempPO = node.MakePathedObject();
                        // A node without a pathed object, or whose body has no Faces collection,
                        // contributes nothing.
                        if (tempPO != null)
                        {
                            if (body.Faces != null)
                            {
                                // The path is extended from the body node to its Faces collection
                                // and then to the face itself.
                                tempPO.Push(body.Faces);
                                tempPO.Push(fwFace);
                                pos.Add(tempPO);
                            }
                        }
                    }
                }
            }
            return pos;
        }

        /// <summary>
        /// Mirrors SelectObject. In the favorites browser it delegates to AssemblyReference;
        /// otherwise it recomputes the face paths, stores them in ScenePaths and replaces the
        /// highlight set with the Face paths.
        /// </summary>
        public override void HighlightObject()
        {
            if ((this.Browser as FavoriteFolders != null) && AssemblyReference != null)
            {
                BrowserNode br = AssemblyReference as BrowserNode;
                if (br != null)
                {
                    br.HighlightObject();
                }
            }
            else
            {
                List<PathedObject> pathedObjects = new List<PathedObject>();

                pathedObjects = GetFaceSetPathedObjects();

                this.ScenePaths = pathedObjects;

                // When no paths are found, the existing highlight is left as it is and nothing is
                // redrawn.
                if (pathedObjects != null && pathedObjects.Count > 0)
                {
                    this.Browser.Document.HighlightSet.Clear();
                    foreach (PathedObject pathedObject in pathedObjects)
                    {
                        if (pathedObject != null && pathedObject.Object is Autodesk.Catalyst.Components.Body.Objects.Face)
                        {
                            this.Browser.Document.HighlightSet.Add(pathedObject);
                        }
                    }

                    this.Browser.Document.Draw();
                }
            }
        }

        /// <summary>
        /// Returns true only when po's object is a FreewayFace that belongs to this face set and
        /// also matches one of the cached scene paths through BelongsToSameInstance.
        /// </summary>
        public override bool IsObjectReferenced(PathedObject po)
        {
            bool test = false;
            if (po.Object is FreewayFace)
            {
                FreewayFaceSet fwFaceSet = this.ModelObject.Object as FreewayFaceSet;
                List<FreewayFace> fwFaces = fwFaceSet.GetFreewayFaces();
                if (fwFaces != null && BelongsToSameInstance(po) && fwFaces.Contains(po.Object as FreewayFace))
                {
                    test = true;
                }
            }
            return test;
        }

        /// <summary>
        /// Compares po's object with the object of each scene path using ==. Reading ScenePaths may
        /// first rebuild the cache from the model. Returns false when there are no scene paths.
        /// </summary>
        public override bool BelongsToSameInstance(PathedObject po)
        {
            bool test = false;
            if (ScenePaths != null && ScenePaths.Count > 0)
            {
                foreach (PathedObject path in ScenePaths)
                {
                    if (path.Object == po.Object)
                    {
                        test = true;
                        break;
                    }
                }
            }
            return test;
        }

        #region IDraggable

        public override bool IsDraggable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reordering is allowed only in a FavoriteFolders browser under a FolderNode; n is not
        /// examined.
        /// </summary>
        public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
        {
            if ((Browser as FavoriteFolders != null) && (Parent is FolderNode))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region ICloneable Members

        //! @brief Clones the browser node
        //!
        //! @returns A cloned browser node
        //!
        public override object Clone()
        {
            // The clone gets its scene paths from the constructor. In the favorites browser they
            // therefore come from the selection current at cloning time, not from this node's
            // cache.
            BrowserFaceSetNode clonedNode = new BrowserFaceSetNode(this.Browser, ModelObject);
            return clonedNode;
        }

        #endregion
    }
}
