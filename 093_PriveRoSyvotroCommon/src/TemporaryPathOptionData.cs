using System;
using PriveRo.Syvotro.Common.Configuration.Serialization;
using System.ComponentModel;
using PriveRo.Syvotro.Common.Configuration.Option;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Static data that will be serialized in application config folder
    /// </summary>
    [Serializable]
	[VersionableSerialization("1.0")]
    public class TemporaryPathOptionData : OptionData
    {
    	/// <summary>
    	/// GetTempPath reads this for settings not on a local drive. A null or empty TemporaryPath
    	/// selects the per-project default.
    	/// </summary>
    	public TemporaryPathOptionData()
    	{
    	}

        /// <summary>
        /// Gets or sets temporary path.
        /// </summary>
        [MergableProperty(false)]
        public string TemporaryPath { get; set; }
    }
}
