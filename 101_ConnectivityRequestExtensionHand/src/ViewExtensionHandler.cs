/*
 * Prepares a dwg file version for viewing. It downloads the file and its child dependents into a
 * temporary directory and returns a ViewInfo that names the viewer and the file to open.
 * GetViewInfo calls PreProcess, which maps each dependency node to a local path under that
 * directory and downloads only files that are missing. Download failures are not thrown; they are
 * stored in the instance field, and GetViewInfo turns them into a message and clears the field
 * afterwards.
 */
namespace Connectivity.Request.ExtensionHandler.Autocad
{
    using System;
    using System.IO;
    using Connectivity.Request.Document.Currency;
    using Connectivity.Request.Document.Currency.ExtensionHandler;
    using Connectivity.Request.Document.Services;
    using Connectivity.Request.ExtensionHandler.Autocad.Internal;
    using Connectivity.Request.Common.Internal.Utils;
    using Connectivity.Request.Runtime;
    using Connectivity.Request.Document.Shared.Utils;
    using Connectivity.Services.Document;

    [ExtensionHandler(new string[] { "dwg" })]
    public class ViewExtensionHandler : IViewExtensionHandler
    {
        // PreProcess stores the exception here and GetViewInfo reads and clears it, so it only
        // carries state between those two calls.
        private Exception m_downloadException;

        public ViewExtensionHandler()
        {
        }

        // A null version returns at once with type Native and an empty message. StartProcess and
        // TempDirectory are left unset.
        public ViewInfo GetViewInfo(RequestContext rContext, FileVersion selectedFileVersion, String tempDownLoadDir)
        {
            ViewInfo viewInfo = new ViewInfo();

            viewInfo.ViewFileType = ViewFileType.Native;
            string resultMessage = String.Empty;

            if (selectedFileVersion == null)
            {
                viewInfo.Message = resultMessage;
                return viewInfo;
            }

            FolderUtils folderUtils = new FolderUtils(rContext);
            DirectoryInfo downLoadDir = new DirectoryInfo(tempDownLoadDir);

            // The temporary directory is recorded even when the download later fails.
            viewInfo.TempDirectory = downLoadDir;

            String fileToDownload;
            // The viewer is set up only when every download succeeded. On failure, StartProcess
            // stays unset and the stored exception supplies the message.
            if (PreProcess(rContext, tempDownLoadDir, selectedFileVersion, out fileToDownload))
            {
                viewInfo.StartProcess = true;

                ViewUtils viewUtils = new ViewUtils(rContext);

                viewInfo.ViewerPath = viewUtils.GetViewerPath(fileToDownload);
                viewInfo.FileToView = fileToDownload; 
            }
            
            if (m_downloadException != null)  
            {
                resultMessage = m_downloadException.Message;

                viewInfo.HasDownloadException = true;

                // Clearing the field keeps an old failure from being reported by a later call on
                // the same instance.
                m_downloadException = null;
            }
            viewInfo.Message = resultMessage;

            return viewInfo;
        }

        private bool PreProcess(RequestContext rContext, string downloadToDir, FileVersion selectedFileVersion,
                                out String fileToView)
        {
            fileToView = null;

            GetFileVersionDependentsHelper dependentsHelper = new GetFileVersionDependentsHelper(selectedFileVersion);

            System.Collections.Generic.List<PluginOperationNode> allNodes =
                dependentsHelper.GetChildDependents(rContext, true, false);

            // This loop will refresh local root dir for all nodes.  
            dependentsHelper.GetVirtualPaths(rContext, allNodes);
            // A single local root is computed for all nodes, starting from "$/", so every
            // dependency keeps its position relative to the others under the download directory.
            VirtualFolder localRootDir = VirtualFolder.CalculateRootFolder(allNodes,
                                                                           VirtualFolder.FromVirtualFolderPath("$/"));
            foreach (PluginOperationNode node in allNodes)
            {
                node.SetLocalRootDir(rContext, localRootDir.ToString(), downloadToDir);
            }

            try
            {
                // This loop will determine whether the file has been downloaded or not.
                Connectivity.Request.Common.Internal.Utils.FileUtils crcFileUtils = new Connectivity.Request.Common.Internal.Utils.FileUtils(rContext);
                Connectivity.Request.Document.Shared.Utils.FileUtils fileUtils = new Connectivity.Request.Document.Shared.Utils.FileUtils(rContext);
                foreach (PluginOperationNode node in allNodes)
                {
                    // refresh local root dir because selected FileVersion could be a new version.
                    node.SetLocalRootDir(rContext, localRootDir.ToString(), downloadToDir);

                    // Cloaked files are skipped and never downloaded.
                    if (!node.FileVersion.File.Cloaked)
                    {
                        FileInfo localFile = new FileInfo(node.LocalPath);
                        // A file that already exists at the local path is reused as it is, and
                        // only missing files are fetched.
                        if (!localFile.Exists)
                        {
                            // fileUtils will download file.
                            fileUtils.DownloadFileVersion(node.FileVersion, String.Empty, node.LocalPath, true);
                        
                            // Each newly downloaded file is marked read-only locally.
                            crcFileUtils.SetLocalFileReadOnlyStatus(node.LocalPath, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_downloadException = ex;
                return false;
            }

            // The first node's local path is the file that the viewer is told to open.
            fileToView = allNodes[0].LocalPath;
            return true;
        }
    }
}
