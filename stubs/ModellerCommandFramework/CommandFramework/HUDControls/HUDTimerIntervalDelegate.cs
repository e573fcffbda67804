// Stand-in for the modeller's command layer: gives the milliseconds between the heads-up display's updates.
namespace Autodesk.Catalyst.Freeway.CommandFramework.HUDControls
{
    public delegate int HUDTimerIntervalDelegate(HUDController hudController);
}
