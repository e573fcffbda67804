// Stand-in for the modeller's object model: the modeller's command line. Besides the file to open
// it takes the options /extapp:<application> (invoked from that application), /ExternalInvoke,
// /SuppressWelcome, /ExportFormat:<format>, /ExportFileName:<file>, /ExportAttribs:<m|c|o|g...>,
// /DeleteFile and /ActivateApplication (names case-insensitive, -name as well as /name).
using System;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils
{
    public class FreewayCommandLineManager : CommandLineManager
    {
        public FreewayCommandLineManager(string[] args)
            : base(args)
        {
            ReadOptions();
        }

        public bool ExternalInvoke { get; private set; }

        public string ExternalApplicationName { get; private set; }

        public bool SuppressWelcome { get; private set; }

        public string ExportFormat { get; private set; }

        public string ExportFileName { get; private set; }

        public string ExportAttribs { get; private set; }

        public bool DeleteFile { get; private set; }

        public bool ActivateApplication { get; private set; }

        public override void ReInitializeWithNewCommandLine(string[] args)
        {
            base.ReInitializeWithNewCommandLine(args);
            ReadOptions();
        }

        private void ReadOptions()
        {
            ExternalInvoke = SuppressWelcome = DeleteFile = ActivateApplication = false;
            ExternalApplicationName = ExportFormat = ExportFileName = ExportAttribs = string.Empty;
            foreach (string argument in Parser.Arguments)
            {
                if (!IsOption(argument))
                    continue;
                int colon = argument.IndexOf(':');
                string name = (colon < 0 ? argument.Substring(1) : argument.Substring(1, colon - 1)).ToLowerInvariant();
                string value = colon < 0 ? string.Empty : argument.Substring(colon + 1);
                switch (name)
                {
                    case "extapp":
                        ExternalInvoke = true;
                        ExternalApplicationName = value;
                        break;
                    case "externalinvoke":
                        ExternalInvoke = true;
                        break;
                    case "suppresswelcome":
                        SuppressWelcome = true;
                        break;
                    case "exportformat":
                        ExportFormat = value;
                        break;
                    case "exportfilename":
                        ExportFileName = value;
                        break;
                    case "exportattribs":
                        ExportAttribs = value;
                        break;
                    case "deletefile":
                        DeleteFile = true;
                        break;
                    case "activateapplication":
                        ActivateApplication = true;
                        break;
                }
            }
        }
    }
}
