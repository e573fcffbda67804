using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// Turns exceptions into messages for the user with the parser registered for the exception's
    /// type (or the nearest base type); an exception no parser takes, or whose parser has no
    /// message, gives its own Message.
    /// </summary>
    public class ExceptionParser : IExceptionParser
    {
        private static readonly ExceptionParser sInstance = new ExceptionParser();
        private readonly Dictionary<Type, IExceptionParser> mParsers = new Dictionary<Type, IExceptionParser>();

        public static ExceptionParser Instance
        {
            get { return sInstance; }
        }

        public void AddParser(Type exceptionType, IExceptionParser parser)
        {
            mParsers[exceptionType] = parser;
        }

        public string GetMessage(Exception ex)
        {
            if (ex == null)
            {
                return null;
            }
            for (Type type = ex.GetType(); type != null; type = type.BaseType)
            {
                IExceptionParser parser;
                if (mParsers.TryGetValue(type, out parser))
                {
                    string message = parser.GetMessage(ex);
                    if (message != null)
                    {
                        return message;
                    }
                    break;
                }
            }
            return ex.Message;
        }
    }
}
