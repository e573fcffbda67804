/*
 * Carries a company name fixed in code and a settable product name.
 */
namespace PriveRo.Syvotro.Common
{
    public class PlatformInfo
    {
        public string CompanyName { get { return "PriveRo"; } }

        public string ProductName { get; set; }
    }
}
