/*
 * Layer variant that keeps an exception, as made by ILayerFactory.CreateInvalidLayer.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface IInvalidLayer : ILayer
    {
        Exception Error { get; set; }
    }
}
