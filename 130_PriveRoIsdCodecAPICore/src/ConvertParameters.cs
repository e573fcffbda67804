namespace PriveRo.IsdCodecAPI.Core
{
    public abstract class ConvertParameters
    {
        /// <summary>
        /// EPSG code of output coordinate system.
        /// </summary>
        public int EPSGCode { get; set; }

        public ConvertParameters()
        {
            // -1 is the value used when the caller sets no EPSG code.
            EPSGCode = -1;
        }
    }
}
