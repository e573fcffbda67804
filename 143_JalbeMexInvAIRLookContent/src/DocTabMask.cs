namespace JalbeMex.InvAIRLookContent
{
    // Use logic 'OR' to utilize the string combination
    public class DocTabMask
    {
        // The bit mask used in m_mask for Document.FileNameDisplayMask
        public const uint DTM_FILENAME = 1; 
        /// <summary>
        /// Flags combine by bitwise OR, e.g. DTM_FILENAME | DTM_LODNAME gives 17.
        /// </summary>
        public const uint DTM_DISPLAYNAME = 2;
        public const uint DTM_FILEPATH = 4; 
        public const uint DTM_FULLPATH = 8;
        public const uint DTM_LODNAME = 16;
        public const uint DTM_PROJECT = 32;
        public const uint DTM_WINDOW_INDEX = 64;
    }
}
