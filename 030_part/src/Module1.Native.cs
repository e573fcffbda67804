// The module name of this mixed assembly's lost native half. Its functions do not run here.
internal partial class Module1
{
	internal const string NativeModule = "Autodesk.Catalyst.Freeway.Components.UCModelingInterface.dll";
}
