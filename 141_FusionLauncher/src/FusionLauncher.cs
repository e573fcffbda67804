using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Autodesk.Catalyst.Freeway.Components.FusionRemoteControl;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Globalization;
using System.Resources;
using System.Threading;
using Autodesk.Catalyst.Components.RemotingSupport;
using Autodesk.Catalyst.Components.Core.Localization;
using System.IO;
using Microsoft.Win32;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;

namespace FusionLauncher
{
  public class FusionLauncher
  {
    public static bool ConnectAndOpenFile(int openPort, string sFileToOpen, out int processId)
    {
      return ConnectAndOpenFile(openPort, new string[] {sFileToOpen}, out processId);
    }

    public static bool ConnectAndOpenFile(int openPort, string[] args, out int processId)
    {
      bool success = false;
      bool connected = false;
      // The result stays -1 and false when the port is not positive, the server does not answer,
      // or OpenFileWithArgs fails.
      processId = -1;
      if (openPort > 0)
      {
        string connectURL = "ipc://localhost_" + openPort + "/FusionRemoting";

        // Get a proxy to the remote object
        FusionRemoteObject remoteFreeway;
        remoteFreeway = (FusionRemoteObject)RemotingServices.Connect(typeof(FusionRemoteObject), connectURL);

        // Call some method on the proxy

        try
        {										
          // RemotingServices.Connect only builds a proxy. This call is the first real round trip,
          // so a missing or dead server shows up here as an exception and leaves connected false.
          if (remoteFreeway.Equals(null))
          {
            connected = false;           
          }
          else
          {
            connected = true;
          }
        }
        catch (Exception ex)
        {
          connected = false;
          SocketException se = ex as SocketException;
        }

        //opening the file if launcher is in the same process as Freeway
        if (connected)
        {
          // The remote side fills processId through ref, so it keeps -1 unless the call sets it.
          bool openSuccess = remoteFreeway.OpenFileWithArgs(args, ref processId);
          success = openSuccess;
        }        
      }
     
      return success;
    }
        
    public static Guid FusionLauncherGUID = new Guid("2D9267DE-FB80-4213-BCEB-C9E988E9ED02");

    private static string SettingsPath()
    {
      Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation appInfo = new Autodesk.Catalyst.Freeway.Components.Application.Objects.ApplicationInformation();
      // The shared ApplicationInformation instance is set before the settings lookup below uses
      // the application name.
      Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.Instance = appInfo;

      // Freeway used to have a conflicting definition of ApplicationInformation.
      // ApplicationSettings had a dependency on ApplicationInformation in Freeway Core,
      // which was obsolete. We were using a link hack to skip this dependency. 
      string skey = LanguageSetting.GetSettingPathForFusionLauncher(appInfo.InternalName);
      // A non-empty path from LanguageSetting is used as is. Otherwise the path is built from the
      // registry language.
      if ((skey != null) && (skey.Length > 0))
        return skey;

      // This stays en-US when the key or MUILANG value is missing, or when the value is not a
      // valid culture name (the exception is swallowed).
      CultureInfo culture = new CultureInfo("en-US");

      string reg_key = "Software\\Autodesk\\" + appInfo.ProductNameInRegistry + "\\" + appInfo.ProductVersionInRegistry;

      RegistryKey lang_key = null;
      lang_key = Registry.LocalMachine.OpenSubKey(reg_key);
      if(lang_key != null)
      {
        try
        {
          object lang_value = lang_key.GetValue("MUILANG");       
          if (lang_value != null)
            culture = new CultureInfo(lang_value.ToString());
        }
        catch { }
        finally
        {
          // The key is closed even when reading or parsing the value throws.
          lang_key.Close();
        }
      }

      string settingsPath = string.Format("{0}\\{1}", "Autodesk", appInfo.InternalName);
      string appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

      appDataFolderPath = Path.Combine(appDataFolderPath, settingsPath);
      // For example, this gives <AppData>\Autodesk\<InternalName>\en-US.
      appDataFolderPath = Path.Combine(appDataFolderPath, culture.ToString());

      return appDataFolderPath;
    }

    [STAThread]
    public static int Main(string[] args)
    {
      int processId = -1;
      
      string[] fileArgs = Environment.GetCommandLineArgs();
      // With only the executable path there is nothing to open, and -1 is returned.
      if (fileArgs.Length < 2)
      {        
        return processId;
      }
      
      //remove the first parameter - launcher.exe path      
      string[] launcherArgs;
      // For example, ["launcher.exe", "a.f3d", "b.f3d"] gives launcherArgs ["a.f3d", "b.f3d"].
      int argsLength = fileArgs.Length - 1;
      launcherArgs = new string[argsLength];

      //creating smaller args - Freeway will no know a process of working with 
      //the first Launcher parameter - Launcher.exe path.
      for (int i = 0; i < argsLength; i++)      
        launcherArgs[i] = fileArgs[i + 1];

      IpcClientChannel clientChannel = new IpcClientChannel();
      // One client channel is registered for the whole run, before any proxy is created.
      ChannelServices.RegisterChannel(clientChannel, false);
      FusionRemoteConnector connector = new FusionRemoteConnector();

      bool tempSuccess;
      int tempProcessId = -1;
      int openPort = -1;
      
      openPort = connector.GetOpenedPort(SettingsPath(), true);

      bool success = false;      
      if (openPort > 0)      
          success = ConnectAndOpenFile(openPort, launcherArgs, out tempProcessId);      

      //above code will launch the file if launcher process is the same as Freeway
      //if not, the instance of Freeway has to be launched for this file
      if (!success)
      {
        //Prohibiting multiple instances of the FusionLauncher         
        using (Mutex sLauncher = new Mutex(false, @"Global\" + FusionLauncherGUID, out tempSuccess))
        {
          //The global mutex has already been acquired by another thread/process.
          if (!tempSuccess)
          {
            //wait for 30 seconds and try to connect again
            Thread.Sleep(30000);
            // getting port again to check whether instance of Freeway has already been launched.                                 
            openPort = connector.GetOpenedPort(SettingsPath(), true);                        
            if (openPort > 0)
                success = ConnectAndOpenFile(openPort, launcherArgs, out tempProcessId);            
          }

          // This will force a collection being performed and block until that collection has been completed.
          GC.Collect();

          //didn't connect - will launch the new instance of freeway
          if (!success)
          {                        
            tempProcessId = connector.LaunchNewInstance(launcherArgs);
            // Only the launcher that created the mutex sleeps here. It keeps holding the mutex for
            // 25 seconds while the new instance starts, so that a launcher waiting 30 seconds
            // finds the new port instead of starting yet another instance.
            if (tempSuccess)
              Thread.Sleep(25000);
          }
        }            
      }
      
      // This is -1 unless an open call or LaunchNewInstance supplied an id.
      processId = tempProcessId;
      return processId;
    }
  }
}
