using System;
using System.Reflection;
using System.IO;
using Connectivity.Common;
using System.Text;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
	public class Utilities
	{
		static ResourceUtil m_resourceUtil = new ResourceUtil("Connectivity.Explorer.ExtensionHandlerAutocad.Strings", Assembly.GetExecutingAssembly());

		public static ResourceUtil ResourceUtil
		{
			get
			{
				return Utilities.m_resourceUtil;
			}
		}

		/// <summary>
		/// The older files reach the strings as a static ResourceUtil (their using alias names this class).
		/// </summary>
		public static string GetString(string name)
		{
			return Utilities.m_resourceUtil.GetString(name);
		}

		public static string Format(string name, params object[] args)
		{
			return Utilities.m_resourceUtil.Format(name, args);
		}

		/// <summary>
		/// Compares path segments case-insensitively, so C:\a\b to C:\a\c\d.txt gives ..\c\d.txt.
		/// Null input gives an empty string, and equal strings give ".\".
		/// </summary>
		public static string FindRelativePath(string fromDir, string toPath)
		{
			string result;
			if (fromDir == null || toPath == null)
			{
				result = string.Empty;
			}
			else if (fromDir == toPath)
			{
				result = string.Format(".{0}", Path.DirectorySeparatorChar);
			}
			else
			{
				string[] array = fromDir.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
				string[] array2 = toPath.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
				if (array.Length == 0 || array2.Length == 0)
				{
					result = string.Empty;
				}
				else
				{
					int num = (array.Length < array2.Length) ? array.Length : array2.Length;
					int i = 0;
					while (num > i)
					{
						if (string.Compare(array[i], array2[i], true) != 0)
						{
							break;
						}
						i++;
					}
					StringBuilder stringBuilder = new StringBuilder(1024);
					// Adds one ".." per fromDir segment past the shared prefix. When there are
					// none, the result starts with ".".
					int num2 = array.Length - i;
					for (int j = 0; j < num2; j++)
					{
						if (j == 0)
						{
							stringBuilder.Append("..");
						}
						else
						{
							stringBuilder.AppendFormat("{0}..", Path.DirectorySeparatorChar);
						}
					}
					if (stringBuilder.Length == 0)
					{
						stringBuilder.Append(".");
					}
					for (int k = i; k < array2.Length; k++)
					{
						stringBuilder.AppendFormat("{0}{1}", Path.DirectorySeparatorChar, array2[k]);
					}
					result = stringBuilder.ToString();
				}
			}
			return result;
		}
	}
}
