using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class for add drawing view Request: a temporary view is placed on the active sheet's layout
    /// and previewed while its position, scale, named view and style are set; Execute keeps it.
    /// </summary>
    public class AddDrawingViewRequest : FIRequest
    {
        public AddDrawingViewRequest( FreewayDocument gcDocument )
            : base( gcDocument, null )
        {
            mgcView = null;
            mgcLayout = null;
            mViewChangeFlag = ViewChangeFlag.None;
        }

        protected override void Dispose( bool bDisposing )
        {
            base.Dispose( bDisposing );
        }

        /// <summary>
        /// Creates the temporary view on the active sheet's layout.
        /// </summary>
        public void CreateTempView( Point2f position, FreewayNamedView gcNamedView, VisualStyle viewMode )
        {
            FreewaySheet2D sheet = GetFreewayDocument().ActiveSheet as FreewaySheet2D;
            mgcLayout = sheet.FreewayModel2D.Layout;
            mgcView = new FreewayDrawingView();
            mgcView.Position = position;
            mgcView.VisualStyle = viewMode;
            if( null != gcNamedView )
            {
                mgcView.UpdateByNamedView( gcNamedView );
            }
            mgcNamedView = gcNamedView;
            mgcLayout.AddView( mgcView );
            mgcView.Refresh( true, true );
        }

        /// <summary>
        /// Takes the temporary view off the layout again.
        /// </summary>
        public void DiscardTempView()
        {
            if( null != mgcView )
            {
                mgcLayout.RemoveView( mgcView );
                mgcView = null;
            }
        }

        public override void Execute( ref FreewayStatus status )
        {
            ExecuteForPreview();
            FreewayDocument doc = this.GetFreewayDocument();
            FIFreewayDrawingViewTransaction transaction = new FIFreewayDrawingViewTransaction( doc, mgcLayout, false );
            transaction.SetDrawingViewAdded( mgcView );
            transaction.SetActiveSheetIndex( doc.ActiveSheetIndex );
        }

        public override void ExecuteForPreview()
        {
            if( null == mgcView )
                return;
            bool drawingViewChanged = 0 != ( mViewChangeFlag & ViewChangeFlag.PositionChange );
            bool imageChanged = 0 != ( mViewChangeFlag & ( ViewChangeFlag.PositionChange | ViewChangeFlag.ScaleChange | ViewChangeFlag.NamedViewChange ) );
            if( 0 != ( mViewChangeFlag & ViewChangeFlag.NamedViewChange ) )
            {
                mgcView.UpdateByNamedView( mgcNamedView );
            }
            mgcView.Refresh( drawingViewChanged, imageChanged );
            if( 0 != ( mViewChangeFlag & ViewChangeFlag.ViewModeChange ) )
            {
                mgcView.UpdateVisualStyle();
            }
            mViewChangeFlag = ViewChangeFlag.None;
        }

        public Point2f GetPosition()
        {
            return mgcView.Position;
        }

        public double GetScale()
        {
            return mgcView.Scale;
        }

        public void SetPosition( Point2f position )
        {
            if( !( mgcView.Position.Equals( position ) ) )
            {
                mgcView.Position = position;
                mViewChangeFlag |= ViewChangeFlag.PositionChange;
            }
        }

        public void SetScale( double scale )
        {
            if( mgcView.Scale != scale )
            {
                mgcView.Scale = scale;
                mViewChangeFlag |= ViewChangeFlag.ScaleChange;
            }
        }

        public void SetNamedView( FreewayNamedView gcNamedView )
        {
            if( mgcNamedView != gcNamedView )
            {
                mgcNamedView = gcNamedView;
                mViewChangeFlag |= ViewChangeFlag.NamedViewChange;
            }
        }

        public void SetViewMode( VisualStyle viewMode )
        {
            if( mgcView.VisualStyle != viewMode )
            {
                mgcView.VisualStyle = viewMode;
                mViewChangeFlag |= ViewChangeFlag.ViewModeChange;
            }
        }

        private FreewayDrawingView mgcView;
        private FreewayDrawingLayout mgcLayout;
        private FreewayNamedView mgcNamedView;
        private ViewChangeFlag mViewChangeFlag;
    }
}
