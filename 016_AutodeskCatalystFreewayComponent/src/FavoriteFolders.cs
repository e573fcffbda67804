/*
 * A browser tree for favorite folders. It sets a small bottom viewport offset when built and moves
 * its top frame to a fixed position before the base slider update. Before each draw, it checks the
 * storyboard status. It can also remove every occurrence of a given object from the tree, except
 * where the occurrence sits directly inside a folder node.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class FavoriteFolders : BrowserTree
    {
        internal static readonly int msViewportBottmOffsetWithOUTShowMotion = 12;
        internal static readonly int msViewportBottmOffsetWITHShowMotion = 216 + 33 + 24 + 20;

        public FavoriteFolders(Application application, ModelDocument document, BrowserControl browser)
            : base(application, document, browser)
        {
            // The constructor applies the offset without show motion; the larger constant is not
            // applied here.
            this.ViewportMinBottomOffset = msViewportBottmOffsetWithOUTShowMotion;
        }

        public override void UpdateFramesSlider()
        {
            System.Drawing.Point p = new System.Drawing.Point(msTopFrameX0, TopFrameY0);
            // The top frame is positioned before the base update, so the base slider logic works
            // from the frame's final position.
            this.TopFrame.SetPosition(p);
            base.UpdateFramesSlider();
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Storyboard status is checked on every draw, before the base drawing runs.
            CheckStoryBoardStatus();
            base.Draw(context);
        }



        public void RemoveOnlyNestedBrowserNodesOf(object freewayObject)
        {
            // All matches are collected into a set first and removed afterwards, so the tree is
            // not changed while FindAllTheObjectOccurrences is still walking it; the set also
            // keeps one entry per node.
            Set<BrowserNode> set = new Set<BrowserNode>();

            TopComponent.FindAllTheObjectOccurrences(freewayObject, set);

            foreach (BrowserNode bn in set)
            {
                // Freeway 2011 "Select Folder to use as storage location"
                // We only want to remove the nested object from our browsernode and not folders
                if ((bn.Parent is FolderNode) == false)
                {
                    // Nodes whose parent is a FolderNode are left in place, so an object can be
                    // removed everywhere else and still stay listed under its folders.
                    bn.Parent.RemoveChild(bn);
                }
            }

        }
    }
}
