// Stand-in for the file server explorer's batch plot framework: files printed along with the chosen ones.
using System.Collections.Generic;
using Connectivity.Explorer.Document;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.BatchPlot
{
    public static class DefaultRelatedFileVersionHandler
    {
        public static Dictionary<FileVersion, List<FileVersion>> GetRelatedFiles(List<FileVersion> files, bool useRelatedDwf)
        {
            return FileVersionUtil.GetReferencedRevisionsFromServer(files, null);
        }

        public static Dictionary<FileVersion, List<FileVersion>> GetReferencedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
            return FileVersionUtil.GetReferencedRevisionsFromServer(files, settings);
        }
    }
}
