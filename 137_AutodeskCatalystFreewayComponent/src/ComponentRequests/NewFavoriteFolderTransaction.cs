/*
 * Records that a new favorites folder was placed under a target folder so the change can be undone
 * and redone: Undo removes the stored folder from the target's FreewayFavorites and Redo adds it
 * back. Both cast the target's object to FreewayFavorites, so the target must hold one or a
 * NullReferenceException follows. Size reports a fixed cost.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class NewFavoriteFolderTransaction : FreewayTransaction
    {
        public NewFavoriteFolderTransaction(FreewayDocument doc,
                                                        PathedObject targetFolder,
                                                        FreewayFavorites newFolder
                                           ) : base(doc, false)
        {

            mTargetFolder = targetFolder;
            mNewFolder = newFolder;
        }

        public override void Undo()
        {
            (mTargetFolder.Object as FreewayFavorites).Remove(mNewFolder);
        }

        public override void Redo()
        {
            (mTargetFolder.Object as FreewayFavorites).Add(mNewFolder);
        }

        public override uint Size
        {
            get 
            {
                // A constant 100 is reported whatever the folder holds, e.g. a folder with one
                // item and one with a thousand cost the same.
                uint genericSmallChunk = 100u;
                return genericSmallChunk; 
            }
        }

        private PathedObject mTargetFolder;
        private FreewayFavorites mNewFolder;
    } // end class 
} // end namespace
