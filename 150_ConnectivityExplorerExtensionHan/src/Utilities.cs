/*
 * Exposes the assembly's "Strings" resources through one shared static ResourceUtil, either
 * directly or through GetString and Format wrappers, and computes relative paths between path
 * strings.
 */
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
		/// Splits both paths on the directory separator, counts the leading segments equal ignoring
		/// case, then writes one ".." per remaining fromDir segment (or "." if none) followed by
		/// the rest of toPath; e.g. C:\a\b to C:\a\c\d gives ..\c\d, and C:\a to C:\a\c gives .\c.
		/// Null input gives an empty string and identical paths give ".\".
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
				string[] fromSegments = fromDir.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
				string[] toSegments = toPath.Split(new char[]
				{
					Path.DirectorySeparatorChar
				});
				if (fromSegments.Length == 0 || toSegments.Length == 0)
				{
					result = string.Empty;
				}
				else
				{
					int segmentCount = (fromSegments.Length < toSegments.Length) ? fromSegments.Length : toSegments.Length;
					int i = 0;
					while (segmentCount > i)
					{
						if (string.Compare(fromSegments[i], toSegments[i], true) != 0)
						{
							break;
						}
						i++;
					}
					StringBuilder stringBuilder = new StringBuilder(1024);
					int levelsUp = fromSegments.Length - i;
					for (int j = 0; j < levelsUp; j++)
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
					for (int k = i; k < toSegments.Length; k++)
					{
						stringBuilder.AppendFormat("{0}{1}", Path.DirectorySeparatorChar, toSegments[k]);
					}
					result = stringBuilder.ToString();
				}
			}
			return result;
		}
	}
}
