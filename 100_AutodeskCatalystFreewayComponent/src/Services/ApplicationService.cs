/*
 * Adapts the framework's application service with fixed feature switches and with settings that
 * are read each time they are asked for. A public static Instance is created when the class is
 * first used. Several overrides reach the running application's view settings through
 * ApplicationInstance and the freeway interface, and fall back to base or default values when
 * either is missing. CompanionProductLicenseValid probes HKLM registry keys in a fixed order and
 * stops at the first value it finds. Most hits also set a static flag that EnableCatiaWrite
 * exposes, so that property reflects only checks that have already run.
 */
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Interaction;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Components.Interfaces.Messaging;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Geometry;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Settings;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Application.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Interfaces;
using Autodesk.Catalyst.Freeway.Properties;
using Microsoft.Win32;

namespace Autodesk.Catalyst.Freeway.Components.Application.Services
{
    /// <summary>
    /// Freeway's implementation of the ApplicationService class. 
    /// </summary>
    public class ApplicationService : Autodesk.Catalyst.Components.Framework.Services.ApplicationService
    {
        /// <summary>
        /// The static initializer builds this instance. The class declares no constructor, so the
        /// implicit public one can still create further instances.
        /// </summary>
        public static ApplicationService Instance = new ApplicationService();

		public static bool SupportImplicitSketch
		{
			get { return true; }
		}

        //This must be defined when implementing license time-out functionality
        public static string TimeoutRegistryKeyGuid = "{EADF44FA-FB4E-465C-9146-B27FC1A3DFB3}";

		/// <summary>
		/// Reads false until CompanionProductLicenseValid finds one of the registry values that set
		/// the flag, and nothing in this class ever sets it back to false.
		/// </summary>
		public static bool EnableCatiaWrite
		{
			get { return sIsCatiaWriteEnabled; }
		}

		// ApplicationService overrides

		public override bool UsesTimeoutLicensing
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a unique identifier representing the product which
        /// is currently running. Used for command history tracking.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            get
            {
                // A new Guid is parsed on every read, but always from the same string, so callers
                // always receive equal values.
                return new Guid("{B5E25697-F79F-4c70-994D-E979485FB182}");
            }
        }

        public override SelectionMode DefaultSelectionMode
        {
            get { return FreewayDefaultSelectionMode.Instance; }
        }

        public override bool EnableDocumentNavigation()
        {
            return false;
        }

        public override bool EnableHelpOnlyInfoCenter()
        {
            return false;
        }

        /// <summary>
        /// Implementation of the timeout feature.
        /// </summary>
        public override string TimeoutRegistryKey
        {
            get { return TimeoutRegistryKeyGuid; }
        }

        public override int[] TimeoutDate
        {
            get { return new int[] { 2013, 4, 1 }; }
        }

        public override bool EnableDefaultDocumentOnInvoke()
        {
            return false;
        }
        
		public override bool EnableCIPFirstRun()
		{
            return true;
		}

        public override bool EnablePerformanceCounters()
        {
            return false;
        }

		public override bool SameCommandInvokeCausesCancel()
		{
			return false;
		}

        public override void ProvideGlobalFrontUp(
            out Vector3d up, 
            out Vector3d front,
            CommandLineManager oCommandLineMgr)
        {
            // The override changes the orientation only when a command line is being processed
            // through the freeway command line manager by an external caller. Every other case
            // falls through to the base implementation.
            bool isExternallyInvoked = false;

            // The as cast yields null for any other manager type, and the condition below checks
            // for null before it reads ExternalInvoke.
            FreewayCommandLineManager FreewayCLM = oCommandLineMgr as FreewayCommandLineManager;

            string sExternalAppName = "";

            if (oCommandLineMgr.ProcessingCommandLine && FreewayCLM != null && FreewayCLM.ExternalInvoke) // 32834: work with native interface
            {
                isExternallyInvoked = true;
            }

            if (isExternallyInvoked)
            {
                // An empty external name defaults to the first of the two names accepted below.
                if (FreewayCLM.ExternalApplicationName.Length == 0)
                    sExternalAppName = "Inventor";
                else
                    sExternalAppName = FreewayCLM.ExternalApplicationName;
            }
            
            // Lower-casing makes the comparison case-insensitive, so any capitalisation of the two
            // accepted names takes the fixed orientation. Any other external name goes to the base
            // method.
            if (isExternallyInvoked && ((sExternalAppName.ToLower() == "inventor") || (sExternalAppName.ToLower() == "inventorlt")))
            {
                // Up is the Y axis and front is kAxisZ scaled by -1, which is the reverse Z
                // direction.
                up = Vector3d.kAxisY;
                front = Vector3d.kAxisZ;
                front = front * -1d;
                // Both out parameters are already assigned, so returning here skips the base
                // method entirely.
                return;
            }
            
            base.ProvideGlobalFrontUp(out up, out front, oCommandLineMgr);
        }
        public override bool AlternateZoomDirection
        {
            get
            {
                // The property returns false when there is no application instance or when its
                // view settings are not a ViewSettings. The explicit cast to IFreewayApplication
                // throws if the instance does not implement that interface.
                Autodesk.Catalyst.Components.Framework.Objects.Application app = Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance;
                if (app != null)
                {
                    ViewSettings viewsettings = ((IFreewayApplication)app).FreewayViewSettings as ViewSettings;
                    if (viewsettings != null)
                        return viewsettings.AlternateZoomDirection;
                }
                return false;
            }
        }


        public override PathedObject EnsureScenePath(PathedObject pathedObject)
        {
            // A path that already starts with a scene Group and has at least two entries is
            // treated as a scene path and returned unchanged. Otherwise it is wrapped as an
            // occurrence path and converted.
            if( (pathedObject.First is Autodesk.Catalyst.Components.Display.Scene.Group) && (pathedObject.Length >= 2) )
            {
                return pathedObject;
            }

            FreewayOccurrencePath fop = new FreewayOccurrencePath( pathedObject );
            return FreewayOccurrencePath.ConvertFreewayOccurrenceToComponentScenePath( fop );
        }

		public override bool DisableTransparency()
		{
			// The result stays false when there is no application instance, which leaves
			// transparency enabled.
			bool disableTransparency = false;

			Autodesk.Catalyst.Components.Framework.Objects.Application app = Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance;
			if( app != null )
			{
				ViewSettings viewsettings = ((IFreewayApplication)app).FreewayViewSettings as ViewSettings;
				// When view settings are present, the inverse of the user's ShowTransparent choice
				// decides the result.
				if( null != viewsettings)
					disableTransparency = !viewsettings.ShowTransparent;
				else 
				{
					// Without view settings, transparency is disabled only on NT version 5.1
					// (Major 5, Minor 1). Version 5.2 or 6.0, for example, keeps it enabled.
					System.OperatingSystem os = System.Environment.OSVersion;
					if (os != null && os.Version != null)
					{
						System.Version ver = os.Version;
						if (os.Platform == System.PlatformID.Win32NT && ver.Major == 5 && ver.Minor == 1)
						{
							disableTransparency = true;
						}
					}
				}
			}

			return disableTransparency;
		}

		public override bool EnableTransparentTruncatedRibbon()
		{
			// This is the exact inverse of DisableTransparency, so the ribbon follows the same
			// view setting or operating-system check.
			return !DisableTransparency();
		}

        public override bool EnableChangeHomeViewSetting
		{
			get { return false; }
		}

        public override ApplicationService.IdleRenderEffects DesiredIdleRenderEffects
        {
            get
            {
                // The base value is kept only when the application or its view settings are
                // unavailable. Otherwise ShowAntialiased chooses between Antialiased and None.
                IdleRenderEffects idleRenderEffects = base.DesiredIdleRenderEffects;

                ViewSettings viewSettings;

                Autodesk.Catalyst.Components.Framework.Objects.Application app = Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance;
                if (app != null)
                {
                    viewSettings = ((IFreewayApplication)app).FreewayViewSettings as ViewSettings;
                    if (viewSettings != null)
                    {
                        if (viewSettings.ShowAntialiased)
                        {
                            idleRenderEffects = IdleRenderEffects.Antialiased;
                        }
                        else
                        {
                            idleRenderEffects = IdleRenderEffects.None;
                        }
                    }
                }
                return idleRenderEffects;
            }
        }
		/// <summary>
		/// Function used to determine if any companion product is installed to 
		/// Freeway.  This is determined by checking the installation entries
		/// of the companion products in the registry.
		/// </summary>
		/// <returns>True if any companion product is installed, else false.</returns>
		public override bool CompanionProductLicenseValid()
		{
			#region CheckCatiaWriteEnabled
			// Each probe opens a key under LocalMachine, reads one value and closes the key in
			// finally, then returns true if the value exists. A key that is absent (OpenSubKey
			// returns null), a missing value or an exception from GetValue moves the search on to
			// the next probe.
			RegistryKey localMachineKey = Registry.LocalMachine;
			// OpenSubKey opens the key read-only, and its result replaces the root reference. That
			// is why every later probe starts again from Registry.LocalMachine.
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Alias\2013");
			
            if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("AutomotiveInstallPath");
					if (value != null)
					{
						// The flag is set before returning, so EnableCatiaWrite reads true from
						// then on. Every named-key probe before the identifier loops does the
						// same.
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}

			// This probe reopens the same key as the first one but reads a different value name,
			// so either value on its own is enough.
			localMachineKey = Registry.LocalMachine;
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Alias\2013");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("DesignInstallPath");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}
			
            localMachineKey = Registry.LocalMachine;
			// Here the key name carries the version in its last segment, and the probe reads the
			// InstallLocation value.
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Inventor\RegistryVersion17.0");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("InstallLocation");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}

            localMachineKey = Registry.LocalMachine;
            localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Inventor LT\RegistryVersion17.0");
            if (localMachineKey != null)
            {
                try
                {
                    object value = localMachineKey.GetValue("InstallLocation");
                    if (value != null)
                    {
                        sIsCatiaWriteEnabled = true;
						return true;
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    localMachineKey.Close();
                }
            }
                
			localMachineKey = Registry.LocalMachine;
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Moldflow Synergy\2013");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("InstallLocation");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}

			localMachineKey = Registry.LocalMachine;
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Moldflow Adviser\2013");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("InstallLocation");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}
            
			localMachineKey = Registry.LocalMachine;
			// The value name in these two probes contains a space, unlike the InstallLocation
			// names used by the other probes.
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Autodesk Simulation\Algor\2013.00");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("Installation Location");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}
            
            localMachineKey = Registry.LocalMachine;
			// This is the same value name as the previous probe, under a sibling key whose name
			// carries a suffix.
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Autodesk Simulation\Algor\2013.00.WS");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("Installation Location");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}
            
			localMachineKey = Registry.LocalMachine;
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Moldflow Insight WS\2013");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("InstallLocation");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}

            localMachineKey = Registry.LocalMachine;
            // This probe and the next read InstallationDirectory instead of InstallLocation.
            localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Simulation CFD\13.0");
            if (localMachineKey != null)
            {
                try
                {
                    object value = localMachineKey.GetValue("InstallationDirectory");
                    if (value != null)
                    {
                        sIsCatiaWriteEnabled = true;
                        return true;
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    localMachineKey.Close();
                }
            }
			localMachineKey = Registry.LocalMachine;
			localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\Simulation CFD 360\13.0");
			if (localMachineKey != null)
			{
				try
				{
					object value = localMachineKey.GetValue("InstallationDirectory");
					if (value != null)
					{
						sIsCatiaWriteEnabled = true;
						return true;
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					localMachineKey.Close();
				}
			}

			// The nested loops try every pairing of these arrays, 15 identifiers times 8
			// sub-identifiers for 120 keys. Each key name is built as prefix, sub-identifier,
			// colon, identifier, so the first key tried ends in ACAD-B001:804. The first key that
			// has an AcadLocation value ends the search.
			string[] ProductIdentifier = { "804", "809", "404", "405", "407", "409", "40A", "40C", "40E", "410", "411", "412", "415", "416", "419" };
			string[] subProductIdentifier = { "B001", "B004", "B005", "B006", "B007", "B016", "B017", "B029" };
			for (int i = 0; i < ProductIdentifier.Length; i++)
			{
				for (int j = 0; j < subProductIdentifier.Length; j++)
				{
					localMachineKey = Registry.LocalMachine;
					localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD\R19.0\ACAD-" + subProductIdentifier[j] + ":" + ProductIdentifier[i]);
					if (localMachineKey != null)
					{
						try
						{
							object value = localMachineKey.GetValue(@"AcadLocation");
							if (value != null)
							{
								// Unlike the named-key probes, a hit here returns true without
								// setting sIsCatiaWriteEnabled, so EnableCatiaWrite keeps whatever
								// value it had before.
								return true;
							}
						}
						catch (System.Exception)
						{
						}
						finally
						{
							localMachineKey.Close();
						}
					}
				}
			}

			// This reuses the same fifteen identifiers with a single sub-identifier, giving 15
			// keys such as one ending in ACADLT-B001:804, each read through its Location value.
			ProductIdentifier = new string[]{ "804", "809", "404", "405", "407", "409", "40A", "40C", "40E", "410", "411", "412", "415", "416", "419" };
			subProductIdentifier = new string[] { "B001" };
			for (int i = 0; i < ProductIdentifier.Length; i++)
			{
				for (int j = 0; j < subProductIdentifier.Length; j++)
				{
					localMachineKey = Registry.LocalMachine;
					localMachineKey = localMachineKey.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD LT\R18\ACADLT-" + subProductIdentifier[j] + ":" + ProductIdentifier[i]);
					if (localMachineKey != null)
					{
						try
						{
							object value = localMachineKey.GetValue(@"Location");
							if (value != null)
							{
								// A hit here also returns without touching the static flag.
								return true;
							}
						}
						catch (System.Exception)
						{
						}
						finally
						{
							localMachineKey.Close();
						}
					}
				}
			}
			#endregion //CheckCatiaWriteEnabled

			// This is reached only when no probe found its value. The static flag is left
			// unchanged, so a true result from an earlier call persists.
			return false;
		}

		#region Private Members

        /// <summary>
        /// The flag is static and shared by every instance. Only CompanionProductLicenseValid
        /// writes it, and only ever to true.
        /// </summary>
        private static bool sIsCatiaWriteEnabled = false;

		#endregion //Private Members

	}
}
