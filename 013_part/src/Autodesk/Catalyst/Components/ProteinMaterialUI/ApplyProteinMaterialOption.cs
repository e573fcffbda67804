namespace Autodesk.Catalyst.Components.ProteinMaterialUI
{
    /// <summary>
    /// How an apply request from the browser is to be taken.
    /// </summary>
    public enum ApplyProteinMaterialOption
    {
        CancelPreview
    }
}
