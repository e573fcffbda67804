/*
 * Holds a version and profile set by callers and prefixes category names with them; version "V",
 * profile "P" and category "C" give "V.P.C". VersionAndProfileFilled reports whether both are
 * non-empty.
 */
namespace Connectivity.AutoCAD.Forms
{
	public class PreferenceProfile
	{
		private static string m_CurrentVersion = "";
		private static string m_CurrentProfile = "";
		
		public static string CurrentVersion
		{
			set { m_CurrentVersion = value; }
		}

		public static string CurrentProfile
		{
			set { m_CurrentProfile = value; }
		}

		public static string PrefixCatWithVersionAndProfile(string strCat)
		{
			return m_CurrentVersion + "." +  m_CurrentProfile + "." +  strCat;
		}

		public static bool VersionAndProfileFilled()
		{
			if(m_CurrentVersion.Length > 0 && m_CurrentProfile.Length > 0)
			{
				return true;
			}
			return false;
		}
	}
} // namespace
