using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Connectivity.Services.Document;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using AceCopyDesign;
using Autodesk.AutoCAD.Geometry;

using Connectivity.Explorer.Document;

using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Connectivity.Common.Utils;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.BatchPlot;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
	public class AutocadPrintHandler : IPrintHandler, IDisposable
	{
		public AutocadPrintHandler()
		{
			
		}

		/// <summary>
		/// Performs the cleanup to close the AutoCAD session
		/// </summary>
		public void Dispose()
		{
            // Cleanup only happens if App was ever read, since nothing else starts a CAD session.
            if (m_acadPrintApp != null)
            {
                m_acadPrintApp.CleanUp();
            }
        }

		#region IPrintHandler Members

        IAutocadPrintApplication m_acadPrintApp = null;
        IAutocadPrintApplication App
        {
            get
            { 
				// The application is created on first use and cached. If neither application is
				// installed, this throws and the field stays null, so the next access tries both
				// again.
				if (m_acadPrintApp == null)
                {
                	// We try using the default printer application (AutoCAD's ActiveX component)..
                    IAutocadPrintApplication printApp = new AutocadPrintApplication();

                    if (printApp.IsInstalled())
                    {
                    	// The default printer application - AutoCAD's ActiveX component -
                    	// was successfully retrieved..
                        m_acadPrintApp = printApp;
                    }
                    else
                    {
                    	// We failed to retrieve the default printer application..
                    	// Try using an ActiveX component for the application indicated in
                    	// the registry entry for AutoCAD minus one..
						IAutocadPrintApplication alternatePrintApp = new AutocadVersionMinusOnePrintApplication();
						
						if (alternatePrintApp.IsInstalled())
                        {
                        	// An alternate printer application - AutoCAD's ActiveX component for AutoCAD minus one -
                    		// was successfully retrieved..
                        	m_acadPrintApp = alternatePrintApp;
                        }
                        else
                        {
                        	// We failed to retrieve any printer application..
                        	// Attempts to print would not be successful.
                        	throw new Exception(Utilities.ResourceUtil.GetString("ApplicationError"));
                        }
                    }
                }
                return m_acadPrintApp; 
            }
        }

        public void Print(Page setup)
        {
            this.App.Print(setup);
        }

		public bool Supports(PrintHandlerCapabilities cap)
        {
            switch (cap)
            {
                // Every capability listed here is passed through to the CAD print application.
                case (PrintHandlerCapabilities.LayoutsAndFloating):
                case (PrintHandlerCapabilities.LayoutsOnly):
                case (PrintHandlerCapabilities.FloatingOnly):
                case (PrintHandlerCapabilities.PlotStyles):
                case (PrintHandlerCapabilities.Color):
                case (PrintHandlerCapabilities.Monochrome):
                case (PrintHandlerCapabilities.Grayscale):
                case (PrintHandlerCapabilities.HideLinetypes):
                case (PrintHandlerCapabilities.PlotStampOn):
                    return true;
                // Paper sources, whole-drawing printing, and any capability not listed are
                // reported as unsupported.
                case (PrintHandlerCapabilities.PaperSources):
                case (PrintHandlerCapabilities.Drawing):
                default:
                    return false;
            }
        }

		public List<Page> Pages( FileInfo fi )
        {
            // RepairPages calls Contains on ExtraDevices and PlotStyles, so both caches must be
            // filled first. If they are still null, the repair throws.
            InitPlotSettings();
            List<Page> layouts = DwgPrintUtil.GetLayouts(fi);

            return RepairPages(layouts);
        }

        /// <summary>
        /// Returns the list of all known printer devices that are not installed printers, 
        /// but *can* be plotted to from CAD.
        /// </summary>
        public List<string> GetExtraDevices()
        {
            // The cache lives statically in DwgPrintUtil, so it is shared by all handlers. Only
            // the first call pays for asking CAD.
            if (DwgPrintUtil.ExtraDevices == null)
            {
                DwgPrintUtil.ExtraDevices = App.GetExtraDevices();
            }
            return DwgPrintUtil.ExtraDevices;
        }

        /// <summary>
        /// Returns the plot styles known to CAD.
        /// </summary>
        public List<string> GetPlotStyles()
        {
            if (DwgPrintUtil.PlotStyles == null)
            {
                DwgPrintUtil.PlotStyles = App.GetPlotStyles();
            }
            return DwgPrintUtil.PlotStyles;
        }

		public Dictionary<FileVersion, List<FileVersion>> GetRelatedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
        	// Initialize the return value..
            Dictionary<FileVersion, List<FileVersion>> returnValue = new Dictionary<FileVersion, List<FileVersion>>();
            
            // Get the referenced files as usual..
            Dictionary<FileVersion,List<FileVersion>> referencedFileMappings =
				FileVersionUtil.GetReferencedRevisionsFromServer(files, settings);
			
			List<FileVersion> referencedFiles = new List<FileVersion>();
			foreach (FileVersion fileVersion in referencedFileMappings.Keys)
            {
            	referencedFiles = referencedFileMappings[fileVersion];
            	
				List<FileVersion> finalFiles = new List<FileVersion>();
				List<FileVersion> filteredFiles = new List<FileVersion>();
				foreach (FileVersion tempFileVersion in referencedFiles)
				{
					// Only visualization files and .dwg files are kept from the references. Any
					// other referenced type is dropped from the result.
					if ((Connectivity.Common.Utilities.CheckForVisualizationFileExtension(tempFileVersion.Name))
						|| (Connectivity.Common.Utils.Path.HasExtension(tempFileVersion.Name, ".dwg")))
					{
						filteredFiles.Add(tempFileVersion);
					}
				}
            	if (useRelatedDwf)
				{
					// User is also interested in getting all Related Files, and is indicating the referenced
					// files should be used for query purposes..
					List<FileVersion> mappedSourceFiles = new List<FileVersion>();
				    
				    // mappedSourceFiles is filled through the ref argument. Those source files go
				    // first in the list, and the associated files follow.
				    Dictionary<FileVersion,FileVersion> associatedDwfToSource = FileVersionUtil.GetAssociatedDwfFiles(filteredFiles, ref mappedSourceFiles);
				    
				    // Initialize the return for this file with the mapped source files..
				    finalFiles.AddRange(mappedSourceFiles);
				    
				    // Add the associated files next..
				    foreach (FileVersion mappedFile in associatedDwfToSource.Keys)
				    {
				    	finalFiles.Add(associatedDwfToSource[mappedFile]);
				    }
				}
				else
				{
					// No other files to process... referenced files are all that we're interested in for
					// building our final list..  Add filtered files to init. the return..
					finalFiles.AddRange(filteredFiles);
				}
            	// There is exactly one entry per file returned by the server, even when its
            	// filtered list is empty.
            	returnValue[fileVersion] = finalFiles;
            }
            
			return returnValue;
        }
		
		public Dictionary<FileVersion, List<FileVersion>> GetReferencedFiles(List<FileVersion> files, bool useRelatedDwf, PlotableObjectSettings settings)
        {
        	// Filter out the Cloaked files..
        	List<FileVersion> visibleFiles = new List<FileVersion>();
        	// Cloaked files are not queried at all. They appear in the result with a null list, so
        	// callers must check for null before enumerating.
        	List<FileVersion> invisibleFiles = new List<FileVersion>();

        	foreach (FileVersion fileVersion in files)
        	{
        		if (!fileVersion.File.Cloaked)
        		{
        			visibleFiles.Add(fileVersion);
        		}
        		else
        		{
        			invisibleFiles.Add(fileVersion);
        		}
        	}

        	// Initialize the return dictionary..
			Dictionary<FileVersion, List<FileVersion>> returnValue = new Dictionary<FileVersion, List<FileVersion>>();

			if (useRelatedDwf)
			{
				// User is also interested in getting all Related Files, and is indicating the referenced
				// files should be used for query purposes..
				List<FileVersion> mappedSourceFiles = new List<FileVersion>();
				// mappedSourceFiles is filled here through the ref argument. The reference query
				// below only covers those source files, not the visible files passed in.
				Dictionary<FileVersion,FileVersion> associatedDwfToSource = FileVersionUtil.GetAssociatedDwfFiles(visibleFiles, ref mappedSourceFiles);

				Dictionary<FileVersion, List<FileVersion>> associatedReferencedRevisions =
					FileVersionUtil.GetReferencedRevisionsFromServer(mappedSourceFiles, settings, null, new FileVersionUtil.FilterFilesHandler(FileVersionUtil.RemoveManualAddedFiles));
				
				// Merge this associateDwf->referencesMap into our returnValue..
				foreach(FileVersion key in associatedReferencedRevisions.Keys)
				{
					returnValue[key] = associatedReferencedRevisions[key];
				}
				
				foreach (FileVersion mappedFile in associatedDwfToSource.Keys)
				{
					List<FileVersion> temp = new List<FileVersion>();
					temp.Add(associatedDwfToSource[mappedFile]);
					
					// Each associated file maps to a list holding just itself. If it is also a key
					// from the reference query above, this entry overwrites that one.
					returnValue[associatedDwfToSource[mappedFile]] = temp;
				}
			}
			else
			{
				// No other files to process... referenced files are all that we're interested in for
				// building our final list..
				returnValue = FileVersionUtil.GetReferencedRevisionsFromServer(visibleFiles, settings, null, new FileVersionUtil.FilterFilesHandler(FileVersionUtil.RemoveManualAddedFiles));
			}
			
			foreach (FileVersion fileVersion in invisibleFiles)
			{
				// This runs last, so a cloaked file always ends with a null entry, even if an
				// earlier step added it as a key.
				returnValue[fileVersion] = null;
			}
            
			return returnValue;
        }
		
		/// <summary>
		/// Returns an appropiate PlotPreviewProvider for the given page.
		/// </summary>
		public Type GetPlotPreviewProvider(Page page)
		{
			// The same preview provider is used for every page, whatever its layout.
			return typeof(DefaultPlotPreviewProvider);
		}
		
		
		#endregion

		#region Private Helper Functions

        /// <summary>
        /// This function configures vital plot settings needed for printing / plotting.  These settings
        /// are expensive to intialize, so we cache them statically and assign them to DwgPrintUtil for use
        /// in all handlers.
        /// </summary>
        private void InitPlotSettings()
        {            
            // only have to get this one time...will persist for all future prints.
            if (DwgPrintUtil.ExtraDevices == null)
                DwgPrintUtil.ExtraDevices = App.GetExtraDevices();

            if (DwgPrintUtil.PlotStyles == null)
                DwgPrintUtil.PlotStyles = App.GetPlotStyles();
        }

        /// <summary>
        /// repair the devices/plot-styles and paper sizes.  We do our best to
        /// substitute for devices that are unavailable.
        /// </summary>
        private List<Page> RepairPages( List<Page> pages )
        {
            if(pages==null)
                throw new ArgumentNullException("pages");

            // The point of this method is to try and see if we have any "dead wood" in the attribute name.
            // For example, was the file plotted with a printer which is no longer available?  Is the
            // plot-style missing?  If so we will attempt to replace with a default "compatible" value..
            foreach( Page page in pages )
            {
                // A device is kept only if it is an installed printer, or a .pc3 name that CAD
                // lists among its extra devices. An empty name, or any other missing device, is
                // replaced. A .pc3 name that is missing from the extra-device list is replaced
                // even if it is also the name of an installed printer.
                if (StringUtils.IsNullOrEmpty(page.Device) ||
                    (!PrinterUtil.IsPrinterInstalled(page.Device) &&
                    (!page.Device.ToLower().EndsWith(".pc3") ||
                    !DwgPrintUtil.ExtraDevices.Contains(page.Device))))
                {
                    // if he device does not exist
                    // set it to something which will work.
                    page.Device = PrinterUtil.DefaultPrinter;
                    // This must run after the device swap, because the compatible size is chosen
                    // for the page as it now stands with the default printer.
                    page.Size = DwgPrintUtil.GetCompatiblePaperSize(page);
                }

                // if the plot-style file is no found or not defined
                // clear the color and plot-style settings so they are not used.
                if (StringUtils.IsNullOrEmpty(page.Setup.PlotStyle) ||
                    !page.Setup.PlotStyle.ToLower().EndsWith(".ctb") ||
                    !DwgPrintUtil.PlotStyles.Contains(page.Setup.PlotStyle))
                {
                    page.Setup.Color = PageSetup.SetupColor.Automatic;
                    page.Setup.PlotStyle = string.Empty;
                }
            }

            return pages;
        }

        #endregion
	}
}
