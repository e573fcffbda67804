/*
 * Contract for an AutoCAD installation used in batch plotting: an availability check, plotting one
 * page, device and style lists, and shutdown.
 */
using System.Collections.Generic;
using Connectivity.Common.BatchPlot;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    internal interface IAutocadPrintApplication
    {
        bool IsInstalled();
        void Print(Page setup);
        List<string> GetExtraDevices();
        List<string> GetPlotStyles();
        void CleanUp();
    }
}
