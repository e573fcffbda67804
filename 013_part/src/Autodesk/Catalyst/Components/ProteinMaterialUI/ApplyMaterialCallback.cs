namespace Autodesk.Catalyst.Components.ProteinMaterialUI
{
    /// <summary>
    /// Applies a material from the browser; true when it was applied.
    /// </summary>
    public delegate bool ApplyMaterialCallback(string material, string library, ApplyProteinMaterialOption option);
}
