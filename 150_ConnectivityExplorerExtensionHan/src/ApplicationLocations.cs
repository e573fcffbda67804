/*
 * Finds the install folder of a DWG viewer or of one of several CAD application variants by
 * reading the "Location" value of a product subkey under a release key in HKEY_LOCAL_MACHINE. It
 * returns that folder with the executable name appended, or null when nothing is found. Every
 * public getter first asks WMI whether the OS is 64-bit. On a 64-bit OS it walks a fixed list of
 * release keys and subkey prefixes, newest first, through GetPathFrom64BitRegView, which calls
 * advapi32 directly with the 64-bit registry view and stops at the first non-empty result.
 * Otherwise it hands a list of ReleaseInformation entries to the Microsoft.Win32.Registry helpers,
 * which do a similar search in the process's default view. No state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Management;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Forms;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    public class ApplicationLocations
    {
        /// <summary>
        /// Predefined Win32 root handle for HKEY_LOCAL_MACHINE; it is the parent of every
        /// RegOpenKeyEx call here and is never passed to RegCloseKey.
        /// </summary>
        private static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002;

        private const int ERROR_SUCCESS = 0;
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        private const int ERROR_MORE_DATA = 234;	// only WinNT/Win2k/XP
        /// <summary>
        /// Buffer size in characters for each enumerated subkey name; 255 is the registry's limit
        /// for a key name, so the buffer always fits.
        /// </summary>
        private const int MAX_KEY_NAME_LENGTH = 255;

        /// <summary>
        /// Opens a subkey relative to an open handle and returns the Win32 code as ErrorType, so
        /// results compare directly with the enum members; a handle it opens must be released with
        /// RegCloseKey.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern ErrorType RegOpenKeyEx(
             UIntPtr hkey,        // handle to open key
            string lpSubKey,      // subkey name
             uint ulOptions,      // reserved (must be 0)
             KeyAccess samDesired, // desired security access
             out UIntPtr phkResult // key with desired access
             );

        /// <summary>
        /// Called twice per value: first with a null lpData so lpcbData receives the byte count,
        /// then with a buffer of that size to receive the data and its registry type.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern ErrorType RegQueryValueEx(
            UIntPtr hkey,         // handle to key to query                
            string lpValueName,   // value name                
            IntPtr lpReserved,    // reserved        
            out KeyType lpType,   // value type        
             byte[] lpData,       // value data                       
            out uint lpcbData     // size of value data
             );

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern ErrorType RegCloseKey(UIntPtr hkey);


        /// <summary>
        /// Declared so the caller gets back only the subkey count; every other buffer argument is
        /// passed as zero.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        static extern ErrorType RegQueryInfoKey(
            UIntPtr hKey,            // handle of key to query 
            string lpClass,          // address of buffer for class name 
            UInt32 lpcClass,  // address of size of class string 
            UInt32 lpReserved,       // reserved 
            out UInt32 lpcSubKeys,    // address of buffer for number of subkeys 
            UInt32 lpcMaxSubKeyLen,   // address of buffer for longest subkey name length 
            UInt32 lpcMaxClassLen,    // address of buffer for longest class string length 
            UInt32 lpcValues,         // address of buffer for number of value entries 
            UInt32 lpcMaxValueNameLen,    // address of buffer for longest value name length 
            UInt32 lpcMaxValueLen,    // address of buffer for longest value data length 
            UInt32 lpcbSecurityDescriptor,    // address of buffer for security descriptor length 
            UInt32 lpftLastWriteTime          // address of buffer for last write time 
        );

        /// <summary>
        /// Writes the name of the subkey at dwIndex into lpName; lpcName goes in as the buffer size
        /// in characters and comes back as the name length.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        static extern ErrorType RegEnumKeyEx(
            UIntPtr hkey,                // handle to key to enumerate 
            uint dwIndex,                   // subkey index 
            StringBuilder lpName,           // subkey name 
            ref uint lpcName,              // size of subkey buffer 
            uint lpReserved,                // reserved 
            StringBuilder lpClass,          // class string buffer 
            uint lpcClass,                 // size of class string buffer 
            uint lpftLastWriteTime          // last write time 
        );

        /// <summary>
        /// Reports a 64-bit OS when WMI's Win32_Processor.AddressWidth equals "64"; the query runs
        /// against the local machine on every call, so each public getter pays for one WMI round
        /// trip.
        /// </summary>
        private static bool Is64bitOS()
        {
            ConnectionOptions options = new ConnectionOptions();
            ManagementScope scope = new ManagementScope(@"\\localhost", options);
            ObjectQuery query = new ObjectQuery("select AddressWidth from Win32_Processor");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
            ManagementObjectCollection collection = searcher.Get();
            string addressWidth = null;

            // With more than one processor instance, the loop keeps the value of the last one
            // returned.
            foreach (ManagementObject mo in collection)
            {
                addressWidth = mo["AddressWidth"].ToString();
            }
            return (addressWidth.CompareTo("64") == 0);
        }

        /// <summary>
        /// Values match the Win32 error codes the advapi32 calls return, so a P/Invoke result can
        /// be tested against these members; None is not a Win32 code and marks rejected arguments
        /// in GetPathFrom64BitRegView.
        /// </summary>
        public enum ErrorType
        {
            None = -1,
            Success = 0,
            FileNotFound = 2,
            AccessDenied = 5,
            MoreData = 234,
            NoMoreItems = 259
        };

        /// <summary>
        /// Access mask bits for RegOpenKeyEx: QueryValue and EnumSubKeys are the read rights used
        /// here, and WOW64Key is KEY_WOW64_64KEY, which makes even a 32-bit process open the 64-bit
        /// registry view instead of the redirected one.
        /// </summary>
        public enum KeyAccess : uint
        {
            QueryValue = 0x1,
            EnumSubKeys = 0x8,
            WOW64Key = 0x100
        };

        /// <summary>
        /// String is REG_SZ and Dword is REG_DWORD; these are the only two value types
        /// GetPathFrom64BitRegView turns into text.
        /// </summary>
        public enum KeyType : uint
        {
            None = 0x0,
            String = 0x1,
            Dword = 0x4,
        };

        /// <summary>
        /// Opens keyName under HKLM in the 64-bit view, takes the first subkey whose name starts
        /// with partSubkeyName, and reads valueName from it into stringResult. Returns the first
        /// failing Win32 code, None for a null or empty argument, or Success. stringResult is set
        /// to empty when no subkey matches and is left as passed in on every failure, on a key with
        /// no subkeys and on an unsupported value type, so callers seed it with string.Empty and
        /// test for that.
        /// </summary>
        public static ErrorType GetPathFrom64BitRegView(string keyName, string partSubkeyName, string valueName, ref string stringResult)
        {
            // Zero means no open handle; the finally block closes only a non-zero handle, so every
            // early return still releases whatever is open.
            UIntPtr hkeyResult = UIntPtr.Zero;
            
            try
            {
                ErrorType result = ErrorType.None;
                if (keyName == null || keyName.Length == 0 || partSubkeyName == null || partSubkeyName.Length == 0 || valueName == null
                    || valueName.Length == 0)
                {
                    return result;
                }
                result = RegOpenKeyEx(HKEY_LOCAL_MACHINE, keyName, 0, (KeyAccess.EnumSubKeys | KeyAccess.QueryValue | KeyAccess.WOW64Key), out hkeyResult);
                if (result != ErrorType.Success)
                {
                    return result;
                }
                UInt32 subKeyCount;
                result = RegQueryInfoKey(hkeyResult, null, 0, 0, out subKeyCount, 0, 0, 0, 0, 0, 0, 0);
                if (result != ErrorType.Success)
                {
                    return result;
                }
                // A key with no subkeys skips the search and falls through to return Success with
                // stringResult untouched.
                if (subKeyCount > 0)
                {
                    bool isSubKeyFound = false;
                    string subkey = string.Empty;
                    //Browse all the subkeys to find the one that start with "DWGIVIEWR-" as we have multiple DWGViewer installations
                    //This subkey cab be Dwgviewr-8001, Dwgviewr-7001... depend on the release of DWG Viewer
                    for (UInt32 index = 0; index < subKeyCount; index++)
                    {
                        // A fresh buffer and size for each index, because RegEnumKeyEx overwrites
                        // szName with the length of the name it wrote.
                        StringBuilder dwgViewerInstalersubKeyName = new StringBuilder(MAX_KEY_NAME_LENGTH);
                        uint szName = MAX_KEY_NAME_LENGTH;
                        // Any non-success result ends the search and is returned to the caller as
                        // is.
                        result = RegEnumKeyEx(hkeyResult, index, dwgViewerInstalersubKeyName, ref szName, 0, null, 0, 0);
                        if (result != ErrorType.Success)
                        {
                            return result;
                        }
                        // Matching is case-sensitive and the first match in enumeration order
                        // wins; a prefix ending in ':' such as "ACAD-8001:" matches "ACAD-8001:x"
                        // but not "ACAD-80011:x".
                        if (dwgViewerInstalersubKeyName.ToString().StartsWith(partSubkeyName))
                        {
                            isSubKeyFound = true;
                            // Joins parent path and subkey name with exactly one backslash, e.g.
                            // "A\B" + "C" and "A\B\" + "C" both give "A\B\C".
                            if (keyName.EndsWith(@"\"))
                            {
                                subkey = keyName + dwgViewerInstalersubKeyName.ToString();
                            }
                            else
                            {
                                subkey = keyName + '\\' + dwgViewerInstalersubKeyName.ToString();
                            }
                            break;
                        }
                    }
                    if (isSubKeyFound)
                    {
                        // The parent handle is closed and zeroed before reopening, so the finally
                        // block does not close it a second time; the child is reopened by its full
                        // path from HKLM, not relative to the parent.
                        RegCloseKey(hkeyResult);
                        hkeyResult = UIntPtr.Zero;
                        // Only QueryValue is needed now, still with the 64-bit view flag so the
                        // path resolves in the same view as the parent.
                        result = RegOpenKeyEx(HKEY_LOCAL_MACHINE, subkey, 0, KeyAccess.QueryValue | KeyAccess.WOW64Key, out hkeyResult);
                        if (result != ErrorType.Success)
                        {
                            return result;
                        }
                        KeyType type;
                        uint size;
                        // Size probe: with a null buffer the call fills only type and the size in
                        // bytes.
                        result = RegQueryValueEx(hkeyResult, valueName, IntPtr.Zero, out type, null, out size);
                        if (result != ErrorType.Success)
                        {
                            return result;
                        }
                        byte[] buffer = new byte[size];

                        result = RegQueryValueEx(hkeyResult, valueName, IntPtr.Zero, out type, buffer, out size);

                        if (result != ErrorType.Success)
                        {
                            return result;
                        }
                        switch (type)
                        {
                            case KeyType.String:
                                {
                                    // REG_SZ data is UTF-16 ending in a two-byte null terminator,
                                    // which is dropped: "C:\A" is stored in 10 bytes and the first
                                    // 8 decode back to "C:\A".
                                    stringResult = Encoding.Unicode.GetString(buffer, 0, buffer.Length - 2);
                                    break;
                                }
                            case KeyType.Dword:
                                {
                                    // A DWORD is read as four bytes in machine order and returned
                                    // as decimal text, e.g. bytes 2A 00 00 00 on a little-endian
                                    // machine give "42".
                                    stringResult = BitConverter.ToUInt32(buffer, 0).ToString();
                                    break;
                                }
                            // Other value types leave stringResult unchanged while the result
                            // stays Success.
                            default:
                                {
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // Reached only when subkeys exist but none start with partSubkeyName.
                        stringResult = string.Empty;
                    }
                }
                return result;
            }
            finally
            {
                if (hkeyResult != UIntPtr.Zero)
                {
                    RegCloseKey(hkeyResult);
                }
            }
        }

        /// <summary>
        /// One candidate for the managed search: ReleaseVersion is a full path under HKLM for the
        /// viewer lookup but a bare release key name compared against subkey names in
        /// GetAutoCADPathBySubKeyStarts; Codes are subkey prefixes tried in array order.
        /// </summary>
        private class ReleaseInformation
        {
            public string ReleaseVersion = string.Empty;
            public string[] Codes;
            public ReleaseInformation(string version, string[] codes)
            {
                this.ReleaseVersion = version;
                this.Codes = codes;
            }
        }
        /// <summary>
        /// Returns the viewer executable path for the newest release key found, R7 down to R4, or
        /// null; both branches check the same keys and prefixes in the same order.
        /// </summary>
        public static string GetDwgViewerPath()
        {
            
            if (ApplicationLocations.Is64bitOS())
            {
                string path = string.Empty;
                // Return codes are ignored; a still-empty path is the only signal to try the next
                // release, so a found key whose Location is empty also falls through.
                GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R7", "DWGVIEWR-8001:", "Location", ref path);
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R6", "DWGVIEWR-7001:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R5", "DWGVIEWR-7001:", "Location", ref path);
                }
                if (path == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\DWG TrueView\R4", "DWGVIEWR-6001:", "Location", ref path);
                }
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
                // The managed lookup returns only the folder, so the executable name is appended
                // here, whereas GetAutoCADPathBySubKeyStarts appends its own.
                string rootPath = GetDwgViewerPathBySubKeyStarts(
                    new List<ReleaseInformation>(3){
                                new ReleaseInformation( @"Software\Autodesk\Dwg TrueView\R7\",new string[]{"DWGVIEWR-8001:"}),//2012
                                new ReleaseInformation( @"Software\Autodesk\Dwg TrueView\R6\",new string[]{"DWGVIEWR-7001:"}),//2011
                                new ReleaseInformation( @"Software\Autodesk\Dwg TrueView\R5\",new string[]{"DWGVIEWR-7001:"}),//2010
                                new ReleaseInformation( @"Software\Autodesk\Dwg TrueView\R4\",new string[]{"DWGVIEWR-6001:"})//2007
                                });
                if (rootPath != null)
                {
                    return rootPath + @"\DWGViewr.exe";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Tries each release in list order and each of its codes in array order, returning the
        /// first non-null Location, or null if none is found.
        /// </summary>
        private static string GetDwgViewerPathBySubKeyStarts(List<ReleaseInformation> releaseMap)
        {
            string rootDir = null;
            foreach (ReleaseInformation rm in releaseMap)
            {
                foreach (string code in rm.Codes)
                {
                    rootDir = GetAppPathByRootNameAndSubKeyStarts(rm.ReleaseVersion, code);
                    if (rootDir != null) break;
                }
                if (rootDir != null) break;
            }

            return rootDir;
        }

        /// <summary>
        /// Reads the Location string from the first subkey of subKeyRootName whose name starts with
        /// subKeyStartsWith, ignoring case under the invariant culture; returns null when the root
        /// key is missing or has no subkeys.
        /// </summary>
        private static string GetAppPathByRootNameAndSubKeyStarts(string subKeyRootName, string subKeyStartsWith)
        {
            string retVal = null;

            RegistryKey HKEY_LOCAL_MACHINE = Registry.LocalMachine;
            // OpenSubKey opens read-only in the process's default registry view and returns null
            // when the key does not exist.
            RegistryKey root = HKEY_LOCAL_MACHINE.OpenSubKey(subKeyRootName);
            // if Autocad is not installed this key will be null and we can fail safe to the partner's path
            if (root == null)
            {
                return null;
            }
            string[] root_subkeys = root.GetSubKeyNames();
            if ((root_subkeys == null) || (root_subkeys.Length == 0))
            {
                return null;
            }
            foreach (string root_subkey in root_subkeys)
            {
                if (root_subkey.StartsWith(subKeyStartsWith, true, CultureInfo.InvariantCulture))
                {
                    try
                    {
                        // An exception here, such as a null key or a Location that is not a string
                        // failing the cast, discards this match and moves on to the next matching
                        // subkey.
                        RegistryKey key = root.OpenSubKey(root_subkey);// Here we find the next key containing the actual value
                        retVal = (string)key.GetValue("Location");
                    }
                    catch // if for some reason the key fails than we want to fail quietly and continue
                    {
                        retVal = null;
                        continue;
                    }
                    // The first match that reads without an exception stops the search, even if
                    // Location was absent and retVal is null.
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Walks the release subkeys of the fixed root key from last to first in the order
        /// GetSubKeyNames returns them, and under each tries every releaseMap entry it qualifies
        /// for; the first Location found gets \acad.exe appended and is returned, otherwise null.
        /// </summary>
        private static string GetAutoCADPathBySubKeyStarts(List<ReleaseInformation> releaseMap)
        {
            string retVal = null;

            RegistryKey HKEY_LOCAL_MACHINE = Registry.LocalMachine;
            RegistryKey root = HKEY_LOCAL_MACHINE.OpenSubKey("Software\\Autodesk\\AutoCAD");
            // if Autocad is not installed this key will be null and we can fail safe to the partner's path
            if (root == null)
            {
                return null;
            }
            string[] root_subkeys = root.GetSubKeyNames();
            if ((root_subkeys == null) || (root_subkeys.Length == 0))
            {
                return null;
            }

            // Counting i down from Length to 1 and indexing i - 1 visits the array from its last
            // element to its first.
            for (int i = root_subkeys.Length; i > 0; i--)
            {
                string root_subkey = root_subkeys[i - 1];

                // An entry is tried under this subkey when the subkey name sorts at or after its
                // ReleaseVersion by culture-sensitive comparison, or when the version is exactly
                // R15.0. E.g. for subkey "R17.1" and the list R17.2, R17.1, R17.0: R17.2 is
                // skipped, then R17.1 and R17.0 are tried with their codes, all under the R17.1
                // key.
                string fullRootName = "Software\\Autodesk\\AutoCAD\\" + root_subkey;

                //Check if the Release is supported ...
                foreach (ReleaseInformation rm in releaseMap)
                {
                    //Special treatment for Map3D 2010 (MapGuide Evaluation ) which version is R15.0
                    if (root_subkey.CompareTo(rm.ReleaseVersion) >= 0 || rm.ReleaseVersion.CompareTo("R15.0") == 0)
                    {
                        foreach (string code in rm.Codes)
                        {
                            // Each code is looked up under the current release subkey's full path,
                            // not under a key named by the entry's own version.
                            retVal = GetAppPathByRootNameAndSubKeyStarts(fullRootName, code);
                            if (retVal != null) break;
                        }
                        if (retVal != null) break;
                    }
                }
                if (retVal != null) break;
            }

            //Add acad.exe
            if (retVal != null)
            {
                retVal = retVal + "\\acad.exe";
            }

            return retVal;
        }

        // if the partner does not specify a DWG application, try and find AutoCAD Civil3d in the registry;
        // if AutoCAD is not installed, than use that partner's path
        public static string GetAutoCADCivil3dPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // One prefix per release, with release keys tried in the fixed order R17.2, R17.1,
                // R17.0; an empty result from all three gives null.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7000:", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6000:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5000:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                // Entries are compared against whichever release subkeys exist, so these codes are
                // also searched under any release key that sorts after R17.2.
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(
                    new List<ReleaseInformation>(3){
                            new ReleaseInformation("R17.2",new string[]{"ACAD-7000:"}), // AutoCAD
                            new ReleaseInformation("R17.1",new string[]{"ACAD-6000:"}),
                            new ReleaseInformation("R17.0",new string[]{"ACAD-5000:"})});
                return autocadRootPath;
            }
        }

        // if the partner does not specify a DWG application, try and find AutoCAD Electrical in the registry;
        // if AutoCAD is not installed, than use that partner's path
        public static string GetAutoCADElectricalPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // Same cascade with one code per release, starting at R18.0.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0", "ACAD-8007:", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7007:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6007:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5007:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(
                    new List<ReleaseInformation>(4){
                            new ReleaseInformation("R18.0",new string[]{"ACAD-8007:"}), // AutoCAD Electrical
                            new ReleaseInformation("R17.2",new string[]{"ACAD-7007:"}),
                            new ReleaseInformation("R17.1",new string[]{"ACAD-6007:"}),
                            new ReleaseInformation("R17.0",new string[]{"ACAD-5007:"})
                     });
                return autocadRootPath;
            }
        }

        // if the partner does not specify a DWG application, try and find AutoCAD Mechanical in the registry;
        // if AutoCAD is not installed, than use that partner's path
        public static string GetAutoCADMechanicalPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // Three codes are tried per release, in the order 8005, 8013, 8003 for R18.0,
                // before moving to the next older release; the managed branch keeps that order
                // through each entry's Codes array.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0", "ACAD-8005:", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0", "ACAD-8013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0", "ACAD-8003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7005:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6005:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5005:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(
                    new List<ReleaseInformation>(4){
                            new ReleaseInformation("R18.0",new string[]{"ACAD-8005:","ACAD-8013:","ACAD-8003:"}),  // Acad Mechanical 2012
                            new ReleaseInformation("R17.2",new string[]{"ACAD-7005:","ACAD-7013:","ACAD-7003:"}),  // AutoCAD Mechanical 2011
                            new ReleaseInformation("R17.1",new string[]{"ACAD-6005:","ACAD-6013:","ACAD-6003:"}),  // AutoCAD Mechanical 2010
                            new ReleaseInformation("R17.0",new string[]{"ACAD-5005:","ACAD-5013:","ACAD-5003:"})}); // AutoCAD Mechanical 2009
                return autocadRootPath;
            }
        }

        // if the partner does not specify a DWG application, try and find AutoCAD Mechanical Desktop in the registry;
        // if AutoCAD is not installed, than use that partner's path
        public static string GetMechanicalDesktopPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // Two codes per release, R17.2 down to R17.0; the same codes appear in
                // GetAutoCADMechanicalPath's lists after its first code for each release.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7013:", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5013:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5003:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(new List<ReleaseInformation>(3){
                                new ReleaseInformation("R17.2",new string[]{"ACAD-7013:","ACAD-7003:"}),  // AutoCAD Mechanical 2012
                                new ReleaseInformation("R17.1",new string[]{"ACAD-6013:","ACAD-6003:"}),  // AutoCAD Mechanical 2011
                                new ReleaseInformation("R17.0",new string[]{"ACAD-5013:","ACAD-5003:"})}); // AutoCAD Mechanical 2010 Desktop
                return autocadRootPath;
            }
        }

        public static string GetAutoCADPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // One code per release from R18.0 down to R17.0, each ending in 001.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R18.0", "ACAD-8001:", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-7001:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-6001:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-5001:", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(
                    new List<ReleaseInformation>(4){
                            new ReleaseInformation("R18.0", new string[]{"ACAD-8001:"}), //2012
                            new ReleaseInformation("R17.2",new string[]{"ACAD-7001:"}), //2011
                            new ReleaseInformation("R17.1",new string[]{"ACAD-6001:"}), //2010
                            new ReleaseInformation("R17.0",new string[]{"ACAD-5001:"})
                        });//2009
                return autocadRootPath;
            }
        }

        //Hardened to find any AutoCAD installation
        public static string GetAnyAvailableAutoCADPath()
        {
            if (ApplicationLocations.Is64bitOS())
            {
                string autocadRootPath = string.Empty;
                // The bare prefix ACAD- matches the first product subkey of any kind under each
                // release, and only releases R17.2 to R17.0 are checked.
                GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.2", "ACAD-", "Location", ref autocadRootPath);
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.1", "ACAD-", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    GetPathFrom64BitRegView(@"Software\Autodesk\AutoCAD\R17.0", "ACAD-", "Location", ref autocadRootPath);
                }
                if (autocadRootPath == string.Empty)
                {
                    return null;
                }
                else
                {
                    return autocadRootPath = autocadRootPath + @"\acad.exe";
                }
            }
            else
            {
                // In this branch the prefix is tried under every release subkey that sorts at or
                // after R17.0, not only under these three.
                string autocadRootPath = GetAutoCADPathBySubKeyStarts(
                    new List<ReleaseInformation>(3){
                            new ReleaseInformation("R17.2",new string[]{"ACAD-"}),
                            new ReleaseInformation("R17.1",new string[]{"ACAD-"}),
                            new ReleaseInformation("R17.0",new string[]{"ACAD-"})
                        });
                return autocadRootPath;
            }
        }
    }
}
