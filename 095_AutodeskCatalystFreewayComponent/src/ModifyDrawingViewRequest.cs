/*
 * Collects pending edits to drawing views, previews them on the current view and records before
 * and after states in one shared drawing view transaction. SetView adds a view to the list and
 * copies its values as the baseline; each setter stores a value only when it differs from the
 * stored one and sets a matching bit in the change flag. ExecuteForPreview applies the flagged
 * values to the current view, refreshes it and clears the bits. BackupViews records every listed
 * view's before state and Execute the after state, each creating the transaction on first use with
 * the layout stored then, so SetLayout must come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class for modify drawing view Request
    /// </summary>
    public class ModifyDrawingViewRequest : FIRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ModifyDrawingViewRequest( FreewayDocument gcDocument )
            : base( gcDocument, null )
        {
            // Starts empty; only SetView adds entries, and the same view added twice appears
            // twice.
            mgcViews = new System.Collections.Generic.List<FreewayDrawingView>();

            mgcDrawingViewTrans = null;
            mgcView = null;
            mgcLayout = null;
            // No change bits are set, so a preview right after SetView applies nothing and calls
            // Refresh with both arguments false.
            mViewChangeFlag = ViewChangeFlag.None;
            mPosition = Point2f.kOrigin;
            mXOffset = 0;
            mYOffset = 0;
            mSize = new SizeF();
            mScale = 1.0;
            mgcNamedView = null;
            mViewMode = VisualStyle.Shaded;
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        protected override void Dispose( bool bDisposing )
        {
            if( bDisposing )
            {
                try
                {
                    // Nothing to clean up
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
        
        /// <summary>
        /// Execute the request
        /// </summary>
        public override void Execute( ref FreewayStatus status )
        {
            // Reuses the transaction made by BackupViews when there is one, so before and after
            // states land in the same transaction.
            if( null == mgcDrawingViewTrans )
            {
                mgcDrawingViewTrans = new FIFreewayDrawingViewTransaction( this.GetFreewayDocument(), mgcLayout, false );
            }

            foreach( FreewayDrawingView view in mgcViews )
            {
                mgcDrawingViewTrans.SetDrawingViewModifiedAfter( view );
            }
        }

        public override void ExecuteForPreview()
        {
            // Only the view last passed to SetView is previewed; other views in the list are
            // recorded by BackupViews and Execute but not changed here.
            FreewayDrawingView gcView = this.mgcView;	
            bool drawingViewChanged;
            bool imageChanged;
            bool styleChanged;
            if( null != gcView )
            {
                drawingViewChanged = false;
                imageChanged = false;
                styleChanged = false;
                // Each bit decides what Refresh redraws: position sets both arguments, size only
                // the first, offsets, scale and named view only the second. With SizeChange and
                // ScaleChange set, Size and Scale are assigned and Refresh(true, true) runs.
                if( 0 != ( mViewChangeFlag & ViewChangeFlag.PositionChange ) )
                {
                    gcView.Position = mPosition;
                    drawingViewChanged = true;
                    imageChanged = true;
                }
                
                if( 0 != ( mViewChangeFlag & ViewChangeFlag.XOffsetChange ) )
                {		
                    this.mgcView.XOffset = mXOffset;
                    imageChanged = true;
                }

                if( 0 != ( mViewChangeFlag & ViewChangeFlag.YOffsetChange ) )
                {
                    this.mgcView.YOffset = mYOffset;
                    imageChanged = true;
                }

                if( 0 != ( mViewChangeFlag & ViewChangeFlag.SizeChange ) )
                {
                    this.mgcView.Size = mSize;
                    drawingViewChanged = true;
                }

                if( 0 != ( mViewChangeFlag & ViewChangeFlag.ScaleChange ) )
                {
                    this.mgcView.Scale = mScale;
                    imageChanged = true;
                }                

                if( 0 != ( mViewChangeFlag & ViewChangeFlag.NamedViewChange ) )
                {
                    this.mgcView.UpdateByNamedView( mgcNamedView );
                    imageChanged = true;
                }

                if( 0 != ( mViewChangeFlag & ViewChangeFlag.ViewModeChange ) )
                {
                    this.mgcView.VisualStyle = mViewMode;
                    styleChanged = true;
                }

                this.mgcView.Refresh( drawingViewChanged, imageChanged );
                // A style change is handled apart from Refresh: UpdateVisualStyle runs after it
                // and the document's default model window is redrawn.
                if( styleChanged )
                {
                    this.mgcView.UpdateVisualStyle();
                    GetFreewayDocument().DefaultModelWindow.Draw();
                }
                
                // Clearing the bits means the next preview applies only values set after this one,
                // while the stored values remain as the new baseline.
                mViewChangeFlag = ViewChangeFlag.None;
            }
        }
        
        /// <summary>
        /// Set drawing view
        /// </summary>
        public void SetView( FreewayDrawingView gcView )
        {
            // Each call replaces the previewed view and overwrites every stored value from that
            // view, but any pending change bits stay set.
            mgcView = gcView;
            this.mgcViews.Add( gcView );
            
            mPosition = mgcView.Position;
            mXOffset = mgcView.XOffset;
            mYOffset = mgcView.YOffset;
            mSize = mgcView.Size;
            mScale = mgcView.Scale;
            // This may be null if no named view has the view's RefViewName. SetNamedView then
            // treats it as differing from any non-null named view.
            mgcNamedView = GetFreewayDocument().NamedViews.GetNamedViewByName( mgcView.RefViewName );
            mViewMode = mgcView.VisualStyle;
        }

        /// <summary>
        /// Set the layout in which the view is modified
        /// </summary>
        public void SetLayout( FreewayDrawingLayout gcLayout )
        {
            mgcLayout = gcLayout;
        }

        /// <summary>
        /// This function backups drawing views before modifying
        /// </summary>
        public void BackupViews()
        {
            FreewayDocument doc = GetFreewayDocument();
            if( null == mgcDrawingViewTrans )
            {
                mgcDrawingViewTrans = new FIFreewayDrawingViewTransaction( doc, mgcLayout, false );
            }

            foreach( FreewayDrawingView view in mgcViews )
            {
                // Records each view's state at call time, so calling this after ExecuteForPreview
                // would capture values already changed.
                this.mgcDrawingViewTrans.SetDrawingViewModifiedBefore( view );
            }

            mgcDrawingViewTrans.SetActiveSheetIndex( doc.ActiveSheetIndex );
        }

        /// <summary>
        /// Retrieve whether the modify drawing view request really changes
        /// </summary>
        /// <returns>yes if modify drawing view request really changes, otherwise false</returns>
        public bool IsReallyChanged()
        {
            // Dereferences the transaction without a null check, so BackupViews or Execute has to
            // have run first.
            return mgcDrawingViewTrans.IsReallyChanged();
        }

        public void ClearTransaction()
        {
            if( null != mgcDrawingViewTrans )
            {
                // With no transaction there is nothing to discard, and the call does nothing.
                mgcDrawingViewTrans.UndoForDiscard();
            }
        }

        /// <summary>
        /// The getters return pending values: after SetView they equal the view's own, after a
        /// setter the requested value even before any preview.
        /// </summary>
        public Point2f GetPosition()
        {
            return mPosition;
        }

        public double GetXOffset()
        {
            return mXOffset;
        }

        public double GetYOffset()
        {
            return mYOffset;
        }

        public SizeF GetSize()
        {
            return mSize;
        }

        public double GetScale()
        {
            return mScale;
        }

        public FreewayNamedView GetNamedView()
        {
            return mgcNamedView;
        }

        /// <summary>
        /// The stored VisualStyle is returned as Enum, so callers must cast it back.
        /// </summary>
        public Enum GetViewMode()
        {
            return mViewMode;
        }

        public FreewayDrawingLayout GetLayout()
        {
            return mgcLayout;
        }

        /// <summary>
        /// position
        /// </summary>
        public void SetPosition( Point2f position )
        {
            if( !( mPosition.Equals( position ) ) )
            {
                mPosition = position;
                mViewChangeFlag |= ViewChangeFlag.PositionChange;
            }
        }
 
        public void SetXOffset( double xOffset )
        {
            if( mXOffset != xOffset )
            {
                mXOffset = xOffset;
                mViewChangeFlag |= ViewChangeFlag.XOffsetChange;
            }
        }

        public void SetYOffset( double yOffset )
        {
            if( mYOffset != yOffset )
            {
                mYOffset = yOffset;
                mViewChangeFlag |= ViewChangeFlag.YOffsetChange;
            }
        }

        public void SetSize( SizeF size )
        {
            if( mSize != size )
            {
                mSize = size;
                mViewChangeFlag |= ViewChangeFlag.SizeChange;
            }
        }

        public void SetScale( double scale )
        {
            // Setters compare with the last stored value, not the view's. With a baseline scale of
            // 1.0, SetScale(1.0) sets no bit, SetScale(2.0) does, and a later SetScale(1.0) leaves
            // the bit set because 1.0 differs from 2.0.
            if( mScale != scale )
            {
                mScale = scale;
                mViewChangeFlag |= ViewChangeFlag.ScaleChange;
            }
        }

        public void SetNamedView( FreewayNamedView gcNamedView )
        {
            // object.Equals treats two nulls as equal and null against a view as different, so
            // passing null when no named view was found sets no bit.
            if( !( object.Equals( mgcNamedView, gcNamedView ) ) )
            {
                mgcNamedView = gcNamedView;
                mViewChangeFlag |= ViewChangeFlag.NamedViewChange;
            }
        }

        public void SetViewMode( VisualStyle viewMode )
        {
            if( mViewMode != viewMode )
            {
                mViewMode = viewMode;
                mViewChangeFlag |= ViewChangeFlag.ViewModeChange;
            }
        }

        private System.Collections.Generic.List<FreewayDrawingView> mgcViews;
        /// <summary>
        /// The view that previews edit and that supplies the baselines; it is also held in
        /// mgcViews.
        /// </summary>
        private FreewayDrawingView mgcView;
        private FreewayDrawingLayout mgcLayout;
        private FIFreewayDrawingViewTransaction mgcDrawingViewTrans;
        private ViewChangeFlag mViewChangeFlag;
        private Point2f mPosition;
        private double mXOffset;
        private double mYOffset;
        private SizeF mSize;
        private double mScale;
        private FreewayNamedView mgcNamedView;
        private VisualStyle mViewMode;
    }
}
