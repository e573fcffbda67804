namespace PriveRo.Syvotro.Core.GISCore
{
}
