namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
}
