using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Interfaces;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Rendering;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Display;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Request that hide or unhide one or more child Sketch sketch.
    /// </summary>
    public class FIHideSketchRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument">Reference on the FreewayDocument</param>
        /// <param name="gcComponent">Reference on the preview component</param>
        /// <param name="bVisible">flag to (un)hide the sketch</param>
        public FIHideSketchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bVisible) :
                        base(gcDocument, gcComponent)
        {
            try
            {
                m_SketchesList = new List<Sketch>();
                m_bVisible = bVisible;
            }
            catch (Exception)
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// add each Sketch to the list
        /// </summary>
        /// <param name="sketch">Sketch to be added</param>
        public void AddSketch(Sketch sketch)
        {
            m_SketchesList.Add(sketch);
        }

        // Documentation in en-us/FIRequests.shared
        public override void Execute(ref FreewayStatus status)
        {
            // Visibility is set before the transaction is built and set again after it; the
            // transaction stores only the target flag and assumes the old state was the opposite.
            for (int i = 0; i < m_SketchesList.Count; i++)
            {
                m_SketchesList[i].FreewayObjectVisible = m_bVisible;
            }

            // Save the operation
            FIHideSketchTransaction transaction = new FIHideSketchTransaction(
                GetFreewayDocument(),
                m_SketchesList,
                GetFreewayDocument().Sheet3D.Freeway3DCreationContext.ActiveSketch,
                m_bVisible,
                GetPreviewFlag());

            for (int i = 0; i < m_SketchesList.Count; i++)
            {
                m_SketchesList[i].FreewayObjectVisible = m_bVisible;
            }

            // exit sketch
            if (!GetPreviewFlag())
            {
                Sketch sketch = GetFreewayDocument().Sheet3D.Freeway3DCreationContext.ActiveSketch;
                if (sketch != null)
                {
                    sketch.Close();
                    GetFreewayDocument().Sheet3D.Freeway3DCreationContext.ActiveSketch = null;
                }
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void UpdateUI(FreewayStatus status)
        {
            GetFreewayDocument().Draw();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean fDisposing)
        {
            if (fDisposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        List<Sketch> m_SketchesList;	// list of sketches to hide or unhide
        private bool m_bVisible;
    }

    /// <summary>
    /// Transaction that contains the hide data regarding a Sketch.
    /// </summary>
    class FIHideSketchTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Constructor, that takes the sketches whose visibility changes, the active sketch of the Freeway Document,
        /// the new visibility state and the preview flag.
        /// </summary>
        /// <param name="gcFreewayDocument">reference on the freeway Document</param>
        /// <param name="sketchesList">the sketches whose visibility changes</param>
        /// <param name="gcActiveSketch">reference on the freeway active sketch</param>
        /// <param name="bVisible">true for state visible</param>
        /// <param name="bPreview">true for a preview operation</param>
        public FIHideSketchTransaction(FreewayDocument gcFreewayDocument, List<Sketch> sketchesList, Sketch gcActiveSketch,
                            bool bVisible, bool bPreview) :
                                base(gcFreewayDocument, bPreview)
        {
            try
            {
                mgcActiveSketch = gcActiveSketch;
                mgcVisible = bVisible;
                mgcSketchesList = sketchesList;
            }
            catch (Exception)
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Undo the hide
        /// </summary>
        public override void Undo()
        {
            for (int i = 0; i < mgcSketchesList.Count; i++)
            {
                Sketch gcSketch = mgcSketchesList[i];
                // go back to the original visibility
                gcSketch.FreewayObjectVisible = !mgcVisible;
            }

            // if active sketch present, update it
            if (!Preview)
            {
                Sketch activeSketch = mgcActiveSketch;
                if (activeSketch != null)
                {
                    // switch visibility
                    if (!mgcVisible) // reopen the sketch
                    {
                        activeSketch.Edit();
                        ((FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = mgcActiveSketch;
                    }
                    else
                    {
                        activeSketch.Close();
                        ((FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = null;
                    }
                }
            }
        }

        /// <summary>
        /// Redo the hide
        /// </summary>
        public override void Redo()
        {
            for (int i = 0; i < mgcSketchesList.Count; i++)
            {
                Sketch gcSketch = mgcSketchesList[i];
                gcSketch.FreewayObjectVisible = mgcVisible;
            }

            // if active skech present, update it
            if (!Preview)
            {
                Sketch activeSketch = mgcActiveSketch;
                if (activeSketch != null)
                {
                    // switch visibility
                    if (mgcVisible) // reopen the sketch
                    {
                        activeSketch.Edit();
                        ((FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = mgcActiveSketch;
                    }
                    else
                    {
                        activeSketch.Close();
                        ((FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = null;
                    }
                }
            }
        }

        private Sketch mgcActiveSketch;
        private bool mgcVisible;
        private List<Sketch> mgcSketchesList;   // the list of sketches that we're going to work with
    }
}
