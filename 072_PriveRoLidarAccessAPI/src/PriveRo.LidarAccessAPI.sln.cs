#region Using Directives

using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#endregion

[assembly: ComVisibleAttribute(false)]
[assembly: AssemblyTitleAttribute("PriveRo.LidarAccessAPI.sln")]
[assembly: AssemblyDescriptionAttribute("")]
[assembly: AssemblyCompanyAttribute("")]
[assembly: AssemblyProductAttribute("PriveRo.LidarAccessAPI.sln")]
[assembly: AssemblyCopyrightAttribute("Copyright '  2013")]
[assembly: AssemblyVersionAttribute("5.0.0.343")]
