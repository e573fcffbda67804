/*
 * Stores the wizard's settings as values under a DRTW subkey of the current user's Inventor
 * registry tree for a given version, and reads Inventor's application font from its display
 * preferences. The constructor opens both keys once and keeps them open in fields. Every reader
 * and writer first checks its key for null and then falls back to a default, an empty string or
 * false, so a missing tree turns off persistence without raising errors. The numeric wait-time
 * readers replace a missing, zero or negative value with a built-in default.
 */
using System;
using Microsoft.Win32;

namespace Drawing_Resource_Transfer_Wizard
{
    class RegistryUtil
    {
        /// <summary>
        /// Formatted with the major and minor numbers passed to the constructor, separated by a
        /// dot.
        /// </summary>
        private const string cInvRegistryKeyFormat = "Software\\Autodesk\\Inventor\\RegistryVersion{0}.{1}";
        /// <summary>
        /// Subkey for the wizard's settings, relative to the versioned Inventor key.
        /// </summary>
        private const string cDRTWSubKey = "System\\Preferences\\DRTW";

        private const string cSourceFilename = "SourceFilename";
        private const string cSourceInitialFolder = "SourceInitialFolder";
        private const string cTargetInitialFolder = "TargetInitialFolder";
        private const string cInitialWaitTime = "InitialWaitTime";
        private const string cMaxWaitTime = "MaxWaitTime";
        /// <summary>
        /// The value name on disk is DisablePauseDialog, and a stored 1 reads as true.
        /// </summary>
        private const string cDisabledPauseDialog = "DisablePauseDialog";

        /// <summary>
        /// Default wait times in seconds, used when the stored values are missing or not positive.
        /// </summary>
        private const int cDefValueInitialWaitTime = 2;
        private const int cDefValueMaxWaitTime = 90;

        private const string cInventorDisplayPrefsSubKey = "System\\Preferences\\Display";
        private const string cInventorFontName = "Application Font";
        private const string cInventorFontSize = "Application Font Size";

        /// <summary>
        /// Writable key kept open for the object's lifetime. It is null if the Inventor key could
        /// not be opened or the subkey could not be opened or created.
        /// </summary>
        private RegistryKey DRTWKey;
        /// <summary>
        /// Read-only key that is null when the display preferences key does not exist.
        /// </summary>
        private RegistryKey InvDisplayPrefsKey;

        public RegistryUtil(int InvRegMajor, int InvRegMinor)
        {
            RegistryKey InvKey = null;

            try
            {
                string strInvSubKey = string.Format(cInvRegistryKeyFormat, InvRegMajor, InvRegMinor);
                // Opened writable so the DRTW subkey can be created under it. If this version key
                // is missing, both fields stay null.
                InvKey = Registry.CurrentUser.OpenSubKey(strInvSubKey, true);
                if (InvKey == null) return;

                this.DRTWKey = InvKey.OpenSubKey(cDRTWSubKey, true);
                if (this.DRTWKey == null)
                {
                    // Created here when the subkey does not exist yet.
                    this.DRTWKey = InvKey.CreateSubKey(cDRTWSubKey);
                    if (this.DRTWKey == null) return;
                }

                this.InvDisplayPrefsKey = InvKey.OpenSubKey(cInventorDisplayPrefsSubKey, false);

            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Only the parent key is closed; the two subkeys stay open in their fields.
                if (InvKey != null) InvKey.Close();
            }
        }

        //------------------------------------------------
        public bool ReadDisabledPauseDialog()
        {
            bool blnReturn = false;
            try
            {
                if (this.DRTWKey == null) return blnReturn;
                // Convert.ToInt32 turns a missing value (null) into 0, so an absent setting reads
                // as false. A non-numeric string throws and is caught, which also gives false.
                int iVal = Convert.ToInt32(DRTWKey.GetValue(cDisabledPauseDialog));
                if (iVal == 1) blnReturn = true;
            }
            catch (Exception exc)
            {

            }
            return blnReturn;
        }

        //------------------------------------------------
        public string ReadSourceFilename()
        {
            string strReturn = string.Empty;
            try
            {
                if (this.DRTWKey == null) return string.Empty;
                // Convert.ToString turns a missing value into an empty string.
                strReturn = Convert.ToString(this.DRTWKey.GetValue(cSourceFilename)); 
            }
            catch (Exception exc)
            {

            }
            return strReturn;

        }

        //------------------------------------------------
        public bool WriteSourceFilename(string Value)
        {
            bool blnReturn = false;
            try
            {
                if (this.DRTWKey == null) return false;
                // A string argument is stored as a REG_SZ value. Any exception, such as a refused
                // write, returns false.
                this.DRTWKey.SetValue(cSourceFilename, Value);
                blnReturn = true;
            }
            catch (Exception exc)
            {
                
            }
            return blnReturn;
        }

        //------------------------------------------------
        public string ReadSourceInitialFolder()
        {
            string strReturn = string.Empty;
            try
            {
                if (this.DRTWKey == null) return string.Empty;
                strReturn = Convert.ToString(this.DRTWKey.GetValue(cSourceInitialFolder)); 
            }
            catch (Exception exc)
            {

            }
            return strReturn;

        }

        //------------------------------------------------
        public bool WriteSourceInitialFolder(string Value)
        {
            bool blnReturn = false;
            try
            {
                if (this.DRTWKey == null) return false;
                this.DRTWKey.SetValue(cSourceInitialFolder, Value);
                blnReturn = true;
            }
            catch (Exception exc)
            {
                
            }
            return blnReturn;
        }

        //------------------------------------------------
        public string ReadTargetInitialFolder()
        {
            string strReturn = string.Empty;
            try
            {
                if (this.DRTWKey == null) return string.Empty;
                strReturn = Convert.ToString(this.DRTWKey.GetValue(cTargetInitialFolder)); 
            }
            catch (Exception exc)
            {

            }
            return strReturn;

        }

        //------------------------------------------------
        public bool WriteTargetInitialFolder(string Value)
        {
            bool blnReturn = false;
            try
            {
                if (this.DRTWKey == null) return false;
                this.DRTWKey.SetValue(cTargetInitialFolder, Value);
                blnReturn = true;
            }
            catch (Exception exc)
            {
                
            }
            return blnReturn;
        }

        //------------------------------------------------
        public int ReadInitialWaitTime()
        {
            int iReturn = cDefValueInitialWaitTime;
            try
            {
                if (this.DRTWKey == null) return iReturn;
                iReturn = Convert.ToInt32(this.DRTWKey.GetValue(cInitialWaitTime));
                // A missing value converts to 0, and any result of 0 or below falls back to the
                // default; for example, a stored -5 reads as 2.
                if (iReturn <= 0) iReturn = cDefValueInitialWaitTime;
            }
            catch (Exception exc)
            {

            }
            return iReturn;
        }

        //------------------------------------------------
        public int ReadMaxWaitTime()
        {
            int iReturn = cDefValueMaxWaitTime;
            try
            {
                if (this.DRTWKey == null) return iReturn;
                iReturn = Convert.ToInt32(this.DRTWKey.GetValue(cMaxWaitTime));
                // As with the initial wait time, a missing, zero or negative value reads as 90.
                if (iReturn <= 0) iReturn = cDefValueMaxWaitTime;
            }
            catch (Exception exc)
            {

            }
            return iReturn;
        }

        //------------------------------------------------
        public bool ReadInventorFont(ref string InvFontName, ref int InvFontSize)
        {
            // Without the display preferences key, false is returned and both ref arguments are
            // left unchanged.
            if (this.InvDisplayPrefsKey == null) return false;
            try
            {
                InvFontName = Convert.ToString(this.InvDisplayPrefsKey.GetValue(cInventorFontName));
                // The font name is already assigned before the size is read, so a non-numeric size
                // returns false with only the name updated.
                InvFontSize = Convert.ToInt32(this.InvDisplayPrefsKey.GetValue(cInventorFontSize));
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

    }
}
