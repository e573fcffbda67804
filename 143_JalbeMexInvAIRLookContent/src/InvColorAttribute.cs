using System.Windows.Media;

namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// color attribute data structure
    /// </summary>
    public struct InvColorAttribute
    {
        /// <summary>
        /// Gets or sets the diffuse.
        /// </summary>
        /// <value>The diffuse.</value>
        public System.Windows.Media.Color Diffuse;

        /// <summary>
        /// Gets or sets the emissive.
        /// </summary>
        /// <value>The emissive.</value>
        public System.Windows.Media.Color Emissive;

        /// <summary>
        /// Gets or sets the specular.
        /// </summary>
        /// <value>The specular.</value>
        public System.Windows.Media.Color Specular;

        /// <summary>
        /// Gets or sets the ambient.
        /// </summary>
        /// <value>The ambient.</value>
        public System.Windows.Media.Color Ambient;

        /// <summary>
        /// Gets or sets the n shiny.
        /// </summary>
        /// <value>The n shiny.</value>
        public int nShiny;

        /// <summary>
        /// Gets or sets the n rotation.
        /// </summary>
        /// <value>The n rotation.</value>
        public int nRotation;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is color.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is color; otherwise, <c>false</c>.
        /// </value>
        public bool bIsColor;

        /// <summary>
        /// Gets or sets the f scale.
        /// </summary>
        /// <value>The f scale.</value>
        public float fScale;

        /// <summary>
        /// Gets or sets the f opacity.
        /// </summary>
        /// <value>The f opacity.</value>
        public float fOpacity;

        /// <summary>
        /// Gets or sets the texture file.
        /// </summary>
        /// <value>The texture file.</value>
        public string strTextureFile;
    };
}
