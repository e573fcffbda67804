// Stand-in for the electrical drafting host's common constants wrapper.
namespace AceCommonWrapper
{
    public static class Common
    {
        public const string ACE_HELPFILENAME = "acade.chm";
    }
}
