/*
 * Finds the folder of several installed desktop programs by reading a "Location" value from
 * subkeys of hard-coded HKEY_LOCAL_MACHINE paths, and appends an executable file name to it. Each
 * public Get...Path method first asks Is64bitOS which route to take. On 64-bit systems it calls
 * GetPathFrom64BitRegView once per candidate key and prefix, using advapi32 P/Invoke with the
 * 64-bit registry view flag. Otherwise it builds a list of ReleaseInformation entries and hands it
 * to the managed Microsoft.Win32.Registry search helpers. Either route tries candidates in list
 * order, stops at the first value found, and returns null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using Connectivity.Request.Runtime;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    /// <summary>
    /// Class contains methods and structs needed for working with Windows Registry
    /// </summary>
    internal class ApplicationLocations
    {
        /// <summary>
        /// Only these three registry data types are named; GetPathFrom64BitRegView turns just
        /// String and Dword data into text.
        /// </summary>
        public enum KeyType : uint
        {
            None = 0, //REG_NONE
            String = 1, //REG_SZ
            Dword = 4, //REG_DWORD_LITTLE_ENDIAN
        }

        /// <summary>
        /// Used as the return type of the imported functions, so each Win32 status code maps onto
        /// this enum directly; a code not listed here still arrives, just as an unnamed value.
        /// </summary>
        public enum ErrorType : int
        {
            /// <summary>
            /// Not a Win32 code; GetPathFrom64BitRegView returns it when an argument is null or
            /// empty and no registry call was made.
            /// </summary>
            None = -1,
            /// <summary>
            /// Succesfully enumerated values.
            /// </summary>
            Success = 0,//ERROR_SUCCESS
            /// <summary>
            /// Key can not be found.
            /// </summary>
            FileNotFound = 2,  //ERROR_FILE_NOT_FOUND
            /// <summary>
            /// Access is denied to the key. The user may not have access.
            /// </summary>
            AccessDenied = 5,  //ERROR_ACCESS_DENIED
            /// <summary>
            /// The value buffer size is too small, it was set to the required buffer size.
            /// </summary>
            MoreData = 234,    //ERROR_MORE_DATA
            /// <summary>
            /// Reached end of enumeration.
            /// </summary>
            NoMoreItems = 259  //ERROR_NO_MORE_ITEMS
        }

        /// <summary>
        /// Flags used by NativeMethods.RegOpenKeyEx and NativeMethods.RegSetValueEx
        /// </summary>
        public enum KeyAccess : uint
        {
            /// <summary>
            /// These bits are OR'd together into the access mask for RegOpenKeyEx; EnumSubKeys is
            /// needed so RegQueryInfoKey and RegEnumKeyEx can list child keys.
            /// </summary>
            QueryValue = 0x0001,
            EnumSubKeys = 0x0008,
            /// <summary>
            /// Access a 64-bit key from either a 32-bit or 64-bit application.
            /// Valid only on 64-bit Windows.
            /// </summary>
            WOW64Key = 0x0100
        }

        // Predefined Registry Keys
        //from winreg.h and winnt.h
        #region private declarations
        private static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr((uint)0x80000002L);
        #endregion

        /// <summary>
        /// Opens the specified registry key. User must call RegCloseKey to close the registry key.
        /// </summary>
        /// <returns>System error code.</returns>
        [DllImportAttribute("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Unicode)]
        static extern ErrorType RegOpenKeyEx(UIntPtr hkey, string lpSubKey,
          uint ulOptions, KeyAccess samDesired, out UIntPtr phkResult);

        /// <summary>
        /// Gets a value from a registry key given the value name. User must call RegCloseKey to close the registry key.
        /// </summary>
        /// <returns>System error code.</returns>
        [DllImportAttribute("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        static extern ErrorType RegQueryValueEx(UIntPtr hkey, string lpValueName,
          IntPtr lpReserved, out KeyType lpType, byte[] lpData, out uint lpcbData);

        /// <summary>
        /// Closes currently open registry key. Must be called on all keys opened successfully with RegOpenKeyEx
        /// </summary>
        [DllImportAttribute("advapi32.dll", EntryPoint = "RegCloseKey", CharSet = CharSet.Unicode)]
        static extern ErrorType RegCloseKey(UIntPtr hkey);

        /// <summary>
        /// Retrieves information about the specified registry key.
        /// </summary>
        [DllImportAttribute("advapi32.dll", EntryPoint = "RegQueryInfoKey", CharSet = CharSet.Unicode)]
        static extern ErrorType RegQueryInfoKey(UIntPtr hKey, string lpClass,
           uint lpcClass, uint lpReserved, out uint lpcSubKeys, uint lpcMaxSubKeyLen,
           uint lpcMaxClassLen, uint lpcValues, uint lpcMaxValueNameLen,
           uint lpcMaxValueLen, uint lpcbSecurityDescriptor, uint lpftLastWriteTime);
        
        /// <summary>
        /// Enumerates the subkeys of the specified open registry key.
        /// </summary>
        [DllImportAttribute("advapi32.dll", EntryPoint = "RegEnumKeyEx", CharSet = CharSet.Unicode)]
        static extern ErrorType RegEnumKeyEx(UIntPtr hkey, uint dwIndex, StringBuilder
          lpName, ref uint lpcName, uint lpReserved, StringBuilder lpClass,
          uint lpcClass, uint lpftLastWriteTime);

        private const int ERROR_SUCCESS = 0x0;
        private const int ERROR_FILE_NOT_FOUND = 0x2;
        private const int ERROR_ACCESS_DENIED = 0x5;
        private const int ERROR_MORE_DATA = 0xEA;

        /// <summary>
        /// Serves as both the StringBuilder capacity and the character count passed to
        /// RegEnumKeyEx, so both must stay equal.
        /// </summary>
        private const int MAX_KEY_NAME_LENGTH = 255;

        private RequestContext m_reqContext = null;

        internal ApplicationLocations(RequestContext reqContext)
        {
            m_reqContext = reqContext;
        }

        /// <summary>
        /// Decides which lookup route the public methods take, by asking WMI for the AddressWidth
        /// of Win32_Processor on the local machine.
        /// </summary>
        private bool Is64bitOS()
        {
            ConnectionOptions options = new ConnectionOptions();
            ManagementScope theManagementScope = new ManagementScope("\\\\localhost", options);

            ObjectQuery query = new ObjectQuery("select AddressWidth from Win32_Processor");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(theManagementScope, query);
            // With several processor instances the loop keeps overwriting addrWidth, so the last
            // instance enumerated decides the result.
            ManagementObjectCollection theResults = searcher.Get();

            string addrWidth = null;
            foreach (ManagementObject mo in theResults)
            {
                addrWidth = mo["AddressWidth"].ToString();
            }

            // Only the exact text "64" yields true; any other width, such as "32", selects the
            // managed Registry route.
            return addrWidth.CompareTo("64") == 0 ? true : false;
        }


        /// <summary>
        /// Opens keyName under HKEY_LOCAL_MACHINE in the 64-bit view, finds the first subkey whose
        /// name starts with partSubkeyName, and reads valueName from it into stringResult. Callers
        /// set stringResult to string.Empty beforehand and ignore the returned code. That works
        /// because every early error return leaves stringResult untouched, so the empty string
        /// still means "not found". A found String or Dword value overwrites it.
        /// </summary>
        public ErrorType GetPathFrom64BitRegView(string keyName, string partSubkeyName, string valueName, ref string stringResult)
        {
            UIntPtr toolKeyHandle = UIntPtr.Zero;

            try
            {
                ErrorType res = ErrorType.None;

                // Any null or empty argument returns ErrorType.None without touching the registry
                // or stringResult.
                if (keyName == null || keyName.Length == 0 || partSubkeyName == null || partSubkeyName.Length == 0
                    || valueName == null || valueName.Length == 0)
                {
                    return res;
                }

                //try to open key with WOW64Key access
                KeyAccess wowRegView = KeyAccess.WOW64Key | KeyAccess.EnumSubKeys | KeyAccess.QueryValue;

                // On failure no handle was produced, so toolKeyHandle stays UIntPtr.Zero and the
                // finally block has nothing to close.
                res = RegOpenKeyEx(HKEY_LOCAL_MACHINE, keyName, 0, wowRegView, out toolKeyHandle);
                if (res != ErrorType.Success)
                {
                    return res;
                }

                uint subKeysAmount;
                // Only the subkey count is requested; each zero passed for the other pointer-sized
                // parameters reaches the API as a null pointer, meaning "not wanted".
                res = RegQueryInfoKey(toolKeyHandle, null, 0, 0, out subKeysAmount, 0, 0, 0, 0, 0, 0, 0);
                if (res != ErrorType.Success)
                {
                    return res;
                }

                // A key with no subkeys skips all lookups and returns Success, leaving
                // stringResult as the caller set it.
                if (subKeysAmount > 0)
                {
                    bool bFound = false;
                    string regKeyName = string.Empty;

                    // Subkeys are visited by index from 0, and the first name that matches wins,
                    // so the registry's enumeration order decides which subkey is used.
                    for (uint i = 0; i < subKeysAmount; i++)
                    {
                        // Buffer and length are recreated on every pass because RegEnumKeyEx
                        // overwrites cName with the length of the name it just wrote.
                        StringBuilder name = new StringBuilder(MAX_KEY_NAME_LENGTH);
                        uint cName = (uint)MAX_KEY_NAME_LENGTH;

                        // Any failure here, including a name longer than the buffer, ends the
                        // whole search and returns that code.
                        res = RegEnumKeyEx(toolKeyHandle, i, name, ref cName, 0, null, 0, 0);
                        if (res != ErrorType.Success)
                        {
                            return res;
                        }

                        // Case-sensitive, culture-sensitive prefix test; the managed route in
                        // GetAppPathByRootNameAndSubKeyStarts uses a case-insensitive invariant
                        // test instead.
                        if (name.ToString().StartsWith(partSubkeyName))
                        {
                            bFound = true;
                            // Inserts exactly one backslash, for example "Software\A" plus "B-1"
                            // becomes "Software\A\B-1", and "Software\A\" plus "B-1" becomes the
                            // same.
                            if(keyName.EndsWith("\\"))
                                regKeyName = keyName + name.ToString();
                            else
                                regKeyName = keyName + '\\' + name.ToString();

                            break;
                        }
                    }

                    if (bFound)
                    {
                        // The parent handle is closed and zeroed before the handle variable is
                        // reused. Without that, the parent handle would leak, and the finally
                        // block could close a handle twice.
                        RegCloseKey(toolKeyHandle);
                        toolKeyHandle = UIntPtr.Zero;

                        //get value from subkey
                        res = RegOpenKeyEx(HKEY_LOCAL_MACHINE, regKeyName, 0, KeyAccess.WOW64Key | KeyAccess.QueryValue, out toolKeyHandle);
                        if (res != ErrorType.Success)
                        {
                            return res;
                        }
                        KeyType type;
                        uint size;

                        // Called first with a null buffer so the API reports only the data type
                        // and the byte size needed in size.
                        res = RegQueryValueEx(toolKeyHandle, valueName, IntPtr.Zero, out type, null, out size);
                        if (res != ErrorType.Success)
                        {
                            return res;
                        }

                        // The buffer is sized to the reported byte count, and the second call
                        // fills it; size is updated again with the bytes actually written.
                        byte[] value = new byte[size];
                        res = RegQueryValueEx(toolKeyHandle, valueName, IntPtr.Zero, out type, value, out size);
                        if (res != ErrorType.Success)
                        {
                            return res;
                        }

                        // Types other than String and Dword match no case, so stringResult keeps
                        // its previous value while res is Success.
                        switch (type)
                        {
                            case KeyType.String:
                                // String data includes a terminating null character, which is
                                // dropped here; a 4-character value is 10 bytes, and decoding the
                                // first 8 bytes gives the 4 characters.
                                stringResult = Encoding.Unicode.GetString(value, 0, value.Length - sizeof(char));
                                break;
                            case KeyType.Dword:
                                // DWORD data is 4 little-endian bytes, so bytes 01 00 00 00 become
                                // the text "1".
                                UInt32 intValue = BitConverter.ToUInt32(value, 0);
                                stringResult = intValue.ToString();
                                break;
                        }
                    }

                    else
                    {
                        // Reached when the key has subkeys but none starts with partSubkeyName;
                        // unlike the error exits, this clears stringResult explicitly.
                        stringResult = string.Empty;
                    }
                }

                // Here res holds the code of the last call made, Success when a value was read or
                // the search simply found no matching subkey.
                return res;
            }
            finally
            {
                // Closes whichever handle is still open on every exit path, including the early
                // returns and exceptions.
                if (toolKeyHandle != UIntPtr.Zero)
                {
                    RegCloseKey(toolKeyHandle);
                }
            }
        }

        /// <summary>
        /// Returns the full path of the viewer executable, or null when none of the five candidate
        /// keys yields a folder. Both routes try the same key and prefix pairs, in the same order
        /// from R8 down to R4.
        /// </summary>
        public string GetDwgViewerPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                // Each attempt writes into path only on success, so path stays string.Empty until
                // a value is found.
                GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R8",
                     "DWGVIEWR-9001:", "Location", ref path);

                // Checking for the empty string is the only way to learn whether the previous
                // attempt succeeded, because the returned code is ignored.
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R7",
                        "DWGVIEWR-8001:", "Location", ref path);
                }
                
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R6",
                        "DWGVIEWR-7001:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R5",
                        "DWGVIEWR-7001:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R4",
                        "DWGVIEWR-6001:", "Location", ref path);
                }

                // A Location value that is present but empty also counts as not found here and
                // leads to null.
                if (path != string.Empty)
                {
                    return path + @"\DWGViewr.exe"; 
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Here each ReleaseVersion is a full key path below HKEY_LOCAL_MACHINE, ending in
                // a backslash, and it is searched directly by GetDwgViewerPathBySubKeyStarts.
                List<ReleaseInformation> viewerReleasesMap = new List<ReleaseInformation>(3);
                viewerReleasesMap.Add(new ReleaseInformation(@"Software\Autodesk\Dwg TrueView\R8\",
                    new string[] { @"DWGVIEWR-9001:" }));
                viewerReleasesMap.Add(new ReleaseInformation(@"Software\Autodesk\Dwg TrueView\R7\",
                    new string[] { @"DWGVIEWR-8001:" }));
                viewerReleasesMap.Add(new ReleaseInformation(@"Software\Autodesk\Dwg TrueView\R6\",
                    new string[] { @"DWGVIEWR-7001:" }));
                viewerReleasesMap.Add(new ReleaseInformation(@"Software\Autodesk\Dwg TrueView\R5\",
                    new string[] { @"DWGVIEWR-7001:" }));
                viewerReleasesMap.Add(new ReleaseInformation(@"Software\Autodesk\Dwg TrueView\R4\",
                    new string[] { @"DWGVIEWR-6001:" }));
                // That helper returns null, not string.Empty, when nothing matched, so this branch
                // tests for null.
                string path = GetDwgViewerPathBySubKeyStarts(viewerReleasesMap);

                if (path != null)
                {
                    return path + @"\DWGViewr.exe";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Walks releaseMap in order and, within each entry, its Codes in order, returning the
        /// first Location found; ReleaseVersion is used as the key path itself.
        /// </summary>
        private string GetDwgViewerPathBySubKeyStarts(List<ReleaseInformation> releaseMap)
        {
            string appLocation = null;
            //search for registry keys
            foreach (ReleaseInformation releaseInfo in releaseMap)
            {
                string[] codes = releaseInfo.Codes;
                foreach (string code in codes)
                {
                    // Each call reopens the key from HKEY_LOCAL_MACHINE; a null result means "try
                    // the next code", and after the last code "try the next entry".
                    appLocation = GetAppPathByRootNameAndSubKeyStarts(releaseInfo.ReleaseVersion, code);
                    if (appLocation != null)
                    {
                        break;
                    }
                }

                if (appLocation != null)
                {
                    break;
                }
            }
            return appLocation;
        }

        /// <summary>
        /// Opens subKeyRootName under HKEY_LOCAL_MACHINE in the process's default registry view and
        /// returns the string Location value of the first child whose name starts with
        /// subKeyStartsWith. Returns null when the root is missing, has no children or has no
        /// matching child.
        /// </summary>
        private string GetAppPathByRootNameAndSubKeyStarts(string subKeyRootName, string subKeyStartsWith)
        {
            string appLocation = null;

            RegistryKey key = Registry.LocalMachine;
            // OpenSubKey returns null rather than throwing when the key does not exist, which the
            // next check relies on.
            RegistryKey rootKey = key.OpenSubKey(subKeyRootName);
            if (rootKey == null)
            {
                return null;
            }
            string[] subKeyNames = rootKey.GetSubKeyNames();

            if (subKeyNames == null || subKeyNames.Length == 0)
            {
                return null;
            }

            foreach (string subKey in subKeyNames)
            {
                // Case-insensitive prefix match with invariant culture, so "acad-" also matches
                // "ACAD-5001:409".
                if (subKey.StartsWith(subKeyStartsWith, true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    try
                    {
                        // A missing subkey makes subRK null, and a non-string Location makes the
                        // cast throw; either is caught, and the loop moves on to the next matching
                        // name.
                        RegistryKey subRK = rootKey.OpenSubKey(subKey);
                        appLocation = (string)subRK.GetValue("Location");
                    }
                    catch //if info is incorrect ignore it
                    {
                        // Resetting to null ensures a later non-matching name cannot leave a stale
                        // value as the result.
                        appLocation = null;
                        continue;
                    }
                    // The first match opened without an exception ends the search, even when its
                    // Location value is absent and appLocation is therefore null.
                    break;
                }
            }

            return appLocation;
        }

        /// <summary>
        /// Searches the children of one fixed root key, trying child names from the last one
        /// returned by GetSubKeyNames back to the first. For each child it checks the releaseMap
        /// entries in order, and it returns the first Location found with the executable name
        /// appended, or null.
        /// </summary>
        private string GetAutoCADPathBySubKeyStarts(List<ReleaseInformation> releaseMap)
        {
            string appLocation = null;

            RegistryKey key = Registry.LocalMachine;
            RegistryKey rootKey = key.OpenSubKey(@"Software\Autodesk\AutoCAD");
            if (rootKey == null)
            {
                return null;
            }
            string[] subKeyNames = rootKey.GetSubKeyNames();

            if (subKeyNames == null || subKeyNames.Length == 0)
            {
                return null;
            }
            
            //search for registry keys
            
            for (int i = subKeyNames.Length; i > 0; i--)
            {
                // Index i-1 because i runs from Length down to 1; with names {"R17.0","R17.2"},
                // "R17.2" is tried first.
                string rel = subKeyNames[i-1];
                // The search path is built from the child actually present, not from the entry's
                // ReleaseVersion, so codes can be looked up under a newer child.
                string mainKey = @"Software\Autodesk\AutoCAD\" + rel;
                foreach (ReleaseInformation releaseInfo in releaseMap)
                {
                    // With rel "R17.2" and entries R17.2, R17.1 and R17.0, all three pass, so the
                    // R17.1 codes are also searched under the R17.2 child; with rel "R17.1", the
                    // R17.2 entry fails because "R17.1" compares below it. An entry whose
                    // ReleaseVersion is exactly "R15.0" passes for every child.
                    if (rel.CompareTo(releaseInfo.ReleaseVersion) >= 0 ||
                        releaseInfo.ReleaseVersion.CompareTo (@"R15.0") == 0)
                    {
                        string[] codes = releaseInfo.Codes;
                        foreach (string code in codes)
                        {
                            // Each code is tried as a subkey-name prefix below mainKey, and the
                            // first hit ends both inner loops and then the outer loop.
                            appLocation = GetAppPathByRootNameAndSubKeyStarts(mainKey, code);
                            if (appLocation != null)
                            {
                                break;
                            }
                        }

                        if (appLocation != null)
                        {
                            break;
                        }
                    }
                }
                if (appLocation != null)
                {
                    break;
                }
            }

            // The file name is appended only on success, so null passes through unchanged.
            if (appLocation != null)
                appLocation += @"\acad.exe";
            return appLocation;
        }
        /// <summary>
        /// Pairs a key name with the subkey-name prefixes to try, in order; depending on the
        /// caller, ReleaseVersion is a full key path or a child name under the fixed root.
        /// </summary>
        private class ReleaseInformation
        {
            public string ReleaseVersion = string.Empty;
            public string[] Codes;
            public ReleaseInformation(string version, string[] codes)
            {
                ReleaseVersion = version;
                Codes = codes;
            }
        }
        /// <summary>
        /// On 64-bit systems this method reads exactly the three named keys in the given order.
        /// Otherwise the root scan can also match these prefixes under any child that compares at
        /// or above an entry's ReleaseVersion.
        /// </summary>
        public string GetAutoCADCivil3dPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                     "ACAD-7000:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6000:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5000:", "Location", ref path);
                }
                
                if (path == string.Empty)
                {
                    return null;
                }

                // The compound assignment only builds the returned string; path is a local, so
                // nothing else sees the change.
                return path += @"\acad.exe";
            }
            else
            {
                // The entries are listed in the same order as the 64-bit attempts above, so both
                // routes prefer the same prefixes.
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(3);
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-7000:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-6000:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-5000:" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }
        /// <summary>
        /// Same two-route lookup as the other public methods, with five key and prefix pairs tried
        /// from R18.1 down to R17.0.
        /// </summary>
        public string GetAutoCADElectricalPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.1",
                     "ACAD-9007:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0",
                         "ACAD-8007:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7007:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6007:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5007:", "Location", ref path);
                }
                
                if (path == string.Empty)
                {
                    return null;
                }

                return path += @"\acad.exe";
            }
            else
            {
                // Five entries are added to a list created with capacity 4; the list grows as
                // needed, and only the order of the entries affects the result.
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(4);
                releasesMap.Add(new ReleaseInformation(@"R18.1",
                    new string[] { @"ACAD-9007:" }));
                releasesMap.Add(new ReleaseInformation(@"R18.0",
                    new string[] { @"ACAD-8007:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-7007:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-6007:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-5007:" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }

        /// <summary>
        /// Each key from R18.0 down to R17.0 is tried with three prefixes in a fixed order, so for
        /// one key the first prefix wins over the others when several subkeys are present.
        /// </summary>
        public string GetAutoCADMechanicalPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.1",
                     "ACAD-9005:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0",
                         "ACAD-8005:", "Location", ref path);
                }
                // Same key as the attempt above, with the next prefix; it runs only if the earlier
                // prefixes found nothing.
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0",
                         "ACAD-8013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0",
                         "ACAD-8003:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7005:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7003:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6005:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6003:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5005:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5003:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    return null;
                }

                return path += @"\acad.exe";
            }
            else
            {
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(4);
                releasesMap.Add(new ReleaseInformation(@"R18.1",
                    new string[] { @"ACAD-9005:" }));
                // A Codes array with several prefixes reproduces the per-key order of the 64-bit
                // attempts, because GetAutoCADPathBySubKeyStarts tries the codes in array order.
                releasesMap.Add(new ReleaseInformation(@"R18.0",
                    new string[] { @"ACAD-8005:", @"ACAD-8013:", @"ACAD-8003:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-7005:", @"ACAD-7013:", @"ACAD-7003:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-6005:", @"ACAD-6013:", @"ACAD-6003:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-5005:", @"ACAD-5013:", @"ACAD-5003:" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }

        /// <summary>
        /// Tries two prefixes per key for three keys, from R17.2 down to R17.0, returning the first
        /// folder found with the executable name appended, or null.
        /// </summary>
        public string GetMechanicalDesktopPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                     "ACAD-7013:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7003:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6003:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5013:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5003:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    return null;
                }

                return path += @"\acad.exe";
            }
            else
            {
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(3);
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-7013:", @"ACAD-7003:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-6013:", @"ACAD-6003:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-5013:", @"ACAD-5003:" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }

        /// <summary>
        /// Tries one prefix per key for five keys, from R18.1 down to R17.0, on either route.
        /// </summary>
        public string GetAutoCADPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.1",
                     "ACAD-9001:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0",
                         "ACAD-8001:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                         "ACAD-7001:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                         "ACAD-6001:", "Location", ref path);
                }

                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                         "ACAD-5001:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    return null;
                }

                return path += @"\acad.exe";
            }
            else
            {
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(4);
                releasesMap.Add(new ReleaseInformation(@"R18.1",
                    new string[] { @"ACAD-9001:" }));
                releasesMap.Add(new ReleaseInformation(@"R18.0",
                    new string[] { @"ACAD-8001:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-7001:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-6001:" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-5001:" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }

        /// <summary>
        /// Uses the shared prefix "ACAD-", so the first subkey with that prefix under any of the
        /// three keys is taken, whatever follows the prefix.
        /// </summary>
        public string GetAnyAvailableAutoCADPath()
        {
            if (Is64bitOS())
            {
                string path = string.Empty;
                // With the case-sensitive match in GetPathFrom64BitRegView, the first subkey in
                // enumeration order whose name starts with "ACAD-" supplies Location.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2",
                    "ACAD-", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1",
                        "ACAD-", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0",
                        "ACAD-", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    return null;
                }

                return path += @"\acad.exe";
            }
            else
            {
                // Each entry carries the same single prefix; under the root scan, a child
                // comparing at or above "R17.0" is searched with it, newest-named child first.
                List<ReleaseInformation> releasesMap = new List<ReleaseInformation>(3);
                releasesMap.Add(new ReleaseInformation(@"R17.2",
                    new string[] { @"ACAD-" }));
                releasesMap.Add(new ReleaseInformation(@"R17.1",
                    new string[] { @"ACAD-" }));
                releasesMap.Add(new ReleaseInformation(@"R17.0",
                    new string[] { @"ACAD-" }));
                string appLocation = GetAutoCADPathBySubKeyStarts(releasesMap);
                return appLocation;
            }
        }
    }
}
