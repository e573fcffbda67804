// Stand-in for the modelling framework: the application's error report manager: what a report
// holds about the product, its graphics and the exception being reported.
using System;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class AppCERManager : IDisposable
    {
        public AppCERManager(ApplicationInformation appInfo)
        {
            ApplicationInformation = appInfo;
        }

        public ApplicationInformation ApplicationInformation { get; private set; }

        public bool OpenGL { get; set; }

        public bool D3D { get; set; }

        /// <summary>The exception being reported, if any.</summary>
        public Exception Exception { get; set; }

        protected virtual string GetExceptionInfo()
        {
            return Exception == null ? string.Empty : Exception.ToString();
        }

        public virtual void Dispose()
        {
        }
    }
}
