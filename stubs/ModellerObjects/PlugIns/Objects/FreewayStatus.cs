// Stand-in for the modeller's object model: the status a request reports back to its caller, the
// codes its steps added. Requests throw it to stop at a failed step, so it is an exception.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayStatus : System.Exception
    {
        private readonly List<FreewayStatusCode> mCodes = new List<FreewayStatusCode>();

        public List<FreewayStatusCode> StatusCodes
        {
            get { return mCodes; }
        }

        public void AddStatusCode(FreewayStatusCode code)
        {
            mCodes.Add(code);
        }

        /// <summary>Whether a code added is an error.</summary>
        public bool IsError()
        {
            return mCodes.Exists(code => code.IsError());
        }

        /// <summary>The texts of the codes, one a line.</summary>
        public string StatusString()
        {
            return string.Join("\n", mCodes.ConvertAll(code => code.Message).ToArray());
        }

        /// <summary>The text of the latest code; empty when there is none.</summary>
        public string TopStatusString()
        {
            return mCodes.Count > 0 ? mCodes[mCodes.Count - 1].Message : string.Empty;
        }

        /// <summary>No error so far.</summary>
        public bool IsOK()
        {
            return !IsError();
        }

        /// <summary>Forgets the codes added, so the status can be used again.</summary>
        public void ClearStatus()
        {
            mCodes.Clear();
        }
    }
}
