// Stand-in for the file server client's request framework: the result of creating a view file.
using System.Collections.Generic;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public class CreateDwfFileResult
    {
        public CreateDwfFileResult()
        {
            Restrictions = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Restrictions { get; private set; }
        public DWFGenerator.DWFGeneratorResult DwfGeneratorResult { get; set; }
    }
}
