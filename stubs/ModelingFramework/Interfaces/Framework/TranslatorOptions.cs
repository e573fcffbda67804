// Stand-in for the modelling framework: the options a file translation was run with, as its event
// reports them.
namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class TranslatorOptions
    {
        public TranslatorOperation Operation { get; set; }
    }
}
