using System;
using System.Linq;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// UI interface
    /// </summary>
    interface IDocTabBar
    {
        /// <summary>
        /// to be able to handle LOD document, there will be duplicated documents in document tab
        /// keep all parameters as integer and as the original interface design
        /// </summary>
        /// <param name="file_name"></param>
        /// <returns></returns>
        int Find(string file_name);

        /// <summary>
        /// Finds the document by its tag.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        int FindByTag(object obj);

        // Summary:
        //     Gets the number of documents in the tab bar.
        //
        // Returns:
        //     Returns the number of documents in the tab bar.
        int DocCount { get; }

        // Summary:
        //     Adds the document with specific value to the Tab bar.
        //
        // Parameters:
        //   data:
        //     The document data, including the tag so the doc tab bar can identify the right document.
        void AddDoc(DocTabItemData data);

        // Summary:
        //     Remove the specific document from the Tab bar.
        //
        // Parameters:
        //   tag:
        //     Remove the document refer to the specific value.
        //
        // Returns:
        //     A Boolean value indicates whether the document has been successfully removed from the tab bar.
        bool RemoveDoc(object tag);
        // Summary:
        //     Remove the specific document from the Tab bar refer to it's index.
        //
        // Parameters:
        //   index:
        //     Remove the document refer to the specific index value.
        //
        // Returns:
        //     A Boolean value indicates whether the document has been successfully removed from the tab bar.
        bool RemoveAt(int index);

        /// <summary>
        /// Updates an existing tab from data, matched through its Tag; returns false when no tab
        /// carries that tag, so callers should add with AddDoc first.
        /// </summary>
        bool SetDoc(DocTabItemData data);

        // Summary:
        //     Set the current activated document.
        //
        // Parameters:
        //   tag:
        //     Tag refers to the document which should be activated.
        //
        // Returns:
        //     A Boolean value indicates whether the document has been successfully activated.
        bool ActivateDoc(object tag);
    }
}
