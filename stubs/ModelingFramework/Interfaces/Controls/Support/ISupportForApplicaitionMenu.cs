// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
using Autodesk.Catalyst.Components.Interfaces.Controls.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForApplicaitionMenu : ISupportForControl
    {
        bool GetIsOpen(IApplicationMenu menu);
        void SetIsOpen(IApplicationMenu menu, bool open);
        void SetCommandForApplicationMenuButtons(ApplicationMenuButtons button, IRibbonControlButtonHandler handler);
        void SetVisibilityForApplicationMenuButtons(ApplicationMenuButtons button, bool visible);
        void SetTextForApplicationMenuButtons(ApplicationMenuButtons button, string text);
        void InitializeOpenDocuments(IApplicationMenu menu);
        void RefreshRecentDocuments(IApplicationMenu menu);
        void RefreshOpenDocuments(IApplicationMenu menu);
        void RefreshPinnedState(IApplicationMenu menu);
    }
}
