namespace AceCopyDesign
{
	/// <summary>
	/// AceOperationNode class
	/// This class creates a node that represents copy command to vault
	/// It contains the following parameters:
	/// new project full path and filename
	/// original full path and filename in the vault
	/// file operation mode such as copy, exclude, or rename
	/// </summary>
	public class AceOperationNode
	{
		/// <summary>
		/// Any value other than Exclude makes UpdateProject rewrite the drawing line, so Copy and
		/// Rename act alike there.
		/// </summary>
		public enum FileOperationType
		{ 
			Copy = 0, 
			Exclude = 1, 
			Rename = 2 
		} 

		// default constructor
		public AceOperationNode()
		{
			m_orgVaultFileName = "";
			m_newFileName = "";
			m_newVaultPath = "";
			m_fileOperation = FileOperationType.Copy;
		}

		// constructor
		public AceOperationNode(string orgFileName, string newFileName, string newFilePath, FileOperationType fileoperation)
		{
			m_orgVaultFileName = orgFileName;
			m_newFileName = newFileName;
			m_newVaultPath = newFilePath;
			m_fileOperation = fileoperation;
		}

		// accessors and mutators
		public string OrgVaultFileName
		{
			get
			{
				return m_orgVaultFileName;
			}
			set
			{
				m_orgVaultFileName = value;
			}
		}

		public string NewFileName
		{
			get
			{
				return m_newFileName;
			}
			set
			{
				m_newFileName = value;
			}
		}

		public string  NewVaultPath
		{
			get
			{
				return m_newVaultPath;
			}
			set
			{
				m_newVaultPath = value;
			}
		}

		public FileOperationType  FileOperation
		{
			get
			{
				return m_fileOperation;
			}
			set
			{
				m_fileOperation = value;
			}
		}

		// data memebers
		private FileOperationType	m_fileOperation;
		/// <summary>
		/// In the first node of an array, the folder of this name is the base for resolving
		/// relative drawing lines.
		/// </summary>
		private string				m_orgVaultFileName;
		private string				m_newFileName;
		/// <summary>
		/// In the first node, this is the folder that rewritten lines are made relative to.
		/// </summary>
		private string				m_newVaultPath;
	}
}
