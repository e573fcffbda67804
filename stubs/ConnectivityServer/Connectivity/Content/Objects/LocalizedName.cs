// Stand-in for the data server's name in one language.
namespace Connectivity.Content.Objects
{
    public class LocalizedName
    {
        public string LanguageId;
        public string Name;
    }
}
