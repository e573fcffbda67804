/*
 * Exception that names the layer it concerns; every constructor stores the layer reference, which
 * is then exposed read-only through Layer.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class LayerException : Exception
    {
        /// <summary>
        /// May be null, since no constructor checks the argument.
        /// </summary>
        private ILayer layer;

        public LayerException(ILayer layer)
        {
            this.layer = layer;
        }

        public LayerException(ILayer layer, string message)
            : base(message)
        {
            this.layer = layer;
        }

        public LayerException(ILayer layer, string message, Exception innerException)
            : base(message, innerException)
        {
            this.layer = layer;
        }

        public ILayer Layer
        {
            get { return this.layer; }
        }
    }
}
