namespace PriveRo.Syvotro.Core.SdeBridge
{
}
