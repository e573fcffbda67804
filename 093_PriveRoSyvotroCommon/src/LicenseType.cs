namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Для хранения результата проверки.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Negative values are failure states, and DemoExpired and NoLicensePath are also below
        /// zero.
        /// </summary>
        LicensingError = -1,
        Demo = 0,
        Full = 1,
        DemoTemp = 2,
        FullTemp = 3,
        DemoExpired = -2,
        NoLicensePath = -3
    }
}
