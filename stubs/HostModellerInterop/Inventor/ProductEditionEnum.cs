// Stand-in for the host modeller's interop: the product editions a host reports.
namespace Inventor
{
    public enum ProductEditionEnum
    {
        kLTEdition,
        kProductEditionLTEdition = kLTEdition,
        kProfessionalEdition,
    }
}
