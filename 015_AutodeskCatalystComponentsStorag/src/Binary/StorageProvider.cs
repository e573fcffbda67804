/*
 * Reads and writes a binary storage archive made of a header, nested segments located through
 * segment indexes, descriptor tables for markers, types, objects, imports and identifiers, and
 * embedded child storages. A provider reads when it holds a reader and writes when it holds a
 * writer. The constructors call Initialize first and then load or save the header. Close either
 * binds pending handles or writes the descriptor tables. On write, each pushed stream segment gets
 * a placeholder for the position of its index, and PopSegmentIndex patches that placeholder once
 * the index is written. Handles are bound on demand by descending into the segments that enclose a
 * marker's location.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.IO;
using Autodesk.Catalyst.Components.Storage.Base;
using Autodesk.Catalyst.Components.Storage.Utilities;

using BinaryReader = System.IO.BinaryReader;
using BinaryWriter = System.IO.BinaryWriter;
using CompressionReader = Autodesk.Catalyst.Components.IO.BinaryReader;
using CompressionWriter = Autodesk.Catalyst.Components.IO.BinaryWriter;
namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// Holds the per-archive tables and two stacks: segment indexes, and the streams handed to
    /// callers. Whether it reads or writes depends only on which of mReader and mWriter is
    /// non-null. Where both are tested, IsReading is checked first.
    /// </summary>
    [ DebuggerDisplay( "Id: {mUniqueIdentifier}, Context: {mContext}" ) ]
    public class StorageProvider : IStorageProvider, IStorageProviderIdentifiers, IStorageProviderImports, IStorageProviderInspector, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Signature bytes. SaveHeader writes their count and then the bytes, and LoadHeader
        /// compares both the count and each of the four bytes before it reads anything else.
        /// </summary>
        internal static readonly byte[] mHeader = new byte[] { 188, 197, 0, 0 };
        /// <summary>
        /// Written by SaveHeader as a long straight after the signature. LoadHeader reads it back
        /// as an Int64, and any other value stops the load with a platform error outcome.
        /// </summary>
        internal static readonly long mEndian = 2882343476;

        #endregion

        #region Private Fields

        /// <summary>
        /// Resets every table, stack and state object. Each constructor calls it before assigning
        /// anything else, so values taken later from a context, reader, writer or role model
        /// replace these defaults rather than being replaced by them.
        /// </summary>
        private void Initialize()
        {
            mContext = null;

            mWriter = null;
            mReader = null;

            // mSegmentIndexStack holds the index layers used to find segments by name, and
            // mSegmentStack holds the stream objects that PushStreamSegment returns.
            // PopStreamSegment pops one entry from each.
            mSegmentIndexStack = new Stack<StorageProviderSegmentIndex>();
            mSegmentStack = new Stack<IStorageSegment>();

            mObjectTable = new ObjectTable();
            mTypeTable = new TypeTable();
            mMarkerTable = new MarkerTable();
            mImportTable = new ImportTable();
            // The identifier table is built over this instance's object table. The role-model
            // constructors copy entries into it rather than replacing it, so that link is kept.
            mIdentifierTable = new IdentifierTable( mObjectTable );

            mActivationContext = new StorageProviderLoadTypeActivationContext( this );
            mEmbeddedStoragesOpened = new LinkedList<StorageProvider>();

            mHeaderInfo = new HeaderInfo();

            mStorageFlags = StorageFlags.None;

            // If a GUID has not yet been set, then we need to create a new one for this (presumably newly created) storage provider
            if ( System.Guid.Empty == mUniqueIdentifier )
            {
                // The field initializer leaves the GUID empty, so every new instance gets a fresh
                // one here. LoadHeader replaces it with the stored value, and the role-model
                // constructors replace it with the role model's value.
                mUniqueIdentifier = System.Guid.NewGuid();
            }

            // One state object is created for each enum value below Max, in enum order.
            // GetStorageObjectState relies on this and indexes the array directly with the cast
            // enum value.
            const short nStates = ( short )StorageObjectStates.Max;
            mStates = new StorageObjectState[ nStates ];

            for ( short i = 0; i < nStates; i++ )
            {
                mStates[ i ] = new StorageObjectState( this, ( StorageObjectStates )i );
            }
        }
        /// <summary>
        /// Version of the format being read or written. LoadHeader replaces it with the file's
        /// value, and SaveHeader always sets it back to V_0011 before writing.
        /// </summary>
        private uint mVersion = StorageVersion.V_0011;
        private Guid mUniqueIdentifier = System.Guid.Empty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Neither a reader nor a writer is set, so IsReading and IsWriting are both false. For
        /// such an instance, Close only clears the activation context.
        /// </summary>
        public StorageProvider( StorageContext context )
        {
            Initialize();

            mContext = context;
            mContext.StorageProvider = this;
        }

        /// <summary>
        /// Reading constructor. A base stream must exist before LoadHeader, because
        /// LoadSegmentIndex and the descriptor loads read through BaseStream. If any error outcome
        /// is present afterwards, construction stops and the initial stream is kept.
        /// </summary>
        public StorageProvider( StorageContext context, BinaryReader reader )
        {
            Initialize();

            mReader = reader;
            // The as-cast gives null for a plain reader, and then the CompressionReader property
            // returns null as well.
            mCompressionReader = reader as CompressionReader;

            // Observers are created only on this reading path, so LoadObservers is null for
            // writing providers.
            mLoadObservers = new Stack<IStorageObjectLoadObserver>();
            mContext = context;
            mContext.StorageProvider = this;
            mBaseStream = new StorageStream( this );
            LoadHeader();

            if ( OutcomeManager.Instance.HasErrorOutcomes() )
            {
                return;
            }

            // Replaced through the virtual factory so that a derived provider's stream type is
            // used for everything read after the header.
            mBaseStream = CreateStorageStream();
        }

        /// <summary>
        /// Writing constructor. SetWriter writes the header and the root index placeholder straight
        /// away, so the writer must be positioned where the archive starts.
        /// </summary>
        public StorageProvider( StorageContext context, BinaryWriter writer )
        {
            Initialize();

            mContext = context;

            SetWriter( writer );
        }

        /// <summary>
        /// Builds a writer that keeps another provider's identity. It takes the same GUID, shares
        /// the same import table object, gets a copy of the identifiers and uses the same
        /// HeaderInfo object. SaveEmbeddedStorages uses it so that a re-embedded child keeps its
        /// identity and its created information.
        /// </summary>
        public StorageProvider( StorageProvider roleModel, StorageContext context, BinaryWriter writer )
        {
            Initialize();

            mUniqueIdentifier = roleModel.UniqueIdentifier;
            mRoleModel = roleModel;
            mImportTable = roleModel.ImportTable;
            mIdentifierTable.Copy( roleModel.IdentifierTable );
            if ( roleModel != null )
            {
                // Because the HeaderInfo object is shared, SaveHeader's updates to the saved
                // fields are also seen through the role model's HeaderInformation.
                mHeaderInfo = roleModel.HeaderInformation;
            }
            mContext = context;
            SetWriter( writer );
        }

        /// <summary>
        /// Same as the role-model constructor above, except that identifiers are copied only on
        /// request and the header info is not taken over. SaveHeader therefore fills in fresh
        /// created information for this copy.
        /// </summary>
        public StorageProvider( StorageProvider roleModel, StorageContext context, BinaryWriter writer, bool copyIdentifierTable )
        {
            Initialize();

            mUniqueIdentifier = roleModel.UniqueIdentifier;
            mRoleModel = roleModel;
            mImportTable = roleModel.ImportTable;
            if ( copyIdentifierTable )
            {
                mIdentifierTable.Copy( roleModel.IdentifierTable );
            }
            mContext = context;
            SetWriter( writer );
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Switches the provider into writing mode and writes the header. The compression flag has
        /// to be set before SaveHeader, because the header stores the flags. Example: passing a
        /// CompressionWriter makes the stored flags include Compression, and LoadHeader later sets
        /// mCompressed from that flag.
        /// </summary>
        public void SetWriter( BinaryWriter writer )
        {
            mBaseStream = new StorageStream( this );
            mWriter = writer;
            mCompressionWriter = mWriter as CompressionWriter;
            if ( null != mCompressionWriter )
            {
                mStorageFlags |= StorageFlags.Compression;
                mCompressed = true;
            }
            // Registered on the context before SaveHeader runs, because SaveHeader's
            // PushSegmentIndex reads the context's current position.
            mContext.StorageProvider = this;

            SaveHeader();
        }

        #endregion

        #region Properties

        internal BinaryReader Reader
        {
            [ DebuggerStepThrough ]
            get
            {
                return mReader;
            }
        }

        internal BinaryWriter Writer
        {
            [ DebuggerStepThrough ]
            get
            {
                return mWriter;
            }
        }

        internal uint Version
        {
            [ DebuggerStepThrough ]
            get
            {
                return mVersion;
            }
        }

        public StorageProviderLoadTypeActivationContext ActivationContext
        {
            [ DebuggerStepThrough ]
            get
            {
                return mActivationContext;
            }

            [ DebuggerStepThrough ]
            set
            {
                mActivationContext = value;
            }
        }

        internal CompressionReader CompressionReader
        {
            [ DebuggerStepThrough ]
            get
            {
                return mCompressionReader;
            }
        }

        internal CompressionWriter CompressionWriter
        {
            [ DebuggerStepThrough ]
            get
            {
                return mCompressionWriter;
            }
        }

        public StorageProvider RoleModel
        {
            [ DebuggerStepThrough ]
            get
            {
                return mRoleModel;
            }
        }

        internal bool Compressed
        {
            [ DebuggerStepThrough ]
            get
            {
                return mCompressed;
            }
        }

        internal IStorageStream BaseStream
        {
            [ DebuggerStepThrough ]
            get
            {
                return mBaseStream;
            }
        }

        /// <summary>
        /// Close sets the reader to null, so after Close this returns false.
        /// </summary>
        internal bool IsReading
        {
            [ DebuggerStepThrough ]
            get
            {
                return null != mReader;
            }
        }

        /// <summary>
        /// Close sets the writer to null, so after Close this returns false.
        /// </summary>
        internal bool IsWriting
        {
            [ DebuggerStepThrough ]
            get
            {
                return null != mWriter;
            }
        }

        internal TypeTable TypeTable
        {
            [ DebuggerStepThrough ]
            get
            {
                return mTypeTable;
            }
        }

        internal ObjectTable ObjectTable
        {
            [ DebuggerStepThrough ]
            get
            {
                return mObjectTable;
            }
        }

        internal MarkerTable MarkerTable
        {
            [ DebuggerStepThrough ]
            get
            {
                return mMarkerTable;
            }
        }

        internal ImportTable ImportTable
        {
            [ DebuggerStepThrough ]
            get
            {
                return mImportTable;
            }
        }

        /// <summary>
        /// Collects the embedded-child descriptors of import entries whose storage type matches.
        /// Example: three entries, two of the requested type with embedded-child descriptors and
        /// one file import, give an array of two. A missing or empty table gives an empty array,
        /// not null.
        /// </summary>
        public StorageProviderDescriptorEmbeddedChildStorage[] GetImportEntryGuids(EmbeddedStorageType type)
        {
            List<StorageProviderDescriptorEmbeddedChildStorage> childDescriptors = new List<StorageProviderDescriptorEmbeddedChildStorage>();
            if (mImportTable == null || mImportTable.Count == 0)
            {
                return new StorageProviderDescriptorEmbeddedChildStorage[0];
            }

            foreach (ImportTableEntry entry in mImportTable)
            {
                if (entry.StorageType == type && entry.StorageProviderDescriptor is StorageProviderDescriptorEmbeddedChildStorage)
                {
                    childDescriptors.Add(entry.StorageProviderDescriptor as StorageProviderDescriptorEmbeddedChildStorage);
                }
                
            }
            
            return childDescriptors.ToArray();
        }

        /// <summary>
        /// Virtual, so a derived provider can supply a different table. All lookups in this class
        /// go through this property rather than the field.
        /// </summary>
        internal virtual IdentifierTable IdentifierTable
        {
            [ DebuggerStepThrough ]
            get
            {
                return mIdentifierTable;
            }
        }

        internal StorageFlags StorageFlags
        {
            [ DebuggerStepThrough ]
            get
            {
                return mStorageFlags;
            }

            [ DebuggerStepThrough ]
            set
            {
                mStorageFlags = value;
            }
        }

        internal Guid UniqueIdentifier
        {
            [ DebuggerStepThrough ]
            get
            {
                return mUniqueIdentifier;
            }
        }

        #endregion
        /// <summary>
        /// Returns the most recently pushed stream. Stack.Peek throws InvalidOperationException
        /// when no stream segment is open.
        /// </summary>
        IStorageSegment GetCurrentSegment( StorageProviderSegmentType type )
        {
            return mSegmentStack.Peek();
        }

        #region Fields

        /// <summary>
        /// Created only by the reading constructor and handed out through LoadObservers.
        /// </summary>
        private Stack<IStorageObjectLoadObserver> mLoadObservers;

        #endregion

        #region Properties

        internal Stack<IStorageObjectLoadObserver> LoadObservers
        {
            [ DebuggerStepThrough ]
            get
            {
                return mLoadObservers;
            }
        }

        /// <summary>
        /// Casts the top stream to StorageStream, so streams from CreateStorageStream are expected
        /// to derive from it.
        /// </summary>
        internal StorageStream CurrentStream
        {
            [ DebuggerStepThrough ]
            get
            {
                return ( StorageStream )GetCurrentSegment( StorageProviderSegmentType.Stream );
            }
        }

        public StorageContext Context
        {
            [ DebuggerStepThrough ]
            get
            {
                return mContext;
            }

            [ DebuggerStepThrough ]
            set
            {
                mContext = value;
            }
        }

        /// <summary>
        /// Returns the same context object as Context, typed as the interface used by the segment
        /// and position code.
        /// </summary>
        internal IStorageContext StorageContext
        {
            [ DebuggerStepThrough ]
            get
            {
                return mContext;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// An object counts as imported when its owner is a different provider that is neither this
        /// role model nor the global provider. Objects owned by the role model are therefore
        /// treated as local when a copy is written.
        /// </summary>
        internal bool IsImported( IStorageObject storageObject )
        {
            IStorageProvider otherProvider = storageObject.StorageProvider;
            return this != otherProvider && mRoleModel != otherProvider && GlobalStorageProvider.Instance != otherProvider;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Needs an index on mSegmentIndexStack, because Peek throws on an empty stack. When
        /// writing, the segment is given a start at the current position and a zero length, and it
        /// is registered in the index map so that PopSegmentIndex writes it out. When reading, the
        /// segment already comes from the map.
        /// </summary>
        internal void PushSegment( StorageProviderSegment segment )
        {
            StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();

            if ( IsWriting )
            {
                segment.Location = StorageContext.CurrentPosition;
                segment.Length = 0;
                segment.Flags = StorageProviderSegmentFlags.None;

                index.SegmentMap.Add( segment.Identifier, segment );
            }

            index.SegmentStack.Push( segment );
        }

        /// <summary>
        /// When writing, the length is the distance moved since PushSegment. Example: a segment
        /// started at 100 and popped at 180 has length 80. When reading, only the stack is popped.
        /// </summary>
        internal void PopSegment()
        {
            StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();
            
            StorageProviderSegment segment = index.SegmentStack.Pop();

            if ( IsWriting )
            {
                segment.Length = StorageContext.CurrentPosition - segment.Location;
            }
        }

        /// <summary>
        /// Writes a zero placeholder at the start of a segment and records where it is.
        /// PopSegmentIndex later writes the index elsewhere and puts that index's position into
        /// this slot.
        /// </summary>
        internal void PushSegmentIndex()
        {
            var segmentIndex = new StorageProviderSegmentIndex();

            segmentIndex.PositionLocator = StorageContext.CurrentPosition;
            segmentIndex.PositionLocation = 0;

            BaseStream.SaveUInt32( "PositionLocation", segmentIndex.PositionLocation );

            mSegmentIndexStack.Push( segmentIndex );
        }

        /// <summary>
        /// Reads the placeholder to find where the segment's index lives, jumps there and reads its
        /// length, entry count and entries, then returns. The field order and field widths must
        /// match what PopSegmentIndex writes: 8-byte flags, 2-byte type, string, 4-byte location,
        /// 4-byte length.
        /// </summary>
        internal void LoadSegmentIndex()
        {
            var segmentIndex = new StorageProviderSegmentIndex();

            segmentIndex.PositionLocator = StorageContext.CurrentPosition;
            BaseStream.LoadUInt32( "PositionLocation", out segmentIndex.PositionLocation );

            // Saved so that reading can continue right after the placeholder, which is where the
            // segment's own content begins.
            uint position = StorageContext.CurrentPosition;
            StorageContext.CurrentPosition = segmentIndex.PositionLocation;

            BaseStream.LoadUInt32( "Length", out segmentIndex.Length );
            uint nCount = 0;
            BaseStream.LoadUInt32( "Segments", out nCount );

            for ( ulong i = 0; i < nCount; i++ )
            {
                var segment = new StorageProviderSegment();

                ulong nFlags = 0;
                BaseStream.LoadUInt64( "Flags", out nFlags );
                segment.Flags = ( StorageProviderSegmentFlags )nFlags;

                ushort nType = 0;
                BaseStream.LoadUInt16( "Type", out nType );
                segment.Type = ( StorageProviderSegmentType )nType;

                var identifier = string.Empty;
                BaseStream.LoadString( "Identifier", out identifier );
                segment.Identifier = identifier;

                uint nLocation = 0;
                BaseStream.LoadUInt32( "Location", out nLocation );
                segment.Location = nLocation;
                BaseStream.LoadUInt32( "Length", out nLocation );
                segment.Length = nLocation;

                segmentIndex.SegmentMap.Add( segment.Identifier, segment );
            }

            StorageContext.CurrentPosition = position;

            mSegmentIndexStack.Push( segmentIndex );
            // The first index loaded becomes the root. On a read this is the index placed after
            // the header, and later lookups start from it through PushRootStreamSegment and
            // BindHandle.
            if ( mSegmentIndexStack.Count == 1 )
            {
                mRootIndex = mSegmentIndexStack.Peek();
            }
        }

        /// <summary>
        /// Closes the top index. When reading, it moves to just past the index table, which follows
        /// the segment content. When writing, it appends the index table and then patches its
        /// length and the placeholder. Example: placeholder at 20, index written from 500 to 560.
        /// The value 60 is stored at 500, the value 500 at 20, and the position returns to 560.
        /// </summary>
        internal void PopSegmentIndex()
        {
            StorageProviderSegmentIndex segmentIndex = mSegmentIndexStack.Pop();

            if ( mSegmentIndexStack.Count == 0 )
            {
                mRootIndex = null;
            }

            if ( IsReading )
            {
                StorageContext.CurrentPosition = segmentIndex.PositionLocation + segmentIndex.Length;
            }
            else if ( IsWriting )
            {
                segmentIndex.PositionLocation = StorageContext.CurrentPosition;

                uint index = ( uint )segmentIndex.SegmentMap.Count;

                // Zero is written for now, because the length is not known until every entry has
                // been written. It is overwritten a few steps below.
                BaseStream.SaveUInt32( "Length", 0 );
                BaseStream.SaveUInt32( "Segments", index );

                foreach ( var segment in segmentIndex.SegmentMap )
                {
                    BaseStream.SaveUInt64( "Flags", ( ulong )segment.Value.Flags );
                    BaseStream.SaveUInt16( "Type", ( ushort )segment.Value.Type );
                    BaseStream.SaveString( "Identifier", segment.Value.Identifier );
                    BaseStream.SaveUInt32( "Location", segment.Value.Location );
                    BaseStream.SaveUInt32( "Length", segment.Value.Length );
                }

                uint currentPosition = StorageContext.CurrentPosition;

                StorageContext.CurrentPosition = segmentIndex.PositionLocation;
                BaseStream.SaveUInt32( "Length", currentPosition - segmentIndex.PositionLocation );

                StorageContext.CurrentPosition = segmentIndex.PositionLocator;
                BaseStream.SaveUInt32( "PositionLocation", segmentIndex.PositionLocation );

                StorageContext.CurrentPosition = currentPosition;
            }
        }

        /// <summary>
        /// Puts the root index on top so that a name such as "*" is looked up in the top-level map,
        /// whatever stream is currently open. It must be paired with PopRootStreamSegment, which
        /// only pops and neither writes nor moves the position.
        /// </summary>
        internal void PushRootStreamSegment()
        {
            mSegmentIndexStack.Push( mRootIndex );
        }

        internal void PopRootStreamSegment()
        {
            mSegmentIndexStack.Pop();
        }

        /// <summary>
        /// Opens a named stream segment. When reading, it finds the segment in the current index's
        /// map, moves to its start and loads its nested index, which leaves the position just after
        /// the placeholder. When writing, it starts a new segment whose first bytes are the nested
        /// index placeholder. In neither mode it returns null. Callers pair each push with Close on
        /// the returned stream.
        /// </summary>
        internal IStorageStream PushStreamSegment( string identifier, StorageProviderSegmentFlags flags )
        {
            IStorageStream stream = null;

            if ( IsReading )
            {
                StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();

                StorageProviderSegment segment = index.SegmentMap[ identifier ];
                PushSegment( segment );
                StorageContext.CurrentPosition = segment.Location;
                LoadSegmentIndex();

                stream = CreateStorageStream();

                mSegmentStack.Push( stream as IStorageSegment );
            }
            else if ( IsWriting )
            {
                var segment = new StorageProviderSegment();

                segment.Type = StorageProviderSegmentType.Stream;
                segment.Identifier = identifier;
                segment.Flags = flags;

                PushSegment( segment );
                PushSegmentIndex();

                stream = CreateStorageStream();

                mSegmentStack.Push( stream as IStorageSegment );
            }

            return stream;
        }

        /// <summary>
        /// Order matters. The nested index is written or skipped first, so that PopSegment's length
        /// includes the index table. Example: a segment starts at 200, its content ends at 300 and
        /// its index occupies 300 to 340, giving length 140.
        /// </summary>
        internal void PopStreamSegment()
        {
            PopSegmentIndex();
            PopSegment();

            mSegmentStack.Pop();
        }

        internal IStorageStream PushStreamSegment( string identifier )
        {
            return PushStreamSegment( identifier, StorageProviderSegmentFlags.None );
        }

        /// <summary>
        /// Writes, in this order: signature length and bytes, endian value, version, flags, GUID
        /// string, application version and names, saved ticks, user and machine names, culture,
        /// created info, backup version and three thumbnails. It then opens the root index.
        /// LoadHeader reads these in the same order, so the two must change together.
        /// </summary>
        internal void SaveHeader()
        {
            uint nLength = ( uint )mHeader.Length;

            Writer.Write( nLength );
            Writer.Write( mHeader );
            Writer.Write( mEndian );
            // Files are always written in the current format, even when the role model was loaded
            // from an older version.
            mVersion = StorageVersion.V_0011;
            Writer.Write( mVersion );
            Writer.Write( ( ulong )( mStorageFlags ) );

            string uid = mUniqueIdentifier.ToString();
            Writer.Write( uid );

            // Write the locale
            var cultureInfo = CultureInfo.InstalledUICulture;

            var appInfo = ApplicationInformation.Instance;
            Writer.Write( appInfo.MajorVersion );
            Writer.Write( appInfo.MinorVersion );
            Writer.Write( appInfo.BuildVersion );
            Writer.Write( appInfo.RevisionVersion );
            Writer.Write( appInfo.UPI );
            Writer.Write( appInfo.Name );
            var savedDate = DateTime.Now;
            Writer.Write(savedDate.Ticks );
            Writer.Write( Environment.UserName );
            Writer.Write(Environment.MachineName);
            Writer.Write( cultureInfo.Name );

            mHeaderInfo.MajorVersion = appInfo.MajorVersion;
            mHeaderInfo.MinorVersion = appInfo.MinorVersion;
            mHeaderInfo.BuildVersion = appInfo.BuildVersion;
            mHeaderInfo.RevisionVersion = appInfo.RevisionVersion;
            mHeaderInfo.UserName = Environment.UserName;
            mHeaderInfo.ProductName = appInfo.Name;
            mHeaderInfo.SavedDate = savedDate;

            // For a new storage, the created fields take the values being saved now. A loaded or
            // role-model header already has IsHeaderLoaded set, so its original created
            // information is written back unchanged.
            if ( !mHeaderInfo.IsHeaderLoaded )
            {
                mHeaderInfo.CreatedMajorVersion = appInfo.MajorVersion;
                mHeaderInfo.CreatedMinorVersion = appInfo.MinorVersion;
                mHeaderInfo.CreatedBuildVersion = appInfo.BuildVersion;
                mHeaderInfo.CreatedRevisionVersion = appInfo.RevisionVersion;
                mHeaderInfo.CreatedUserName = Environment.UserName;
                mHeaderInfo.CreatedProductName = appInfo.Name;
                mHeaderInfo.CreatedDate = savedDate;

                mHeaderInfo.HasCreatedInfo = true;
                mHeaderInfo.IsHeaderLoaded = true;
            }

            // Write header created info
            Writer.Write( mHeaderInfo.CreatedDate.Ticks );
            Writer.Write( mHeaderInfo.CreatedUserName );
            Writer.Write( mHeaderInfo.CreatedMajorVersion );
            Writer.Write( mHeaderInfo.CreatedMinorVersion );
            Writer.Write( mHeaderInfo.CreatedBuildVersion );
            Writer.Write( mHeaderInfo.CreatedRevisionVersion );
            Writer.Write( mHeaderInfo.CreatedProductName );
            Writer.Write( mHeaderInfo.BackupVersion );

            HeaderInfoUtil.SaveBitmap( Writer, mHeaderInfo.ThumbnailLarge );
            HeaderInfoUtil.SaveBitmap( Writer, mHeaderInfo.ThumbnailMedium );
            HeaderInfoUtil.SaveBitmap( Writer, mHeaderInfo.ThumbnailSmall );

            // The root index placeholder follows the header directly. Close, through
            // SaveDescriptors, pops it at the end of the archive and writes the index there.
            PushSegmentIndex();

            TypeTable.ResetStatistics();
        }

        /// <summary>
        /// Reads the header written by SaveHeader. Each failed check records an outcome and
        /// returns, leaving the rest unread. Fields added later are read only when the stored
        /// version is high enough: flags from 1, saved info from 4, created info from 8, thumbnails
        /// from 9 and the backup version from 10.
        /// </summary>
        internal void LoadHeader()
        {
            OutcomeManager manager = OutcomeManager.Instance;

            // Only the signature read is guarded. A file too short to hold it, for example, is
            // reported as not recognized. Reads after this point are not caught here.
            try
            {
                uint nLength = Reader.ReadUInt32();
                var nHeader = Reader.ReadBytes( ( int )nLength );

                if ( nHeader.Length != mHeader.Length ||
                    nHeader[ 0 ] != mHeader[ 0 ] ||
                    nHeader[ 1 ] != mHeader[ 1 ] ||
                    nHeader[ 2 ] != mHeader[ 2 ] ||
                    nHeader[ 3 ] != mHeader[ 3 ] )
                {
                    Outcome outcome = new FileNotRecongnizedOutcome();
                    manager.AddOutcome( outcome );
                    return;
                }
            }
            catch
            {
                Outcome outcome = new FileNotRecongnizedOutcome();
                manager.AddOutcome( outcome );
                return;
            }

            long nEndian = Reader.ReadInt64();
            if ( nEndian != mEndian )
            {
                Outcome outcome = new FilePlatformErrorOutcome();
                manager.AddOutcome( outcome );
                return;
            }

            mVersion = Reader.ReadUInt32();

            if ( mVersion > StorageVersion.V_0011 )
            {
                Outcome outcome = new FileVersionNewerOutcome();
                manager.AddOutcome( outcome );
                return;
            }

            // Set the current header version
            mHeaderInfo.HeaderVersion = mVersion;

            // Version 0 files have no stored flags, and their flags are taken to be
            // FieldIdentifiersExist.
            if ( mVersion >= 1 )
            {
                ulong nStorageFlags = Reader.ReadUInt64();
                mStorageFlags = ( StorageFlags )nStorageFlags;
            }
            else
            {
                mStorageFlags = StorageFlags.FieldIdentifiersExist;
            }

            string uid = Reader.ReadString();
            // Guid's string constructor throws FormatException on text that is not a GUID.
            mUniqueIdentifier = new Guid( uid );

            mCompressed = ( mStorageFlags & StorageFlags.Compression )

                                != 0;

            ApplicationInformation currentAppInfo = ApplicationInformation.Instance;
            int majorVersion = Reader.ReadInt32();
            int minorVersion = Reader.ReadInt32();
            int buildVersion = Reader.ReadInt32();
            int revisionVersion = Reader.ReadInt32();

            string UPI = Reader.ReadString();
            string productName = Reader.ReadString();

            long savedDateData = 0;
            string userName = string.Empty;
            string localeName = string.Empty;
            string machineName = string.Empty;
            if ( mVersion >= 4 )
            {
                savedDateData = Reader.ReadInt64();
                userName = Reader.ReadString();
                machineName = Reader.ReadString();
                localeName = Reader.ReadString();
            }
            // Below version 4 the ticks stay 0, which gives DateTime.MinValue.
            DateTime savedDate = new DateTime( savedDateData );

            long createdDateData = 0;
            var createdUserName = string.Empty;
            var createdMajorVersion = 0;
            var createdMinorVersion = 0;
            var createdBuildVersion = 0;
            var createdRevisionVersion = 0;
            var createdProductName = string.Empty;

            if ( mVersion >= 8 )
            {
                createdDateData = Reader.ReadInt64();
                createdUserName = Reader.ReadString();
                createdMajorVersion = Reader.ReadInt32();
                createdMinorVersion = Reader.ReadInt32();
                createdBuildVersion = Reader.ReadInt32();
                createdRevisionVersion = Reader.ReadInt32();
                createdProductName = Reader.ReadString();

                // A created date of 0 ticks means the file had the created fields but no date, so
                // HasCreatedInfo stays false.
                mHeaderInfo.IsHeaderLoaded = true;
                if ( 0 < createdDateData )
                {
                    mHeaderInfo.HasCreatedInfo = true;
                }
            }

            // The backup version is read before the thumbnails even though its version gate is
            // higher, because SaveHeader writes it before them.
            if ( mVersion >= 10 )
            {
                mHeaderInfo.BackupVersion = Reader.ReadUInt16();
            }

            if ( mVersion >= 9 )
            {
                Bitmap bitmap;

                Bitmap thumbLarge = null;
                Bitmap thumbMedium = null;
                Bitmap thumbSmall = null;

                HeaderInfoUtil.ReadBitmap( Reader, out bitmap );
                thumbLarge = bitmap;
                HeaderInfoUtil.ReadBitmap( Reader, out bitmap );
                thumbMedium = bitmap;
                HeaderInfoUtil.ReadBitmap( Reader, out bitmap );
                thumbSmall = bitmap;

                mHeaderInfo.ThumbnailLarge = thumbLarge;
                mHeaderInfo.ThumbnailMedium = thumbMedium;
                mHeaderInfo.ThumbnailSmall = thumbSmall;
            }

            DateTime createdDate = new DateTime( createdDateData );

            // The root index must be loaded before the descriptors, because LoadDescriptors finds
            // "*" and its children through it.
            LoadSegmentIndex();
            LoadDescriptors();

            if ( TypeTable.IsMigrationRequired() )
            {
                // Migration needs every object, so full loading is forced. Close and LoadObject
                // then bind all queued handles.
                StorageContext.Flags |= StorageContextFlags.FullLoad;
            }

            // Any error outcome, including one from loading the descriptors, is followed by a
            // version-newer outcome that carries the stored product name and version numbers.
            if ( manager.HasErrorOutcomes() )
            {
                manager.PushOutcome( new FileVersionNewerOutcome( productName, majorVersion, minorVersion, buildVersion ) );
            }

            mHeaderInfo.MajorVersion = majorVersion;
            mHeaderInfo.MinorVersion = minorVersion;
            mHeaderInfo.BuildVersion = buildVersion;
            mHeaderInfo.RevisionVersion = revisionVersion;
            mHeaderInfo.UserName = userName;
            mHeaderInfo.ProductName = productName;
            mHeaderInfo.SavedDate = savedDate;
            if ( mHeaderInfo.IsHeaderLoaded )
            {
                mHeaderInfo.CreatedMajorVersion = createdMajorVersion;
                mHeaderInfo.CreatedMinorVersion = createdMinorVersion;
                mHeaderInfo.CreatedBuildVersion = createdBuildVersion;
                mHeaderInfo.CreatedRevisionVersion = createdRevisionVersion;
                mHeaderInfo.CreatedUserName = createdUserName;
                mHeaderInfo.CreatedProductName = createdProductName;
                mHeaderInfo.CreatedDate = createdDate;
            }
            else
            {
                // Untill all data has created info, we need to cater for earlier files
                mHeaderInfo.CreatedUserName = "Not Available";
                mHeaderInfo.CreatedProductName = "Not Available";
            }

            mHeaderInfo.IsHeaderLoaded = true;
        }

        /// <summary>
        /// Writes each embedded child storage into a "Storages" segment, one segment per child
        /// named by its lower-case GUID. LoadEmbeddedStorage finds the children by the same names.
        /// Nothing is written when FullLoad or DontLoadEmbedded is set.
        /// </summary>
        private void SaveEmbeddedStorages()
        {
            IStorageContext context = StorageContext;

            if ( ( context.Flags & ( StorageContextFlags.FullLoad | StorageContextFlags.DontLoadEmbedded ) ) > 0 )
            {
                return;
            }

            IStorageStream storagesContainerStream = PushStreamSegment( "Storages", StorageProviderSegmentFlags.Internal );

            foreach ( ImportTableEntry importEntry in ImportTable )
            {
                StorageProviderDescriptorEmbeddedChildStorage descriptor = importEntry.StorageProviderDescriptor as StorageProviderDescriptorEmbeddedChildStorage;
                if ( null != descriptor )
                {
                    IStorageProviderHost host = Singletons.StorageProviderHost;
                    if ( null != host )
                    {
                        var storageProvider = host.Resolve( this, descriptor ) as StorageProvider;
                        if ( null != storageProvider )
                        {
                            // The lower-case form must match the lookup in LoadEmbeddedStorage and
                            // GetStoragesInspection.
                            string guidString = descriptor.Guid.ToString().ToLower();

                            IStorageStream storageProviderStream = PushStreamSegment( guidString, StorageProviderSegmentFlags.Internal );

                            IStorageContext parentContext = Context;
                            var childContext = new StorageContext( storageProvider.Context, parentContext.CurrentPosition );

                            // The child shares this writer, so its header and content are written
                            // inside the GUID segment, right after that segment's placeholder. The
                            // role-model constructor keeps the child's GUID and imports.
                            var childStorageProvider = new StorageProvider( storageProvider, childContext, mWriter );

                            host.Embed( storageProvider, childStorageProvider );

                            // Closing the child writes its descriptors and root index before the
                            // GUID segment is closed, so the segment length covers the whole
                            // child.
                            childStorageProvider.Close();

                            storageProviderStream.Close();
                        }
                    }
                }
            }

            storagesContainerStream.Close();
        }

        /// <summary>
        /// Writes the "*" container holding the Markers, Objects, Types, Imports and Identifiers
        /// tables and the embedded storages. The order on disk may differ from LoadDescriptors,
        /// because reads find segments by name in the index map.
        /// </summary>
        private void SaveDescriptors()
        {
            IStorageStream mainContainerStream = PushStreamSegment( "*", StorageProviderSegmentFlags.Internal );

            IStorageStream markersContainerStream = PushStreamSegment( "Markers", StorageProviderSegmentFlags.Internal );

            MarkerTable.Save( Writer );
            markersContainerStream.Close();

            IStorageStream objectsContainerStream = PushStreamSegment( "Objects", StorageProviderSegmentFlags.Internal );
            ObjectTable.Save( Writer );
            objectsContainerStream.Close();

            IStorageStream typesContainerStream = PushStreamSegment( "Types", StorageProviderSegmentFlags.Internal );
            TypeTable.Save( Writer );
            typesContainerStream.Close();

            IStorageStream importsContainerStream = PushStreamSegment( "Imports", StorageProviderSegmentFlags.Internal );
            ImportTable.Save( Writer );
            importsContainerStream.Close();

            IStorageStream identifiersConteinerStream = PushStreamSegment( "Identifiers", StorageProviderSegmentFlags.Internal );

            IStorageContext context = Context;

            // Works on a copy so that removing unused identifiers for the file does not change the
            // live table.
            var identifierTable = new IdentifierTable( ObjectTable );

            identifierTable.Copy( IdentifierTable );

            // Unused identifiers are kept when migrating or fully loading, and dropped otherwise.
            if ( ( context.Flags & ( StorageContextFlags.MigrationRequired | StorageContextFlags.FullLoad ) ) == 0 )
            {
                identifierTable.RemoveUnused();
            }

            identifierTable.Save( Writer );

            identifiersConteinerStream.Close();

            SaveEmbeddedStorages();
            mainContainerStream.Close();

            // Pops the root index opened by SaveHeader. This writes the top-level index at the end
            // and patches the placeholder that follows the header.
            PopSegmentIndex();
        }

        /// <summary>
        /// Applies the context's object replacements. For each identifier that has a known marker,
        /// the replacement object is registered under that marker and identifier, so a later
        /// BindHandle finds it in the object table instead of reading the stored object.
        /// Identifiers or markers that are not found are skipped.
        /// </summary>
        private void LoadSubstitutions()
        {
            IStorageContext context = Context;

            Dictionary<uint, IStorageObjectIdentified> objectReplacements = context.ObjectReplacements;

            if ( objectReplacements != null )
            {
                foreach ( KeyValuePair<uint, IStorageObjectIdentified> storageObjectReplacement in objectReplacements )
                {
                    IdentifierTableEntry identifierTableEntry = null;

                    if ( IdentifierTable.TryGetValue( storageObjectReplacement.Key, out identifierTableEntry ) )
                    {
                        MarkerTableEntry markerTableEntry = null;

                        if ( MarkerTable.TryGetValue( identifierTableEntry.MarkerIdentifier, out markerTableEntry ) )
                        {
                            ObjectTable.SetMarkerForObject( storageObjectReplacement.Value, markerTableEntry );

                            ObjectTable.SetIdentifierForObject( storageObjectReplacement.Value, storageObjectReplacement.Key );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads back the tables written by SaveDescriptors, each from its named segment under "*".
        /// Markers are loaded first, then Types before Objects. The "Storages" segment is not
        /// opened here, because LoadEmbeddedStorage opens children on request.
        /// </summary>
        private void LoadDescriptors()
        {
            IStorageStream mainContainerStream = PushStreamSegment( "*", StorageProviderSegmentFlags.Internal );

            IStorageStream markersContainerStream = PushStreamSegment( "Markers", StorageProviderSegmentFlags.Internal );

            MarkerTable.Load( Reader );
            markersContainerStream.Close();

            IStorageStream typesContainerStream = PushStreamSegment( "Types", StorageProviderSegmentFlags.Internal );
            TypeTable.Load( Reader );
            typesContainerStream.Close();

            IStorageStream objectsContainerStream = PushStreamSegment( "Objects", StorageProviderSegmentFlags.Internal );
            ObjectTable.Load( Reader );
            objectsContainerStream.Close();

            IStorageStream importsContainerStream = PushStreamSegment( "Imports", StorageProviderSegmentFlags.Internal );
            ImportTable.Load( Reader );
            importsContainerStream.Close();

            IStorageStream identifiersConteinerStream = PushStreamSegment( "Identifiers", StorageProviderSegmentFlags.Internal );
            IdentifierTable.Load( Reader );
            identifiersConteinerStream.Close();

            // Backwards compatibility for docs with V4 file version
            if ( mVersion < 5 )
            {
                // Pushed and closed at once without reading anything from it.
                IStorageStream observationsContainerStream = PushStreamSegment( "Observations", StorageProviderSegmentFlags.Internal );
                observationsContainerStream.Close();
            }

            // Runs after the identifier and marker tables are loaded, because it looks entries up
            // in both.
            LoadSubstitutions();
            mainContainerStream.Close();
        }

        /// <summary>
        /// On read, binds queued handles only under FullLoad and closes each embedded child opened
        /// through LoadEmbeddedStorage. On write, writes the descriptors and the root index. The
        /// reader or writer is then dropped but not disposed, so a second Close skips both
        /// branches.
        /// </summary>
        public void Close()
        {
            if ( IsReading )
            {
                BindPendingHandles( true );

                foreach ( StorageProvider embeddedStorageProvider in mEmbeddedStoragesOpened )
                {
                    embeddedStorageProvider.Close();
                }
                mReader = null;
            }
            else if ( IsWriting )
            {
                SaveDescriptors();
                mWriter = null;
            }

            mActivationContext = null;
        }

        #endregion

        #region Fields

        private ObjectTable mObjectTable;

        private TypeTable mTypeTable;

        private MarkerTable mMarkerTable;

        private ImportTable mImportTable;

        private IdentifierTable mIdentifierTable;

        private StorageContext mContext;

        /// <summary>
        /// Provider whose GUID, imports and possibly identifiers and header were taken over.
        /// IsImported treats its objects as local.
        /// </summary>
        private StorageProvider mRoleModel;

        private BinaryReader mReader;

        private BinaryWriter mWriter;

        private CompressionReader mCompressionReader;

        private CompressionWriter mCompressionWriter;

        /// <summary>
        /// Top-level stream objects, in step with the stream segments on mSegmentIndexStack.
        /// </summary>
        private Stack<IStorageSegment> mSegmentStack;

        private Stack<StorageProviderSegmentIndex> mSegmentIndexStack;

        #endregion

        #region Properties
        public HeaderInfo HeaderInformation
        {
            [DebuggerStepThrough]
            get
            {
                return mHeaderInfo;
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Index loaded first on read. BindHandle and PushRootStreamSegment start lookups from it.
        /// It is set to null when the index stack empties.
        /// </summary>
        private StorageProviderSegmentIndex mRootIndex;


        private StorageFlags mStorageFlags;

        private IStorageStream mBaseStream;

        /// <summary>
        /// Built once by GetMarkerInspectionTree and then reused on later calls.
        /// </summary>
        private Tree<MarkerInspectionRecord> mMarkerTree;

        private bool mCompressed;

        private StorageProviderLoadTypeActivationContext mActivationContext;

        private StorageObjectState[] mStates;

        /// <summary>
        /// Children opened by LoadEmbeddedStorage. Close closes them in the order they were opened.
        /// </summary>
        private LinkedList<StorageProvider> mEmbeddedStoragesOpened;

        /// <summary>
        /// Created on the first QueueHandleForBinding call and drained by BindPendingHandles.
        /// </summary>
        private Queue<IStorageObjectHandle> mLoadBindingQueue;

        private HeaderInfo mHeaderInfo;

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Only drops references to the tables and context. It neither writes nor closes anything,
        /// so Close must come first for a writer's descriptors to be saved.
        /// </summary>
        public void Dispose()
        {
            mObjectTable = null;

            mTypeTable = null;

            mMarkerTable = null;

            mImportTable = null;

            mIdentifierTable = null;

            mEmbeddedStoragesOpened = null;

            mContext = null;
        }

        #endregion

        #region Implementation of IStorageProvider

        Guid IStorageProvider.UniqueIdentifier
        {
            [ DebuggerStepThrough ]
            get
            {
                return mUniqueIdentifier;
            }
        }

        IStorageContext IStorageProvider.Context
        {
            [ DebuggerStepThrough ]
            get
            {
                return mContext;
            }
        }

        /// <summary>
        /// This method is a convenience method for manually encoding data to the archive.
        /// </summary>
        /// <remarks>This method is useful to serialize a non IStorageObject type that implements IStorableObject or one that provides a ITypeActivator.</remarks>
        /// <param name="identifier">The identifier that will be assigned to the descriptor with this information.</param>
        /// <param name="o">The Object to encode into the archive.</param>
        void IStorageProvider.SaveObject( string identifier, object o )
        {
            // The object gets its own named segment, so LoadObject must be called with the same
            // identifier to find it.
            IStorageStream storageStream = PushStreamSegment( identifier );
            storageStream.SaveUnknownObject( identifier, o );
            storageStream.Close();
        }

        /// <summary>
        /// This method is a convenience method for manually decoding data from the archive.
        /// </summary>
        /// <remarks>This method is useful to deserialize a specific object from the archive.</remarks>
        /// <param name="identifier">The identifier of the Object to decode back out of the archive.</param>
        /// <returns>The de-serialized object.</returns>
        object IStorageProvider.LoadObject( string identifier )
        {
            // Migrations are attached to the context only while this object is read, and removed
            // before returning.
            IStorageStream storageStream = PushStreamSegment( identifier );
            Migrations migrations = null;
            StorageContext context = StorageContext as StorageContext;

            if ( TypeTable.IsMigrationRequired() )
            {
                migrations = new Migrations();
                migrations.Initialize();

                context.Migrations = migrations;
            }

            object unknownObject;
            storageStream.LoadUnknownObject( identifier, out unknownObject );

            // Bind all handles to load prior to invoking migrations on this object, so
            // we are guaranteed that when we run migrations, all handles are bound
            BindPendingHandles( true );

            if ( null != migrations )
            {
                migrations.RunMigrations();
                migrations.DeInitialize();

                context.Migrations = null;
            }

            storageStream.Close();
            return unknownObject;
        }

        /// <summary>
        /// This method is a convenience method for manually decoding data from the archive.
        /// </summary>
        /// <param name="identifier">Identifer of object to load.</param>
        /// <param name="knownDestination">The root object to load data into.</param>
        void IStorageProvider.LoadObject( string identifier, IStorageObject knownDestination )
        {
            // Push in a segment for the identifier
            IStorageStream storageStream = PushStreamSegment( identifier );
            Migrations migrations = null;
            StorageContext context = StorageContext as StorageContext;

            if ( TypeTable.IsMigrationRequired() )
            {
                migrations = new Migrations();
                migrations.Initialize();

                context.Migrations = migrations;
            }

            // Load the object
            storageStream.LoadUnknownObject( identifier, knownDestination );

            // Bind all handles to load prior to invoking migrations on this object, so
            // we are guaranteed that when we run migrations, all handles are bound
            BindPendingHandles( true );

            if ( null != migrations )
            {
                migrations.RunMigrations();
                migrations.DeInitialize();

                context.Migrations = null;
            }

            // Pop the segment off
            storageStream.Close();
        }

        /// <summary>
        /// This method is a convenience method for manually decoding data from the archive.
        /// </summary>
        /// <param name="descriptor">The descriptor of the storage to load.</param>
        IStorageProvider IStorageProvider.LoadEmbeddedStorage( StorageProviderDescriptorEmbeddedChildStorage descriptor )
        {
            // Reaches the child through root, then "*", then "Storages", then the lower-case GUID.
            // The child provider reads its own header from the shared reader at the current
            // position, just after the GUID segment's placeholder. The segments are closed in
            // reverse order and the root is popped, leaving the parent's stack as it was.
            PushRootStreamSegment();

            IStorageStream mainContainerStream = PushStreamSegment( "*" );

            IStorageStream storagesContainerStream = PushStreamSegment( "Storages" );

            string guidString = descriptor.Guid.ToString().ToLower();

            IStorageStream storageProviderStream = PushStreamSegment( guidString );

            IStorageContext parentContext = Context;
            var childContext = new StorageContext( descriptor, parentContext.CurrentPosition );

            var childStorageProvider = new StorageProvider( childContext, Reader );

            IStorageContext childContext1 = childContext;
            // The descriptor and import entry take the GUID stored in the child's header. The
            // first entry whose descriptor is this same object is updated.
            foreach ( ImportTableEntry importEntry in ImportTable )
            {
                if ( importEntry.StorageProviderDescriptor == descriptor )
                {
                    descriptor.Guid = childStorageProvider.UniqueIdentifier;
                    importEntry.StorageProviderIdentifier = childStorageProvider.UniqueIdentifier;
                    break;
                }
            }

            // The child inherits the parent's flags, and FullLoad is added when its own types need
            // migration.
            childContext1.Flags = parentContext.Flags;
            if ( childStorageProvider.TypeTable.IsMigrationRequired() )
            {
                childContext1.Flags |= StorageContextFlags.FullLoad;
            }

            storageProviderStream.Close();

            storagesContainerStream.Close();

            mainContainerStream.Close();

            PopRootStreamSegment();

            // Recorded so that the parent's Close also closes the child.
            mEmbeddedStoragesOpened.AddLast( childStorageProvider );

            return childStorageProvider;
        }

        IStorageStream IStorageProvider.PushStream( string identifier )
        {
            return PushStreamSegment( identifier );
        }

        void IStorageProvider.BindHandle<T>( StorageObjectHandle<T> handle )
        {
            ( ( IStorageProvider )this ).BindHandle( handle, out RegisteredType registeredType );
        }

        /// <summary>
        /// Sets the handle's target. An object already in the object table is used directly.
        /// Otherwise, on read only, the provider descends from the root into each segment enclosing
        /// the marker, loading each nested index, reads the object at the marker, and then undoes
        /// every push and restores the position. Null handles and null markers leave the target
        /// unset.
        /// </summary>
        void IStorageProvider.BindHandle<T>( StorageObjectHandle<T> handle, out RegisteredType registeredType )
        {
            registeredType = null;

            if ( handle == null )
            {
                return;
            }

            if ( MarkerTableEntry.IsNullMarkerIdentifier( handle.Handle ) )
            {
                return;
            }

            MarkerTableEntry markerTableEntry = MarkerTable[ handle.Handle ];

            ObjectTableEntry objectTableEntry = ObjectTable.GetEntryForMarker( markerTableEntry );
            if ( objectTableEntry == null )
            {
                if ( !IsReading )
                {
                    // Guard against post-load/save changes
                    return;
                }

                // The handle was never bound, so the target is lazily loaded here
                uint currentPosition = StorageContext.CurrentPosition;

                bool binderLoadFound;

                // This appropriately sets the StorageStream for appropriate object reading
                mSegmentIndexStack.Push( mRootIndex );
                // Counts the stream segments opened on the way down, so that exactly that many are
                // popped afterwards. Example: the marker at 250 lies in "Doc" at 100 with length
                // 300, then in "Part" at 200 with length 80, and no deeper segment contains it, so
                // two are popped.
                int nPushed = 0;

                do
                {
                    binderLoadFound = false;

                    StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();

                    foreach ( StorageProviderSegment segment in index.SegmentMap.Values )
                    {
                        // A marker is inside a segment when its location falls between the segment
                        // start and start plus length, with the end excluded. Example: a segment
                        // at 100 with length 50 holds markers at 100 through 149.
                        binderLoadFound = markerTableEntry.Location >= segment.Location && markerTableEntry.Location < ( segment.Location + segment.Length );
                        if ( !binderLoadFound )
                        {
                            continue;
                        }

                        PushStreamSegment( segment.Identifier );
                        ++nPushed;
                        break;
                    }
                }
                while ( binderLoadFound );

                // Go back to the position of the marker
                StorageContext.CurrentPosition = markerTableEntry.Location;

                // And load this object in!
                mStorageFlags |= StorageFlags.IgnoreFieldIdentifiers;
                {
                    // Load the target

                    var storageStream = ( StorageStream )BaseStream;
                    handle.Target = ( T )storageStream.ReadObject( out registeredType );
                    mStorageFlags &= ~StorageFlags.IgnoreFieldIdentifiers;

                    for ( int i = 0; i < nPushed; ++i )
                    {
                        PopStreamSegment();
                    }

                    mSegmentIndexStack.Pop();

                    StorageContext.CurrentPosition = currentPosition;
                }

                return;
            }

            // Set the target!
            handle.Target = ( T )objectTableEntry.Object;
        }

        /// <summary>
        /// Succeeds only when the object is in the object table and is an IStorageObject. The
        /// handle is built from that entry's marker.
        /// </summary>
        bool IStorageProvider.FindHandle( object source, out StorageObjectHandle<IStorageObject> handle )
        {
            bool found = false;
            handle = null;

            ObjectTableEntry storageObjectTableEntry = ObjectTable.GetEntryForObject( source, false );
            if ( storageObjectTableEntry != null )
            {
                var storageObject = source as IStorageObject;
                if ( storageObject != null )
                {
                    handle = new StorageObjectHandle<IStorageObject>( this, storageObjectTableEntry.MarkerIdentifier );
                    found = true;
                }
            }

            return found;
        }

        bool IStorageProvider.IsSavingObject( object o )
        {
            // Saving also implies the object belongs to this storage context

            return mWriter != null && mContext != null && mContext.Contains( o );
        }

        bool IStorageProvider.IsLoadingObject( object o )
        {
            // Loading also implies the object belongs to this storage context

            return mReader != null && mContext != null && mContext.Contains( o );
        }

        IStorageProviderImports IStorageProvider.Imports
        {
            [ DebuggerStepThrough ]
            get
            {
                return this;
            }
        }

        IStorageProviderIdentifiers IStorageProvider.Identifiers
        {
            [ DebuggerStepThrough ]
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Relies on Initialize having made one state per enum value in enum order.
        /// </summary>
        StorageObjectState IStorageProvider.GetStorageObjectState( StorageObjectStates state )
        {
            return mStates[ ( int )state ];
        }

        /// <summary>
        /// Removes the object's table entry under its unique identifier, but only when this
        /// provider owns the object. AcquireReferences puts it back.
        /// </summary>
        void IStorageProvider.ReleaseReferences( IStorageObject storageObject )
        {
            if ( storageObject.StorageProvider == this )
            {
                // Only that storage object may remove its own references
                var storageObjectIdentified = storageObject as IStorageObjectIdentified;
                if ( storageObjectIdentified != null )
                {
                    ObjectTable.RemoveEntryByIdentifier( storageObjectIdentified.Identification.UniqueIdentifier );
                }
            }
        }

        void IStorageProvider.AcquireReferences( IStorageObject storageObject )
        {
            if ( storageObject.StorageProvider == this )
            {
                // Restore the identifier
                // Only that storage object may remove its own references
                var storageObjectIdentified = storageObject as IStorageObjectIdentified;
                if ( storageObjectIdentified != null )
                {
                    ObjectTable.SetIdentifierForObject( storageObjectIdentified, storageObjectIdentified.Identification.UniqueIdentifier );
                }
            }
        }

        /// <summary>
        /// The stream type used for the base stream after the header and for every pushed segment.
        /// </summary>
        protected virtual IStorageStream CreateStorageStream()
        {
            return new StorageStream( this );
        }

        /// <summary>
        /// Reports the segments of the current index. It returns null rather than an empty array
        /// when there are none, and Stack.Peek throws if no index is open.
        /// </summary>
        internal StreamInspectionRecord[] GetStreamInspection()
        {
            StreamInspectionRecord[] inspections = null;

            StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();

            if ( index.SegmentMap.Count > 0 )
            {
                inspections = new StreamInspectionRecord[index.SegmentMap.Count];

                int i = 0;
                foreach ( StorageProviderSegment segment in index.SegmentMap.Values )
                {
                    var data = new Dictionary<string, object>();
                    data[ "Location" ] = segment.Location;
                    data[ "Length" ] = segment.Length;
                    data[ "Flags" ] = segment.Flags.ToString();
                    data[ "Type" ] = segment.Type.ToString();

                    var streamInspection = new StreamInspectionRecord( segment.Identifier, data );

                    inspections[ i++ ] = streamInspection;
                }
            }

            return inspections;
        }

        /// <summary>
        /// A node whose marker lies inside the range, with its end strictly below the range end, is
        /// copied together with its subtree. Any other node is skipped and its children are tested
        /// instead. Example: range 100 to 300 with a marker at 120 of length 50 gives 120 at or
        /// above 100 and 170 below 300, so it is kept.
        /// </summary>
        private void FilterMarkers( uint nLocation, uint nLength, TreeNode<MarkerInspectionRecord> source, TreeNode<MarkerInspectionRecord> target )
        {
            var marker = ( MarkerTableEntry )source.Value.Tag;

            bool noSubChildren = marker.Location >= nLocation && ( marker.Location + marker.Length ) < ( nLocation + nLength );
            if ( noSubChildren )
            {
                target.Add( source );
                return;
            }

            foreach ( TreeNode<MarkerInspectionRecord> child in source )
            {
                FilterMarkers( nLocation, nLength, child, target );
            }
        }

        /// <summary>
        /// The range runs from the current index's placeholder to the start of its index table,
        /// which covers the content of the open segment.
        /// </summary>
        internal Tree<MarkerInspectionRecord> GetStreamMarkers()
        {
            // Note: Tree type requires a class type to function. MarkerInspectionRecord cannot be a struct.
            var streamMarkers = new Tree<MarkerInspectionRecord>();

            StorageProviderSegmentIndex index = mSegmentIndexStack.Peek();
            uint nLower = index.PositionLocator;
            uint nLength = ( index.PositionLocation - nLower );

            Tree<MarkerInspectionRecord> tree = GetMarkerInspection();

            FilterMarkers( nLower, nLength, tree, streamMarkers );

            return streamMarkers;
        }

        /// <summary>
        /// One record per object entry, keyed by marker identifier with an empty data dictionary.
        /// It returns null when the table is empty.
        /// </summary>
        internal ObjectInspectionRecord[] GetObjectInspection()
        {
            ObjectInspectionRecord[] inspections = null;
            if ( mObjectTable.EntriesByMarkerCount > 0 )
            {
                inspections = new ObjectInspectionRecord[mObjectTable.EntriesByMarkerCount];

                int i = 0;
                foreach ( ObjectTableEntry entry in mObjectTable.EntriesByMarker )
                {
                    var data = new Dictionary<string, object>();

                    var objectInspection = new ObjectInspectionRecord( entry.MarkerIdentifier.ToString(), data );

                    inspections[ i++ ] = objectInspection;
                }
            }

            return inspections;
        }

        internal TypeInspectionRecord[] GetTypeInspection()
        {
            TypeInspectionRecord[] inspections = null;
            if ( mTypeTable.Count > 0 )
            {
                inspections = new TypeInspectionRecord[mTypeTable.Count];

                int i = 0;
                foreach ( TypeTableEntry entry in mTypeTable )
                {
                    var data = new Dictionary<string, object>();
                    data[ "Index" ] = entry.Index;
                    data[ "Classification" ] = entry.Classification.ToString();
                    data[ "Flags" ] = entry.Flags;

                    if ( entry.RegisteredType != null )
                    {
                        data[ "RegisteredTypeIdentifier" ] = entry.RegisteredType.GlobalTypeIdentifier;
                        data[ "RegisteredTypeFlags" ] = entry.RegisteredType.TypeFlags;
                        data[ "RegisteredTypeFactoryIdentifier" ] = entry.RegisteredType.FactoryIdentifier;
                        data[ "RegisteredTypeFactoryTypeIdentifier" ] = entry.RegisteredType.FactoryTypeIdentifier;
                        data[ "Version" ] = entry.RegisteredType.Version;
                        data[ "Unique Objects" ] = entry.NumberOfObjects;
                        data[ "Total Bytes Occupied" ] = entry.TotalBytesOccupied;
                    }

                    // Entries whose type could not be resolved are reported as "<Unknown>".
                    string key = ReferenceEquals( null, entry.Type ) ? "<Unknown>" : entry.Type.FullName;

                    var typeInspection = new TypeInspectionRecord( key, data );
                    inspections[ i++ ] = typeInspection;
                }
            }

            return inspections;
        }

        internal ImportInspectionRecord[] GetImportsInspection()
        {
            ImportInspectionRecord[] inspections = null;
            if ( mImportTable.Count > 0 )
            {
                inspections = new ImportInspectionRecord[mImportTable.Count];

                int i = 0;
                foreach ( ImportTableEntry entry in mImportTable )
                {
                    var data = new Dictionary<string, object>();
                    data[ "Descriptor" ] = entry.StorageProviderDescriptor.GetType().FullName;
                    data[ "Identifier" ] = entry.Identifier;
                    data[ "NumberOfImports" ] = entry.NumberOfImports;
                    data[ "StorageProviderIdentifier" ] = entry.StorageProviderIdentifier;

                    // Only file descriptors carry a file name, so only their records get one.
                    var descriptor = entry.StorageProviderDescriptor as StorageProviderDescriptorFile;
                    if ( !ReferenceEquals( null, descriptor ) )
                    {
                        data[ "Filename" ] = descriptor.Filename;
                    }


                    var importInspection = new ImportInspectionRecord( entry.Identifier.ToString(), data );

                    inspections[ i++ ] = importInspection;
                }
            }

            return inspections;
        }

        internal IdentifierInspectionRecord[] GetIdentifiersInspection()
        {
            IdentifierInspectionRecord[] inspections = null;
            if ( mIdentifierTable.Count > 0 )
            {
                inspections = new IdentifierInspectionRecord[mIdentifierTable.Count];

                int nIndex = 0;
                foreach ( IdentifierTableEntry entry in mIdentifierTable )
                {
                    var data = new Dictionary<string, object>();
                    data[ "UniqueIdentifier" ] = entry.Identification.UniqueIdentifier;
                    data[ "VersionIdentifier" ] = entry.Identification.VersionIdentifier;
                    data[ "MarkerIdentifier" ] = entry.MarkerIdentifier;

                    var inspection = new IdentifierInspectionRecord( entry.Identification.UniqueIdentifier.ToString(), data );

                    inspections[ nIndex++ ] = inspection;
                }
            }


            return inspections;
        }

        /// <summary>
        /// Lists the child storages by moving to the "Storages" segment through the root, then
        /// restoring the stack. Each record wraps the matching segment record, and the result is
        /// null when there are no children.
        /// </summary>
        internal StorageInspectionRecord[] GetStoragesInspection()
        {
            StorageInspectionRecord[] inspections = null;

            PushRootStreamSegment();

            IStorageStream mainContainerStream = PushStreamSegment( "*" );
            IStorageStream storagesContainerStream = PushStreamSegment( "Storages" );

            StreamInspectionRecord[] streamInspections = GetStreamInspection();
            if ( streamInspections != null && streamInspections.Length > 0 )
            {
                inspections = new StorageInspectionRecord[streamInspections.Length];

                int i = 0;
                foreach ( StreamInspectionRecord streamInspection in streamInspections )
                {
                    var data = new Dictionary<string, object>();
                    data[ "StreamInspectionRecord" ] = streamInspection;

                    var inspection = new StorageInspectionRecord( streamInspection.Identifier, data );

                    inspections[ i++ ] = inspection;
                }
            }

            storagesContainerStream.Close();
            mainContainerStream.Close();

            PopRootStreamSegment();

            return inspections;
        }

        /// <summary>
        /// Tag keeps the marker entry, because the tree builder and FilterMarkers read locations
        /// and lengths from it.
        /// </summary>
        internal MarkerInspectionRecord GetMarkerInspection( MarkerTableEntry marker )
        {
            var data = new Dictionary<string, object>();
            data[ "Location" ] = marker.Location;
            data[ "Length" ] = marker.Length;
            data[ "Flags" ] = mMarkerTable.GetMarkerFlags( marker );

            var markerInspection = new MarkerInspectionRecord( marker.MarkerIdentifier.ToString(), data );
            markerInspection.Tag = marker;
            return markerInspection;
        }

        /// <summary>
        /// The root is a synthetic marker spanning the whole reader stream, from 0 to its length.
        /// The tree is built only while mMarkerTree is null, so later calls return the first tree,
        /// and an empty marker table leaves it null.
        /// </summary>
        internal Tree<MarkerInspectionRecord> GetMarkerInspection()
        {
            MarkerTableEntry nullMarker = new MarkerTableEntry( 0, 0 );
            nullMarker.Length = ( uint )mReader.BaseStream.Length;
            GetMarkerInspectionTree( nullMarker, ref mMarkerTree );
            return mMarkerTree;
        }
        /// <summary>
        /// Nests markers by containment using a stack of open nodes. Containment here includes the
        /// end point. Example: root 0 to 1000, A 10 to 110, B 20 to 50, C 200 to 250. A goes under
        /// the root and B under A. C fits neither B nor A, so both are popped and C goes under the
        /// root.
        /// </summary>
        internal void GetMarkerInspectionTree( MarkerTableEntry startingPoint, ref Tree<MarkerInspectionRecord> tree )
        {
            bool found = false;
            if ( null == tree && mMarkerTable.Count > 0 )
            {
                var inspections = new List<MarkerInspectionRecord>();

                foreach ( MarkerTableEntry entry in mMarkerTable )
                {
                    MarkerInspectionRecord inspection = GetMarkerInspection( entry );

                    inspections.Add( inspection );
                }

                IComparer<MarkerInspectionRecord> comparer = new StorageInspectionComparer();
                inspections.Sort( comparer );

                tree = new Tree<MarkerInspectionRecord>();
                tree.Value = new MarkerInspectionRecord( "Root", null );
                tree.Value.Tag = startingPoint;

                var knowStack = new Stack<TreeNode<MarkerInspectionRecord>>();

                knowStack.Push( tree );

                foreach ( MarkerInspectionRecord marker in inspections )
                {
                    if ( knowStack.Count == 0 )
                    {
                        break;
                    }

                    TreeNode<MarkerInspectionRecord> current = knowStack.Peek();

                    var parent = ( MarkerTableEntry )current.Value.Tag;
                    var child = ( MarkerTableEntry )marker.Tag;
                    if ( child.Location >= parent.Location && ( child.Location + child.Length ) <= ( parent.Location + parent.Length ) )
                    {
                        found = true;

                        TreeNode<MarkerInspectionRecord> node = current.Add( marker );
                        knowStack.Push( node );
                    }
                    else
                    {
                        // Until a first marker has been placed, markers not contained by the top
                        // node are skipped. Once the stack empties, the next iteration stops the
                        // loop and any remaining markers are left out.
                        if ( found )
                        {
                            bool done = true;
                            do
                            {
                                // Pop back until we find the one that contains this marker
                                knowStack.Pop();
                                if ( knowStack.Count > 0 )
                                {
                                    current = knowStack.Peek();
                                }
                                else
                                {
                                    current = null;
                                }

                                if ( null != current )
                                {
                                    parent = ( MarkerTableEntry )current.Value.Tag;
                                    done = child.Location >= parent.Location && ( ( child.Location + child.Length ) <= ( parent.Location + parent.Length ) );
                                }
                            }
                            while ( null != current && !done && knowStack.Count > 0 );
                            if ( null != current )
                            {
                                TreeNode<MarkerInspectionRecord> node = current.Add( marker );
                                knowStack.Push( node );
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Implementation of IStorageProviderInspector
        /// <summary>
        /// Each inspector property recomputes its records on every access, except Markers, which
        /// returns the cached tree.
        /// </summary>
        StreamInspectionRecord[] IStorageProviderInspector.Streams
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetStreamInspection();
            }
        }

        ObjectInspectionRecord[] IStorageProviderInspector.Objects
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetObjectInspection();
            }
        }

        TypeInspectionRecord[] IStorageProviderInspector.Types
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetTypeInspection();
            }
        }

        Tree<MarkerInspectionRecord> IStorageProviderInspector.Markers
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetMarkerInspection();
            }
        }

        ImportInspectionRecord[] IStorageProviderInspector.Imports
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetImportsInspection();
            }
        }

        IdentifierInspectionRecord[] IStorageProviderInspector.Identifiers
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetIdentifiersInspection();
            }
        }

        StorageInspectionRecord[] IStorageProviderInspector.Storages
        {
            [ DebuggerStepThrough ]
            get
            {
                return GetStoragesInspection();
            }
        }

        /// <summary>
        /// Binding may read the object from the stream. The result is null when the handle ends up
        /// without a target.
        /// </summary>
        ObjectInspectionRecord IStorageProviderInspector.GetObjectInspectionFromMarker( MarkerInspectionRecord marker )
        {
            var markerEntry = ( MarkerTableEntry )marker.Tag;
            var storageObjectHandle = new StorageObjectHandle<IStorageObject>( this, markerEntry.MarkerIdentifier );

            IStorageProvider storageProvider = this;
            storageProvider.BindHandle( storageObjectHandle );

            ObjectInspectionRecord inspection = null;
            if ( storageObjectHandle.HasTarget )
            {
                inspection = new ObjectInspectionRecord( storageObjectHandle.Target.GetType().FullName, null );
            }

            return inspection;
        }
        #endregion

        #region Implementation of IStorageProviderIdentifiers

        void IStorageProviderIdentifiers.AcquireIdentification( IStorageObjectIdentified identifiedObject )
        {
            IdentifierTable.Acquire( identifiedObject );
        }

        void IStorageProviderIdentifiers.RecycleIdentification( uint uniqueIdentifier )
        {
            IdentifierTable.Recycle( uniqueIdentifier );
        }

        /// <summary>
        /// On a miss it returns false with a default record.
        /// </summary>
        bool IStorageProviderIdentifiers.GetIdentificationFromUniqueIdentifier( uint uniqueIdentifier, out StorageObjectIdentificationRecord result )
        {
            if ( IdentifierTable.Contains( uniqueIdentifier ) )
            {
                result = IdentifierTable[ uniqueIdentifier ].Identification;
                return true;
            }
            result = new StorageObjectIdentificationRecord();
            return false;
        }

        /// <summary>
        /// Looks in the object table first, but only when the identifier entry is marked used.
        /// Otherwise, if the entry's marker exists, the object is bound through a handle, which may
        /// load it. An unknown identifier gives null.
        /// </summary>
        IStorageObjectIdentified IStorageProviderIdentifiers.GetObjectFromUniqueIdentifier( uint uniqueIdentifier )
        {
            IStorageObjectIdentified identifiedObject = null;

            if ( !IdentifierTable.Contains( uniqueIdentifier ) )
            {
                return null;
            }

            IdentifierTableEntry identifierTableEntry = IdentifierTable[ uniqueIdentifier ];
            if ( identifierTableEntry != null && ( ( IPoolEntry )identifierTableEntry ).Used )
            {
                // Look to the object table for the raw object
                ObjectTableEntry storageObjectTableEntry = ObjectTable.GetEntryForIdentifier( uniqueIdentifier );
                if ( storageObjectTableEntry != null )
                {
                    identifiedObject = storageObjectTableEntry.Object as IStorageObjectIdentified;
                }
            }

            if ( identifiedObject == null && IdentifierTable.Contains( uniqueIdentifier ) )
            {
                IdentifierTableEntry identifierEntry = IdentifierTable[ uniqueIdentifier ];

                if ( MarkerTable.Contains( identifierEntry.MarkerIdentifier ) )
                {
                    // Make a load handle...
                    var storageObjectHandle = new StorageObjectHandle<IStorageObject>( this, identifierEntry.MarkerIdentifier );

                    IStorageProvider provider = this;
                    provider.BindHandle( storageObjectHandle );

                    identifiedObject = storageObjectHandle.Target as IStorageObjectIdentified;
                }
            }

            return identifiedObject;
        }
        #endregion

        #region Implementation of IStorageProviderImports

        /// <summary>
        /// References to this provider itself are not counted as imports, and the same holds for
        /// DecrementImports.
        /// </summary>
        void IStorageProviderImports.IncrementImports( IStorageProvider otherProvider )
        {
            if ( this == otherProvider )
            {
                return;
            }

            ImportTable.IncrementImports( otherProvider );
        }

        void IStorageProviderImports.DecrementImports( IStorageProvider otherProvider )
        {
            if ( this == otherProvider )
            {
                return;
            }

            ImportTable.DecrementImports( otherProvider );
        }

        /// <summary>
        /// Turns an existing import entry into an embedded child of the given type and puts the
        /// same descriptor on the child's context, so both providers agree. When no entry exists,
        /// nothing changes.
        /// </summary>
        void IStorageProviderImports.EmbedChildImport( IStorageProvider otherProvider, EmbeddedStorageType type )
        {
            var entry = ImportTable.GetEntryForStorageProvider( otherProvider );
            if ( null != entry )
            {
                entry.StorageType = type;
                entry.StorageProviderDescriptor = new StorageProviderDescriptorEmbeddedChildStorage( otherProvider.UniqueIdentifier, type );

                var context = otherProvider.Context as StorageContext;

                // set the descriptor on the context
                context.StorageProviderDescriptor = entry.StorageProviderDescriptor;
            }
        }

        void IStorageProviderImports.UnEmbedChildImport( IStorageProvider otherProvider )
        {
            var entry = ImportTable.GetEntryForStorageProvider( otherProvider );
            if ( null != entry )
            {
                // Drives the import count down to zero so that RemoveUnused can drop the entry.
                // The child's context then gets a memory descriptor.
                while ( entry.NumberOfImports > 0 )
                {
                    entry.DecrementNumberOfImports();
                }

                ImportTable.RemoveUnused();

                var context = otherProvider.Context as StorageContext;

                // This should be undefined
                context.StorageProviderDescriptor = new StorageProviderDescriptorMemory();
            }
        }

        bool IStorageProviderImports.GetImport( IStorageProvider otherProvider, out StorageProviderImportRecord importRecord )
        {
            var entry = ImportTable.GetEntryForStorageProvider( otherProvider );
            importRecord = entry;
            return null != entry;
        }

        /// <summary>
        /// File imports are resolved by descriptor alone, and embedded children are resolved with
        /// this provider as parent. An unknown id or any other descriptor type gives null.
        /// </summary>
        IStorageProvider IStorageProviderImports.Resolve( uint importRecordId )
        {
            IStorageProvider resolvedProvider = null;
            ImportTableEntry entry;

            if ( ImportTable.TryGetValue( importRecordId, out entry ) )
            {
                if ( entry.StorageProviderDescriptor is StorageProviderDescriptorFile )
                {
                    var descriptor = entry.StorageProviderDescriptor as StorageProviderDescriptorFile;
                    resolvedProvider = Singletons.StorageProviderHost.Resolve( descriptor );
                }
                else if ( entry.StorageProviderDescriptor is StorageProviderDescriptorEmbeddedChildStorage )
                {
                    var descriptor = entry.StorageProviderDescriptor as StorageProviderDescriptorEmbeddedChildStorage;
                    resolvedProvider = Singletons.StorageProviderHost.Resolve( this, descriptor );
                }
            }
            return resolvedProvider;
        }
        #endregion

        #region Internal Methods
        internal void QueueHandleForBinding( IStorageObjectHandle storageHandle )
        {
            if ( null == mLoadBindingQueue )
            {
                mLoadBindingQueue = new Queue<IStorageObjectHandle>();
            }

            mLoadBindingQueue.Enqueue( storageHandle );
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Loads the target of each queued handle that has none. With checkForFullLoad set, it does
        /// so only under FullLoad. Without a readable reader stream it returns and the handles stay
        /// queued. Because the count is checked on each pass, handles queued while targets load are
        /// bound too.
        /// </summary>
        public void BindPendingHandles( bool checkForFullLoad )
        {
            // Early out if this is intended. In some cases, we need full binding, in other cases we don't
            if ( checkForFullLoad )
            {
                if ( ( StorageContext.Flags & StorageContextFlags.FullLoad ) == 0 )
                {
                    return;
                }
            }

            if ( null == mLoadBindingQueue || mLoadBindingQueue.Count == 0 )
            {
                return;
            }

            if ( null == Reader || null == Reader.BaseStream || !Reader.BaseStream.CanRead )
            {
                return;
            }

            while ( mLoadBindingQueue.Count > 0 )
            {
                IStorageObjectHandle storageHandle = mLoadBindingQueue.Dequeue();
                if ( storageHandle.HasTarget == false )
                {
                    storageHandle.LoadTarget( this );
                }
            }
        }

        #endregion
    }
}
