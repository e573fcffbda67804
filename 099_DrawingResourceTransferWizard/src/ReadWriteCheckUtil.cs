/*
 * Tests whether a path can be opened for reading or writing by opening and at once closing a
 * stream, and turns any exception into false.
 */
using Microsoft.VisualBasic;
using System;
namespace Drawing_Resource_Transfer_Wizard
{
	public class ReadWriteCheckUtil
	{
		public ReadWriteCheckUtil()
		{
		}

		public bool CanRead(string Filename)
		{

			bool functionReturnValue;
			try
			{
				var fs = System.IO.File.OpenRead(Filename);
				fs.Close();
				fs = null;
				functionReturnValue = true;
			}
			catch(Exception ex)
			{
				functionReturnValue = false;
			}

			return functionReturnValue;
		}

		public bool CanWrite(string Filename)
		{

			bool functionReturnValue;
			try
			{
				// File.OpenWrite creates a missing file, so a true result can leave a new empty
				// file behind.
				var fs = System.IO.File.OpenWrite(Filename);
				fs.Close();
				fs = null;
				functionReturnValue = true;
			}
			catch(Exception ex)
			{
				functionReturnValue = false;
			}

			return functionReturnValue;
		}
	}
}
