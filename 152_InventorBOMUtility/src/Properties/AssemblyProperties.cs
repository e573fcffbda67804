// The assembly's Properties namespace, which the files import; it holds no resources.
namespace InventorBOMUtility.Properties
{
}
