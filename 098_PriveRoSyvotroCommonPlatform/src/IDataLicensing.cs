/*
 * Declares a single operation that sets licensing state for a data file ID.
 */
namespace PriveRo.Syvotro.Common.Platform
{
    public interface IDataLicensing
    {
        void SetDataLicensingState(int dataFileID);
    }
}
