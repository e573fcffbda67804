/*
 * Defines the exceptions this library throws for layer, file, data format, storage and query
 * failures, all deriving from BaseException either directly or through BaseLayerException or
 * SdeException. Every class except BaseLayerException fixes its level at ErrorLevel.Error in its
 * own constructors, so callers only choose the message, the inner exception and any extra data.
 * Classes on BaseLayerException also carry a layer ID and a file name, which BaseLayerException
 * writes and reads under the keys "layerID" and "fileName" during serialization, so all its
 * subclasses keep those values across serialization. Several file classes keep a file name, and
 * one keeps disk-space figures, in private fields set only by matching constructor overloads.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Common
{
	/// <summary>
    /// Unhandled exception.
    /// </summary>
    [Serializable]
    public class ACUnhandleException : BaseException
    {
        /// <summary>
        /// The three overloads mirror BaseException's own message and inner-exception forms, always
        /// with ErrorLevel.Error.
        /// </summary>
        public ACUnhandleException()
            : base(ErrorLevel.Error) { }

        public ACUnhandleException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACUnhandleException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// Base for exceptions tied to one layer; it is the only class here whose level is chosen by
    /// the caller. LayerID and FileName have private setters, so they are fixed once a constructor
    /// or deserialization has run.
    /// </summary>
    [Serializable]
    public class BaseLayerException : BaseException
    {
        /// <summary>
        /// ID layer.
        /// </summary>
        public int LayerID { get; private set; }

        /// <summary>
        /// File name.
        /// </summary>
        public string FileName { get; private set; } 

        /// <summary>
        /// Each overload forwards level, message and inner exception to BaseException and then
        /// stores the layer ID and file name unchanged, including a null file name.
        /// </summary>
        public BaseLayerException(int layerID, string fileName, ErrorLevel level)
            : base(level) 
        {
            LayerID = layerID;
            FileName = fileName;
        }

        public BaseLayerException(int layerID, string fileName, ErrorLevel level, string message)
            : base(level, message)
        {
            LayerID = layerID;
            FileName = fileName;
        }

        public BaseLayerException(int layerID, string fileName, ErrorLevel level, string message, Exception innerException)
            : base(level, message, innerException)
        {
            LayerID = layerID;
            FileName = fileName;
        }

        /// <summary>
        /// Reads the same "layerID" and "fileName" keys that GetObjectData writes; if either key is
        /// absent, SerializationInfo.GetInt32 or GetString throws a SerializationException, so the
        /// two methods must be changed together.
        /// </summary>
        protected BaseLayerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            LayerID = info.GetInt32("layerID");
            FileName = info.GetString("fileName");
        }

        /// <summary>
        /// base.GetObjectData runs first so BaseException's state is stored alongside the two layer
        /// values.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) 
        {
            base.GetObjectData(info, context);
            info.AddValue("layerID", LayerID);
            info.AddValue("fileName", FileName);
        }
    }

	/// <summary>
    /// The basic class for any exceptions obtained from the SpatialApi DLL
    /// </summary>
    [Serializable]
    public class SpatialApiException : BaseLayerException
    {
        /// <summary>
        /// In these three overloads LayerID -1 and an empty FileName stand for "no particular
        /// layer".
        /// </summary>
        public SpatialApiException()
            : base(-1, string.Empty, ErrorLevel.Error) { }

        public SpatialApiException(string message)
            : base(-1, string.Empty, ErrorLevel.Error, message) { }

        public SpatialApiException(string message, Exception innerException)
            : base(-1, string.Empty, ErrorLevel.Error, message, innerException) { }

        /// <summary>
        /// These overloads store the given layer ID and file name as they are.
        /// </summary>
        public SpatialApiException(int layerID, string fileName)
            : base(layerID, fileName, ErrorLevel.Error) { }

        public SpatialApiException(int layerID, string fileName, string message)
            : base(layerID, fileName, ErrorLevel.Error, message) { }

        public SpatialApiException(int layerID, string fileName, string message, Exception innerException)
            : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The basic class for any exceptions associated with data layers
    /// </summary>
    [Serializable]
    public class SdeLayerException : BaseLayerException
    {
        /// <summary>
        /// Same pattern as SpatialApiException: -1 and an empty file name when no layer is given,
        /// otherwise the caller's values.
        /// </summary>
        public SdeLayerException()
            : base(-1, string.Empty, ErrorLevel.Error) { }

        public SdeLayerException(string message)
            : base(-1, string.Empty, ErrorLevel.Error, message) { }

        public SdeLayerException(string message, Exception innerException)
            : base(-1, string.Empty, ErrorLevel.Error, message, innerException) { }

        public SdeLayerException(int layerID, string fileName)
            : base(layerID, fileName, ErrorLevel.Error) { }

        public SdeLayerException(int layerID, string fileName, string message)
            : base(layerID, fileName, ErrorLevel.Error, message) { }

        public SdeLayerException(int layerID, string fileName, string message, Exception innerException)
            : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// Layer-free exception with no ID or file name of its own; LayerNotFoundException builds on
    /// it.
    /// </summary>
    [Serializable]
    public class SdeException : BaseException
    {
        public SdeException()
            : base(ErrorLevel.Error) { }

        public SdeException(string message)
            : base(ErrorLevel.Error, message) { }

        public SdeException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// Keeps the layer ID in its own property rather than through BaseLayerException, so it has no
    /// FileName.
    /// </summary>
    [Serializable]
    public class LayerNotFoundException : SdeException
    {
        public int LayerID { get; private set; }
        /// <summary>
        /// Every overload requires a layer ID; message and inner exception are optional in that
        /// order.
        /// </summary>
        public LayerNotFoundException(int layerID) : base() { LayerID = layerID; }
        public LayerNotFoundException(int layerID, string message) : base(message) { LayerID = layerID; }
        public LayerNotFoundException(int layerID, string message, Exception innerException) : base(message, innerException) { LayerID = layerID; }
    }

	/// <summary>
    /// Format of data is old.
    /// </summary>
    [Serializable]
    public class ACOldDataFormatException : BaseException
    {
        /// <summary>
        /// The three data-format classes that follow share this shape and differ only in type, so
        /// handlers tell old, unknown and wrong formats apart by catching the specific class.
        /// </summary>
        public ACOldDataFormatException()
            : base(ErrorLevel.Error) { }

        public ACOldDataFormatException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACOldDataFormatException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// Format of data is unknown.
    /// </summary>
    [Serializable]
    public class ACNewDataFormatException : BaseException
    {
        public ACNewDataFormatException()
            : base(ErrorLevel.Error) { }

        public ACNewDataFormatException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACNewDataFormatException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// Exceptions in data.
    /// </summary>
    [Serializable]
    public class ACWrongDataFormatException : BaseException
    {
        public ACWrongDataFormatException()
            : base(ErrorLevel.Error) { }

        public ACWrongDataFormatException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACWrongDataFormatException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// Incorrect file format.
    /// </summary>
    [Serializable]
    public class ACIncorrectFileFormatException : BaseException
    {
        /// <summary>
        /// Same three-overload shape as the data-format exceptions above.
        /// </summary>
        public ACIncorrectFileFormatException()
            : base(ErrorLevel.Error) { }

        public ACIncorrectFileFormatException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACIncorrectFileFormatException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// File not found.
    /// </summary>
    [Serializable]
    public class ACFileNotFoundException : BaseException
    {
        /// <summary>
        /// Stays null unless an overload that takes a file name is used.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Name of the file which is not found.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }


        /// <summary>
        /// FileName stays null here.
        /// </summary>
        public ACFileNotFoundException()
            : base(ErrorLevel.Error) { }

        /// <summary>
        /// The single string is taken as the file name, not the message, and an empty string is
        /// passed on as the message; for example new ACFileNotFoundException("a.dat") gives
        /// FileName "a.dat".
        /// </summary>
        public ACFileNotFoundException(string fileName) : base(ErrorLevel.Error, "") { this.fileName = fileName; }

        /// <summary>
        /// Here the string is the message and FileName stays null; with a string and a string, the
        /// next overload instead reads ("a", "b") as file "a" with message "b".
        /// </summary>
        public ACFileNotFoundException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }

        public ACFileNotFoundException(string fileName, string message) : base(ErrorLevel.Error, message) { this.fileName = fileName; }

        public ACFileNotFoundException(string fileName, string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { this.fileName = fileName; }
    }

	/// <summary>
    /// Error creating the file.
    /// </summary>
    [Serializable]
    public class ACCreateFileException : BaseException
    {
        /// <summary>
        /// Same layout as ACFileNotFoundException: set only by overloads that take a file name,
        /// otherwise null.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Name of the file you can not create.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }


        public ACCreateFileException()
            : base(ErrorLevel.Error) { }

        /// <summary>
        /// The lone string is the file name and the message passed on is empty.
        /// </summary>
        public ACCreateFileException(string fileName) : base(ErrorLevel.Error, "") { this.fileName = fileName; }

        /// <summary>
        /// This overload takes a message, not a file name, so FileName stays null.
        /// </summary>
        public ACCreateFileException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }

        public ACCreateFileException(string fileName, string message) : base(ErrorLevel.Error, message) { this.fileName = fileName; }

        public ACCreateFileException(string fileName, string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { this.fileName = fileName; }
    }

    /// <summary>
    /// Error opening file.
    /// </summary>
    [Serializable]
    public class ACOpenFileException : BaseException
    {
        /// <summary>
        /// Same layout as the two classes above; null unless given through a file-name overload.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Name of the file you can not open.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }


        public ACOpenFileException()
            : base(ErrorLevel.Error) { }

        /// <summary>
        /// The lone string is the file name, with an empty message.
        /// </summary>
        public ACOpenFileException(string fileName) : base(ErrorLevel.Error, "") { this.fileName = fileName; }

        public ACOpenFileException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }

        public ACOpenFileException(string fileName, string message) : base(ErrorLevel.Error, message) { this.fileName = fileName; }

        public ACOpenFileException(string fileName, string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { this.fileName = fileName; }
    }

	/// <summary>
    /// The file is out of date version.
    /// </summary>
    [Serializable]
    public class ACOutOfDateException : BaseException
    {
        /// <summary>
        /// Set only through the overloads that take a file name.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Name of the file that is out of date version.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }


        public ACOutOfDateException()
            : base(ErrorLevel.Error) { }

        /// <summary>
        /// As in the other file classes, a single string means a file name and the message is
        /// empty.
        /// </summary>
        public ACOutOfDateException(string fileName) : base(ErrorLevel.Error, "") { this.fileName = fileName; }

        public ACOutOfDateException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }

        public ACOutOfDateException(string fileName, string message) : base(ErrorLevel.Error, message) { this.fileName = fileName; }

        public ACOutOfDateException(string fileName, string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { this.fileName = fileName; }
    }

	/// <summary>
    /// Exceptions associated with closing the file.
    /// </summary>
    [Serializable]
    public class ACCloseFileException : BaseException
    {
        /// <summary>
        /// Message-only exception with no file name attached.
        /// </summary>
        public ACCloseFileException()
            : base(ErrorLevel.Error) { }

        public ACCloseFileException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACCloseFileException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// Exceptions associated with save a file.
    /// </summary>
    [Serializable]
    public class ACSaveToFileException : BaseException
    {
        /// <summary>
        /// Message-only exception; the file involved is not recorded.
        /// </summary>
        public ACSaveToFileException()
            : base(ErrorLevel.Error) { }

        public ACSaveToFileException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACSaveToFileException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The attempt of saving too large data.
    /// </summary>
    [Serializable]
    public class ACLargeDataException : BaseException
    {
        /// <summary>
        /// Three overloads of the same shape; nothing about the data size is stored.
        /// </summary>
        public ACLargeDataException()
            : base(ErrorLevel.Error) { }

        public ACLargeDataException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACLargeDataException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The index file does not contain the indexing attribute
    /// </summary>
    [Serializable]
    public class ACIndexByAttributeNotExistException : BaseException
    {
        /// <summary>
        /// Same three-overload shape as the neighbouring classes.
        /// </summary>
        public ACIndexByAttributeNotExistException()
            : base(ErrorLevel.Error) { }

        public ACIndexByAttributeNotExistException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACIndexByAttributeNotExistException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The basic class for any exceptions associated with spatial pyramids
    /// </summary>
    [Serializable]
    public class ACPyramidNotExistException : BaseException
    {
        /// <summary>
        /// Same three-overload shape; no layer or pyramid detail is stored.
        /// </summary>
        public ACPyramidNotExistException()
            : base(ErrorLevel.Error) { }

        public ACPyramidNotExistException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACPyramidNotExistException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// Exception while reprojection
    /// </summary>
    [Serializable]
    public class ACReprojectionImpossibleException : BaseException
    {
        /// <summary>
        /// Same three-overload shape; no coordinate data is stored.
        /// </summary>
        public ACReprojectionImpossibleException()
            : base(ErrorLevel.Error) { }

        public ACReprojectionImpossibleException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACReprojectionImpossibleException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// Not enough free disk space.
    /// </summary>
    [Serializable]
    public class ACNotEnoughFreeDiskSpaceException : BaseException
    {
        /// <summary>
        /// Both values stay 0 when one of the message-only overloads is used; the class does not
        /// fix their unit.
        /// </summary>
        private ulong availableSpace;
        private ulong requiredSpace;

        public ulong AvailableSpace
        {
            get
            {
                return this.availableSpace;
            }
        }

        public ulong RequiredSpace
        {
            get
            {
                return this.requiredSpace;
            }
        }

        public ACNotEnoughFreeDiskSpaceException()
            : base(ErrorLevel.Error) { }

        public ACNotEnoughFreeDiskSpaceException(string message)
            : base(ErrorLevel.Error, message) { }

        public ACNotEnoughFreeDiskSpaceException(string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { }

        /// <summary>
        /// Stores the two figures as given, for example (1024, 4096) gives AvailableSpace 1024 and
        /// RequiredSpace 4096; nothing checks that required exceeds available.
        /// </summary>
        public ACNotEnoughFreeDiskSpaceException(ulong availableSpace, ulong requiredSpace) : base(ErrorLevel.Error) { this.availableSpace = availableSpace; this.requiredSpace = requiredSpace; }

        public ACNotEnoughFreeDiskSpaceException(ulong availableSpace, ulong requiredSpace, string message) : base(ErrorLevel.Error, message) { this.availableSpace = availableSpace; this.requiredSpace = requiredSpace; }

        public ACNotEnoughFreeDiskSpaceException(ulong availableSpace, ulong requiredSpace, string message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException) { this.availableSpace = availableSpace; this.requiredSpace = requiredSpace; }
    }

    /// <summary>
    /// The query has been completed overtime.
    /// </summary>
    [Serializable]
    public class ACQueryTimeoutExpiredException : BaseLayerException
    {
        /// <summary>
        /// Every overload needs a layer ID; when no file name is given an empty string is stored.
        /// </summary>
        public ACQueryTimeoutExpiredException(int layerID)
            : base(layerID, string.Empty, ErrorLevel.Error) { }

        public ACQueryTimeoutExpiredException(int layerID, string fileName)
            : base(layerID, fileName, ErrorLevel.Error) { }

        public ACQueryTimeoutExpiredException(int layerID, string fileName, string message)
            : base(layerID, fileName, ErrorLevel.Error, message) { }

        public ACQueryTimeoutExpiredException(int layerID, string fileName, string message, Exception innerException)
            : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The layer saving exception.
    /// </summary>
    [Serializable]
    public class ACLayerNotSavedException : BaseLayerException
    {
        /// <summary>
        /// Same overload set as ACQueryTimeoutExpiredException: layer ID required, empty file name
        /// by default.
        /// </summary>
        public ACLayerNotSavedException(int layerID)
            : base(layerID, string.Empty, ErrorLevel.Error) { }

        public ACLayerNotSavedException(int layerID, string fileName)
            : base(layerID, fileName, ErrorLevel.Error) { }

        public ACLayerNotSavedException(int layerID, string fileName, string message)
            : base(layerID, fileName, ErrorLevel.Error, message) { }

        public ACLayerNotSavedException(int layerID, string fileName, string message, Exception innerException)
            : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }

	/// <summary>
    /// The ACLayerBlocked exception.
    /// </summary>
    [Serializable]
    public class ACLayerBlockedException : BaseLayerException
    {
        /// <summary>
        /// Layer ID required; empty file name unless one is passed.
        /// </summary>
        public ACLayerBlockedException(int layerID)
            : base(layerID, string.Empty, ErrorLevel.Error) { }

        public ACLayerBlockedException(int layerID, string fileName)
            : base(layerID, fileName, ErrorLevel.Error) { }

        public ACLayerBlockedException(int layerID, string fileName, string message)
            : base(layerID, fileName, ErrorLevel.Error, message) { }

        public ACLayerBlockedException(int layerID, string fileName, string message, Exception innerException)
            : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }

    /// <summary>
    /// The ACLayerLockedByEditor exception.
    /// </summary>
    [Serializable]
    public class ACLayerLockedByEditorException : BaseLayerException
    {
        /// <summary>
        /// Layer ID required; empty file name unless one is passed.
        /// </summary>
        public ACLayerLockedByEditorException(int layerID) : base(layerID, string.Empty, ErrorLevel.Error) { }

        public ACLayerLockedByEditorException(int layerID, string fileName) : base(layerID, fileName, ErrorLevel.Error) { }

        public ACLayerLockedByEditorException(int layerID, string fileName, string message) : base(layerID, fileName, ErrorLevel.Error, message) { }
        public ACLayerLockedByEditorException(int layerID, string fileName, string message, Exception innerException) : base(layerID, fileName, ErrorLevel.Error, message, innerException) { }
    }
}
