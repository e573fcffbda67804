using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices; // DllImport
using System.Globalization;

namespace AceCopyDesign
{
	/// <summary>
	/// This class loads a project file and replaces/removes existing filename/path with new filename/path.
	/// </summary>
	public class AceCDProject
	{
		[DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
		static extern bool PathRelativePathTo([Out] StringBuilder pszPath,
			[In] string pszFrom, [In] uint dwAttrFrom,
			[In] string pszTo, [In] uint dwAttrTo);

		[DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
		static extern IntPtr PathCombine([Out] StringBuilder lpszDest,
			[In] string lpszDir, [In] string lpszFile);


		[DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
		static extern bool PathIsRelative([In] string lpszPath);
				
		/// <summary>
		/// Constructor
		/// </summary>
		public AceCDProject()
		{
		}

		/// <summary>
		/// A line starting with any of these characters is never treated as a drawing.
		/// </summary>
		private static Regex regExp = new Regex(@"[*?+=><]",RegexOptions.IgnoreCase);
		
		/// <summary>
		/// Callers pass only non-empty lines; an empty string would throw on fileName[0].
		/// </summary>
		private bool IsDwgFile(string fileName)
		{ 
			string	first		= new string(fileName[0],1);  
			bool	bIsDWGFile	= (String.Compare(Path.GetExtension(fileName), ".dwg", true) == 0) ? true : false;

			if (!regExp.IsMatch(first))
			{
				if (bIsDWGFile)
					return true;				
			}

			return false;
		}

		
		const string SECTION		= @"=";
		const string SUBSECTION     = @"==";
		const string DESC			= @"===";
		const string REFERENCE      = @"====";

		/// <summary>
		/// Any line beginning with '=' counts, which covers all four marker levels.
		/// </summary>
		private bool IsComment(string line)
		{ 
			if ((line.Length >= 4) && (String.Compare(line.Substring(0,4),REFERENCE)==0))	return true;			
			if ((line.Length >= 3) && (String.Compare(line.Substring(0,3),DESC)==0)) return true;
			if ((line.Length >= 2) && (String.Compare(line.Substring(0,2),SUBSECTION)==0)) return true;						
			if ((line.Length >= 1) && (String.Compare(line.Substring(0,1),SECTION)==0)) return true;			
			
			return false;
		}

		// relative path to absolute path
		private bool RelativeToAbsolute(string filePathOnly, ref string fileName)
		{				
			
			try
			{
				// 260 is the Windows MAX_PATH limit that PathCombine writes into.
				StringBuilder sb = new StringBuilder(260);
				AceCDProject.PathCombine(sb, filePathOnly, fileName);										
				fileName = sb.ToString();
				return true;
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				return false;
			}  
		}

		// Absolute path to relative path
		private bool AbsoluteToRelative(string filePathOnly, ref string fileName)
		{
			StringBuilder sb = new StringBuilder(260);
			// 0x10 marks the source as a directory and 0 the target as a file, so the result is
			// relative to that folder.
			if (AceCDProject.PathRelativePathTo(sb, filePathOnly, (uint)0x10, fileName, (uint)0))
			{				
				string tempStr = sb.ToString();
				// A drawing in the same folder comes back as "a.dwg" rather than ".\a.dwg".
				if (tempStr.IndexOf(".\\") == 0)
				{					
					tempStr = tempStr.Substring(2);
				}
				fileName = tempStr;				
				return true; 
			}
			return false;
		}
		
		// If a specified path has the trailing slash (prior to the null terminator), removes it.
        // First parameter: the path to shorten
		private void RemoveSlashAtEndOfPath(ref string filepath)
		{
			// Only one trailing backslash goes: "C:\Proj\" becomes "C:\Proj". An empty string
			// would throw.
			if (filepath[filepath.Length-1]=='\\')
			{
				filepath = filepath.Substring(0,filepath.Length-1);
			}
		}
		
		private void RemoveReadOnlyAttribute(string fileName)
		{
			FileAttributes attributes = File.GetAttributes(fileName);
			FileAttributes RO = attributes & FileAttributes.ReadOnly;
			// The flag is known to be set here, so XOR clears it and leaves other attributes
			// alone.
			if (RO == FileAttributes.ReadOnly)
			{
				// XOR
				attributes = attributes ^ FileAttributes.ReadOnly;
				File.SetAttributes(fileName, attributes);				
			}		
		}

		// if any error occurs after updating the project file, we need
		// to restore the original project file
		private Error RestoreOriginalFile(string projFile, string tempProjFile)
		{
			// If either file is missing, nothing is restored and eNone is still returned.
			if ((File.Exists(projFile)) && (File.Exists(tempProjFile)))
			{
				try 
				{
					File.Delete(projFile);
					File.Copy(tempProjFile, projFile);
					File.Delete(tempProjFile);
				}
				catch (Exception)
				{
					return Error.eUnknown;
				}					
			}
			return Error.eNone;
		}


		private int GetIndexOfNode(AceOperationNode[] nodes, string strToBeFound)
		{
			for (int i=0; i<nodes.Length; i++)
			{
				if (String.Compare(nodes[i].OrgVaultFileName, strToBeFound, true, CultureInfo.InvariantCulture) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public enum Error
		{
			eNone = 0,
			eFileNotExist = 1,
			eNotReadable = 2,
			eNotWriteable = 3,
			eInvalidInput = 4,
			eUnknown =5
		}

		/// <summary>
		/// Success needs exactly nodes.Length - 1 matched drawing lines: with 4 nodes, 3 must
		/// match, else the original is restored and eInvalidInput returned.
		/// </summary>
		public Error UpdateProject(string projectFullFileName, AceOperationNode[] nodes)
		{				
			// if project file doesn't exists, return error
			if (!File.Exists(projectFullFileName))
			{
				return Error.eFileNotExist;
			}

			if (nodes.Length==0)
			{
				return Error.eInvalidInput;
			}
						
			// If nodes[0] is exclude, then we don't need to update the path
			if (nodes[0].FileOperation == AceOperationNode.FileOperationType.Exclude)
			{
				return Error.eNone;
			}
						
			// this path only will be used to get the final absolute file name.
			string orgVaultPathOnly = Path.GetDirectoryName(nodes[0].OrgVaultFileName);
			string newVaultPathOnly = nodes[0].NewVaultPath;


			// The backup sits beside the project with "temp" appended, e.g. "proj" becomes
			// "projtemp".
			string tempProjFile = projectFullFileName+"temp";
			StreamReader sr = null;
			StreamWriter sw = null;
			try 
			{
				//Remove the ReadOnly attribute if there is one.
				RemoveReadOnlyAttribute(projectFullFileName);
				
				File.Delete(tempProjFile);
				// Lines are read from this backup while the original is overwritten.
				File.Copy(projectFullFileName, tempProjFile);
				
				Error error;

				// open project file read only
				try
				{
					// Reader and writer use the same system code page, so untouched lines keep
					// their bytes.
					sr = new StreamReader(tempProjFile, System.Text.Encoding.Default);
				}
				catch (SystemException)
				{
					error = RestoreOriginalFile(projectFullFileName, tempProjFile);
					if (error != Error.eNone)
						return error;
					return Error.eNotReadable;
				}

				// open project file for write
				try
				{
					sw = new StreamWriter(projectFullFileName, false, System.Text.Encoding.Default);
				}
				catch (SystemException)
				{
					error = RestoreOriginalFile(projectFullFileName, tempProjFile);
					sr.Close();
					if (error != Error.eNone)
						return error;
					return Error.eNotWriteable;
				}
					
				// set sw auto flush true
				sw.AutoFlush = true;

				RemoveSlashAtEndOfPath(ref orgVaultPathOnly);
				RemoveSlashAtEndOfPath(ref newVaultPathOnly);

				string tempStr;
				int nodeIndex=0;
				// Holds the latest comment line until the next kept line is written. If the
				// drawing after it is dropped, the comment goes too.
				string savedLine = "";
				int nCount = 0;

				// read a line from file reader until the end of file
				while ((tempStr = sr.ReadLine()) != null)					
				{
					// Blank lines are not copied.
					if (tempStr.Length!=0)
					{
						// Is this a dwg desc line?
						if (IsComment(tempStr))
						{
							// write a previous line flush
							if (savedLine != string.Empty)
								sw.WriteLine(savedLine);
							savedLine=tempStr;							
						}
						else if (IsDwgFile(tempStr))
						{			
							// Relative entries are resolved against the original project folder
							// before lookup, so node names must be absolute.
							string orgPath = tempStr;

							// if the path is relative, make it absolute
							if ((PathIsRelative(tempStr)) && 
								(! RelativeToAbsolute(orgVaultPathOnly, ref orgPath)))
							{
								savedLine = string.Empty;
							}
							else 
							{
								// search for file								
								nodeIndex = GetIndexOfNode(nodes, orgPath);
								if ((nodeIndex<nodes.Length) && (nodeIndex>=0))
								{					
									// We found that this line has exact match of current path name
									// we are about to change this.
									if (String.Compare(orgPath, nodes[nodeIndex].OrgVaultFileName, true)==0) // ignore case = true 
									{											
										nCount++;

										if (nodes[nodeIndex].FileOperation == AceOperationNode.FileOperationType.Exclude)
										{																														
											savedLine = string.Empty;
										}													
										else // must be rename
										{
											// For new folder "C:\New" and file "C:\New\sub\a.dwg",
											// the written line is "sub\a.dwg".
											string newFullPath = Path.Combine(nodes[nodeIndex].NewVaultPath, 
												nodes[nodeIndex].NewFileName);		
											
											// if the path is relative, make it relative
											if (! AbsoluteToRelative(newVaultPathOnly, ref newFullPath))
												savedLine = string.Empty;
											else if (newFullPath != string.Empty)
											{											
												if (savedLine!=string.Empty)
												{
													sw.WriteLine(savedLine);		
													savedLine = string.Empty;
												}
												sw.WriteLine(newFullPath);										
											}
										}
									}																						
								}
								else 
								{
									//	No change of this path name.
									if (savedLine!=string.Empty)
									{
										sw.WriteLine(savedLine);		
										savedLine = string.Empty;
									}
									// Unmatched drawings keep their original text, relative or
									// not.
									sw.WriteLine(tempStr);
								}
							}
						}
						else 
						{
							// write a previous line flush
							if (savedLine!=string.Empty)
							{
								sw.WriteLine(savedLine);								
								savedLine = string.Empty;
							}
							sw.WriteLine(tempStr);
						}						
					}
				}
				// everything is done
				if (!(nCount==nodes.Length-1))
				{
					sr.Close();
					sw.Close();
					// restore project file
					error = RestoreOriginalFile(projectFullFileName, tempProjFile);
					if (error != Error.eNone)
						return error;

					File.Delete(tempProjFile);
					// project doesn't contain all dwgs in work set
					return Error.eInvalidInput;
				}
				sw.Close();
				sw = null;
				sr.Close();
				File.Delete(tempProjFile);
			}
			catch (Exception)
			{
				if (sw != null)
				{
					sr.Close();
					try { sw.Close(); } catch (Exception) { }
					RestoreOriginalFile(projectFullFileName, tempProjFile);
				}
				return Error.eUnknown;
			}			
			return Error.eNone;
		}

	}
}
