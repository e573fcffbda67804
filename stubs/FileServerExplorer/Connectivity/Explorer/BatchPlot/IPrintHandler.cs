// Stand-in for the file server explorer's batch plot framework: what a file type's print handler does.
using System;
using System.Collections.Generic;
using System.IO;
using Connectivity.Common.BatchPlot;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.BatchPlot
{
    public interface IPrintHandler
    {
        // The printable sheets of a file, with the settings stored in it.
        List<Page> Pages(FileInfo fi);
        void Print(Page page);
        bool Supports(PrintHandlerCapabilities cap);
        List<string> GetExtraDevices();
        List<string> GetPlotStyles();
        Dictionary<FileVersion, List<FileVersion>> GetRelatedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings);
        Dictionary<FileVersion, List<FileVersion>> GetReferencedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings);
        Type GetPlotPreviewProvider(Page page);
    }
}
