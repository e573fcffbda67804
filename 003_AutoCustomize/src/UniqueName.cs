/*
 * Turns a name into a stable 32-character lowercase hex MD5 digest, used as the internal name of
 * Inventor toolbars and button definitions.
 */
using System;

namespace AutoCustomize
{
	public class UniqueName
	{
		private string m_strName;
		public UniqueName(string strName)
		{
			m_strName = strName;
		}

		public string UniqueID()
		{
			// Convert the name to unicode
			byte[] unicodeBytes = new byte[m_strName.Length * 2];
			for(int i = 0; i < m_strName.Length; i++)
			{
				char a = m_strName[i];
				int b = Convert.ToInt32(a);
				// Writes the low byte and then the high byte, which is UTF-16 little-endian; for
				// example, 'A' (65) gives the bytes 65 and 0.
				unicodeBytes[2*i + 0] = (byte)b;
				unicodeBytes[2*i + 1] = (byte)(b/256);
			}
			string oID = MD5hash(unicodeBytes);
			return oID;
		}

		private string MD5hash (byte[] data)
		{
			System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] result = md5.ComputeHash(data);
			return ArrayToString(result);
		}


		private string ArrayToString (byte[] buf)
		{
			string strOut = "";
			for (int i=0; i < buf.Length; i++)
			{
				string str = buf[i].ToString("x");
				// Pads one-digit values, so byte 10 gives 0a and every 16-byte digest becomes
				// exactly 32 characters.
				if(str.Length > 1) 
				{
					strOut += str;
				}
				else
				{
					strOut += "0" + str;
				}
			}
			return strOut;
		}
	}
}
