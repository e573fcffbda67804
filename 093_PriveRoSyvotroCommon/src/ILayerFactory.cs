/*
 * Builds project directories, layers, themes and exception-holding invalid layers; one CreateLayer
 * overload takes an existing layer as a pattern.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public interface ILayerFactory
    {
        IDirectory CreateDirectory(String name);

        ILayer CreateLayer(String location);

        ILayer CreateLayer(ILayer patternLayer, String location);

        ILayer CreateInvalidLayer();

        ILayer CreateInvalidLayer(Exception error);

        ITheme CreateTheme(String location);

        Int32 CurrentID { get; set; }
    }
}
