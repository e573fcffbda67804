/*
 * Finds and loads the transfer plugin that suits a server type, a version string and the
 * operations needed. GetPluginPath maps the proxy type to a plugin type name, splits the version
 * into a major part and a three-number minor part, loads TransferUtility.config from the
 * application folder and queries it with an XPath built by GetXPath. For a remote server it then
 * picks the best element by MinMinorVersion, while a desktop server takes the first match.
 * LoadPlugin wraps the found path in a DomainPlugConnector or throws, HasValidPlugin only reports
 * whether a path was found, and any exception inside the lookup yields null.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using Connectivity.Library.Common.Resources;
using ProxyContent.TransferInterface;

namespace TransferUtility
{
	class PluginManager
	{
		/// <summary>
		/// Bit values, so flags can be combined; each set bit adds one more required capability
		/// attribute to the XPath.
		/// </summary>
		public enum AdditionFlag
		{
			eRead						= 1,
			eWrite						= 2,
			eCanMigrate					= 4,
		}

		private const string CONFIG_FILENAME = "TransferUtility.config";
		private const int MINOR_VERSION_BLOCK = 3;

		public static DomainPlugConnector LoadPlugin(TransferCommand.ProxyType proxyType, string version, AdditionFlag flag)
		{
			string pluginPath;

			pluginPath = GetPluginPath(proxyType, version, flag);
			if (!string.IsNullOrEmpty(pluginPath))
			{
				return new DomainPlugConnector(Application.StartupPath, pluginPath);
			}

			// Only the exact eWrite value gets the "transfer to" message; eRead, eCanMigrate or a
			// combination such as eRead|eWrite gets the "transfer from" one.
			if (flag == AdditionFlag.eWrite)
			{
				// Handles write.
				throw new ProxyContent.TUGeneralException("TU.UnsupportedTransferTo");
			}

			// Handles read or migration.
			throw new ProxyContent.TUGeneralException("TU.UnsupportedTransferFrom");
		}

		public static bool HasValidPlugin(TransferCommand.ProxyType proxyType, string version, AdditionFlag flag)
		{
			string pluginPath;

			pluginPath = GetPluginPath(proxyType, version, flag);
			return (!string.IsNullOrEmpty(pluginPath));
		}

		private static string GetPluginPath(TransferCommand.ProxyType proxyType, string version, AdditionFlag flag)
		{
			string typeString;
			byte[] minorVer;
			string majorVer;
			string minorVerTemp;
			XmlDocument xmlDoc;
			string xpath;
			XmlNodeList xNodeList;
			XmlElement xElem;

			try
			{
				switch (proxyType)
				{
					case TransferCommand.ProxyType.eDesktopAccess:
						typeString = "DesktopContent";
						// Desktop plugins are matched by type and flags only, so any version
						// passed in is dropped here.
						version = string.Empty;
						break;
					case TransferCommand.ProxyType.eRemoteAccess:
						typeString = "VaultServer";
						
						if (string.IsNullOrEmpty(version))
						{
							return null;
						}

						break;
					default:
						return null;
				}

				if (!string.IsNullOrEmpty(version))
				{
					SplitVersionString(version, out majorVer, out minorVerTemp);
					if (string.IsNullOrEmpty(majorVer))
					{
						return null;
					}

					minorVer = ConvertMinorVersion(minorVerTemp);
				}
				else
				{
					majorVer = minorVerTemp = string.Empty;
					minorVer = null;
				}

				xmlDoc = new XmlDocument();
				// A missing or malformed config file throws here and, through the catch below,
				// yields null.
				xmlDoc.Load(Path.Combine(Application.StartupPath, CONFIG_FILENAME));
				
				// Compose an XPath.

				xpath = GetXPath(typeString, majorVer, flag);

				// Handles a normal case.

				xNodeList = xmlDoc.SelectNodes(xpath);
				if (xNodeList.Count == 0)
					return null;

				xElem = null;
				if (!string.IsNullOrEmpty(version))
				{
					// Handles a specific case for a remote server.

					byte[] chosenVer = null;

					// The first element is the starting choice even if its MinMinorVersion is
					// above the server's. It is replaced by a later element whose MinMinorVersion
					// does not exceed the server's minor version and is either higher than the
					// current choice's or the current choice exceeds the server's minor version.
					foreach (XmlNode xNode in xNodeList)
					{
						XmlElement thisElem;
						byte[] thisVer;

						thisElem = (XmlElement) (object) xNode;
						// Example: server minor [2,0,0] and elements with 3.0.0, 1.0.0, 2.0.0 in
						// that order: 3.0.0 starts, 1.0.0 replaces it because the current choice
						// is above the server, then 2.0.0 replaces 1.0.0 as higher and not above
						// the server, so 2.0.0 is returned.
						thisVer = ConvertMinorVersion(thisElem.GetAttribute("MinMinorVersion"));

						if (xElem == null)
						{
							xElem = thisElem;
							chosenVer = thisVer;
						}
						else if ((CompareMinorVersion(thisVer, minorVer) <= 0)
							&& ((CompareMinorVersion(thisVer, chosenVer) > 0)
								|| (CompareMinorVersion(chosenVer, minorVer) > 0)))
						{
							xElem = thisElem;
							chosenVer = thisVer;
						}
					}
				}
				else
				{
					// Handles a generic case for a desktop server.

					xElem = (XmlElement)(object)xNodeList[0];
				}

				if (xElem != null)
				{
					return xElem.GetAttribute("Path");
				}
				else
				{
					return null;
				}
			}
			catch
			{
				// Do nothing.
				return null;
			}
		}

		private static void SplitVersionString(string version, out string majorVer, out string minorVer)
		{
			int pos;

			pos = version.IndexOf(".");
			if (pos >= 0)
			{
				majorVer = version.Substring(0, pos);
				minorVer = version.Substring(pos + 1);
				return;
			}

			majorVer = version;
			minorVer = string.Empty;
		}

		private static byte[] ConvertMinorVersion(string minorVer)
		{
			byte[] ret;
			bool hasError = false;
			string[] tmp;

			ret = new byte[MINOR_VERSION_BLOCK];

			if (!string.IsNullOrEmpty(minorVer))
			{
				tmp = minorVer.Split(new char[] { '.' });
				if (tmp.Length == MINOR_VERSION_BLOCK)
				{
					for (int i = 0; i < MINOR_VERSION_BLOCK; i++)
					{
						if (!byte.TryParse(tmp[i], out ret[i]))
						{
							hasError = true;
							break;
						}
					}
				}
				else
				{
					hasError = true;
				}
			}
			else
			{
				hasError = true;
			}

			// Anything other than exactly three parts, each 0 to 255, becomes [0,0,0]; the reset
			// clears parts already parsed, so "1.300.0" gives [0,0,0] rather than [1,0,0].
			if (hasError)
			{
				for (int i = 0; i < MINOR_VERSION_BLOCK; i++)
				{
					ret[i] = 0;
				}
			}

			return ret;
		}

		/// <summary>
		/// Compares part by part from the first, so [1,9,9] is lower than [2,0,0]; both arrays need
		/// at least three entries, which ConvertMinorVersion provides.
		/// </summary>
		private static int CompareMinorVersion(byte[] ver1, byte[] ver2)
		{
			for (int i = 0; i < MINOR_VERSION_BLOCK; i++)
			{
				if (ver1[i] > ver2[i])
					return 1;
				else if (ver1[i] < ver2[i])
					return -1;
			}

			return 0;
		}

		private static string GetXPath(string typeString, string majorVer, AdditionFlag flag)
		{
			string xpath;

			xpath = string.Format("/Configuration/Plugins/Plugin[@Type='{0}']", typeString);
			if (!string.IsNullOrEmpty(majorVer))
			{
				// The major version goes in unquoted, so it is compared as a number; VaultServer,
				// "10" and eRead give
				// /Configuration/Plugins/Plugin[@Type='VaultServer'][@MajorVersion=10][@CanRead='true'].
				xpath += string.Format("[@MajorVersion={0}]", majorVer);
			}
			if ((flag & AdditionFlag.eRead) != 0)
			{
				// It supports Read operation.
				xpath += "[@CanRead='true']";
			}
			if ((flag & AdditionFlag.eWrite) != 0)
			{
				// It supports Write operation.
				xpath += "[@CanWrite='true']";
			}
			if ((flag & AdditionFlag.eCanMigrate) != 0)
			{
				// It supports migration.
				xpath += "[@CanMigrate='true']";
			}

			return xpath;
		}
	}
}
