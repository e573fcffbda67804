namespace Autodesk.Catalyst.Components.Controls.Objects
{
    /// <summary>
    /// object's image position
    /// </summary>
    public enum RibbonTextBoxImageLocation
    {
        /// <summary>
        /// Left is the default; the inside values draw the image over the text box.
        /// </summary>
        Left,
        InsideLeft, //Overlay Left image
        InsideRight //Overlay Right image
    }
}
