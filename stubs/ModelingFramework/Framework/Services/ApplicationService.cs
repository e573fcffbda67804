// Stand-in for the modelling framework: application-wide display choices.
namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class ApplicationService
    {
        /// <summary>Whether highlights are drawn the old way (without the visibility pass); off here.</summary>
        public static bool OldHighlight { get; set; }
    }
}
