// Stand-in for the host modeller's interop: the release of the host (or of the host that saved a file).
namespace Inventor
{
    public class SoftwareVersion
    {
        // The stand-in is the host of the release this interop was built for (17.0).
        public const int HostMajor = 17;
        public const int HostMinor = 0;

        public SoftwareVersion() : this(HostMajor, HostMinor)
        {
        }

        public SoftwareVersion(int major, int minor)
        {
            Major = major;
            Minor = minor;
            ProductEdition = ProductEditionEnum.kProfessionalEdition;
        }

        public int Major { get; set; }
        public int Minor { get; set; }
        public ProductEditionEnum ProductEdition { get; set; }
        public string DisplayVersion { get { return Major + "." + Minor; } }
    }
}
