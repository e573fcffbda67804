namespace Cube.Recorder
{
    /// <summary>
    /// Define the structure of service procedure's return value.
    /// </summary>
    public struct ReturnData
    {
        /// <summary>
        /// True/False , indicate whether operation succeeded.
        /// </summary>
        public bool Succeeded { set; get; }

        /// <summary>
        /// Listener's ID , often equal to listener's process id.
        /// </summary>
        public int Id { set; get; }

        /// <summary>
        /// Optional error message.
        /// </summary>
        public string Message { set; get; }
    }
}
