// Stand-in for the modelling framework: what the host UI layer does for a control object (implemented by the host).
namespace Autodesk.Catalyst.Components.Interfaces.Controls.Support
{
    public interface ISupportForProgressBar : ISupportForControl
    {
        bool Visible { get; set; }
        int Count { get; set; }
        int Current { get; set; }
        bool Cancelable { get; set; }
        void StepIt(int step);
        void Reset();
    }
}
