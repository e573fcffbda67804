/*
 * Wraps a converter and forwards Open, Close and Dispose to it unchanged, so it can be passed
 * where ISDConverter.IConverter is expected; the ObjectsNetEnum value is kept in a protected field
 * available to derived classes.
 */
using System;
using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using PriveRo.IsdCodecAPI.Common;
using ISDConverter = PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;


namespace PriveRo.IsdCodecAPI.Core
{
    internal class ConverterAdapter : ISDConverter.IConverter, IDisposable
    {
        protected ObjectsNetEnum type;
        protected IConverter converter;

        public ConverterAdapter(IConverter converter, ObjectsNetEnum type)
        {
            this.converter = converter;
            this.type = type;
        }

        #region IConverter Members

        public bool Open(string path)
        {
            return converter.Open(path);
        }

        public void Close()
        {
            converter.Close();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Disposing the adapter disposes the wrapped converter, so the adapter owns it.
            converter.Dispose();
        }
        #endregion
    }
}
