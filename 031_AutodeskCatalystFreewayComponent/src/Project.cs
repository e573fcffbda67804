/*
 * Exports Freeway data as foreign data through a translator request. Execute first fills the FT
 * data from the Freeway data, then saves it only if that step succeeds. Disposal is left wholly to
 * the base request.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class FIProEExportRequest : FITranslatorExportRequest
    {
        public FIProEExportRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, string openFileName) : base(gcDocument, gcComponent, openFileName)
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            // When population returns false, nothing is saved and no error is raised here.
            if (base.PopulateFTDataFromFreewayData())
            {
                SaveFTDataToForeignData();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            // Both branches pass the flag unchanged to the base Dispose, so this override releases
            // nothing of its own.
            if (p)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public class FIProETranslatorUtil
    {
        public FIProETranslatorUtil()
        {
        }
    }
}
