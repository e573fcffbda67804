/*
 * Defines an exception that carries an ErrorLevel next to the usual message and inner exception.
 * The level survives binary serialization because GetObjectData writes it under the key "level"
 * and the protected serialization constructor reads it back.
 */
using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Base exception tied with <see cref="ErrorLevel"/>
	/// </summary>
	[Serializable]
	public class BaseException : Exception
	{
		public ErrorLevel Level { get; set; }

        public BaseException(ErrorLevel level)
        {
        	Level = level;
        }

        public BaseException(ErrorLevel level, String message) : base(message)
        {
        	Level = level;
        }

        public BaseException(ErrorLevel level, String message, Exception innerException)
        	: base(message, innerException)
        {
        	Level = level;
        }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            base.GetObjectData(info, context);
            info.AddValue("level", Level);
		}

        protected BaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Must read the same "level" key that GetObjectData writes, or deserialization fails
            // with a SerializationException.
            Level = (ErrorLevel)info.GetValue("level", typeof(ErrorLevel));
        }
	}
}
