/*
 * Keeps a run log that goes both to a timestamped text file in the temp folder and to a progress
 * TextBox on screen. The constructor builds the file name, opens the file for appending and
 * records whether that worked, which LogOk reports. Each public Write method formats a localized
 * resource string and passes it to Comment, which ends the line, or to CommentNoCrLf, which does
 * not. Both write to the file first and then append the same text to the TextBox. Write calls
 * assume the file opened and must come before Close, because they all go through the stream.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.IO;


namespace Drawing_Resource_Transfer_Wizard
{
	public class DRTransferWizardLogFile
	{
		/// <summary>
		/// Localized templates from the WizardResource table in this assembly; every logged line is
		/// built from one of them.
		/// </summary>
		private ResourceManager LogResources;
		private StreamWriter fileStream;

		private TextBox progressTextBox;
		private bool IsLogOk;
		private string LogFileName;

		public DRTransferWizardLogFile(ref TextBox text)
		{
			// Read the language strings
			LogResources = new ResourceManager("Drawing_Resource_Transfer_Wizard.WizardResource",
														System.Reflection.Assembly.GetExecutingAssembly());

			// Stays false unless every step below succeeds, so LogOk is true only when the file is
			// open.
			IsLogOk = false;
			try
			{
				progressTextBox = text;
				string clientPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
				// IDS_LOG_FILE_NAME takes the time as its {0}; hyphens replace colons in the time,
				// because colons are not allowed in Windows file names.
				LogFileName = string.Format(LogResources.GetString("IDS_LOG_FILE_NAME"),
														DateAndTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
				LogFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), LogFileName);
				// AppendText creates the file or adds to an existing one, and AutoFlush pushes
				// each write to disk at once, so the file holds every line written so far.
				fileStream = File.AppendText(LogFileName);
				fileStream.AutoFlush = true;
				IsLogOk = true;

			}
			catch (System.Exception)
			{
				IsLogOk = false;
			}
		}

		public bool LogOk()
		{
			return IsLogOk;
		}

		public string GetLogFilename()
		{
			return LogFileName;
		}

		private void Comment(ref string commentText)
		{
			fileStream.WriteLine(commentText);
			// The TextBox has no WriteLine, so the line break is added here by hand.
			string lineText = commentText + "\r\n";
			AddToProgressTextBox(ref lineText);
		}
		private void CommentNoCrLf(ref string commentText)
		{
			fileStream.Write(commentText);
			AddToProgressTextBox(ref commentText);
		}

		public void Close()
		{
			fileStream.Close();
			fileStream = null;
		}

		private void AddToProgressTextBox(ref string text)
		{
			// Errors from the TextBox are ignored, so the file still gets every line when the
			// control cannot be updated.
			try
			{
				progressTextBox.Text = progressTextBox.Text + text;
				progressTextBox.Focus();
				// A start beyond the text length puts the caret at the end, so ScrollToCaret
				// brings the newest text into view.
				progressTextBox.SelectionStart = 10000000;
				progressTextBox.SelectionLength = 0;
				progressTextBox.ScrollToCaret();
			}
			catch (System.Exception)
			{
			}
		}
		//====================================================================
		//	Functions out
		//====================================================================


		public void WriteHeader()
		{
			string SOne = LogResources.GetString("IDS_LOG_HEADER");

			Comment(ref SOne);

			SOne = string.Format(LogResources.GetString("IDS_LOG_START_TIME"),
											DateAndTime.Now.ToString("G"));

			Comment(ref SOne);

			// An empty Comment writes a blank line that separates the header from the next block.
			SOne = string.Empty;
			Comment(ref SOne);
		}

		public void WriteInput(ref string SrcDrawing, string SrcBorders, string SrcTBlocks,
											string SrcSSymbols, bool ReplaceOption)
		{
			string SOne = String.Format(LogResources.GetString("IDS_LOG_INPUT_SOURCE_DRAWING"),
					SrcDrawing);
			Comment(ref SOne);
			SOne = String.Format(LogResources.GetString("IDS_LOG_INPUT_SOURCE_BORDERS"),
					SrcBorders);
			Comment(ref SOne);
			SOne = String.Format(LogResources.GetString("IDS_LOG_INPUT_SOURCE_TITLE_BLOCKS"),
					SrcTBlocks);
			Comment(ref SOne);
			SOne = String.Format(LogResources.GetString("IDS_LOG_INPUT_SOURCE_SKETCHED_SYMBOLS"),
					SrcSSymbols);
			Comment(ref SOne);
			string DoReplace;
			// The Boolean is shown as localized true or false text, not as the .NET literal.
			if (ReplaceOption)
				DoReplace = LogResources.GetString("IDS_TRUE");
			else
				DoReplace = LogResources.GetString("IDS_FALSE");
			SOne = String.Format(LogResources.GetString("IDS_LOG_INPUT_REPLACE_RESOURCES"), DoReplace);
			Comment(ref SOne);

			SOne = string.Empty;
			Comment(ref SOne);
		}

		public void WriteResources(string SrcResName, string SrcTargetFilename)
		{
			string SOne;
			string format = LogResources.GetString("IDS_LOG_COPY");
			SOne = string.Format(format, SrcResName, SrcTargetFilename);
			// No line end is written here, so a later WriteResultOkOrFailed or WriteResultSkipped
			// finishes the same line, giving one line per copied resource.
			CommentNoCrLf(ref SOne);
		}

		public void WriteResultOkOrFailed(bool result)
		{
			string messageTxt;
			if (result)
				messageTxt = LogResources.GetString("IDS_LOG_RESULT_OK");
			else
				messageTxt = LogResources.GetString("IDS_LOG_RESULT_FAILED");

			Comment(ref messageTxt);
		}

		public void WriteResultSkipped()
		{
			string messageTxt = LogResources.GetString("IDS_LOG_RESULT_SKIPPED");

			Comment(ref messageTxt);
		}

		public void WriteFooter()
		{
			// The "G" format gives the short date and long time of the current culture, like the
			// start time in WriteHeader.
			string SOne = string.Format(LogResources.GetString("IDS_LOG_STOP_TIME"), DateAndTime.Now.ToString("G"));

			Comment(ref SOne);

			SOne = LogResources.GetString("IDS_LOG_FOOTER");

			Comment(ref SOne);
		}

		public void WriteCrLf()
		{
			string emptyStr = string.Empty;
			Comment(ref emptyStr);
		}


		public void WriteOpenFailed(string FullFilename)
		{
			string str;
			string format = LogResources.GetString("IDS_LOG_OPEN_FAILED");

			str = string.Format(format, FullFilename);

			Comment(ref str);
		}

		public void WriteSaveAndCloseFailed(string FullFileName)
		{
			string str;
			string format = LogResources.GetString("IDS_LOG_SAVEANDCLOSE_FAILED");

			str = string.Format(format, FullFileName);

			Comment(ref str);
		}

		public void WriteSaveAndCloseSkipped(string FullFileName)
		{
			string str;
			string format = LogResources.GetString("IDS_LOG_SAVEANDCLOSE_SKIPPED");
			str = string.Format(format, FullFileName);
			Comment(ref str);
		}
	}

}
