namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// Plain value struct passed by copy to the tab bar; Tag is what identifies the document later,
    /// so FileName and DisplayName may repeat across LOD entries while Tag must not.
    /// </summary>
    public struct DocTabItemData
    {
        /// <summary>
        /// Gets or sets the mask.
        /// </summary>
        /// <value>The mask.</value>
        public uint mask;

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public object Tag;

        /// <summary>
        /// The file name, only file name, not include any path
        /// </summary>
        /// <example>
        /// document name   ---  Part1
        /// LOD name     ---   LOD_Primary
        /// </example>
        public string FileName;

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        /// <value>The project.</value>
        public string Project;

        /// <summary>
        /// display nmae for doc tab, this could include file name and lod name together!
        /// </summary>
        /// <example>
        /// document name   ---  Part1
        /// LOD name     ---   LOD_Primary
        /// Part1:LOD_Primary  ---  this is the uniform display name for doc tab
        /// </example>
        public string DisplayName;
        
        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath;

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        /// <value>The full path.</value>
        public string FullPath;

        /// <summary>
        /// Gets or sets the name of the LOD.
        /// </summary>
        /// <value>The name of the LOD.</value>
        public string LODName;

        /// <summary>
        /// Gets or sets the index of the window.
        /// </summary>
        /// <value>The index of the window.</value>
        public int WindowIndex;
    }
}
