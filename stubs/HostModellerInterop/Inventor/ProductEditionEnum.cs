// Stand-in for the host modeller's interop: the product editions a host reports.
namespace Inventor
{
    public enum ProductEditionEnum
    {
        kLTEdition = 54273,
        kProductEditionLTEdition = kLTEdition,
        kProfessionalEdition = 54274,
    }
}
