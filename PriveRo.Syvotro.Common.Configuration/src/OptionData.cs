using System;

namespace PriveRo.Syvotro.Common.Configuration.Option
{
    /// <summary>
    /// Base of the option classes that are stored in the application config folder and read back
    /// through <see cref="OptionManager"/>.
    /// </summary>
    [Serializable]
    public abstract class OptionData
    {
    }
}
