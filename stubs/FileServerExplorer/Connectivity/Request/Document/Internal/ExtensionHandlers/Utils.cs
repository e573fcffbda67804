// Stand-in for the file server client's request framework: copy helpers shared by the copy handlers.
using System;
using System.IO;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Document.Internal.ExtensionHandlers
{
    public class Utils
    {
        public Utils(RequestContext rContext)
        {
        }

        public bool IsOperationSupported(ICopyExtensionHandler handler, PluginOperationNode opNode,
            PluginOperationNode.FileOperationType opType, bool checkAdditional)
        {
            return opNode.IsOperationSupported(opType);
        }

        // Copies a node set to Copy to its new name; the copy is a file added to the vault.
        public PluginStatus CopyFile(PluginOperationNode opNode)
        {
            if (opNode.OperationType != PluginOperationNode.FileOperationType.Copy)
                return null;
            try
            {
                Directory.CreateDirectory(opNode.NewFilePath);
                System.IO.File.Copy(opNode.LocalPath, opNode.FullyQualifiedNewFile, true);
                opNode.OperationType = PluginOperationNode.FileOperationType.Added;
                return null;
            }
            catch (Exception ex)
            {
                return new PluginStatus(opNode.OriginalFileName, PluginStatus.PluginStatusCode.Error, ex.Message);
            }
        }
    }
}
