using System.Runtime.CompilerServices;

// The commands plug-in's ribbon names a control with the browser's context-menu text (Properties.Resources).
[assembly: InternalsVisibleTo("Autodesk.Catalyst.Freeway.UI.Commands")]
