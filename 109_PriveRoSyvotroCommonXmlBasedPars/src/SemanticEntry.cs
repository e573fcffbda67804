/*
 * Holds one named semantic attribute of a map object: its name, its raw value and a Type tag that
 * can be changed later. Each conversion wraps a Convert call. On any exception it writes the
 * message to Trace and returns that type's MinValue as a marker, so callers must check for that
 * value and not expect an exception.
 */
using System;
using System.Diagnostics;
using System.Globalization;
namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	public class SemanticEntry
	{
		private string entryName;
		private object entryValue;
		private Type entryType;

		public string EntryName
        {
			get { return entryName; }
        }

		public object EntryValue
		{
			get { return entryValue; }
		}

		public Type EntryType
		{
			get { return entryType; }
			set { entryType = value; }
		}

		public SemanticEntry(string entryName, object entryValue, Type entryType)
		{
			this.entryName = entryName;
			this.entryType = entryType;
			this.entryValue = entryValue;
		}

		public long ToLong()
		{
			long result = 0;
			try
			{
				// A null value converts to 0 and not to the MinValue marker.
				result = Convert.ToInt64(entryValue);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				result = long.MinValue;
			}
			return result;
		}

		public int ToInt()
		{
			int result = 0;
			try
			{
				result = Convert.ToInt32(entryValue);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				result = int.MinValue;
			}
			return result;
		}

		public double ToDouble(NumberFormatInfo formatInfo)
		{
			double result = 0;
			try
			{
				result = Convert.ToDouble(entryValue, formatInfo);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				result = double.MinValue;
			}
			return result;
		}

		/// <summary>
		/// Uses the en-US number format, so a dot is the decimal separator whatever the current
		/// culture is.
		/// </summary>
		public double ToDouble()
        {
			CultureInfo Provider = new CultureInfo("en-US", false);
			NumberFormatInfo formatInfo = Provider.NumberFormat;
			double result = ToDouble(formatInfo);
			return result;
        }

		public override string ToString()
		{
			// Throws NullReferenceException when the stored value is null.
			string result=entryValue.ToString();
			return result;

		}
	}
}
