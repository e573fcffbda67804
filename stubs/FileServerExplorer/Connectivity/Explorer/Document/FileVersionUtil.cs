// Stand-in for the file server explorer's document framework: reads what file versions reference on the server.
using System.Collections.Generic;
using Connectivity.Explorer.BatchPlot;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public static class FileVersionUtil
    {
        public delegate List<FileVersion> FilterFilesHandler(FileVersion parent, List<FileVersion> children);

        public static Dictionary<FileVersion, List<FileVersion>> GetReferencedRevisionsFromServer(List<FileVersion> files, PlotableObjectSettings settings)
        {
            return GetReferencedRevisionsFromServer(files, settings, null, null);
        }

        // Each file with the versions it references, as the server stores them.
        public static Dictionary<FileVersion, List<FileVersion>> GetReferencedRevisionsFromServer(List<FileVersion> files, PlotableObjectSettings settings,
            List<FileVersion> excluded, FilterFilesHandler filter)
        {
            Dictionary<FileVersion, List<FileVersion>> result = new Dictionary<FileVersion, List<FileVersion>>();
            foreach (FileVersion file in files)
            {
                List<FileVersion> children = new List<FileVersion>(file.Dependencies);
                if (excluded != null)
                    children.RemoveAll(excluded.Contains);
                result[file] = filter != null ? filter(file, children) : children;
            }
            return result;
        }

        // The stand-in's vault keeps no files attached by hand.
        public static List<FileVersion> RemoveManualAddedFiles(FileVersion parent, List<FileVersion> children)
        {
            return children;
        }

        // DWF files published from the sources; the stand-in's vault publishes none, so every file is its own source.
        public static Dictionary<FileVersion, FileVersion> GetAssociatedDwfFiles(List<FileVersion> files, ref List<FileVersion> mappedSourceFiles)
        {
            mappedSourceFiles.AddRange(files);
            return new Dictionary<FileVersion, FileVersion>();
        }
    }
}
