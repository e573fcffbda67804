using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.IO;

using Autodesk.Catalyst.Components.Codecs.ZLib;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Codecs;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Types;

using Autodesk.Catalyst.Components.Storage.Base;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Storage.Metrics;


namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// Keeps no reader, writer or table of its own: every byte written or read and every table
    /// lookup goes through mStorageProvider, so the layout produced here depends on the provider's
    /// flags, version and compression setting at call time.
    /// </summary>
    public class StorageStream : IStorageStream, IStorageStreamInspector, IStorageSegment
    {
        /// <summary>
        /// The constructor is internal, so instances come from provider code in this assembly;
        /// within this class the provider reference is assigned only here.
        /// </summary>
        internal StorageStream(StorageProvider provider)
        {
            mStorageProvider = provider;
        }

        /// <summary>
        /// Opens a compressed block when the provider is compressed: it remembers the current
        /// position, writes a 4-byte placeholder, and pushes a freshly initialized codec onto the
        /// compression writer. Every call must be matched by EndEncoding, which back-patches the
        /// placeholder; in uncompressed mode both calls return without writing anything.
        /// </summary>
        private void BeginEncoding()
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeSpentEncoding.Instance.Start();
            }

            // Uncompressed providers get no length prefix and no codec, so the array layouts below
            // are then just count plus elements.
            if (Provider.Compressed == false)
            {
                return;
            }

            // Saves the placeholder's position on the compression writer's position stack;
            // EndEncoding pops it to return here and write the real length.
            CompressionWriter.PushPosition();

            // Reserves four bytes that EndEncoding overwrites with the block length, so the reader
            // learns the length before it starts decoding.
            int nTempInt = 0;
            ((System.IO.BinaryWriter)CompressionWriter).Write(nTempInt);

            // Each block gets its own codec instance, so no encoder state carries over from one
            // encoded block to the next.
            ICodec codec = new Codec();

            codec.Encoder.EncoderInitialize();

            // Pushed, not set, so the codec belongs to the innermost open block; EndEncoding pops
            // it again, so Begin and End calls must nest like brackets.
            CompressionWriter.PushCodec(codec);

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeSpentEncoding.Instance.Stop();
            }
        }

        /// <summary>
        /// Closes the block opened by BeginEncoding: it pops the codec, notes where the block ends,
        /// jumps back to the placeholder, writes the length, then returns to the end so later
        /// writes follow the block.
        /// </summary>
        private void EndEncoding()
        {
            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeSpentEncoding.Instance.Start();
            }

            if (Provider.Compressed == false)
            {
                return;
            }

            // Pops the codec pushed by the matching BeginEncoding; with mismatched calls this
            // would be another block's codec.
            ICodec codec = CompressionWriter.PopCodec();

            // The position after the last encoded byte, which is where writing must resume once
            // the length has been filled in.
            int ncurrentLocation = (int)CompressionWriter.Position;

            // Returns the writer to the placeholder position that BeginEncoding pushed.
            CompressionWriter.PopPosition();

            // The length excludes the 4-byte placeholder itself. Example: placeholder at 100 and
            // block end at 160 gives 160 - 100 - 4 = 56 bytes of encoded data.
            int ncompressedLength = ncurrentLocation - (int)CompressionWriter.Position - sizeof(uint);

            //
            // Write it down (but don't make that the default target again) ...
            //
            ((System.IO.BinaryWriter)CompressionWriter).Write(ncompressedLength);

            // Restores the end of the block as the write position; without this the next write
            // would overwrite the encoded data right after the prefix.
            CompressionWriter.Position = (long)ncurrentLocation;

            // The encoder is deinitialized only after the length is written, once no more data is
            // routed through this codec.
            codec.Encoder.EncoderDeinitialize();

            if (ApplicationInformation.IsPerfMonActive)
            {
                TimeSpentEncoding.Instance.Stop();
            }
        }

        /// <summary>
        /// Reading counterpart of BeginEncoding: in compressed mode it consumes the 4-byte prefix
        /// written by EndEncoding and pushes a decoder with that length onto the compression
        /// reader; it must be paired with EndDecoding around exactly the same fields the writer
        /// encoded.
        /// </summary>
        private void BeginDecoding()
        {
            if (Provider.Compressed == false)
            {
                return;
            }

            // Consumes the Int32 that EndEncoding back-patched into the placeholder; the reader
            // must be positioned at that prefix when this runs.
            int decompressedLength = ((System.IO.BinaryReader)CompressionReader).ReadInt32();

            ICodec codec = new Codec();

            codec.Decoder.DecoderInitialize();

            // The length tells the compression reader how much data belongs to this block.
            CompressionReader.PushCodec(codec, decompressedLength);
        }

        /// <summary>
        /// Pops and deinitializes the decoder pushed by BeginDecoding; it is a no-op when the
        /// provider is not compressed, matching BeginDecoding.
        /// </summary>
        private void EndDecoding()
        {
            if (Provider.Compressed == false)
            {
                return;
            }

            ICodec codec = CompressionReader.PopCodec();

            codec.Decoder.DecoderDeinitialize();
        }

        /// <summary>
        /// The provider passed to the constructor; all other properties in this class are derived
        /// from it.
        /// </summary>
        internal StorageProvider Provider
        {
            get
            {
                return mStorageProvider;
            }
        }

        //
        // This property is used to figure out how to activate the registered
        //  type when a storage provider is found that didn't activate the type.  
        //  This usually occurs only in instances where the activate chain gets 
        //  confused due to decentrailzed refactoring- such as the loading of 
        //  zombie objects.
        //
        internal StorageProvider ProviderForActivation
        {
            get
            {
                // Resolved on first use and cached in mStorageProviderForActivation, so later
                // changes to the activation context are not picked up once a non-null value has
                // been cached.
                if (mStorageProviderForActivation == null)
                {
                    // Falls back to this stream's own provider when there is no activation
                    // context.
                    mStorageProviderForActivation = Provider;

                    if (Provider.ActivationContext != null)
                    {
                        // The as-cast yields null when the context's provider is not a
                        // StorageProvider; a null result is not kept across calls, because the
                        // null check above then recomputes it on the next access.
                        mStorageProviderForActivation = Provider.ActivationContext.StorageProvider as StorageProvider;
                    }
                }

                return mStorageProviderForActivation;
            }
        }

        /// <summary>
        /// All plain Read* helpers below read through this provider reader; only the decoding
        /// bracket uses CompressionReader.
        /// </summary>
        internal System.IO.BinaryReader Reader
        {
            get
            {
                return Provider.Reader;
            }
        }

        /// <summary>
        /// All plain Write* helpers go through this provider writer, so the byte order and string
        /// encoding are whatever that writer was created with.
        /// </summary>
        internal System.IO.BinaryWriter Writer
        {
            get
            {
                return Provider.Writer;
            }
        }

        /// <summary>
        /// In this class it is used only by BeginEncoding and EndEncoding, for the length prefix,
        /// its position stack and the codec stack.
        /// </summary>
        internal Catalyst.Components.IO.BinaryWriter CompressionWriter
        {
            get
            {
                return Provider.CompressionWriter;
            }
        }

        /// <summary>
        /// In this class it is used only by BeginDecoding and EndDecoding to read the block length
        /// and manage the decoder stack.
        /// </summary>
        internal Catalyst.Components.IO.BinaryReader CompressionReader
        {
            get
            {
                return Provider.CompressionReader;
            }
        }

        /// <summary>
        /// True once IStorageStream.Close has popped this segment from the provider.
        /// </summary>
        internal bool Closed
        {
            get
            {
                return mClosed;
            }
        }

        /// <summary>
        /// When bit 1 of the provider's StorageFlags is set, writes a marker string
        /// "identifier.identifierType" so a later ValidateIdentifierLoad can confirm that the
        /// reader is at the same field of the same class. With the bit clear nothing is written,
        /// and the loader must see the same flag or the stream goes out of step.
        /// </summary>
        internal void ValidateIdentifierSave(string identifier, string identifierType)
        {
            if (((long)Provider.StorageFlags & 1L) > 0)
            {
                //
                // Write down the two parts of the name of the field simply to identifier where we are.
                //  This is used to help make sure that when a StorageObject class is loaded, it is 
                //  loaded by the same version class type (see the Tag table if that is unfamiliar to 
                //  you), and the same class.
                //
                string fieldName = string.Format("{0}.{1}", identifier, identifierType);

                WriteString(fieldName);
            }
        }

        /// <summary>
        /// Mirrors ValidateIdentifierSave: with bit 1 set it always consumes the stored marker
        /// string, and it compares it with the expected name unless IgnoreFieldIdentifiers is set.
        /// A mismatch throws SerializationException, which stops the load at the first field that
        /// is out of step.
        /// </summary>
        internal void ValidateIdentifierLoad(string identifier, string identifierType)
        {
            if (((long)Provider.StorageFlags & 1L) > 0)
            {
                // Read even when comparison is disabled, so the stream position stays aligned with
                // what the writer produced.
                string expectedFieldName = ReadString();

                if ((Provider.StorageFlags & StorageFlags.IgnoreFieldIdentifiers) == 0)
                {
                    string fieldName = string.Format("{0}.{1}", identifier, identifierType);

                    // An exact, case-sensitive comparison: a renamed field or changed type name on
                    // either side fails the load.
                    if (fieldName != expectedFieldName)
                    {
                        throw new SerializationException("The expected type was not found!");
                    }
                }
            }
        }

        /// <summary>
        /// Runs before each wrapped load. If the previous LoadStream handed out the raw base stream
        /// (ReadStream with useMemoryStream false), the caller may not have read all of it, so the
        /// reader is moved to the recorded end of that stream before the next value is read.
        /// </summary>
        internal void OnPreLoad()
        {
            if (mLoadingStream == true)
            {
                // We completed loading a stream with an encoded length identifier...
                //

                if (Reader.BaseStream.Position < mLoadingStreamEnd)
                {
                    // Moves forward only; if the caller read exactly to the end, or past it, the
                    // position is left as is. Example: stream data ends at 5000 and the caller
                    // stopped at 4200, so the reader jumps to 5000.
                    Reader.BaseStream.Position = mLoadingStreamEnd;
                }

                // Cleared so the skip applies once, to the stream most recently loaded.
                mLoadingStream = false;
            }
        }

        /// <summary>
        /// Empty hook; Load wrappers call it after their read, so it changes nothing in the stream
        /// today.
        /// </summary>
        internal void OnPostLoad()
        {
            ;
        }

        /// <summary>
        /// Empty hook called by the Save wrappers before writing; SaveStorageObject and SaveTrait
        /// call it only after IsValidToStoreObject has been evaluated.
        /// </summary>
        internal void OnPreSave()
        {
            ;
        }

        /// <summary>
        /// Empty hook called by the Save wrappers after writing.
        /// </summary>
        internal void OnPostSave()
        {
            ;
        }

        /// <summary>
        /// Type-table indexes are stored in 2 bytes, so only indexes 0 through 65535 can be
        /// referenced from the stream.
        /// </summary>
        private void WriteTypeTableEntryIdentifier(ushort index)
        {
            WriteUInt16(index);
        }

        /// <summary>
        /// Must read the same 2 bytes WriteTypeTableEntryIdentifier wrote; ReadObject calls this
        /// for every object record, even when the caller supplies a known type entry.
        /// </summary>
        private ushort ReadTypeTableEntryIdentifier()
        {
            return ReadUInt16();
        }

        /// <summary>
        /// Marker (handle) identifiers take 4 bytes; WriteObject and WriteHandle use this to point
        /// at an object's record.
        /// </summary>
        private void WriteHandleIdentifier(uint handle)
        {
            WriteUInt32(handle);
        }

        /// <summary>
        /// Mirrors WriteHandleIdentifier; ReadObject and ReadHandle use the value to look up the
        /// provider's marker table.
        /// </summary>
        private uint ReadHandleIdentifier()
        {
            return ReadUInt32();
        }

        /// <summary>
        /// BinaryWriter stores a bool as one byte; the null and exists flags written throughout
        /// this class use this form.
        /// </summary>
        internal void WriteBoolean(bool value)
        {
            Writer.Write(value);
            return;
        }

        /// <summary>
        /// Save wrappers are explicit interface members, so callers reach them only through
        /// IStorageStream; the identifier goes into none of the bytes written, so LoadBoolean must
        /// be called at the matching point in the load sequence.
        /// </summary>
        void IStorageStream.SaveBoolean(string identifier, bool value)
        {
            OnPreSave();

            WriteBoolean(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// One raw byte; WriteColor builds on this for its four channels.
        /// </summary>
        internal void WriteByte(byte b)
        {
            Writer.Write(b);
            return;
        }

        void IStorageStream.SaveByte(string identifier, byte value)
        {
            OnPreSave();

            WriteByte(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// BinaryWriter writes a char in the writer's text encoding, so it can take more than one
        /// byte; ReadChar relies on the reader using the same encoding.
        /// </summary>
        internal void WriteChar(char b)
        {
            Writer.Write(b);
            return;
        }

        void IStorageStream.SaveChar(string identifier, char value)
        {
            OnPreSave();

            WriteChar(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Two bytes via BinaryWriter; ReadInt16 reads them back with no marker in between.
        /// </summary>
        internal void WriteInt16(short value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveInt16(string identifier, short value)
        {
            OnPreSave();

            WriteInt16(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Also used for type-table indexes, entity and surface type codes, and moniker lengths.
        /// </summary>
        internal void WriteUInt16(ushort value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveUInt16(string identifier, ushort value)
        {
            OnPreSave();

            WriteUInt16(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Four bytes; enum values also go through this path in WriteObject.
        /// </summary>
        internal void WriteInt32(int value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveInt32(string identifier, int value)
        {
            OnPreSave();

            WriteInt32(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Layout: an optional encoded-block prefix, a 4-byte count, then 4 bytes per element. A
        /// null array and an empty array both produce count 0, and ReadInt32Array turns count 0
        /// back into null, so an empty array round-trips as null.
        /// </summary>
        private void WriteInt32Array(int[] value)
        {
            // Opens the compressed block before the count, so in compressed mode the count is
            // inside the encoded data and is read only after BeginDecoding.
            BeginEncoding();

            //
            // Allow for writing out a null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            // Example: new int[] { 7, 9 } writes count 2 followed by 8 bytes of values; null
            // writes count 0 and nothing else.
            WriteUInt32(nLength);

            // Guards the foreach, which would throw on a null array; for an empty array it only
            // skips a loop that would do nothing.
            if (nLength > 0)
            {
                foreach (int f in value)
                {
                    WriteInt32(f);
                }
            }

            // Must run even for count 0, because the reader always expects a closed block when
            // compressed.
            EndEncoding();
        }

        /// <summary>
        /// Stores only the array layout; LoadInt32Array and LoadInt32List can both read what this
        /// writes.
        /// </summary>
        void IStorageStream.SaveInt32Array(string identifier, int[] value)
        {
            OnPreSave();

            WriteInt32Array(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Lists carry no list-specific marker: they are written exactly as the equivalent array,
        /// so a null or empty list comes back from ReadInt32List as null.
        /// </summary>
        private void WriteInt32List(List<int> value)
        {
            //
            // Allow for writing out a  null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteInt32Array(null);
                return;
            }

            // Snapshots the elements so the array writer can read the count and the values from
            // one array.
            int[] nArray = value.ToArray();

            WriteInt32Array(nArray);
        }

        /// <summary>
        /// Shares its bytes with SaveInt32Array, so the loading side may use either LoadInt32List
        /// or LoadInt32Array.
        /// </summary>
        void IStorageStream.SaveInt32List(string identifier, List<int> value)
        {
            OnPreSave();

            WriteInt32List(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Four bytes; the counts in front of arrays and collections, the record lengths and the
        /// handle positions are all written with this.
        /// </summary>
        internal void WriteUInt32(uint value)
        {
            Writer.Write(value);
            return;
        }

        /// <summary>
        /// Save wrappers write only the value's bytes; the 4-byte result matches LoadUInt32.
        /// </summary>
        void IStorageStream.SaveUInt32(string identifier, uint value)
        {
            OnPreSave();

            WriteUInt32(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Eight bytes; WriteStream also uses it for the stream length.
        /// </summary>
        internal void WriteInt64(long value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveInt64(string identifier, long value)
        {
            OnPreSave();

            WriteInt64(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Eight bytes, read back by ReadUInt64.
        /// </summary>
        internal void WriteUInt64(ulong value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveUInt64(string identifier, ulong value)
        {
            OnPreSave();

            WriteUInt64(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// BinaryWriter stores a decimal as 16 bytes, so ReadDecimal must read exactly 16.
        /// </summary>
        internal void WriteDecimal(decimal value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveDecimal(string identifier, decimal value)
        {
            OnPreSave();

            WriteDecimal(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Four-byte IEEE single; the *f geometry types build on this.
        /// </summary>
        internal void WriteFloat(float value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveFloat(string identifier, float value)
        {
            OnPreSave();

            WriteFloat(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Eight-byte IEEE double; points, vectors, matrices, quaternions and dates all reduce to
        /// sequences of these.
        /// </summary>
        internal void WriteDouble(double value)
        {
            Writer.Write(value);
            return;
        }

        void IStorageStream.SaveDouble(string identifier, double value)
        {
            OnPreSave();

            WriteDouble(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Same layout as WriteInt32Array with 8-byte elements. Example: { 1.5, 2.0 } gives a
        /// 4-byte count of 2 plus 16 bytes, 20 bytes before any compression; null or empty writes
        /// count 0 and reads back as null.
        /// </summary>
        internal void WriteDoubleArray(double[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            // The count is the element count, not a byte count; ReadDoubleArray multiplies it by 8
            // to find how many bytes follow.
            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (double v in value)
                {
                    WriteDouble(v);
                }
            }

            EndEncoding();
        }

        /// <summary>
        /// Also used by WriteEntity3d for NURBS knots, so that layout is shared with this Save
        /// path.
        /// </summary>
        void IStorageStream.SaveDoubleArray(string identifier, double[] value)
        {
            OnPreSave();

            WriteDoubleArray(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Stores a List&lt;double&gt; as a double array; WriteEntity3d relies on it to store NURBS
        /// weights, where a null list reads back as null.
        /// </summary>
        private void WriteDoubleList(List<double> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteDoubleArray(null);
                return;
            }

            // The array copy lets the list be written through the same encoded-block code as
            // arrays.
            double[] nArray = value.ToArray();

            WriteDoubleArray(nArray);
        }

        void IStorageStream.SaveDoubleList(string identifier, List<double> value)
        {
            OnPreSave();

            WriteDoubleList(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// No interface wrapper writes through this; it is used for the float weights of
        /// WriteEntity3d NURBS curves, with a null list written as count 0.
        /// </summary>
        private void WriteFloatList(List<float> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteFloatArray(null);
                return;
            }

            float[] nArray = value.ToArray();

            WriteFloatArray(nArray);
        }

        /// <summary>
        /// Writes a flag byte that is true when the string is null, followed for non-null strings
        /// by BinaryWriter's length-prefixed text. Example: null becomes the single byte 1; "ab"
        /// becomes byte 0, a length prefix and the encoded characters. ReadString relies on this
        /// flag to return null.
        /// </summary>
        internal void WriteString(string value)
        {
            bool bNull = (null == value);

            Writer.Write(bNull);

            // Only non-null strings get text bytes; BinaryWriter.Write(string) cannot be given
            // null.
            if (bNull == false)
            {
                Writer.Write(value);
            }
            return;
        }

        /// <summary>
        /// Also the layout behind identifier markers, GUIDs and property keys, since those reuse
        /// WriteString.
        /// </summary>
        void IStorageStream.SaveString(string identifier, string value)
        {
            OnPreSave();

            WriteString(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Layout: optional encoded-block prefix, 4-byte count, then the raw bytes written in a
        /// single call. Null and empty arrays both give count 0 and read back as null from
        /// ReadByteArray.
        /// </summary>
        internal void WriteByteArray(byte[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                // The whole array goes out at once; no per-element loop is needed for bytes.
                Writer.Write(value);
            }

            EndEncoding();
        }

        /// <summary>
        /// Writes bytes with no count and no encoding block, so the reader must know the length
        /// from elsewhere; ReadObject derives it for zombie payloads from the record length minus
        /// the bytes already consumed.
        /// </summary>
        internal void WriteRawByteArray(byte[] value)
        {
            Writer.Write(value);
            return;
        }

        /// <summary>
        /// WriteStream also ends with this layout, so a stream's bytes can be read back with
        /// ReadByteArray.
        /// </summary>
        void IStorageStream.SaveByteArray(string identifier, byte[] value)
        {
            OnPreSave();

            WriteByteArray(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// The count is the number of chars, but the bytes that follow are the writer's encoding of
        /// them and can be longer; ReadCharArray therefore reads by character count through the
        /// reader's decoder.
        /// </summary>
        internal void WriteCharArray(char[] value)
        {
            BeginEncoding();

            // There is no null branch here, so the value's length is taken directly.
            uint nLength = (uint)value.LongLength;

            WriteUInt32(nLength);

            Writer.Write(value);

            EndEncoding();
        }

        void IStorageStream.SaveCharArray(string identifier, char[] value)
        {
            OnPreSave();

            WriteCharArray(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Same layout as the other numeric arrays with 4-byte elements; null and empty both become
        /// count 0 and read back as null.
        /// </summary>
        internal void WriteFloatArray(float[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (float v in value)
                {
                    WriteFloat(v);
                }
            }

            EndEncoding();
        }

        /// <summary>
        /// Also the form WriteEntity3d uses for float NURBS knots.
        /// </summary>
        void IStorageStream.SaveFloatArray(string identifier, float[] value)
        {
            OnPreSave();

            WriteFloatArray(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Unlike the other array writers this one opens no encoding block, and ReadColorArray
        /// opens no decoding block either, so the two stay aligned in compressed mode. Example: two
        /// colors give a 4-byte count plus 2 × 4 ARGB bytes, 12 bytes in all.
        /// </summary>
        internal void WriteColorArray(System.Drawing.Color[] value)
        {
            //
            // Allow for writing out a null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (System.Drawing.Color f in value)
                {
                    WriteColor(f);
                }
            }
        }

        /// <summary>
        /// Null and empty both write count 0; ReadColorArray returns null for count 0.
        /// </summary>
        void IStorageStream.SaveColorArray(string identifier, System.Drawing.Color[] value)
        {
            OnPreSave();

            WriteColorArray(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Convenience overload: no known type entry, so WriteObject looks the entry up from the
        /// value's runtime type.
        /// </summary>
        internal void WriteObject(object value)
        {
            WriteObject(value, (TypeTableEntry)null);
        }

        /// <summary>
        /// Writes a reference to an object owned elsewhere instead of its contents. It has two
        /// forms chosen by a flag byte: a descendant is stored as its kind GUID plus its ancestor
        /// (as a full object record), and anything else as three UInt32 values locating it in an
        /// imported provider. ReadImportedObject reads the same flag and branches the same way.
        /// </summary>
        internal void WriteImportedObject(IStorageObject value)
        {
            IStorageObjectDescendant descendant = value as IStorageObjectDescendant;

            bool bDescendant = null != descendant;

            // True selects the descendant form; the reader uses this byte to decide which of the
            // two layouts follows.
            WriteBoolean(bDescendant);

            if (bDescendant == true)
            {
                Guid kind = descendant.Kind;
                IStorageObject ancestor = descendant.Ancestor as IStorageObject;

                // The GUID goes out as a string through WriteGuid, and the ancestor goes through
                // WriteObject, so it gets its own type index and marker and may be written in full
                // here.
                WriteGuid(kind);
                WriteObject(ancestor);
            }
            else
            {
                IStorageProvider dependentStorageProvider = value.StorageProvider;

                // The import table maps the owning provider to a numeric identifier, which the
                // loader resolves back through its Imports.
                ImportTableEntry entry = Provider.ImportTable.GetEntryForStorageProvider(dependentStorageProvider);

                IStorageObjectIdentified identified = value as IStorageObjectIdentified;

                // Written in the order import id, unique id, version id; ReadImportedObject reads
                // the same three values in the same order.
                WriteUInt32(entry.Identifier);
                WriteUInt32(identified.Identification.UniqueIdentifier);
                WriteUInt32(identified.Identification.VersionIdentifier);
            }
        }

        /// <summary>
        /// Writes a 2-byte type-table index, then the value in the form its classification
        /// requires. For registered types it writes a record of [length][marker id][body], writing
        /// the body only the first time an object is seen and a marker reference afterwards. A
        /// marker is opened for registered or unknown types and is committed if a body was written,
        /// else aborted. With knownTypeEntry given, that entry decides both the index and the
        /// layout, whatever the runtime type.
        /// </summary>
        internal void WriteObject(object value, TypeTableEntry knownTypeEntry)
        {
            IStorageContext storageContext = Provider.StorageContext;
            StorageObjectInformation currentObject = storageContext.CurrentObject;

            // Bit 1 of the current object's registered type flags marks a zombie; while such an
            // object is being saved this method refuses to write nested objects, even primitives,
            // and throws InvalidOperationException.
            if ((currentObject != null) && (((int)currentObject.StorageObjectRegisteredType.TypeFlags & 1) > 0))
            {
                throw new InvalidOperationException("A Zombie object can not save other objects at this time.  Only native types can be saved.");
            }

            // Becomes true only when a registered object's body is written here, which decides
            // whether the marker is committed or aborted below.
            bool bTagged = false;
            MarkerTableEntry markerTagEntry = null;

            // A marker is opened whenever the type is not known yet (it may turn out to be
            // registered) or is known to be registered; known primitive entries skip the marker
            // table.
            if ((knownTypeEntry == null) || ((knownTypeEntry != null) && (knownTypeEntry.Classification == TypeTableEntryClassification.RegisteredType)))
            {
                // The marker records the current position, which is before the type index, so on
                // reading, ReadObject compares its own pre-index position with this location to
                // tell a definition from a reference.
                markerTagEntry = Provider.MarkerTable.BeginMarker(Provider.StorageContext.CurrentPosition);
            }

            TypeTableEntry entry = knownTypeEntry;

            if (entry == null)
            {
                // Looked up from the runtime object; the returned entry decides both the index
                // written and the switch branch below.
                entry = Provider.TypeTable.GetEntryFromObject(value);
            }

            // Always written, even for a known entry; ReadObject always consumes it, then prefers
            // a caller-supplied entry over the stored index.
            WriteTypeTableEntryIdentifier(entry.Index);

            switch (entry.Classification)
            {
                case TypeTableEntryClassification.Boolean:
                    WriteBoolean((bool)value);
                    break;

                case TypeTableEntryClassification.Byte:
                    WriteByte((byte)value);
                    break;

                case TypeTableEntryClassification.Char:
                    WriteChar((char)value);
                    break;

                case TypeTableEntryClassification.Int16:
                    WriteInt16((short)value);
                    break;

                case TypeTableEntryClassification.UInt16:
                    WriteUInt16((ushort)value);
                    break;

                case TypeTableEntryClassification.Int32:
                    WriteInt32((int)value);
                    break;

                case TypeTableEntryClassification.UInt32:
                    WriteUInt32((uint)value);
                    break;

                case TypeTableEntryClassification.Int64:
                    WriteInt64((long)value);
                    break;

                case TypeTableEntryClassification.UInt64:
                    WriteUInt64((ulong)value);
                    break;

                case TypeTableEntryClassification.Decimal:
                    WriteDecimal((decimal)value);
                    break;

                case TypeTableEntryClassification.Float:
                    WriteFloat((float)value);
                    break;

                case TypeTableEntryClassification.Double:
                    WriteDouble((double)value);
                    break;

                case TypeTableEntryClassification.String:
                    WriteString((string)value);
                    break;

                case TypeTableEntryClassification.ByteArray:
                    WriteByteArray((byte[])value);
                    break;

                case TypeTableEntryClassification.CharArray:
                    WriteCharArray((char[])value);
                    break;

                case TypeTableEntryClassification.Matrix2d:
                    WriteMatrix2d((Matrix2d)value);
                    break;

                case TypeTableEntryClassification.Matrix3d:
                    WriteMatrix3d((Matrix3d)value);
                    break;

                case TypeTableEntryClassification.Point2d:
                    WritePoint2d((Point2d)value);
                    break;

                case TypeTableEntryClassification.Point3d:
                    WritePoint3d((Point3d)value);
                    break;

                case TypeTableEntryClassification.Vector2d:
                    WriteVector2d((Vector2d)value);
                    break;

                case TypeTableEntryClassification.Vector3d:
                    WriteVector3d((Vector3d)value);
                    break;

                case TypeTableEntryClassification.Color:
                    WriteColor((System.Drawing.Color)value);
                    break;

                case TypeTableEntryClassification.BoundBlock3d:
                    WriteBoundBlock3d((BoundBlock3d)value);
                    break;

                case TypeTableEntryClassification.Entity2d:
                    WriteEntity2d((Entity2d)value);
                    break;

                case TypeTableEntryClassification.Entity3d:
                    WriteEntity3d((Entity3d)value);
                    break;

                case TypeTableEntryClassification.Surface:
                    WriteSurface((Surface)value);
                    break;

                case TypeTableEntryClassification.Stream:
                    WriteStream((System.IO.Stream)value);
                    break;

                case TypeTableEntryClassification.Bitmap:
                    WriteBitmap((System.Drawing.Bitmap)value);
                    break;

                case TypeTableEntryClassification.AttributeSets:
                    WriteAttributeSets((AttributeSets)value);
                    break;

                case TypeTableEntryClassification.Guid:
                    WriteGuid((Guid)value);
                    break;

                case TypeTableEntryClassification.FloatArray:
                    WriteFloatArray((float[])value);
                    break;

                case TypeTableEntryClassification.Int32Array:
                    WriteInt32Array((int[])value);
                    break;

                case TypeTableEntryClassification.ColorArray:
                    WriteColorArray((System.Drawing.Color[])value);
                    break;

                case TypeTableEntryClassification.Size:
                    WriteSize((System.Drawing.Size)value);
                    break;

                // Enums are stored as their Int32 value only; loading returns a boxed int, not the
                // enum type.
                case TypeTableEntryClassification.Enum:
                    WriteInt32((int)value);
                    break;

                case TypeTableEntryClassification.Quaternion3d:
                    WriteQuaternion3d((Quatd)value);
                    break;

                case TypeTableEntryClassification.Quaternion3f:
                    WriteQuaternion3f((Quatf)value);
                    break;

                case TypeTableEntryClassification.DateTime:
                    WriteDateTime((DateTime)value);
                    break;

                case TypeTableEntryClassification.Rectangle:
                    WriteRectangle((System.Drawing.Rectangle)value);
                    break;

                // Record layout for registered types: a 4-byte length covering the whole record
                // including itself, a 4-byte marker id, then the body (the object's own Save
                // output, a zombie payload, or an imported reference) only if this is the first
                // time the object is written.
                case TypeTableEntryClassification.RegisteredType:
                    // Captured after the type index, at the length field, so the stored length
                    // counts from here.
                    uint nStartingPosition = Provider.StorageContext.CurrentPosition;

                    // write an invalid length
                    uint nLength = 0;
                    // Placeholder length; it is overwritten once the record's end is known,
                    // because the body's size is unknown until Save returns.
                    WriteUInt32(nLength);

                    // An existing entry means this object was already written (or is being written
                    // higher up the call stack), so only a reference is emitted below.
                    ObjectTableEntry objectEntry = Provider.ObjectTable.GetEntryForObject(value, true);

                    IStorageObject storageObject;
                    IStorageProvider storageProvider;
                    StorageObjectInformation storageObjectInformation;
                    IStorageObjectIdentified storageObjectIdentified;
                    IdentifierTableEntry identifierEntry;
                    IStorageObjectZombie zombieObject;
                    byte[] payload;

                    // First occurrence: the object is registered in the object table before its
                    // body is written, so a reference back to it from inside its own Save becomes
                    // a marker reference rather than endless recursion.
                    if (objectEntry == null)
                    {
                        // Binds the object to the marker opened above; that marker's identifier is
                        // what every later reference to this object writes.
                        objectEntry = Provider.ObjectTable.SetMarkerForObject(value, markerTagEntry);

                        // The definition also carries its own marker id, so on load the reader can
                        // look up the marker and compare locations.
                        WriteHandleIdentifier(objectEntry.MarkerIdentifier);

                        storageObject = value as IStorageObject;

                        storageProvider = Provider;

                        storageObjectInformation = new StorageObjectInformation(storageObject, entry.RegisteredType);

                        // Pushed so that nested calls (PushBase, zombie checks, WriteHandle) see
                        // this object as the current one; it is popped once the body is done.
                        storageProvider.Context.PushStorageObject(storageObjectInformation);

                        // Imported objects are stored as references only when both low context
                        // flag bits are clear; with either bit set they are saved in full like
                        // local objects.
                        if ((mStorageProvider.IsImported(storageObject) == true) && (((long)Provider.StorageContext.Flags & 3L) == 0))
                        {
                            // Flags the marker so ReadObject knows to read an imported reference
                            // instead of activating a new object.
                            Provider.MarkerTable.SetMarkerFlags(markerTagEntry, MarkerTableEntryFlags.ExternalDependency);

                            WriteImportedObject(storageObject);
                        }
                        else
                        {
                            storageObjectIdentified = value as IStorageObjectIdentified;

                            if (storageObjectIdentified != null)
                            {
                                // Links the object's identifier entry to this record's marker, so
                                // the identifier can later be resolved to the record position.
                                identifierEntry = Provider.IdentifierTable[storageObjectIdentified.Identification.UniqueIdentifier];

                                identifierEntry.MarkerIdentifier = markerTagEntry.MarkerIdentifier;

                                // Records the unique identifier against the object in the object
                                // table as well.
                                Provider.ObjectTable.SetIdentifierForObject(storageObjectIdentified, identifierEntry.Identification.UniqueIdentifier);
                            }

                            // Statistics only; counts how many objects of this type entry were
                            // written.
                            Provider.TypeTable.IncrementNumberOfObjectsStatistic(entry);

                            // Zombie objects write back the raw bytes they were loaded with, with
                            // no length of their own; the record length tells the reader how many
                            // bytes to take.
                            if (entry.Zombie == true)
                            {
                                zombieObject = storageObject as IStorageObjectZombie;

                                payload = zombieObject.ZombiePayload;

                                WriteRawByteArray(payload);
                            }
                            else
                            {
                                // The object writes its own fields through the provider context;
                                // any nested WriteObject calls land inside this record, and the
                                // back-patched length covers them.
                                storageObject.Save(Provider.Context);
                            }
                        }

                        // Pops the information pushed above, so the current object reverts to
                        // whatever was being saved before.
                        storageProvider.Context.PopStorageObject();

                        bTagged = true;
                    }
                    else
                    {
                        // Repeat occurrence: the record is only [length][marker id], 8 bytes, and
                        // the loader resolves it to the already loaded instance.
                        WriteHandleIdentifier(objectEntry.MarkerIdentifier);
                    }

                    uint nTerminationPostion = Provider.StorageContext.CurrentPosition;
                    // Example: length field at 200 and record end at 260 give a length of 60,
                    // covering the 4-byte length, the 4-byte marker id and 52 body bytes; a repeat
                    // reference at 300 gives 308 - 300 = 8.
                    nLength = nTerminationPostion - nStartingPosition;

                    // Jumps back to the placeholder to fill it in, then restores the end position
                    // so later writes follow the record.
                    Provider.StorageContext.CurrentPosition = nStartingPosition;

                    WriteUInt32(nLength);

                    Provider.StorageContext.CurrentPosition = nTerminationPostion;
                    break;

                // These classifications write nothing after the type index, so on load they
                // produce null or nothing.
                case TypeTableEntryClassification.Null:
                case TypeTableEntryClassification.Rectangle3d:
                case TypeTableEntryClassification.PropertySets:
                case TypeTableEntryClassification.TransientObject:
                case TypeTableEntryClassification.UnregisteredType:
                default:
                    break;
            }

            if (bTagged == true)
            {
                // Finalizes the marker with the end position, which fixes its own length; the
                // type's byte statistic is updated from that length.
                Provider.MarkerTable.CommitMarker(markerTagEntry, Provider.StorageContext.CurrentPosition);

                Provider.TypeTable.IncrementTotalBytesOccupiedStatistic(entry, (uint)markerTagEntry.OwnLength);
            }
            else
            {
                if (markerTagEntry != null)
                {
                    // No body was written (primitive value or repeat reference), so the opened
                    // marker is discarded rather than left half-filled.
                    Provider.MarkerTable.AbortMarker(markerTagEntry);
                }
            }
        }

        /// <summary>
        /// The runtime type decides the layout, so the loading side must use LoadUnknownObject or a
        /// typed load that goes through ReadObject.
        /// </summary>
        void IStorageStream.SaveUnknownObject(string identifier, object value)
        {
            OnPreSave();

            WriteObject(value);

            OnPostSave();
            return;
        }

        /// <summary>
        /// Can be overwritten to indicate whether or not an object is
        /// enough of itself to be stored, including who it depends upon
        /// or not.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>

        protected virtual bool IsValidToStoreObject(object value)
        {
            // Base implementation accepts every value, so SaveStorageObject, SaveTrait and
            // WritePathedObject take their normal paths unless a subclass overrides this.
            return true;
        }

        /// <summary>
        /// Checks IsValidToStoreObject before the hook runs. A storable value is written normally;
        /// otherwise a fresh TypeTableEntry of the provider's table is passed as the known entry,
        /// so the value's own registered entry is not used to write it.
        /// </summary>
        void IStorageStream.SaveStorageObject<T>(string identifier, T value)
        {
            bool storeable = IsValidToStoreObject(value);

            OnPreSave();

            if (true == storeable)
            {
                WriteObject(value);
            }
            else
            {
                // The new entry replaces the type lookup, and its index and classification decide
                // what WriteObject emits in place of the object.
                WriteObject(value, new TypeTableEntry(Provider.TypeTable));
            }

            OnPostSave();
        }

        /// <summary>
        /// Traits are just objects to the stream: the trait gets a type index and, if registered, a
        /// marker like any other object.
        /// </summary>
        internal void WriteTrait<T>(T trait) where T : class, ITrait
        {
            WriteObject(trait);
        }

        /// <summary>
        /// Same validity rule as SaveStorageObject, applied to a trait.
        /// </summary>
        void IStorageStream.SaveTrait<T>(string identifier, T value)
        {
            bool storeable = IsValidToStoreObject(value);

            OnPreSave();

            if (true == storeable)
            {
                WriteObject(value);
            }
            else
            {
                WriteObject(value, new TypeTableEntry(Provider.TypeTable));
            }

            OnPostSave();
        }

        /// <summary>
        /// Writes a handle as a flag byte, then if present a 4-byte position, the target object
        /// inline if it has not been written yet, and finally the target's marker id; the 4-byte
        /// field is back-patched to point at that marker id, so ReadHandle can skip straight past
        /// the inline object.
        /// </summary>
        internal void WriteHandle<T>(StorageObjectHandle<T> value) where T : class, IStorageObject
        {
            IStorageContext storageContext = Provider.StorageContext;
            StorageObjectInformation storageObject = storageContext.CurrentObject;

            // As in WriteObject, an object whose registered type has bit 1 set may not save
            // handles; this throws before anything is written.
            if ((storageObject != null) && (((int)storageObject.StorageObjectRegisteredType.TypeFlags & 1) > 0))
            {
                throw new InvalidOperationException("A Zombie object can not save handles to other objects at this time.");
            }

            // Here the flag means the handle exists, the opposite polarity to the collection
            // writers, whose flag means null.
            bool bExists = !(null == value);

            if (bExists == true)
            {
                // A subclass can drop a handle, which is then written as absent, exactly like a
                // null handle.
                bExists = IsValidToSaveHandle<T>(value);
            }

            if (bExists == true)
            {
                // A handle whose target is not in memory but which knows its provider is loaded
                // first, because the target object itself is needed to find or write its record.
                bExists = value.HasTarget;

                if (bExists == false)
                {
                    if (value.HasProvider == true)
                    {
                        value.LoadTarget();

                        // If loading fails to produce a target, the handle is written as absent.
                        bExists = value.HasTarget;
                    }
                }
            }

            WriteBoolean(bExists);

            if (bExists == true)
            {
                // This position is where the 4-byte field starts; it is written as a placeholder
                // here and replaced below.
                uint nStartingPosition = Provider.StorageContext.CurrentPosition;

                WriteUInt32(nStartingPosition);

                // Looks up whether the target already has a record in this save.
                ObjectTableEntry objectEntry = Provider.ObjectTable.GetEntryForObject(value.Target, true);

                if (objectEntry == null)
                {
                    // If the object is also being saved in a recursive manner below,
                    //  then it is in the cross reference table by the time we resume.
                    WriteObject(value.Target);
                }

                if (objectEntry == null)
                {
                    // Get the associated cross reference entry, which is now probably available...
                    objectEntry = Provider.ObjectTable.GetEntryForObject(value.Target, true);
                }

                // Position of the marker id, after any inline object; this is the value patched
                // into the placeholder.
                uint nEndingPosition = Provider.StorageContext.CurrentPosition;

                // The target's marker id is what ReadHandle reads after jumping past any inline
                // object.
                WriteHandleIdentifier(objectEntry.MarkerIdentifier);

                // take note of the end of writing the object (so we can skip it later)
                uint nTerminationPosition = Provider.StorageContext.CurrentPosition;

                Provider.StorageContext.CurrentPosition = nStartingPosition;

                // Example: the flag byte at 1000, the 4-byte field at 1001, an inline object from
                // 1005 to 1099 and the marker id at 1100 make this write 1100 at 1001, and writing
                // then resumes at 1104.
                WriteUInt32(nEndingPosition);

                // Restores the end of the handle record so the next field follows the marker id.
                Provider.StorageContext.CurrentPosition = nTerminationPosition;
            }
        }

        /// <summary>
        /// Can be overwritten to indicate whether or not an object handle
        /// is valid to store... For example the object comes from a different
        /// file or something, then this function returns false.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>

        protected virtual bool IsValidToSaveHandle<T>(StorageObjectHandle<T> value) where T : class, IStorageObject
        {
            // Base implementation accepts every handle; subclasses can override it so WriteHandle
            // records the handle as absent.
            return true;
        }

        /// <summary>
        /// Layout is the one described on WriteHandle; LoadHandle reads it and returns a handle
        /// that binds later.
        /// </summary>
        void IStorageStream.SaveHandle<T>(string identifier, StorageObjectHandle<T> value)
        {
            OnPreSave();

            WriteHandle(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte (true when the moniker is null), then a 2-byte entry count and, for
        /// each entry, three UInt32 values: import id, unique id and version id, 12 bytes per
        /// entry.
        /// </summary>
        internal void WritePathedObjectMoniker(PathedStorageObjectMoniker moniker)
        {
            bool isNull = null == moniker;

            // Flag polarity here means null; ReadPathedObjectMoniker tests it as bIsNull.
            WriteBoolean(isNull);

            if (isNull == false)
            {
                PathedStorageObjectMonikerEntry[] path = moniker.ToArray();

                // The count is cast to ushort, so the path length read back is the count modulo
                // 65536.
                WriteUInt16((ushort)path.Length);

                foreach (PathedStorageObjectMonikerEntry entry in path)
                {
                    WriteUInt32(entry.ImportIdentifier);

                    WriteUInt32(entry.ObjectIdentifier.UniqueIdentifier);
                    WriteUInt32(entry.ObjectIdentifier.VersionIdentifier);
                }
            }
        }

        /// <summary>
        /// Only the moniker is stored, never the object it names; an invalid value is written as a
        /// null moniker, which loads back as a null target.
        /// </summary>
        internal void WritePathedObject<T>(TypedPathedStorageObject<T> value) where T : class, IStorageObjectIdentified
        {
            PathedStorageObjectMoniker moniker = value.Moniker;

            if (IsValidToStoreObject(value) == false)
            {
                moniker = null;
            }

            WritePathedObjectMoniker(moniker);
        }

        /// <summary>
        /// Pairs with LoadPathedObject, which rebuilds a TypedPathedStorageObject around the
        /// moniker using ProviderForActivation.
        /// </summary>
        void IStorageStream.SavePathedObject<T>(string identifier, TypedPathedStorageObject<T> value)
        {
            OnPreSave();

            WritePathedObject(value);

            OnPostSave();
        }

        /// <summary>
        /// Nine doubles in index order 0 to 8, 72 bytes, inside one encoded block; ReadMatrix2d
        /// reads the same indexes in the same order.
        /// </summary>
        internal void WriteMatrix2d(Matrix2d value)
        {
            BeginEncoding();

            WriteDouble(value[0]);
            WriteDouble(value[1]);
            WriteDouble(value[2]);
            WriteDouble(value[3]);
            WriteDouble(value[4]);
            WriteDouble(value[5]);
            WriteDouble(value[6]);
            WriteDouble(value[7]);
            WriteDouble(value[8]);

            EndEncoding();
        }

        void IStorageStream.SaveMatrix2d(string identifier, Matrix2d value)
        {
            OnPreSave();

            WriteMatrix2d(value);

            OnPostSave();
        }

        /// <summary>
        /// Sixteen doubles in index order 0 to 15, 128 bytes, inside one encoded block; the reader
        /// fills the same indexes in the same order.
        /// </summary>
        internal void WriteMatrix3d(Matrix3d value)
        {
            BeginEncoding();

            WriteDouble(value[0]);
            WriteDouble(value[1]);
            WriteDouble(value[2]);
            WriteDouble(value[3]);
            WriteDouble(value[4]);
            WriteDouble(value[5]);
            WriteDouble(value[6]);
            WriteDouble(value[7]);
            WriteDouble(value[8]);
            WriteDouble(value[9]);
            WriteDouble(value[10]);
            WriteDouble(value[11]);
            WriteDouble(value[12]);
            WriteDouble(value[13]);
            WriteDouble(value[14]);
            WriteDouble(value[15]);

            EndEncoding();
        }

        void IStorageStream.SaveMatrix3d(string identifier, Matrix3d value)
        {
            OnPreSave();

            WriteMatrix3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Two doubles, x then y, 16 bytes; no encoding block, so arrays of points are compressed
        /// once as a whole.
        /// </summary>
        internal void WritePoint2d(Point2d value)
        {
            WriteDouble(value.x);
            WriteDouble(value.y);
        }

        void IStorageStream.SavePoint2d(string identifier, Point2d value)
        {
            OnPreSave();

            WritePoint2d(value);

            OnPostSave();
        }

        /// <summary>
        /// Layout: optional encoded-block prefix, 4-byte count, then 16 bytes per point. Example:
        /// three points give 4 + 48 = 52 bytes before compression; null and empty both read back as
        /// null.
        /// </summary>
        private void WritePoint2dArray(Point2d[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Point2d v in value)
                {
                    WritePoint2d(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SavePoint2dArray(string identifier, Point2d[] value)
        {
            OnPreSave();

            WritePoint2dArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored exactly as a Point2d array, so a null or empty list loads back as null.
        /// </summary>
        private void WritePoint2dList(List<Point2d> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WritePoint2dArray(null);
                return;
            }

            Point2d[] nArray = value.ToArray();

            WritePoint2dArray(nArray);
        }

        void IStorageStream.SavePoint2dList(string identifier, List<Point2d> value)
        {
            OnPreSave();

            WritePoint2dList(value);

            OnPostSave();
        }

        /// <summary>
        /// Two floats, x then y, 8 bytes.
        /// </summary>
        internal void WritePoint2f(Point2f value)
        {
            WriteFloat(value.x);
            WriteFloat(value.y);
        }

        void IStorageStream.SavePoint2f(string identifier, Point2f value)
        {
            OnPreSave();

            WritePoint2f(value);

            OnPostSave();
        }

        /// <summary>
        /// Same array layout with 8-byte elements; null and empty both become count 0.
        /// </summary>
        private void WritePoint2fArray(Point2f[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Point2f v in value)
                {
                    WritePoint2f(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SavePoint2fArray(string identifier, Point2f[] value)
        {
            OnPreSave();

            WritePoint2fArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored exactly as a Point2f array.
        /// </summary>
        private void WritePoint2fList(List<Point2f> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WritePoint2fArray(null);
                return;
            }

            Point2f[] nArray = value.ToArray();

            WritePoint2fArray(nArray);
        }

        void IStorageStream.SavePoint2fList(string identifier, List<Point2f> value)
        {
            OnPreSave();

            WritePoint2fList(value);

            OnPostSave();
        }

        /// <summary>
        /// Three doubles x, y, z, 24 bytes; BoundBlock3d and most 3d entity layouts are built from
        /// this.
        /// </summary>
        internal void WritePoint3d(Point3d value)
        {
            WriteDouble(value.x);
            WriteDouble(value.y);
            WriteDouble(value.z);
        }

        void IStorageStream.SavePoint3d(string identifier, Point3d value)
        {
            OnPreSave();

            WritePoint3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 24 bytes per point inside one encoded block; WriteEntity3d stores NURBS
        /// control points through this path.
        /// </summary>
        private void WritePoint3dArray(Point3d[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Point3d v in value)
                {
                    WritePoint3d(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SavePoint3dArray(string identifier, Point3d[] value)
        {
            OnPreSave();

            WritePoint3dArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored as a Point3d array; used for NURBS control points, where a null or empty list
        /// loads back as null.
        /// </summary>
        private void WritePoint3dList(List<Point3d> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WritePoint3dArray(null);
                return;
            }

            Point3d[] nArray = value.ToArray();

            WritePoint3dArray(nArray);
        }

        void IStorageStream.SavePoint3dList(string identifier, List<Point3d> value)
        {
            OnPreSave();

            WritePoint3dList(value);

            OnPostSave();
        }

        /// <summary>
        /// Three floats x, y, z, 12 bytes.
        /// </summary>
        internal void WritePoint3f(Point3f value)
        {
            WriteFloat(value.x);
            WriteFloat(value.y);
            WriteFloat(value.z);
        }

        void IStorageStream.SavePoint3f(string identifier, Point3f value)
        {
            OnPreSave();

            WritePoint3f(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 12 bytes per point inside one encoded block.
        /// </summary>
        private void WritePoint3fArray(Point3f[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Point3f v in value)
                {
                    WritePoint3f(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SavePoint3fArray(string identifier, Point3f[] value)
        {
            OnPreSave();

            WritePoint3fArray(value);

            OnPostSave();
        }

        /// <summary>
        /// The null path calls WritePoint3dArray(null); with a null argument each of these array
        /// writers emits the same bytes, a zero count inside an encoding block, so ReadPoint3fArray
        /// still reads it back as null.
        /// </summary>
        private void WritePoint3fList(List<Point3f> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WritePoint3dArray(null);
                return;
            }

            Point3f[] nArray = value.ToArray();

            WritePoint3fArray(nArray);
        }

        void IStorageStream.SavePoint3fList(string identifier, List<Point3f> value)
        {
            OnPreSave();

            WritePoint3fList(value);

            OnPostSave();
        }

        /// <summary>
        /// Two doubles, x then y, 16 bytes.
        /// </summary>
        internal void WriteVector2d(Vector2d value)
        {
            WriteDouble(value.x);
            WriteDouble(value.y);
        }

        void IStorageStream.SaveVector2d(string identifier, Vector2d value)
        {
            OnPreSave();

            WriteVector2d(value);

            OnPostSave();
        }

        /// <summary>
        /// Two floats, x then y, 8 bytes.
        /// </summary>
        internal void WriteVector2f(Vector2f value)
        {
            WriteFloat(value.x);
            WriteFloat(value.y);
        }

        void IStorageStream.SaveVector2f(string identifier, Vector2f value)
        {
            OnPreSave();

            WriteVector2f(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 8 bytes per vector inside one encoded block.
        /// </summary>
        private void WriteVector2fArray(Vector2f[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Vector2f v in value)
                {
                    WriteVector2f(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveVector2fArray(string identifier, Vector2f[] value)
        {
            OnPreSave();

            WriteVector2fArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored exactly as a Vector2f array.
        /// </summary>
        private void WriteVector2fList(List<Vector2f> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteVector2fArray(null);
                return;
            }

            Vector2f[] nArray = value.ToArray();

            WriteVector2fArray(nArray);
        }

        void IStorageStream.SaveVector2fList(string identifier, List<Vector2f> value)
        {
            OnPreSave();

            WriteVector2fList(value);

            OnPostSave();
        }

        /// <summary>
        /// Three doubles x, y, z, 24 bytes.
        /// </summary>
        internal void WriteVector3d(Vector3d value)
        {
            WriteDouble(value.x);
            WriteDouble(value.y);
            WriteDouble(value.z);
        }

        void IStorageStream.SaveVector3d(string identifier, Vector3d value)
        {
            OnPreSave();

            WriteVector3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 24 bytes per vector inside one encoded block.
        /// </summary>
        private void WriteVector3dArray(Vector3d[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Vector3d v in value)
                {
                    WriteVector3d(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveVector3dArray(string identifier, Vector3d[] value)
        {
            OnPreSave();

            WriteVector3dArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored exactly as a Vector3d array.
        /// </summary>
        private void WriteVector3dList(List<Vector3d> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteVector3dArray(null);
                return;
            }

            Vector3d[] nArray = value.ToArray();

            WriteVector3dArray(nArray);
        }

        void IStorageStream.SaveVector3dList(string identifier, List<Vector3d> value)
        {
            OnPreSave();

            WriteVector3dList(value);

            OnPostSave();
        }

        /// <summary>
        /// Three floats x, y, z, 12 bytes.
        /// </summary>
        internal void WriteVector3f(Vector3f value)
        {
            WriteFloat(value.x);
            WriteFloat(value.y);
            WriteFloat(value.z);
        }

        void IStorageStream.SaveVector3f(string identifier, Vector3f value)
        {
            OnPreSave();

            WriteVector3f(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 12 bytes per vector inside one encoded block.
        /// </summary>
        private void WriteVector3fArray(Vector3f[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Vector3f v in value)
                {
                    WriteVector3f(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveVector3fArray(string identifier, Vector3f[] value)
        {
            OnPreSave();

            WriteVector3fArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored exactly as a Vector3f array.
        /// </summary>
        private void WriteVector3fList(List<Vector3f> value)
        {
            //
            // Allow for writing out a  null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteVector3fArray(null);
                return;
            }

            Vector3f[] nArray = value.ToArray();

            WriteVector3fArray(nArray);
        }

        void IStorageStream.SaveVector3fList(string identifier, List<Vector3f> value)
        {
            OnPreSave();

            WriteVector3fList(value);

            OnPostSave();
        }

        /// <summary>
        /// Four doubles in the order X, Y, Z, W, 32 bytes; ReadQuaternion3d passes them to the
        /// constructor in that order.
        /// </summary>
        internal void WriteQuaternion3d(Quatd value)
        {
            WriteDouble(value.X);
            WriteDouble(value.Y);
            WriteDouble(value.Z);
            WriteDouble(value.W);
        }

        void IStorageStream.SaveQuaternion3d(string identifier, Quatd value)
        {
            OnPreSave();

            WriteQuaternion3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 32 bytes per quaternion inside one encoded block.
        /// </summary>
        private void WriteQuaternion3dArray(Quatd[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Quatd v in value)
                {
                    WriteQuaternion3d(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveQuaternion3dArray(string identifier, Quatd[] value)
        {
            OnPreSave();

            WriteQuaternion3dArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Four floats in the order X, Y, Z, W, 16 bytes.
        /// </summary>
        internal void WriteQuaternion3f(Quatf value)
        {
            WriteFloat(value.X);
            WriteFloat(value.Y);
            WriteFloat(value.Z);
            WriteFloat(value.W);
        }

        void IStorageStream.SaveQuaternion3f(string identifier, Quatf value)
        {
            OnPreSave();

            WriteQuaternion3f(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 16 bytes per quaternion inside one encoded block.
        /// </summary>
        private void WriteQuaternion3fArray(Quatf[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Quatf v in value)
                {
                    WriteQuaternion3f(v);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveQuaternion3fArray(string identifier, Quatf[] value)
        {
            OnPreSave();

            WriteQuaternion3fArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Converts to UTC and stores the OLE Automation date as a double, 8 bytes; ReadDateTime
        /// reverses this and converts to local time, so the stored value does not depend on the
        /// saving machine's time zone.
        /// </summary>
        internal void WriteDateTime(DateTime value)
        {
            DateTime tempValue = value.ToUniversalTime();
            WriteDouble(tempValue.ToOADate());
        }

        void IStorageStream.SaveDateTime(string identifier, DateTime value)
        {
            OnPreSave();

            WriteDateTime(value);

            OnPostSave();
        }

        /// <summary>
        /// Count plus 8 bytes per date inside one encoded block.
        /// </summary>
        private void WriteDateTimeArray(DateTime[] value)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = value == null ? 0 : (uint)value.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (DateTime f in value)
                {
                    WriteDateTime(f);
                }
            }

            EndEncoding();
        }

        void IStorageStream.SaveDateTimeArray(string identifier, DateTime[] value)
        {
            OnPreSave();

            WriteDateTimeArray(value);

            OnPostSave();
        }

        /// <summary>
        /// Four bytes in the order A, R, G, B; ReadColor rebuilds the color with Color.FromArgb in
        /// the same order.
        /// </summary>
        internal void WriteColor(System.Drawing.Color value)
        {
            WriteByte(value.A);
            WriteByte(value.R);
            WriteByte(value.G);
            WriteByte(value.B);
        }

        void IStorageStream.SaveColor(string identifier, System.Drawing.Color value)
        {
            OnPreSave();

            WriteColor(value);

            OnPostSave();
        }

        /// <summary>
        /// When bBaseKey is false, a type index for K precedes the data, and likewise one for V
        /// when bBaseValue is false. Then come a null flag, a 4-byte count and, per pair, the key
        /// and the value as full object records. With a flag true the matching entry stays null, so
        /// in both branches each key and value is written by its own runtime type.
        /// </summary>
        internal void WriteDictionary<K, V>(bool bBaseKey, bool bBaseValue, Dictionary<K, V> value)
        {
            TypeTableEntry keyEntry = null;
            TypeTableEntry valueEntry = null;

            if (bBaseKey == false)
            {
                // Looked up from the declared generic type, not from the entries.
                keyEntry = Provider.TypeTable.GetEntryFromType(typeof(K));

                WriteTypeTableEntryIdentifier(keyEntry.Index);
            }

            if (bBaseValue == false)
            {
                valueEntry = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(valueEntry.Index);
            }

            // Despite its name, bExists is true when the dictionary is null; the byte written
            // therefore means null, and ReadDictionary tests it as bNull.
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                // Entry count, taken before enumeration; keys and values then follow alternately
                // in the dictionary's enumeration order.
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                foreach (KeyValuePair<K, V> pair in value)
                {
                    //
                    //  Catch up if the base type is associated w/ this index...
                    //
                    if (bBaseKey == false)
                    {
                        WriteObject(pair.Key);
                    }
                    else
                    {
                        WriteObject(pair.Key, keyEntry);
                    }

                    //
                    //  Catch up if the base type is associated w/ this index...
                    //
                    if (bBaseValue == false)
                    {
                        WriteObject(pair.Value);
                    }
                    else
                    {
						WriteObject(pair.Value, valueEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Both base flags false: type indexes for K and V are written before the entries.
        /// </summary>
        void IStorageStream.SaveDictionary<K, V>(string identifier, Dictionary<K, V> value)
        {
            OnPreSave();

            WriteDictionary(false, false, value);

            OnPostSave();
        }

        /// <summary>
        /// Writes type indexes for K and V, a flag byte that is true for a null dictionary, a
        /// count, and then each pair as two handle records; the type entries are looked up from the
        /// generic arguments and are always present.
        /// </summary>
        internal void WriteDictionaryHandles<K, V>(Dictionary<StorageObjectHandle<K>, StorageObjectHandle<V>> value) where K : class, IStorageObject where V : class, IStorageObject
        {
            TypeTableEntry keyEntry = Provider.TypeTable.GetEntryFromType(typeof(K));
            TypeTableEntry valueEntry = Provider.TypeTable.GetEntryFromType(typeof(V));

            WriteTypeTableEntryIdentifier(keyEntry.Index);
            WriteTypeTableEntryIdentifier(valueEntry.Index);

            // True means null here, matching the bNull test in ReadDictionaryHandles.
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                foreach (KeyValuePair<StorageObjectHandle<K>, StorageObjectHandle<V>> pair in value)
                {
                    // Each handle may write its target inline the first time that target appears,
                    // so pair sizes vary.
                    WriteHandle(pair.Key);
                    WriteHandle(pair.Value);
                }
            }
        }

        void IStorageStream.SaveDictionaryHandles<K, V>(string identifier, Dictionary<StorageObjectHandle<K>, StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteDictionaryHandles(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a type index for K, a flag byte true for null, a count, and then each pair as a
        /// handle record followed by a full object record for the value.
        /// </summary>
        internal void WriteDictionaryHandlesKey<K, V>(Dictionary<StorageObjectHandle<K>, V> value) where K : class, IStorageObject
        {
            TypeTableEntry keyEntry = Provider.TypeTable.GetEntryFromType(typeof(K));

            WriteTypeTableEntryIdentifier(keyEntry.Index);

            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                foreach (KeyValuePair<StorageObjectHandle<K>, V> pair in value)
                {
                    WriteHandle(pair.Key);
                    WriteObject(pair.Value);
                }
            }
        }

        void IStorageStream.SaveDictionaryHandlesKey<K, V>(string identifier, Dictionary<StorageObjectHandle<K>, V> value)
        {
            OnPreSave();

            WriteDictionaryHandlesKey(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a type index for V, a flag byte true for null, a count, and then each pair as a
        /// full object record for the key followed by a handle record.
        /// </summary>
        internal void WriteDictionaryHandlesValue<K, V>(Dictionary<K, StorageObjectHandle<V>> value) where V : class, IStorageObject
        {
            TypeTableEntry valueEntry = Provider.TypeTable.GetEntryFromType(typeof(V));

            WriteTypeTableEntryIdentifier(valueEntry.Index);

            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                foreach (KeyValuePair<K, StorageObjectHandle<V>> pair in value)
                {
                    WriteObject(pair.Key);
                    WriteHandle(pair.Value);
                }
            }
        }

        void IStorageStream.SaveDictionaryHandlesValue<K, V>(string identifier, Dictionary<K, StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteDictionaryHandlesValue(value);

            OnPostSave();
        }

        /// <summary>
        /// Both base flags true: no type indexes precede the entries.
        /// </summary>
        void IStorageStream.SaveDictionaryBase<K, V>(string identifier, Dictionary<K, V> value)
        {
            OnPreSave();

            WriteDictionary(true, true, value);

            OnPostSave();
        }

        /// <summary>
        /// Only the key's type index is skipped; the value's index is written.
        /// </summary>
        void IStorageStream.SaveDictionaryBaseKey<K, V>(string identifier, Dictionary<K, V> value)
        {
            OnPreSave();

            WriteDictionary(true, false, value);

            OnPostSave();
        }

        /// <summary>
        /// Only the value's type index is skipped; the key's index is written.
        /// </summary>
        void IStorageStream.SaveDictionaryBaseValue<K, V>(string identifier, Dictionary<K, V> value)
        {
            OnPreSave();

            WriteDictionary(false, true, value);

            OnPostSave();
        }

        /// <summary>
        /// With bSingleType, a type index for V is written once and passed to every element, so
        /// each element is written in V's layout whatever its runtime type; otherwise each
        /// element's own type decides. Then come a flag byte true for null, a count, and the
        /// elements as object records.
        /// </summary>
        internal void WriteList<V>(bool bSingleType, List<V> value)
        {
            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                listType = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(listType.Index);
            }

            // True means null; ReadList reads this as bNull.
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                // The null check inside is never true here, because this line runs only when value
                // is not null.
                uint nLength = (uint)(value == null ? 0 : value.Count);

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        if (bSingleType == true)
                        {
                            // Every element still gets its own 2-byte index, but on load the
                            // list's entry overrides it.
                            WriteObject(v, listType);
                        }
                        else
                        {
                            WriteObject(v);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// bSingleType true: all elements are written in the layout of the declared element type V.
        /// </summary>
        void IStorageStream.SaveList<V>(string identifier, List<V> value)
        {
            OnPreSave();

            WriteList(true, value);

            OnPostSave();
        }

        /// <summary>
        /// bSingleType false: each element's runtime type chooses its layout, so mixed derived
        /// types are kept.
        /// </summary>
        void IStorageStream.SaveListBase<V>(string identifier, List<V> value)
        {
            OnPreSave();

            WriteList(false, value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, a count, and then each element through WriteHandle, so
        /// each element has the handle layout described there.
        /// </summary>
        private void WriteListHandles<V>(List<StorageObjectHandle<V>> value) where V : class, IStorageObject
        {
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)(value == null ? 0 : value.Count);

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        WriteHandle<V>(v);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs with LoadListHandles, which reads the same flag, count and handle records.
        /// </summary>
        void IStorageStream.SaveListHandles<V>(string identifier, List<StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteListHandles(value);

            OnPostSave();
        }

        /// <summary>
        /// Same layout as WriteList but for a TypedPath: an optional type index for V, a flag byte
        /// true for null, a count, then elements in enumeration order.
        /// </summary>
        internal void WriteTypedPath<V>(bool bSingleType, TypedPath<V> value) where V : class
        {
            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                listType = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(listType.Index);
            }

            // True means null; ReadTypedPath reads it as bNull.
            bool bExists = (TypedPath<V>)null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)((TypedPath<V>)null == value ? 0 : value.Count);

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        if (bSingleType == true)
                        {
                            WriteObject(v, listType);
                        }
                        else
                        {
                            WriteObject(v);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; LoadTypedPath reads the leading type index.
        /// </summary>
        void IStorageStream.SaveTypedPath<V>(string identifier, TypedPath<V> value)
        {
            OnPreSave();

            WriteTypedPath(true, value);

            OnPostSave();
        }

        /// <summary>
        /// Per-element type form; no leading type index is written.
        /// </summary>
        void IStorageStream.SaveTypedPathBase<V>(string identifier, TypedPath<V> value)
        {
            OnPreSave();

            WriteTypedPath(false, value);

            OnPostSave();
        }

        /// <summary>
        /// Same layout as WriteList. A Stack enumerates from top to bottom, so the top element is
        /// written first, and ReadStack reverses the elements before pushing them to restore the
        /// original top.
        /// </summary>
        internal void WriteStack<V>(bool bSingleType, Stack<V> value)
        {
            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                listType = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(listType.Index);
            }

            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    // Example: pushing 1, 2, 3 makes 3 the top, so elements are written as 3, 2,
                    // 1.
                    foreach (V v in value)
                    {
                        if (bSingleType == true)
                        {
                            WriteObject(v, listType);
                        }
                        else
                        {
                            WriteObject(v);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form with a leading type index for V.
        /// </summary>
        void IStorageStream.SaveStack<V>(string identifier, Stack<V> value)
        {
            OnPreSave();

            WriteStack(true, value);

            OnPostSave();
        }

        /// <summary>
        /// Per-element type form; each element's runtime type decides its layout.
        /// </summary>
        void IStorageStream.SaveStackBase<V>(string identifier, Stack<V> value)
        {
            OnPreSave();

            WriteStack(false, value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, a count, and then the handles from top to bottom;
        /// ReadStackHandles reverses them to restore the order.
        /// </summary>
        internal void WriteStackHandles<V>(Stack<StorageObjectHandle<V>> value) where V : class, IStorageObject
        {
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        WriteHandle<V>(v);
                    }
                }
            }
        }

        void IStorageStream.SaveStackHandles<V>(string identifier, Stack<StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteStackHandles(value);

            OnPostSave();
        }

        /// <summary>
        /// Same layout as WriteList, with elements written from first to last; ReadLinkedList
        /// appends them in that order.
        /// </summary>
        internal void WriteLinkedList<V>(bool bSingleType, LinkedList<V> value)
        {
            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                listType = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(listType.Index);
            }

            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        if (bSingleType == true)
                        {
                            WriteObject(v, listType);
                        }
                        else
                        {
                            WriteObject(v);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; LoadLinkedList expects the leading type index.
        /// </summary>
        void IStorageStream.SaveLinkedList<V>(string identifier, LinkedList<V> value)
        {
            OnPreSave();

            WriteLinkedList(true, value);

            OnPostSave();
        }

        /// <summary>
        /// Per-element type form with no leading type index.
        /// </summary>
        void IStorageStream.SaveLinkedListBase<V>(string identifier, LinkedList<V> value)
        {
            OnPreSave();

            WriteLinkedList(false, value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, a count and then handle records. With bExcludeImports,
        /// handles whose targets are imported are left out, and the count is computed first so that
        /// it matches the number of records actually written.
        /// </summary>
        internal void WriteLinkedListHandles<V>(LinkedList<StorageObjectHandle<V>> value, bool bExcludeImports) where V : class, IStorageObject
        {
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)value.Count;

                if (bExcludeImports == true)
                {
                    // Example: five handles, two of them imported, give a count of 3 and exactly
                    // three handle records.
                    nLength = 0;

                    foreach (StorageObjectHandle<V> v in value)
                    {
                        // Uses Target directly, so the handle is checked against the target it
                        // currently holds.
                        if (Provider.IsImported(v.Target) == false)
                        {
                            nLength++;
                        }
                    }
                }

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (StorageObjectHandle<V> v in value)
                    {
                        if (bExcludeImports == false)
                        {
                            WriteHandle(v);
                        }
                        else
                        {
                            if (Provider.IsImported(v.Target) == false)
                            {
                                WriteHandle(v);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every handle is written, imported targets included.
        /// </summary>
        void IStorageStream.SaveLinkedListHandles<V>(string identifier, LinkedList<StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteLinkedListHandles(value, false);

            OnPostSave();
        }

        /// <summary>
        /// Imported targets are dropped, so the loaded list can be shorter than the saved one.
        /// </summary>
        void IStorageStream.SaveLinkedListHandlesWithoutImports<V>(string identifier, LinkedList<StorageObjectHandle<V>> value)
        {
            OnPreSave();

            WriteLinkedListHandles(value, true);

            OnPostSave();
        }

        /// <summary>
        /// Same layout as WriteList for a Set: an optional type index, a flag byte true for null, a
        /// count, then elements in the set's enumeration order.
        /// </summary>
        internal void WriteSet<V>(bool bSingleType, Set<V> value)
        {
            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                listType = Provider.TypeTable.GetEntryFromType(typeof(V));

                WriteTypeTableEntryIdentifier(listType.Index);
            }

            // Casting to object makes this a plain reference null check, bypassing any equality
            // operator Set<V> may define.
            bool bExists = null == (object)value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)((object)value == null ? 0 : value.Count);

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (V v in value)
                    {
                        if (bSingleType == true)
                        {
                            WriteObject(v, listType);
                        }
                        else
                        {
                            WriteObject(v);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; LoadSet reads the leading type index.
        /// </summary>
        void IStorageStream.SaveSet<V>(string identifier, Set<V> value)
        {
            OnPreSave();

            WriteSet(true, value);

            OnPostSave();
        }

        /// <summary>
        /// Per-element type form; no leading type index.
        /// </summary>
        void IStorageStream.SaveSetBase<V>(string identifier, Set<V> value)
        {
            OnPreSave();

            WriteSet(false, value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, a count, and then each element's moniker through
        /// WritePathedObject; elements that fail IsValidToStoreObject become null monikers.
        /// </summary>
        internal void WriteSetPathedObjects<T>(Set<TypedPathedStorageObject<T>> value) where T : class, IStorageObjectIdentified
        {
            bool bExists = null == (object)value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                uint nLength = (uint)((object)value == null ? 0 : value.Count);

                WriteUInt32(nLength);

                if (nLength > 0)
                {
                    foreach (TypedPathedStorageObject<T> v in value)
                    {
                        WritePathedObject(v);
                    }
                }
            }
        }

        void IStorageStream.SaveSetPathedObjects<T>(string identifier, Set<TypedPathedStorageObject<T>> value)
        {
            OnPreSave();

            WriteSetPathedObjects(value);

            OnPostSave();
        }

        /// <summary>
        /// A base point and three direction vectors, 96 bytes; ReadBoundBlock3d passes them to the
        /// constructor in the same order.
        /// </summary>
        internal void WriteBoundBlock3d(BoundBlock3d value)
        {
            WritePoint3d(value.basePoint);
            WriteVector3d(value.direction1);
            WriteVector3d(value.direction2);
            WriteVector3d(value.direction3);
        }

        void IStorageStream.SaveBoundBlock3d(string identifier, BoundBlock3d value)
        {
            OnPreSave();

            WriteBoundBlock3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a 2-byte entity type code and then fields specific to that type; a null entity is
        /// stored as the Null code alone, and any unsupported type throws ArgumentException after
        /// the code has been written.
        /// </summary>
        internal void WriteEntity2d(Entity2d value)
        {
            // The object cast makes the null test a reference check, so a null entity never
            // reaches EntityType.
            Entity2dType type = (object)value == null ? Entity2dType.Null : value.EntityType;

            WriteUInt16((ushort)type);

            switch (type)
            {
                case Entity2dType.Null:
                    {
                    }
                    break;

                case Entity2dType.Line:
                    {
                        Line2d convertedValue = (Line2d)value;

                        WritePoint2d(convertedValue.pointOnLine);
                        WriteVector2d(convertedValue.direction);
                    }
                    break;

                case Entity2dType.LineSegment:
                    {
                        LineSeg2d convertedValue = (LineSeg2d)value;

                        WritePoint2d(convertedValue.start);
                        WritePoint2d(convertedValue.end);
                    }
                    break;

                // Field order is center, radius, start angle, end angle, reference vector,
                // clockwise flag; ReadEntity2d reads them in this order and reorders them only in
                // its constructor call.
                case Entity2dType.CircularArc:
                    {
                        CircArc2d convertedValue = (CircArc2d)value;

                        WritePoint2d(convertedValue.center);
                        WriteDouble(convertedValue.radius);
                        WriteDouble(convertedValue.startAng);
                        WriteDouble(convertedValue.endAng);
                        WriteVector2d(convertedValue.refVec);
                        WriteBoolean(convertedValue.clockWise);
                    }
                    break;

                // Center, the two axis vectors and the two parameters, all doubles, 72 bytes after
                // the type code.
                case Entity2dType.EllipticalArc:
                    {
                        EllipArc2d convertedValue = (EllipArc2d)value;

                        WritePoint2d(convertedValue.center);
                        WriteVector2d(convertedValue.majorAxis);
                        WriteVector2d(convertedValue.minorAxis);
                        WriteDouble(convertedValue.startAngParam);
                        WriteDouble(convertedValue.endAngParam);
                    }
                    break;

                default:
                    // Thrown after the type code is already in the stream, so a failed save leaves
                    // a partial value behind.
                    throw new ArgumentException("The entity type is not supported for storage!");
            }
        }

        void IStorageStream.SaveEntity2d(string identifier, Entity2d value)
        {
            OnPreSave();

            WriteEntity2d(value);

            OnPostSave();
        }

        /// <summary>
        /// Pairs with LoadEntity2dList; a null or empty list loads back as null.
        /// </summary>
        void IStorageStream.SaveEntity2dList(string identifier, List<Entity2d> value)
        {
            OnPreSave();

            WriteEntity2dList(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored as an Entity2d array, so it has the same encoded-block framing.
        /// </summary>
        private void WriteEntity2dList(List<Entity2d> value)
        {
            //
            // Allow for writing out a null object
            //  when using this list primitive.
            //
            if (value == null)
            {
                WriteEntity2dArray(null);
                return;
            }

            Entity2d[] nArray = value.ToArray();

            WriteEntity2dArray(nArray);
        }

        /// <summary>
        /// Optional encoded-block prefix, a 4-byte count, then each entity with its own type code;
        /// entries that are null get the Null code, so they keep their place.
        /// </summary>
        private void WriteEntity2dArray(Entity2d[] values)
        {
            BeginEncoding();

            //
            // Allow for writing out a  null object
            //  when using this array primitive.
            //
            uint nLength = values == null ? 0 : (uint)values.LongLength;

            WriteUInt32(nLength);

            if (nLength > 0)
            {
                foreach (Entity2d f in values)
                {
                    WriteEntity2d(f);
                }
            }

            EndEncoding();
        }

        /// <summary>
        /// Writes a 2-byte entity type code followed by that type's fields; double-precision types
        /// use 8-byte fields and the *3f types narrow to 4-byte floats. Unsupported types throw
        /// ArgumentException after the code is written.
        /// </summary>
        internal void WriteEntity3d(Entity3d value)
        {
            Entity3dType type = (object)value == null ? Entity3dType.Null : value.EntityType;

            WriteUInt16((ushort)type);

            switch (type)
            {
                case Entity3dType.Null:
                    {
                    }
                    break;

                case Entity3dType.Line:
                    {
                        Line3d convertedValue = (Line3d)value;

                        WritePoint3d(convertedValue.pointOnLine);
                        WriteVector3d(convertedValue.direction);
                    }
                    break;

                case Entity3dType.LineSegment3d:
                    {
                        LineSeg3d convertedValue = (LineSeg3d)value;

                        WritePoint3d(convertedValue.start);
                        WritePoint3d(convertedValue.end);
                    }
                    break;

                // Single-precision segment: endpoints are narrowed to Point3f and stored as 12
                // bytes each.
                case Entity3dType.LineSegment3f:
                    {
                        LineSeg3f convertedValue = (LineSeg3f)value;

                        WritePoint3f((Point3f)convertedValue.start);
                        WritePoint3f((Point3f)convertedValue.end);
                    }
                    break;

                case Entity3dType.CircularArc3d:
                    {
                        CircArc3d convertedValue = (CircArc3d)value;

                        // Field order center, normal, reference vector, radius, start angle, end
                        // angle; ReadEntity3d reads them in this order and passes them to the
                        // constructor unchanged.
                        WritePoint3d(convertedValue.center);
                        WriteVector3d(convertedValue.normal);
                        WriteVector3d(convertedValue.refVec);
                        WriteDouble(convertedValue.radius);
                        WriteDouble(convertedValue.startAng);
                        WriteDouble(convertedValue.endAng);
                    }
                    break;

                case Entity3dType.CircularArc3f:
                    {
                        // Same fields as CircularArc3d narrowed to floats, so precision beyond a
                        // float is lost on save.
                        CircArc3f convertedValue = (CircArc3f)value;

                        WritePoint3f((Point3f)convertedValue.center);
                        WriteVector3f((Vector3f)convertedValue.normal);
                        WriteVector3f((Vector3f)convertedValue.refVec);
                        WriteFloat((float)convertedValue.radius);
                        WriteFloat((float)convertedValue.startAng);
                        WriteFloat((float)convertedValue.endAng);
                    }
                    break;

                case Entity3dType.Ray3d:
                    {
                        Ray3d convertedValue = (Ray3d)value;

                        WritePoint3d(convertedValue.pointOnLine);
                        WriteVector3d(convertedValue.direction);
                    }
                    break;

                case Entity3dType.BoundedPlane:
                    {
                        BoundedPlane convertedValue = (BoundedPlane)value;

                        WritePoint3d(convertedValue.pointOnPlane);
                        WriteVector3d(convertedValue.directionU);
                        WriteVector3d(convertedValue.directionV);
                    }
                    break;

                case Entity3dType.Cylinder3d:
                    {
                        Cylinder convertedValue = (Cylinder)value;

                        // In the entity form a cylinder stores only radius, origin and axis; the
                        // surface form in WriteSurface stores more fields, so the two layouts
                        // cannot be read with each other's reader.
                        WriteDouble(convertedValue.radius);
                        WritePoint3d(convertedValue.origin);
                        WriteVector3d(convertedValue.axisOfSymmetry);
                    }
                    break;

                case Entity3dType.Plane3d:
                    {
                        Plane convertedValue = (Plane)value;

                        WritePoint3d(convertedValue.pointOnPlane);
                        WriteVector3d(convertedValue.normal);
                    }
                    break;

                case Entity3dType.Torus:
                    {
                        Torus convertedValue = (Torus)value;

                        WritePoint3d(convertedValue.Center);
                        WriteVector3d(convertedValue.Axis);
                        WriteDouble(convertedValue.MajorRadius);
                        WriteDouble(convertedValue.MinorRadius);
                    }
                    break;

                // Layout: periodic flag, degree, knots as a double array, control points as a
                // Point3d list, weights as a double list; each array part has its own encoded
                // block, and empty or null weights read back as null.
                case Entity3dType.NurbsCurve3d:
                    {
                        NurbCurve3d convertedValue = value as NurbCurve3d;

                        WriteBoolean(convertedValue.isPeriodic);
                        WriteInt32(convertedValue.degree);
                        WriteDoubleArray(convertedValue.knots.ToArray());
                        WritePoint3dList(convertedValue.controlPoints);
                        WriteDoubleList(convertedValue.weights);
                    }
                    break;

                case Entity3dType.NurbsCurve3f:
                    {
                        NurbCurve3f convertedValue = value as NurbCurve3f;

                        WriteBoolean(convertedValue.isPeriodic);
                        WriteInt32(convertedValue.degree);

                        // Knots are converted element by element to floats, so the float curve
                        // keeps its knot count but loses precision.
                        double[] tempKnot = convertedValue.knots.ToArray();
                        float[] knots = new float[tempKnot.Length];

                        for (int i = 0; i < tempKnot.Length; ++i)
                            knots[i] = (float)tempKnot[i];

                        WriteFloatArray(knots);

                        // Control points are narrowed to Point3f one at a time, in order.
                        List<Point3f> controlPoints = new List<Point3f>(convertedValue.controlPoints.Count);

                        foreach (Point3d point in convertedValue.controlPoints)
                        {
                            controlPoints.Add((Point3f)point);
                        }

                        WritePoint3fList(controlPoints);

                        // A null weight list is written as count 0 and reads back as null; an
                        // empty list does the same.
                        if (convertedValue.weights != null)
                        {
                            List<float> weights = new List<float>(convertedValue.weights.Count);

                            foreach (double weight in convertedValue.weights)
                            {
                                weights.Add((float)weight);
                            }

                            WriteFloatList(weights);
                        }
                        else
                        {
                            WriteFloatList(null);
                        }
                    }
                    break;

                case Entity3dType.EllipticalArc3d:
                    {
                        EllipArc3d convertedValue = value as EllipArc3d;

                        WritePoint3d(convertedValue.center);
                        WriteVector3d(convertedValue.majorAxis);
                        WriteVector3d(convertedValue.minorAxis);
                        WriteDouble(convertedValue.startAngParam);
                        WriteDouble(convertedValue.endAngParam);
                    }
                    break;

                // Single-precision elliptical arc: center and axes as 12-byte values and both
                // parameters as floats.
                case Entity3dType.EllipticalArc3f:
                    {
                        EllipArc3f convertedValue = value as EllipArc3f;

                        WritePoint3f((Point3f)convertedValue.center);
                        WriteVector3f((Vector3f)convertedValue.majorAxis);
                        WriteVector3f((Vector3f)convertedValue.minorAxis);
                        WriteFloat((float)convertedValue.startAngParam);
                        WriteFloat((float)convertedValue.endAngParam);
                    }
                    break;

                default:
                    throw new ArgumentException("The entity type is not supported for storage!");
            }
        }

        void IStorageStream.SaveEntity3d(string identifier, Entity3d value)
        {
            OnPreSave();

            WriteEntity3d(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes each bound as a flag byte followed by its value only when bounded: upper first,
        /// then lower. Example: an interval bounded only below writes 0, then 1 and the lower
        /// double, 10 bytes.
        /// </summary>
        internal void WriteInterval(Interval interval)
        {
            WriteBoolean(interval.isBoundedAbove());
            if (interval.isBoundedAbove())
                WriteDouble(interval.upper);

            WriteBoolean(interval.isBoundedBelow());
            if (interval.isBoundedBelow())
                WriteDouble(interval.lower);
        }

        /// <summary>
        /// Writes a 2-byte surface type code and that surface's fields; the Null code has no fields
        /// and other types throw ArgumentException after the code is written.
        /// </summary>
        internal void WriteSurface(Surface value)
        {
            SurfaceType type = (object)value == null ? SurfaceType.Null : value.SurfaceType;

            WriteUInt16((ushort)type);

            switch (type)
            {
                case SurfaceType.Null:
                    {
                    }
                    break;

                case SurfaceType.Plane:
                    {
                        Plane convertedValue = (Plane)value;

                        WritePoint3d(convertedValue.pointOnPlane);
                        WriteVector3d(convertedValue.normal);
                    }
                    break;

                case SurfaceType.Cylinder:
                    {
                        Cylinder convertedValue = (Cylinder)value;

                        // Surface cylinders store origin, axis, reference axis, radius, start and
                        // end angle, then the height interval, in that order.
                        WritePoint3d(convertedValue.origin);
                        WriteVector3d(convertedValue.axisOfSymmetry);
                        WriteVector3d(convertedValue.refAxis);
                        WriteDouble(convertedValue.radius);
                        WriteDouble(convertedValue.startAngle);
                        WriteDouble(convertedValue.endAngle);
                        WriteInterval(convertedValue.height);
                    }
                    break;
                default:
                    throw new ArgumentException("The entity type is not supported for storage!");
            }
        }

        void IStorageStream.SaveSurface(string identifier, Surface value)
        {
            OnPreSave();

            WriteSurface(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, the stream length as Int64, and then the whole content
        /// as a byte array (encoded block, 4-byte count, bytes). The stream is read from position 0
        /// and its original position is restored afterwards, so the caller's position is not
        /// changed.
        /// </summary>
        internal void WriteStream(System.IO.Stream value)
        {
            // True means null; ReadStream reads it as bNull.
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                long streamLength = value.Length;

                // Stored separately from the byte-array count so that ReadStream can hand out the
                // raw base stream and know where its data ends.
                WriteInt64(streamLength);

                long position = value.Position;

                // Rewinds so the full content is copied whatever the caller's current position.
                value.Position = 0;

                byte[] data = new byte[value.Length];

                value.Read(data, 0, (int)value.Length);

                WriteByteArray(data);

                // Puts the caller's position back once the copy is written.
                value.Position = position;
            }
        }

        void IStorageStream.SaveStream(string identifier, System.IO.Stream value)
        {
	        OnPreSave();

	        WriteStream(value);

	        OnPostSave();
        }

        /// <summary>
        /// Encodes the bitmap as PNG into memory and stores it with WriteStream, giving two flag
        /// bytes in a row: this method's null flag, then the stream's own, which is false here.
        /// </summary>
        internal void WriteBitmap(System.Drawing.Bitmap value)
        {
            bool bExists = null == value;

            WriteBoolean(bExists);

            if (bExists == false)
            {
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

                // Saving as PNG makes the stored form independent of the bitmap's in-memory pixel
                // format.
                value.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                WriteStream(memoryStream);

                // The memory stream is closed once its bytes are in the storage stream.
                memoryStream.Close();
            }
        }

        void IStorageStream.SaveBitmap(string identifier, System.Drawing.Bitmap value)
        {
            OnPreSave();

            WriteBitmap(value);

            OnPostSave();
        }

        /// <summary>
        /// Stored as left, top, width, height, each an Int32, 16 bytes; ReadRectangle passes them
        /// to the constructor as x, y, width, height.
        /// </summary>
        internal void WriteRectangle(System.Drawing.Rectangle value)
        {
            WriteInt32(value.Left);
            WriteInt32(value.Top);
            WriteInt32(value.Width);
            WriteInt32(value.Height);
        }

        void IStorageStream.SaveRectangle(string identifier, System.Drawing.Rectangle value)
        {
            OnPreSave();

            WriteRectangle(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, then the set count and, per set, its key as an object
        /// record, the attribute count and each attribute's key and value as object records;
        /// ReadAttributeSets rebuilds the sets in the same order.
        /// </summary>
        internal void WriteAttributeSets(AttributeSets value)
        {
            bool isNull = null == (object)value;

            WriteBoolean(isNull);
            if (isNull == true)
            {
                return;
            }

            uint nLength = (uint)value.Count;

            WriteUInt32(nLength);

            foreach (AttributeSet set in (Dictionary<object, AttributeSet>.ValueCollection)value.Values)
            {
                WriteObject(set.Key);

                Attributes attributes = set.Attributes;

                // Reuses nLength for the per-set attribute count after the set count has been
                // written.
                nLength = (uint)attributes.Count;

                WriteUInt32(nLength);

                foreach (Autodesk.Catalyst.Components.Interfaces.Core.Attribute attribute in (Dictionary<object, Autodesk.Catalyst.Components.Interfaces.Core.Attribute>.ValueCollection)attributes.Values)
                {
                    // Keys and values go through WriteObject, so each carries its own type index
                    // and registered values get markers.
                    WriteObject(attribute.Key);
                    WriteObject(attribute.Value);
                }
            }
        }

        void IStorageStream.SaveAttributeSets(string identifier, AttributeSets value)
        {
            OnPreSave();

            WriteAttributeSets(value);

            OnPostSave();
        }

        /// <summary>
        /// Writes a flag byte true for null, the set count and, per set, its GUID key, the property
        /// count and five fields per property: key, original value, override value, display name
        /// and publish flag. ReadPropertySets reads the last three only for newer provider
        /// versions.
        /// </summary>
        internal void WritePropertySets(PropertySets value)
        {
            bool isNull = null == (object)value;

            WriteBoolean(isNull);
            if (isNull == true)
            {
                return;
            }

            uint nLength = (uint)value.Count;

            WriteUInt32(nLength);

            foreach (PropertySet set in value.Values)
            {
                WriteGuid(set.Key);

                Autodesk.Catalyst.Components.Interfaces.Core.Properties properties = set.Properties;

                nLength = (uint)properties.Count;

                WriteUInt32(nLength);

                foreach (Autodesk.Catalyst.Components.Interfaces.Core.Property property in properties.Values)
                {
                    // The field order key, original, override, display name, publish flag must
                    // match the order of the version-gated reads in ReadPropertySets.
                    WriteString(property.Key);
                    WriteObject(property.OriginalValue);
                    WriteObject(property.OverrideValue);
                    WriteString(property.DisplayName);
                    WriteBoolean(property.AllowPublish);
                }
            }
        }

        void IStorageStream.SavePropertySets(string identifier, PropertySets value)
        {
            OnPreSave();

            WritePropertySets(value);

            OnPostSave();
        }

        /// <summary>
        /// The GUID is written as its string form through WriteString, a flag byte plus the
        /// length-prefixed text, rather than as 16 raw bytes.
        /// </summary>
        internal void WriteGuid(Guid value)
        {
            string guidAsString = value.ToString();

            WriteString(guidAsString);
        }

        void IStorageStream.SaveGuid(string identifier, Guid value)
        {
            OnPreSave();

            WriteGuid(value);

            OnPostSave();
        }

        /// <summary>
        /// Width then height as Int32, 8 bytes.
        /// </summary>
        internal void WriteSize(System.Drawing.Size value)
        {
            WriteInt32(value.Width);
            WriteInt32(value.Height);
        }

        void IStorageStream.SaveSize(string identifier, System.Drawing.Size value)
        {
            OnPreSave();

            WriteSize(value);

            OnPostSave();
        }

        /// <summary>
        /// Width then height as floats, 8 bytes.
        /// </summary>
        internal void WriteSizeF(SizeF value)
        {
            WriteFloat(value.Width);
            WriteFloat(value.Height);
        }

        void IStorageStream.SaveSizeF(string identifier, SizeF value)
        {
            OnPreSave();

            WriteSizeF(value);

            OnPostSave();
        }

        /// <summary>
        /// Reads the single byte written by WriteBoolean; every null or exists flag in this class
        /// is read through here.
        /// </summary>
        internal bool ReadBoolean()
        {
            return Reader.ReadBoolean();
        }

        /// <summary>
        /// OnPreLoad runs first so that, if the previous load handed out a raw stream, the reader
        /// is moved past that stream's data before this value is read.
        /// </summary>
        void IStorageStream.LoadBoolean(string identifier, out bool value)
        {
            OnPreLoad();

            value = ReadBoolean();

            OnPostLoad();
        }

        internal byte ReadByte()
        {
            return Reader.ReadByte();
        }

        void IStorageStream.LoadByte(string identifier, out byte value)
        {
            OnPreLoad();

            value = ReadByte();

            OnPostLoad();
        }

        /// <summary>
        /// Decodes one char with the reader's encoding, which may consume more than one byte.
        /// </summary>
        internal char ReadChar()
        {
            return Reader.ReadChar();
        }

        void IStorageStream.LoadChar(string identifier, out char value)
        {
            OnPreLoad();

            value = ReadChar();

            OnPostLoad();
        }

        internal short ReadInt16()
        {
            return Reader.ReadInt16();
        }

        void IStorageStream.LoadInt16(string identifier, out short value)
        {
            OnPreLoad();

            value = ReadInt16();

            OnPostLoad();
        }

        internal ushort ReadUInt16()
        {
            return Reader.ReadUInt16();
        }

        void IStorageStream.LoadUInt16(string identifier, out ushort value)
        {
            OnPreLoad();

            value = ReadUInt16();

            OnPostLoad();
        }

        /// <summary>
        /// Four bytes; enum values loaded through ReadObject come back through this as plain ints.
        /// </summary>
        internal int ReadInt32()
        {
            return Reader.ReadInt32();
        }

        void IStorageStream.LoadInt32(string identifier, out int value)
        {
            OnPreLoad();

            value = ReadInt32();

            OnPostLoad();
        }

        /// <summary>
        /// Reads length × elementSize bytes for a bulk array copy, rejecting counts whose byte size
        /// exceeds int.MaxValue and short reads.
        /// </summary>
        private byte[] ReadElementBytes(uint length, int elementSize)
        {
            // Computed in long so the multiplication cannot overflow. Example: a length of 3
            // doubles gives 3 × 8 = 24 bytes; a length of 300,000,000 doubles gives 2,400,000,000
            // bytes, which is above int.MaxValue and is rejected.
            long byteCount = (long)length * elementSize;

            if (byteCount > int.MaxValue)
            {
                throw new SerializationException("The stored array length is out of range.");
            }

            // ReadBytes returns fewer bytes than asked when the stream ends early, so the result
            // is checked before use.
            byte[] buffer = Reader.ReadBytes((int)byteCount);

            if (buffer.Length != byteCount)
            {
                // A truncated stream is reported as EndOfStreamException rather than returned as a
                // partly filled array.
                throw new EndOfStreamException();
            }

            return buffer;
        }

        /// <summary>
        /// Reads the decoding prefix, the 4-byte count and the elements. Count 0 returns null, so
        /// an empty array saved by WriteInt32Array loads as null.
        /// </summary>
        internal int[] ReadInt32Array()
        {
            BeginDecoding();

            uint length = ReadUInt32();

            int[] values = null;

            if (length > 0)
            {
                // The whole payload is read at once and validated by ReadElementBytes before any
                // array is allocated.
                byte[] temporaryBuffer = ReadElementBytes(length, sizeof(int));

                values = new int[length];

                // BlockCopy copies the raw bytes into the int array as laid out in the buffer; the
                // byte count is exactly length × 4 here.
                Buffer.BlockCopy(temporaryBuffer, 0, values, 0, temporaryBuffer.Length);
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadInt32Array(string identifier, out int[] value)
        {
            OnPreLoad();

            value = ReadInt32Array();

            OnPostLoad();
        }

        /// <summary>
        /// Wraps the array in a list; a null array, including one saved as empty, gives a null
        /// list.
        /// </summary>
        private void ReadInt32List(out List<int> target)
        {
            target = null;

            int[] values = ReadInt32Array();

            if (values != null)
            {
                target = new List<int>(values);
            }
        }

        void IStorageStream.LoadInt32List(string identifier, out List<int> target)
        {
            OnPreLoad();

            ReadInt32List(out target);

            OnPostLoad();
        }

        /// <summary>
        /// Four bytes; used for counts, lengths and stored positions throughout the reader side.
        /// </summary>
        internal uint ReadUInt32()
        {
            return Reader.ReadUInt32();
        }

        void IStorageStream.LoadUInt32(string identifier, out uint value)
        {
            OnPreLoad();

            value = ReadUInt32();

            OnPostLoad();
        }

        internal long ReadInt64()
        {
            return Reader.ReadInt64();
        }

        void IStorageStream.LoadInt64(string identifier, out long value)
        {
            OnPreLoad();

            value = ReadInt64();

            OnPostLoad();
        }

        internal ulong ReadUInt64()
        {
            return Reader.ReadUInt64();
        }

        void IStorageStream.LoadUInt64(string identifier, out ulong value)
        {
            OnPreLoad();

            value = ReadUInt64();

            OnPostLoad();
        }

        internal decimal ReadDecimal()
        {
            return Reader.ReadDecimal();
        }

        void IStorageStream.LoadDecimal(string identifier, out decimal value)
        {
            OnPreLoad();

            value = ReadDecimal();

            OnPostLoad();
        }

        /// <summary>
        /// Reads the 4-byte single that WriteFloat wrote.
        /// </summary>
        internal float ReadFloat()
        {
            return Reader.ReadSingle();
        }

        void IStorageStream.LoadFloat(string identifier, out float value)
        {
            OnPreLoad();

            value = ReadFloat();

            OnPostLoad();
        }

        internal double ReadDouble()
        {
            return Reader.ReadDouble();
        }

        void IStorageStream.LoadDouble(string identifier, out double value)
        {
            OnPreLoad();

            value = ReadDouble();

            OnPostLoad();
        }

        /// <summary>
        /// Same framing as ReadInt32Array with 8-byte elements: decoding prefix, count, bulk copy,
        /// and null for count 0.
        /// </summary>
        internal double[] ReadDoubleArray()
        {
            BeginDecoding();

            uint length = ReadUInt32();

            double[] values = null;

            if (length > 0)
            {
                byte[] temporaryBuffer = ReadElementBytes(length, sizeof(double));

                values = new double[length];

                Buffer.BlockCopy(temporaryBuffer, 0, values, 0, temporaryBuffer.Length);
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadDoubleArray(string identifier, out double[] value)
        {
            OnPreLoad();

            value = ReadDoubleArray();

            OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag written by WriteString first; only when it is false does a
        /// length-prefixed string follow.
        /// </summary>
        internal string ReadString()
        {
            bool bNull = Reader.ReadBoolean();

            if (bNull == true)
            {
                return null;
            }

            return Reader.ReadString();
        }

        /// <summary>
        /// Wraps the array in a list; null stays null, so an empty saved list comes back as null.
        /// </summary>
        private void ReadDoubleList(out List<double> target)
        {
            target = null;

            double[] values = ReadDoubleArray();

            if (values != null)
            {
                target = new List<double>(values);
            }
        }

        void IStorageStream.LoadDoubleList(string identifier, out List<double> target)
        {
            OnPreLoad();

            ReadDoubleList(out target);

            OnPostLoad();
        }

        /// <summary>
        /// Used only for NURBS float weights in ReadEntity3d; count 0 gives null weights.
        /// </summary>
        private void ReadFloatList(out List<float> target)
        {
            target = null;

            float[] values = ReadFloatArray();

            if (values != null)
            {
                target = new List<float>(values);
            }
        }

        void IStorageStream.LoadString(string identifier, out string value)
        {
            OnPreLoad();

            value = ReadString();

            OnPostLoad();
        }

        /// <summary>
        /// Reads the decoding prefix, the count and then that many raw bytes; count 0 returns null.
        /// The count is cast to int for ReadBytes.
        /// </summary>
        internal byte[] ReadByteArray()
        {
            BeginDecoding();

            uint length = ReadUInt32();

            byte[] value = null;

            if (length > 0)
            {
                value = Reader.ReadBytes((int)length);
            }

            EndDecoding();

            return value;
        }

        /// <summary>
        /// Reads a fixed number of bytes with no prefix; ReadObject uses it for zombie payloads
        /// whose length it derives from the record length.
        /// </summary>
        internal byte[] ReadRawByteArray(uint nLength)
        {
            byte[] value = Reader.ReadBytes((int)nLength);

            return value;
        }

        void IStorageStream.LoadByteArray(string identifier, out byte[] value)
        {
            OnPreLoad();

            value = ReadByteArray();

            OnPostLoad();
        }

        /// <summary>
        /// Reads the count and then that many characters through the reader's decoder. Unlike the
        /// numeric array readers, no null branch is taken: for count 0 ReadChars returns an empty
        /// array rather than null.
        /// </summary>
        internal char[] ReadCharArray()
        {
            BeginDecoding();

            uint length = ReadUInt32();

            char[] value = Reader.ReadChars((int)length);

            EndDecoding();

            return value;
        }

        void IStorageStream.LoadCharArray(string identifier, out char[] value)
        {
            OnPreLoad();

            value = ReadCharArray();

            OnPostLoad();
        }

        /// <summary>
        /// Same framing as ReadInt32Array with 4-byte elements, including null for count 0.
        /// </summary>
        internal float[] ReadFloatArray()
        {
            BeginDecoding();

            uint length = ReadUInt32();

            float[] values = null;

            if (length > 0)
            {
                byte[] temporaryBuffer = ReadElementBytes(length, sizeof(float));

                values = new float[length];

                Buffer.BlockCopy(temporaryBuffer, 0, values, 0, temporaryBuffer.Length);
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadFloatArray(string identifier, out float[] value)
        {
            OnPreLoad();

            value = ReadFloatArray();

            OnPostLoad();
        }

        /// <summary>
        /// No decoding bracket, matching WriteColorArray; each color is read through ReadColor, and
        /// count 0 returns null.
        /// </summary>
        internal System.Drawing.Color[] ReadColorArray()
        {
            uint nLength = ReadUInt32();

            System.Drawing.Color[] values = null;

            if (nLength > 0)
            {
                values = new System.Drawing.Color[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref System.Drawing.Color value = ref values[i];

                    value = ReadColor();
                }
            }

            return values;
        }

        void IStorageStream.LoadColorArray(string identifier, out System.Drawing.Color[] value)
        {
            OnPreLoad();

            value = ReadColorArray();

            OnPostLoad();
        }

        /// <summary>
        /// Reads the imported-reference form written by WriteImportedObject and resolves it in
        /// memory; it returns null when the ancestor does not load as an IStorageObjectAncestor,
        /// when the import identifier does not resolve to a provider, or when that provider yields
        /// no object for the identifier.
        /// </summary>
        internal IStorageObject ReadImportedObject()
        {
            IStorageObject storage = null;

            bool nDescendant = ReadBoolean();

            if (nDescendant == true)
            {
                Guid kind = ReadGuid();

                // The ancestor is read as a full object record and may be loaded here for the
                // first time; the descendant is then looked up from it by kind.
                IStorageObjectAncestor ancestor = ReadObject() as IStorageObjectAncestor;

                if (ancestor != null)
                {
                    storage = ancestor.GetDescendant(kind) as IStorageObject;
                }
            }
            else
            {
                // The three values are read in the order WriteImportedObject wrote them, keeping
                // the stream aligned.
                uint nImportIdentifier = ReadUInt32();
                uint nUniqueIdentifier = ReadUInt32();
                uint nVersionIdentifier = ReadUInt32();

                IStorageProvider parent = Provider;
                // The import identifier is resolved through this provider's imports to the
                // provider that owns the object.
                IStorageProvider dependent = parent.Imports.Resolve(nImportIdentifier);

                if (dependent != null)
                {
                    IStorageProviderIdentifiers identifier = dependent.Identifiers;

                    // The object is looked up by its unique identifier within that provider.
                    storage = identifier.GetObjectFromUniqueIdentifier(nUniqueIdentifier);
                }
            }

            return storage;
        }

        /// <summary>
        /// Convenience overload: no known destination and no known type entry; the registered type
        /// output is discarded.
        /// </summary>
        internal object ReadObject()
        {
            RegisteredType _registeredType = null;

            return ReadObject(null, null, out _registeredType);
        }

        internal object ReadObject(out RegisteredType registeredType)
        {
            return ReadObject(null, null, out registeredType);
        }

        /// <summary>
        /// Lets collection readers pass the collection's type entry so every element is read in
        /// that layout, and lets LoadUnknownObject pass an existing object to be filled instead of
        /// activating a new one.
        /// </summary>
        internal object ReadObject(object knownDestination, TypeTableEntry knownTypeEntry)
        {
            RegisteredType _registeredType = null;

            return ReadObject(knownDestination, knownTypeEntry, out _registeredType);
        }

        /// <summary>
        /// Reads a 2-byte type index (or takes knownTypeEntry) and the value for that
        /// classification. Registered records resolve in one of three ways: reuse an instance
        /// already in the object table, jump to the marker's recorded location when this record is
        /// only a reference, or materialize the object here. It then skips to the end of the record
        /// and hands load observers collected during nested loads to the loaded object.
        /// </summary>
        internal object ReadObject(object knownDestination, TypeTableEntry knownTypeEntry, out RegisteredType registeredType)
        {
            object value = null;

            // Observer stack depth before this read; everything above it after the read was pushed
            // by nested loads of this object.
            int nNumberOfObservers = Provider.LoadObservers.Count;

            // Position before the type index, the same point the writer passed to BeginMarker; it
            // is compared with the marker location below.
            uint nStartingLocation = Provider.StorageContext.CurrentPosition;

            // Always consumed so the stream stays aligned, even when knownTypeEntry overrides the
            // stored index.
            ushort nEntryIndex = ReadTypeTableEntryIdentifier();

            TypeTableEntry entry = knownTypeEntry;

            if (entry == null)
            {
                entry = Provider.TypeTable.GetEntryFromIndex(nEntryIndex);
            }

            // Reported to the caller whatever branch is taken; it comes from the entry actually
            // used.
            registeredType = entry.RegisteredType;

            IStorageObject storageObjectForRecursion = null;

            switch (entry.Classification)
            {
                case TypeTableEntryClassification.Null:
                    value = null;
                    break;

                case TypeTableEntryClassification.TransientObject:
                    value = null;
                    break;

                case TypeTableEntryClassification.Boolean:
                    value = ReadBoolean();
                    break;

                case TypeTableEntryClassification.Byte:
                    value = ReadByte();
                    break;

                case TypeTableEntryClassification.Char:
                    value = ReadChar();
                    break;

                case TypeTableEntryClassification.Int16:
                    value = ReadInt16();
                    break;

                case TypeTableEntryClassification.UInt16:
                    value = ReadUInt16();
                    break;

                case TypeTableEntryClassification.Int32:
                    value = ReadInt32();
                    break;

                case TypeTableEntryClassification.UInt32:
                    value = ReadUInt32();
                    break;

                case TypeTableEntryClassification.Int64:
                    value = ReadInt64();
                    break;

                case TypeTableEntryClassification.UInt64:
                    value = ReadUInt64();
                    break;

                case TypeTableEntryClassification.Decimal:
                    value = ReadDecimal();
                    break;

                case TypeTableEntryClassification.Float:
                    value = ReadFloat();
                    break;

                case TypeTableEntryClassification.Double:
                    value = ReadDouble();
                    break;

                case TypeTableEntryClassification.String:
                    value = ReadString();
                    break;

                case TypeTableEntryClassification.ByteArray:
                    value = ReadByteArray();
                    break;

                case TypeTableEntryClassification.CharArray:
                    value = ReadCharArray();
                    break;

                case TypeTableEntryClassification.Matrix2d:
                    value = ReadMatrix2d();
                    break;

                case TypeTableEntryClassification.Matrix3d:
                    value = ReadMatrix3d();
                    break;

                case TypeTableEntryClassification.Point2d:
                    value = ReadPoint2d();
                    break;

                case TypeTableEntryClassification.Point3d:
                    value = ReadPoint3d();
                    break;

                case TypeTableEntryClassification.Vector2d:
                    value = ReadVector2d();
                    break;

                case TypeTableEntryClassification.Vector3d:
                    value = ReadVector3d();
                    break;

                case TypeTableEntryClassification.Color:
                    value = ReadColor();
                    break;

                case TypeTableEntryClassification.BoundBlock3d:
                    value = ReadBoundBlock3d();
                    break;

                case TypeTableEntryClassification.Entity2d:
                    value = ReadEntity2d();
                    break;

                case TypeTableEntryClassification.Entity3d:
                    value = ReadEntity3d();
                    break;

                case TypeTableEntryClassification.Surface:
                    value = ReadSurface();
                    break;

                case TypeTableEntryClassification.Stream:
                    value = ReadStream(false);
                    break;

                case TypeTableEntryClassification.Bitmap:
                    value = ReadBitmap();
                    break;

                case TypeTableEntryClassification.Rectangle:
                    value = ReadRectangle();
                    break;

                case TypeTableEntryClassification.AttributeSets:
                    value = ReadAttributeSets();
                    break;

                case TypeTableEntryClassification.Guid:
                    value = ReadGuid();
                    break;

                case TypeTableEntryClassification.FloatArray:
                    value = ReadFloatArray();
                    break;

                case TypeTableEntryClassification.Int32Array:
                    value = ReadInt32Array();
                    break;

                case TypeTableEntryClassification.ColorArray:
                    value = ReadColorArray();
                    break;

                case TypeTableEntryClassification.Size:
                    value = ReadSize();
                    break;

                case TypeTableEntryClassification.Enum:
                    // Enums come back as boxed Int32, not as the enum type.
                    value = ReadInt32();
                    break;

                case TypeTableEntryClassification.Quaternion3d:
                    value = ReadQuaternion3d();
                    break;

                case TypeTableEntryClassification.Quaternion3f:
                    value = ReadQuaternion3f();
                    break;

                case TypeTableEntryClassification.DateTime:
                    value = ReadDateTime();
                    break;

                case TypeTableEntryClassification.RegisteredType:
                    // Position of the record's length field, just after the type index; adding the
                    // length gives the record's end.
                    uint nStartingPosition = Provider.StorageContext.CurrentPosition;

                    uint nLength = ReadUInt32();

                    uint nHandle = ReadHandleIdentifier();

                    // The marker id found in both definitions and references; it indexes the
                    // provider's marker table.
                    MarkerTableEntry markerEntry = Provider.MarkerTable[nHandle];

                    MarkerTableEntryFlags mte = Provider.MarkerTable.GetMarkerFlags(markerEntry);

                    // Bit 1 of the marker flags marks an imported reference; WriteObject sets
                    // ExternalDependency on the markers of objects it writes as imports.
                    bool bImported = ((ushort)mte & 1) > 0;

                    ObjectTableEntry objectEntry = Provider.ObjectTable.GetEntryForMarker(markerEntry);

                    // Already loaded, either earlier in this load or higher up the call stack
                    // while its body is still being read, so the same instance is shared and
                    // cycles terminate.
                    if (objectEntry != null)
                    {
                        value = objectEntry.Object;
                    }
                    else if (nStartingLocation != markerEntry.Location)
                    {
                        Provider.StorageContext.CurrentPosition = markerEntry.Location;

                        value = ReadObject();
                    }
                    else
                    {
                        storageObjectForRecursion = null;

                        if (bImported == true)
                        {
                            // The imported form is read instead of a body and may resolve to null,
                            // in which case no object is registered for the marker.
                            storageObjectForRecursion = ReadImportedObject();

                            value = storageObjectForRecursion;
                        }
                        else
                        {
                            if (knownDestination != null)
                            {
                                // When the caller supplies a destination, that object is filled
                                // instead of a new one being activated; it receives Load only when
                                // this record is the definition.
                                storageObjectForRecursion = knownDestination as IStorageObject;
                            }
                            else
                            {
                                // The type entry creates a new, empty instance through the
                                // provider's activation context.
                                storageObjectForRecursion = entry.ActivateObject(Provider.ActivationContext);
                            }

                            if (storageObjectForRecursion != null)
                            {
                                // Registered before Load so that references to this object from
                                // inside its own data resolve to this instance through the
                                // object-table branch above.
                                Provider.ObjectTable.SetMarkerForObject(storageObjectForRecursion, markerEntry, true);

                                IStorageProvider provider = Provider;

                                // The provider is assigned before Load, so the object's loading
                                // code can already reach it.
                                storageObjectForRecursion.StorageProvider = provider;

                                StorageObjectInformation objectInfo = new StorageObjectInformation(storageObjectForRecursion, entry.RegisteredType);

                                // Pushed so that nested calls during Load (PushBase, ReadHandle)
                                // see this object as the current one; popped after the body.
                                provider.Context.PushStorageObject(objectInfo);

                                if (entry.Zombie == true)
                                {
                                    IStorageObjectZombie zombieObject = storageObjectForRecursion as IStorageObjectZombie;

                                    // The zombie payload is the rest of the record. Example:
                                    // record start 500, length 40, current position 508 after the
                                    // length and marker id gives 500 + 40 - 508 = 32 bytes.
                                    uint nCarbonLength = (nStartingPosition + nLength) - Provider.StorageContext.CurrentPosition;

                                    byte[] payload = ReadRawByteArray(nCarbonLength);

                                    // The zombie keeps its raw bytes and the type it stood for, so
                                    // WriteObject can write the same bytes back later.
                                    zombieObject.Zombied = true;
                                    zombieObject.ZombiePayload = payload;
                                    zombieObject.ZombieRegisteredType = entry.RegisteredTypeZombie;
                                }
                                else
                                {
                                    // The object reads its own fields from the provider context in
                                    // the same order its Save wrote them.
                                    storageObjectForRecursion.Load(Provider.Context);
                                }

                                value = storageObjectForRecursion;

                                provider.Context.PopStorageObject();
                            }
                        }
                    }

                    // Always moves to the end of the record, skipping any bytes the body did not
                    // consume and undoing the jump of a forward reference.
                    uint nTerminationPosition = (nStartingPosition + nLength);
                    Provider.StorageContext.CurrentPosition = nTerminationPosition;

                    IStorageObject storageObject = value as IStorageObject;

                    if (storageObject != null)
                    {
                        // Number of observers pushed by nested loads of this object's children.
                        int nNumberOfNewObservers = Provider.LoadObservers.Count - nNumberOfObservers;

                        for (uint i = 0; i < nNumberOfNewObservers; ++i)
                        {
                            // Each newly pushed observer is popped and told how this object refers
                            // to it: ExternallyReferencedBy when the providers differ and observer
                            // flag bit 2 is set, InternallyReferencedBy when they match and flag
                            // bit 1 is set; otherwise it is just dropped.
                            IStorageObjectLoadObserver observer = Provider.LoadObservers.Pop();

                            IStorageObject loadObserver = observer as IStorageObject;

                            if ((((storageObject.StorageProvider != loadObserver.StorageProvider)) && (((int)observer.Flags & 2) > 0)))
                            {
                                observer.ExternallyReferencedBy(storageObject);
                            }
                            else if ((((storageObject.StorageProvider == loadObserver.StorageProvider)) && (((int)observer.Flags & 1) > 0)))
                            {
                                observer.InternallyReferencedBy(storageObject);
                            }
                        }

                        // Pushed after its own children are handled, so the enclosing ReadObject
                        // notifies it in turn. This also runs for instances taken from the object
                        // table, so an observer referenced from two places is notified by each
                        // referrer.
                        IStorageObjectLoadObserver pushObserver = storageObject as IStorageObjectLoadObserver;

                        if (pushObserver != null)
                        {
                            Provider.LoadObservers.Push(pushObserver);
                        }
                    }

                    break;

                case TypeTableEntryClassification.Rectangle3d:
                case TypeTableEntryClassification.PropertySets:
                case TypeTableEntryClassification.UnregisteredType:
                // These classifications read nothing after the type index and return null.
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Common path of the unknown-object and storage-object loads: it runs the pre and post
        /// hooks around one ReadObject call with the optional destination.
        /// </summary>
        internal object _LoadObject(string identifier, object knownDestination)
        {
	        OnPreLoad();

	        object value = ReadObject(knownDestination, null);

	        OnPostLoad();

	        return value;
        }

        /// <summary>
        /// The loaded value is not returned. When the record is a definition, knownDestination
        /// receives the Load call; when the object was already loaded or is imported, the
        /// destination is left untouched.
        /// </summary>
        void IStorageStream.LoadUnknownObject(string identifier, object knownDestination)
        {
	        _LoadObject(identifier, knownDestination);
        }

        void IStorageStream.LoadUnknownObject(string identifier, out object value)
        {
	        value = _LoadObject(identifier, null);
        }

        /// <summary>
        /// An as-cast, so a loaded object of another type, or a null record, yields a null value
        /// rather than an exception.
        /// </summary>
        void IStorageStream.LoadStorageObject<T>(string identifier, out T value)
        {
	        object wasValue = _LoadObject(identifier, null);

	        value = wasValue as T;
        }
        
        /// <summary>
        /// Reads a full object record and returns null if the result is not a T.
        /// </summary>
        internal T ReadTrait<T>() where T : class, ITrait
        {
            object value = ReadObject();

            T trait = value as T;

            return trait;
        }

        void IStorageStream.LoadTrait<T>(string identifier, out T trait)
        {
	        OnPreLoad();

	        trait = ReadTrait<T>();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the handle layout written by WriteHandle: an exists flag, a 4-byte position, then
        /// jumps to that position and reads the marker id, skipping any target object written
        /// inline. The result is an unbound handle that is queued with the provider for binding;
        /// absent handles come back as null.
        /// </summary>
        internal void ReadHandle<T>(out StorageObjectHandle<T> target) where T : class, IStorageObject
        {
            // Starts at the null marker identifier; the value is only replaced when the exists
            // flag is true.
            uint nHandleIdentifier = MarkerTableEntry.GetNullMarkerIdentifier();

            bool bExists = ReadBoolean();

            if (bExists == true)
            {
                // This is the back-patched position of the marker id, not the start of the handle
                // record.
                uint nStartingPosition = ReadUInt32();

                // Jumping here skips any object WriteHandle wrote inline; that object is not read
                // by this method.
                Provider.StorageContext.CurrentPosition = nStartingPosition;

                nHandleIdentifier = ReadHandleIdentifier();

                // Built from ProviderForActivation, so a handle read for an object activated under
                // another provider's context refers to that provider.
                target = new StorageObjectHandle<T>(ProviderForActivation, nHandleIdentifier);

                if (ApplicationInformation.IsPerfMonActive)
                {
                    NumberOfHandlesLoaded.Instance.Increment();
                }

                // The position is saved and restored around QueueHandleForBinding, so whatever
                // that call reads or moves leaves the reader right after this handle record.
                uint nLocation = Provider.StorageContext.CurrentPosition;

                IStorageProvider provider = Provider;
                IStorageObjectHandle handle = target;

                Provider.QueueHandleForBinding(handle);
                Provider.StorageContext.CurrentPosition = nLocation;
            }
            else
            {
                target = null;
            }
        }

        void IStorageStream.LoadHandle<T>(string identifier, out StorageObjectHandle<T> target)
        {
	        OnPreLoad();

	        ReadHandle(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag, a 2-byte entry count and that many 12-byte entries, pushing each
        /// entry onto a new moniker in read order; a null flag returns null.
        /// </summary>
        internal PathedStorageObjectMoniker ReadPathedObjectMoniker()
        {
            PathedStorageObjectMoniker value = null;

            bool bIsNull = ReadBoolean();

            if (bIsNull == false)
            {
                ushort nLength = ReadUInt16();

                value = new PathedStorageObjectMoniker();

                for (ushort i = 0; i < nLength; ++i)
                {
                    PathedStorageObjectMonikerEntry entry = new PathedStorageObjectMonikerEntry();

                    // Fields are read in the order import id, unique id, version id, matching
                    // WritePathedObjectMoniker.
                    entry.ImportIdentifier = ReadUInt32();

                    StorageObjectIdentificationRecord record = new StorageObjectIdentificationRecord();

                    record.UniqueIdentifier = ReadUInt32();
                    record.VersionIdentifier = ReadUInt32();

                    entry.ObjectIdentifier = record;

                    value.Push(entry);
                }
            }

            return value;
        }

        /// <summary>
        /// A null moniker gives a null target; otherwise a pathed object is built around the
        /// moniker with ProviderForActivation, and nothing is resolved yet.
        /// </summary>
        internal void ReadPathedObject<T>(out TypedPathedStorageObject<T> target) where T : class, IStorageObjectIdentified
        {
            PathedStorageObjectMoniker moniker = ReadPathedObjectMoniker();

            if ((PathedStorageObjectMoniker)null == moniker)
            {
                target = null;
            }
            else
            {
                target = new TypedPathedStorageObject<T>(ProviderForActivation, moniker);
            }
        }

        void IStorageStream.LoadPathedObject<T>(string identifier, out TypedPathedStorageObject<T> target)
        {
	        OnPreLoad();

	        ReadPathedObject(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Mirrors WriteMatrix2d: nine doubles into indexes 0 to 8 inside one decoding block.
        /// </summary>
        internal Matrix2d ReadMatrix2d()
        {
            Matrix2d value = new Matrix2d();

            BeginDecoding();

            value[0] = ReadDouble();
            value[1] = ReadDouble();
            value[2] = ReadDouble();
            value[3] = ReadDouble();
            value[4] = ReadDouble();
            value[5] = ReadDouble();
            value[6] = ReadDouble();
            value[7] = ReadDouble();
            value[8] = ReadDouble();

            EndDecoding();

            return value;
        }

        void IStorageStream.LoadMatrix2d(string identifier, out Matrix2d value)
        {
	        OnPreLoad();

	        value = ReadMatrix2d();

	        OnPostLoad();
        }

        /// <summary>
        /// Mirrors WriteMatrix3d: sixteen doubles into indexes 0 to 15 inside one decoding block.
        /// </summary>
        internal Matrix3d ReadMatrix3d()
        {
            Matrix3d value = new Matrix3d();

            BeginDecoding();

            value[0] = ReadDouble();
            value[1] = ReadDouble();
            value[2] = ReadDouble();
            value[3] = ReadDouble();
            value[4] = ReadDouble();
            value[5] = ReadDouble();
            value[6] = ReadDouble();
            value[7] = ReadDouble();
            value[8] = ReadDouble();
            value[9] = ReadDouble();
            value[10] = ReadDouble();
            value[11] = ReadDouble();
            value[12] = ReadDouble();
            value[13] = ReadDouble();
            value[14] = ReadDouble();
            value[15] = ReadDouble();

            EndDecoding();

            return value;
        }

        void IStorageStream.LoadMatrix3d(string identifier, out Matrix3d value)
        {
	        OnPreLoad();

	        value = ReadMatrix3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x then y, as WritePoint2d wrote them, with no decoding block.
        /// </summary>
        internal Point2d ReadPoint2d()
        {
            double x = ReadDouble();
            double y = ReadDouble();

            Point2d value = new Point2d(x, y);

            return value;
        }

        void IStorageStream.LoadPoint2d(string identifier, out Point2d value)
        {
	        OnPreLoad();

	        value = ReadPoint2d();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then one Point2d per element; count 0 returns null.
        /// </summary>
        internal Point2d[] ReadPoint2dArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Point2d[] values = null;

            if (nLength > 0)
            {
                values = new Point2d[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    // The ref local writes the point straight into the array slot.
                    ref Point2d value = ref values[i];

                    value = ReadPoint2d();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadPoint2dArray(string identifier, out Point2d[] value)
        {
	        OnPreLoad();

	        value = ReadPoint2dArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Null array, including a saved empty list, gives a null list.
        /// </summary>
        private void ReadPoint2dList(out List<Point2d> target)
        {
            target = null;

            Point2d[] values = ReadPoint2dArray();

            if (values != null)
            {
                target = new List<Point2d>(values);
            }
        }

        void IStorageStream.LoadPoint2dList(string identifier, out List<Point2d> target)
        {
	        OnPreLoad();

	        ReadPoint2dList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x then y as floats.
        /// </summary>
        internal Point2f ReadPoint2f()
        {
            float x = ReadFloat();
            float y = ReadFloat();

            Point2f value = new Point2f(x, y);

            return value;
        }

        void IStorageStream.LoadPoint2f(string identifier, out Point2f value)
        {
	        OnPreLoad();

	        value = ReadPoint2f();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 8 bytes per point; count 0 returns null.
        /// </summary>
        internal Point2f[] ReadPoint2fArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Point2f[] values = null;

            if (nLength > 0)
            {
                values = new Point2f[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Point2f value = ref values[i];

                    value = ReadPoint2f();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadPoint2fArray(string identifier, out Point2f[] value)
        {
	        OnPreLoad();

	        value = ReadPoint2fArray();

	        OnPostLoad();
        }

        private void ReadPoint2fList(out List<Point2f> target)
        {
            target = null;

            Point2f[] values = ReadPoint2fArray();

            if (values != null)
            {
                target = new List<Point2f>(values);
            }
        }

        void IStorageStream.LoadPoint2fList(string identifier, out List<Point2f> target)
        {
	        OnPreLoad();

	        ReadPoint2fList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x, y, z as doubles; used by geometry readers throughout.
        /// </summary>
        internal Point3d ReadPoint3d()
        {
            double x = ReadDouble();
            double y = ReadDouble();
            double z = ReadDouble();

            Point3d value = new Point3d(x, y, z);

            return value;
        }

        void IStorageStream.LoadPoint3d(string identifier, out Point3d value)
        {
	        OnPreLoad();

	        value = ReadPoint3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 24 bytes per point; count 0 returns null, which is how
        /// empty NURBS control-point lists load.
        /// </summary>
        internal Point3d[] ReadPoint3dArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Point3d[] values = null;

            if (nLength > 0)
            {
                values = new Point3d[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Point3d value = ref values[i];

                    value = ReadPoint3d();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadPoint3dArray(string identifier, out Point3d[] value)
        {
	        OnPreLoad();

	        value = ReadPoint3dArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Used by the NURBS 3d reader; a null or empty saved list comes back null.
        /// </summary>
        private void ReadPoint3dList(out List<Point3d> target)
        {
            target = null;

            Point3d[] values = ReadPoint3dArray();

            if (values != null)
            {
                target = new List<Point3d>(values);
            }
        }

        void IStorageStream.LoadPoint3dList(string identifier, out List<Point3d> target)
        {
	        OnPreLoad();

	        ReadPoint3dList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x, y, z as floats.
        /// </summary>
        internal Point3f ReadPoint3f()
        {
            float x = ReadFloat();
            float y = ReadFloat();
            float z = ReadFloat();

            Point3f value = new Point3f(x, y, z);

            return value;
        }

        void IStorageStream.LoadPoint3f(string identifier, out Point3f value)
        {
	        OnPreLoad();

	        value = ReadPoint3f();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 12 bytes per point; count 0 returns null.
        /// </summary>
        internal Point3f[] ReadPoint3fArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Point3f[] values = null;

            if (nLength > 0)
            {
                values = new Point3f[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Point3f value = ref values[i];

                    value = ReadPoint3f();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadPoint3fArray(string identifier, out Point3f[] value)
        {
	        OnPreLoad();

	        value = ReadPoint3fArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Used by the float NURBS reader for its control points; count 0 gives a null list.
        /// </summary>
        private void ReadPoint3fList(out List<Point3f> target)
        {
            target = null;

            Point3f[] values = ReadPoint3fArray();

            if (values != null)
            {
                target = new List<Point3f>(values);
            }
        }

        void IStorageStream.LoadPoint3fList(string identifier, out List<Point3f> target)
        {
	        OnPreLoad();

	        ReadPoint3fList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x then y as doubles.
        /// </summary>
        internal Vector2d ReadVector2d()
        {
            double x = ReadDouble();
            double y = ReadDouble();

            Vector2d value = new Vector2d(x, y);

            return value;
        }

        void IStorageStream.LoadVector2d(string identifier, out Vector2d value)
        {
	        OnPreLoad();

	        value = ReadVector2d();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x, y, z as doubles.
        /// </summary>
        internal Vector3d ReadVector3d()
        {
            double x = ReadDouble();
            double y = ReadDouble();
            double z = ReadDouble();

            Vector3d value = new Vector3d(x, y, z);

            return value;
        }

        void IStorageStream.LoadVector3d(string identifier, out Vector3d value)
        {
	        OnPreLoad();

	        value = ReadVector3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 24 bytes per vector; count 0 returns null.
        /// </summary>
        internal Vector3d[] ReadVector3dArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Vector3d[] values = null;

            if (nLength > 0)
            {
                values = new Vector3d[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Vector3d value = ref values[i];

                    value = ReadVector3d();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadVector3dArray(string identifier, out Vector3d[] value)
        {
	        OnPreLoad();

	        value = ReadVector3dArray();

	        OnPostLoad();
        }

        private void ReadVector3dList(out List<Vector3d> target)
        {
            target = null;

            Vector3d[] values = ReadVector3dArray();

            if (values != null)
            {
                target = new List<Vector3d>(values);
            }
        }

        void IStorageStream.LoadVector3dList(string identifier, out List<Vector3d> target)
        {
	        OnPreLoad();

	        ReadVector3dList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x, y, z as floats.
        /// </summary>
        internal Vector3f ReadVector3f()
        {
            float x = ReadFloat();
            float y = ReadFloat();
            float z = ReadFloat();

            Vector3f value = new Vector3f(x, y, z);

            return value;
        }

        void IStorageStream.LoadVector3f(string identifier, out Vector3f value)
        {
	        OnPreLoad();

	        value = ReadVector3f();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 12 bytes per vector; count 0 returns null.
        /// </summary>
        internal Vector3f[] ReadVector3fArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Vector3f[] values = null;

            if (nLength > 0)
            {
                values = new Vector3f[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Vector3f value = ref values[i];

                    value = ReadVector3f();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadVector3fArray(string identifier, out Vector3f[] value)
        {
	        OnPreLoad();

	        value = ReadVector3fArray();

	        OnPostLoad();
        }

        private void ReadVector3fList(out List<Vector3f> target)
        {
            target = null;

            Vector3f[] values = ReadVector3fArray();

            if (values != null)
            {
                target = new List<Vector3f>(values);
            }
        }

        void IStorageStream.LoadVector3fList(string identifier, out List<Vector3f> target)
        {
	        OnPreLoad();

	        ReadVector3fList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads x then y as floats.
        /// </summary>
        internal Vector2f ReadVector2f()
        {
            float x = ReadFloat();
            float y = ReadFloat();

            Vector2f value = new Vector2f(x, y);

            return value;
        }

        void IStorageStream.LoadVector2f(string identifier, out Vector2f value)
        {
	        OnPreLoad();

	        value = ReadVector2f();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 8 bytes per vector; count 0 returns null.
        /// </summary>
        internal Vector2f[] ReadVector2fArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Vector2f[] values = null;

            if (nLength > 0)
            {
                values = new Vector2f[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref Vector2f value = ref values[i];

                    value = ReadVector2f();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadVector2fArray(string identifier, out Vector2f[] value)
        {
	        OnPreLoad();

	        value = ReadVector2fArray();

	        OnPostLoad();
        }

        private void ReadVector2fList(out List<Vector2f> target)
        {
            target = null;

            Vector2f[] values = ReadVector2fArray();

            if (values != null)
            {
                target = new List<Vector2f>(values);
            }
        }

        void IStorageStream.LoadVector2fList(string identifier, out List<Vector2f> target)
        {
	        OnPreLoad();

	        ReadVector2fList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads X, Y, Z, W in that order and passes them to the constructor in the same order.
        /// </summary>
        internal Quatd ReadQuaternion3d()
        {
            double x = ReadDouble();
            double y = ReadDouble();
            double z = ReadDouble();
            double w = ReadDouble();

            Quatd value = new Quatd(x, y, z, w);

            return value;
        }

        void IStorageStream.LoadQuaternion3d(string identifier, out Quatd value)
        {
	        OnPreLoad();

	        value = ReadQuaternion3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 32 bytes per quaternion; count 0 returns null.
        /// </summary>
        internal Quatd[] ReadQuaternion3dArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Quatd[] values = null;

            if (nLength > 0)
            {
                values = new Quatd[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    values[i] = ReadQuaternion3d();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadQuaternion3dArray(string identifier, out Quatd[] value)
        {
	        OnPreLoad();

	        value = ReadQuaternion3dArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads X, Y, Z, W as floats.
        /// </summary>
        internal Quatf ReadQuaternion3f()
        {
            float x = ReadFloat();
            float y = ReadFloat();
            float z = ReadFloat();
            float w = ReadFloat();

            Quatf value = new Quatf(x, y, z, w);

            return value;
        }

        void IStorageStream.LoadQuaternion3f(string identifier, out Quatf value)
        {
	        OnPreLoad();

	        value = ReadQuaternion3f();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 16 bytes per quaternion; count 0 returns null.
        /// </summary>
        internal Quatf[] ReadQuaternion3fArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Quatf[] values = null;

            if (nLength > 0)
            {
                values = new Quatf[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    values[i] = ReadQuaternion3f();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadQuaternion3fArray(string identifier, out Quatf[] value)
        {
	        OnPreLoad();

	        value = ReadQuaternion3fArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Rebuilds the date from the stored OLE Automation value and converts it to local time;
        /// FromOADate gives an unspecified kind, which ToLocalTime treats as UTC, matching the UTC
        /// value WriteDateTime stored.
        /// </summary>
        internal DateTime ReadDateTime()
        {
            double nOADate = ReadDouble();

            DateTime value = new DateTime();

            value = DateTime.FromOADate(nOADate);
            value = value.ToLocalTime();

            return value;
        }

        void IStorageStream.LoadDateTime(string identifier, out DateTime value)
        {
	        OnPreLoad();

	        value = ReadDateTime();

	        OnPostLoad();
        }

        /// <summary>
        /// Decoding prefix, count, then 8 bytes per date; count 0 returns null.
        /// </summary>
        internal DateTime[] ReadDateTimeArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            DateTime[] values = null;

            if (nLength > 0)
            {
                values = new DateTime[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    ref DateTime value = ref values[i];

                    value = ReadDateTime();
                }
            }

            EndDecoding();

            return values;
        }

        void IStorageStream.LoadDateTimeArray(string identifier, out DateTime[] value)
        {
	        OnPreLoad();

	        value = ReadDateTimeArray();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads A, R, G, B and rebuilds the color from those channels; a named color comes back as
        /// an unnamed ARGB color with the same values.
        /// </summary>
        internal System.Drawing.Color ReadColor()
        {
            byte a = ReadByte();
            byte r = ReadByte();
            byte g = ReadByte();
            byte b = ReadByte();

            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        void IStorageStream.LoadColor(string identifier, out System.Drawing.Color value)
        {
	        OnPreLoad();

	        value = ReadColor();

	        OnPostLoad();
        }

        /// <summary>
        /// Mirrors WriteDictionary: it consumes the type index for K when bBaseKey is false and for
        /// V when bBaseValue is false, then the null flag, the count and the pairs. The entries
        /// looked up from the indexes are used only when the matching flag is true, in which case
        /// they are null, so each key and value is read by its own stored type.
        /// </summary>
        internal void ReadDictionary<K, V>(bool bBaseKey, bool bBaseValue, out Dictionary<K, V> target)
        {
            target = null;

            TypeTableEntry keyEntry = null;

            if (bBaseKey == false)
            {
                ushort nKeyIndex = ReadTypeTableEntryIdentifier();

                keyEntry = Provider.TypeTable.GetEntryFromIndex(nKeyIndex);
            }

            TypeTableEntry valueEntry = null;

            if (bBaseValue == false)
            {
                ushort nValueIndex = ReadTypeTableEntryIdentifier();

                valueEntry = Provider.TypeTable.GetEntryFromIndex(nValueIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                // Created before the count is read, so a non-null dictionary saved with zero
                // entries loads as an empty dictionary, not null.
                target = new Dictionary<K, V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        K key = default(K);
                        V value = default(V);

                        //
                        //  Catch up if the base type is associated w/ this index...
                        //
                        if (bBaseKey == false)
                        {
                            key = (K)ReadObject();
                        }
                        else
                        {
                            key = (K)ReadObject(null, keyEntry);
                        }

                        //
                        //  Catch up if the base type is associated w/ this index...
                        //
                        if (bBaseValue == false)
                        {
                            value = (V)ReadObject();
                        }
                        else
                        {
                            value = (V)ReadObject(null, valueEntry);
                        }

                        // Uses Add, so two stored keys that compare equal make this throw
                        // ArgumentException.
                        target.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Matches SaveDictionary: both type indexes are expected before the entries.
        /// </summary>
        void IStorageStream.LoadDictionary<K, V>(string identifier, out Dictionary<K, V> target)
        {
            target = null;

	        OnPreLoad();

            ReadDictionary(false, false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Matches SaveDictionaryBase: no type indexes precede the entries.
        /// </summary>
        void IStorageStream.LoadDictionaryBase<K, V>(string identifier, out Dictionary<K, V> target)
        {
            target = null;

	        OnPreLoad();

            ReadDictionary(true, true, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Matches SaveDictionaryBaseKey: only the value's type index is read.
        /// </summary>
        void IStorageStream.LoadDictionaryBaseKey<K, V>(string identifier, out Dictionary<K, V> target)
        {
            target = null;

	        OnPreLoad();

            ReadDictionary(true, false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Matches SaveDictionaryBaseValue: only the key's type index is read.
        /// </summary>
        void IStorageStream.LoadDictionaryBaseValue<K, V>(string identifier, out Dictionary<K, V> target)
        {
            target = null;

	        OnPreLoad();

            ReadDictionary(false, true, out target);
            
	        OnPostLoad();
        }

        /// <summary>
        /// Consumes the two type indexes written by WriteDictionaryHandles, then the null flag, the
        /// count, and each pair as two handle records; each handle comes back unbound and queued
        /// for binding.
        /// </summary>
        internal void ReadDictionaryHandles<K, V>(out Dictionary<StorageObjectHandle<K>, StorageObjectHandle<V>> target) where K : class, IStorageObject where V : class, IStorageObject
        {
            target = null;

            ushort nKeyIdentifier = ReadTypeTableEntryIdentifier();
            ushort nValueIdentifier = ReadTypeTableEntryIdentifier();

            TypeTableEntry keyEntry = Provider.TypeTable.GetEntryFromIndex(nKeyIdentifier);
            TypeTableEntry valueEntry = Provider.TypeTable.GetEntryFromIndex(nValueIdentifier);

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Dictionary<StorageObjectHandle<K>, StorageObjectHandle<V>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        StorageObjectHandle<K> key = null;
                        StorageObjectHandle<V> value = null;

                        ReadHandle(out key);
                        ReadHandle(out value);

                        // Keys are handle instances created by ReadHandle, so each pair gets a new
                        // key object.
                        target.Add(key, value);
                    }
                }
            }
        }

        void IStorageStream.LoadDictionaryHandles<K, V>(string identifier, out Dictionary<StorageObjectHandle<K>, StorageObjectHandle<V>> target)
        {
            OnPreLoad();

            ReadDictionaryHandles(out target);

            OnPostLoad();
        }

        /// <summary>
        /// Consumes the key type index, the null flag and the count, then per pair a handle record
        /// for the key and a full object record for the value.
        /// </summary>
        internal void ReadDictionaryHandlesKey<K, V>(out Dictionary<StorageObjectHandle<K>, V> target) where K : class, IStorageObject
        {
            target = null;

            ushort nKeyIdentifier = ReadTypeTableEntryIdentifier();

            TypeTableEntry keyEntry = Provider.TypeTable.GetEntryFromIndex(nKeyIdentifier);
            
            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Dictionary<StorageObjectHandle<K>, V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        StorageObjectHandle<K> key = null;

                        ReadHandle(out key);

                        V value = (V)ReadObject();

                        target.Add(key, value);
                    }
                }
            }
        }

        void IStorageStream.LoadDictionaryHandlesKey<K, V>(string identifier, out Dictionary<StorageObjectHandle<K>, V> target)
        {
            OnPreLoad();

            ReadDictionaryHandlesKey(out target);

            OnPostLoad();
        }

        /// <summary>
        /// Consumes the value type index, the null flag and the count, then per pair a full object
        /// record for the key and a handle record for the value.
        /// </summary>
        internal void ReadDictionaryHandlesValue<K, V>(out Dictionary<K, StorageObjectHandle<V>> target) where V : class, IStorageObject
        {
            target = null;

            ushort nValueIdentifier = ReadTypeTableEntryIdentifier();

            TypeTableEntry valueEntry = Provider.TypeTable.GetEntryFromIndex(nValueIdentifier);

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Dictionary<K, StorageObjectHandle<V>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        K key = (K)ReadObject();

                        StorageObjectHandle<V> value = null;

                        ReadHandle(out value);

                        target.Add(key, value);
                    }
                }
            }
        }

        void IStorageStream.LoadDictionaryHandlesValue<K, V>(string identifier, out Dictionary<K, StorageObjectHandle<V>> target)
        {
            OnPreLoad();

            ReadDictionaryHandlesValue(out target);

            OnPostLoad();
        }

        /// <summary>
        /// Mirrors WriteList: with bSingleType it reads the list's type index and passes that entry
        /// to every element read; the null flag then decides between null and a new list of count
        /// elements.
        /// </summary>
        internal void ReadList<V>(bool bSingleType, out List<V> target)
        {
            target = null;

            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                ushort nListIndex = ReadTypeTableEntryIdentifier();

                listType = Provider.TypeTable.GetEntryFromIndex(nListIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                // A non-null list saved with zero elements loads as an empty list, unlike the
                // primitive list readers, which return null for zero.
                target = new List<V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        if (bSingleType == true)
                        {
                            // The list's entry overrides each element's stored index, so elements
                            // are read in the declared type's layout.
                            V value = (V)ReadObject(null, listType);

                            target.Add(value);
                        }
                        else
                        {
                            V value = (V)ReadObject();

                            target.Add(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; the saved stream must start with the list's type index.
        /// </summary>
        void IStorageStream.LoadList<V>(string identifier, out List<V> target)
        {
	        OnPreLoad();

	        ReadList(true, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Per-element type form; each element's stored type index decides how it is read.
        /// </summary>
        void IStorageStream.LoadListBase<V>(string identifier, out List<V> target)
        {
	        OnPreLoad();

	        ReadList(false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag, the count and that many handle records in order; each handle is
        /// unbound and queued for binding.
        /// </summary>
        internal void ReadListHandles<V>(out List<StorageObjectHandle<V>> target) where V : class, IStorageObject
        {
            target = null;

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new List<StorageObjectHandle<V>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        StorageObjectHandle<V> value = null;

                        ReadHandle(out value);

                        target.Add(value);
                    }
                }
            }
        }

        void IStorageStream.LoadListHandles<V>(string identifier, out List<StorageObjectHandle<V>> target)
        {
	        OnPreLoad();

	        ReadListHandles(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Same layout as ReadList; the path is created with capacity equal to the count and filled
        /// with Push in read order.
        /// </summary>
        internal void ReadTypedPath<V>(bool bSingleType, out TypedPath<V> target) where V : class
        {
            target = null;

            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                ushort nListIndex = ReadTypeTableEntryIdentifier();

                listType = Provider.TypeTable.GetEntryFromIndex(nListIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                uint nLength = ReadUInt32();

                target = new TypedPath<V>((int)nLength);

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        if (bSingleType == true)
                        {
                            V value = (V)ReadObject(null, listType);

                            target.Push(value);
                        }
                        else
                        {
                            V value = (V)ReadObject();

                            target.Push(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form with a leading type index.
        /// </summary>
        void IStorageStream.LoadTypedPath<V>(string identifier, out TypedPath<V> value)
        {
	        OnPreLoad();

	        ReadTypedPath(true, out value);

	        OnPostLoad();
        }

        /// <summary>
        /// Per-element type form with no leading type index.
        /// </summary>
        void IStorageStream.LoadTypedPathBase<V>(string identifier, out TypedPath<V> value)
        {
	        OnPreLoad();

	        ReadTypedPath(false, out value);

	        OnPostLoad();
        }

        /// <summary>
        /// Elements are stored top first, so they are collected into a list, reversed and pushed,
        /// which makes the first stored element the top again.
        /// </summary>
        internal void ReadStack<V>(bool bSingleType, out Stack<V> target)
        {
            target = null;

            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                ushort nListIndex = ReadTypeTableEntryIdentifier();

                listType = Provider.TypeTable.GetEntryFromIndex(nListIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Stack<V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    List<V> items = new List<V>();

                    for (uint i = 0; i < nLength; ++i)
                    {
                        if (bSingleType == true)
                        {
                            V value = (V)ReadObject(null, listType);

                            items.Add(value);
                        }
                        else
                        {
                            V value = (V)ReadObject();

                            items.Add(value);
                        }
                    }

                    // Example: stored order 3, 2, 1 becomes 1, 2, 3 after Reverse, and pushing
                    // those leaves 3 on top, as when the stack was saved.
                    items.Reverse();

                    foreach (V item in items)
                    {
                        target.Push(item);
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; the type index is read before the null flag.
        /// </summary>
        void IStorageStream.LoadStack<V>(string identifier, out Stack<V> target)
        {
	        OnPreLoad();

	        ReadStack(true, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Per-element type form; no type index is read.
        /// </summary>
        void IStorageStream.LoadStackBase<V>(string identifier, out Stack<V> target)
        {
	        OnPreLoad();

	        ReadStack(false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Same reversal as ReadStack, applied to handle records, so the saved top handle ends up
        /// on top again.
        /// </summary>
        internal void ReadStackHandles<V>(out Stack<StorageObjectHandle<V>> target) where V : class, IStorageObject
        {
            target = null;

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Stack<StorageObjectHandle<V>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    List<StorageObjectHandle<V>> items = new List<StorageObjectHandle<V>>();

                    for (uint i = 0; i < nLength; ++i)
                    {
                        StorageObjectHandle<V> value = null;

                        ReadHandle(out value);

                        items.Add(value);
                    }

                    items.Reverse();

                    foreach (StorageObjectHandle<V> item in items)
                    {
                        target.Push(item);
                    }
                }
            }
        }

        void IStorageStream.LoadStackHandles<V>(string identifier, out Stack<StorageObjectHandle<V>> target)
        {
	        OnPreLoad();

	        ReadStackHandles(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Same layout as ReadList; elements are appended with AddLast, keeping the saved
        /// first-to-last order.
        /// </summary>
        internal void ReadLinkedList<V>(bool bSingleType, out LinkedList<V> target)
        {
            target = null;

            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                ushort nListIndex = ReadTypeTableEntryIdentifier();

                listType = Provider.TypeTable.GetEntryFromIndex(nListIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new LinkedList<V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        if (bSingleType == true)
                        {
                            V value = (V)ReadObject(null, listType);

                            target.AddLast(value);
                        }
                        else
                        {
                            V value = (V)ReadObject();

                            target.AddLast(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form with a leading type index.
        /// </summary>
        void IStorageStream.LoadLinkedList<V>(string identifier, out LinkedList<V> target)
        {
	        OnPreLoad();

	        ReadLinkedList(true, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Per-element type form with no leading type index.
        /// </summary>
        void IStorageStream.LoadLinkedListBase<V>(string identifier, out LinkedList<V> target)
        {
	        OnPreLoad();

	        ReadLinkedList(false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag, the count and that many handle records, appending them in saved
        /// order; lists saved without imports simply have fewer records.
        /// </summary>
        internal void ReadLinkedListHandles<V>(out LinkedList<StorageObjectHandle<V>> target) where V : class, IStorageObject
        {
            target = null;

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new LinkedList<StorageObjectHandle<V>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        StorageObjectHandle<V> value = null;

                        ReadHandle(out value);

                        target.AddLast(value);
                    }
                }
            }
        }

        void IStorageStream.LoadLinkedListHandles<V>(string identifier, out LinkedList<StorageObjectHandle<V>> target)
        {
	        OnPreLoad();

	        ReadLinkedListHandles(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Same layout as ReadList; elements are added to a new set in stored order.
        /// </summary>
        internal void ReadSet<V>(bool bSingleType, out Set<V> target)
        {
            target = null;

            TypeTableEntry listType = null;

            if (bSingleType == true)
            {
                ushort nListIndex = ReadTypeTableEntryIdentifier();

                listType = Provider.TypeTable.GetEntryFromIndex(nListIndex);
            }

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                target = new Set<V>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        if (bSingleType == true)
                        {
                            V value = (V)ReadObject(null, listType);

                            target.Add(value);
                        }
                        else
                        {
                            V value = (V)ReadObject();

                            target.Add(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-type form; the type index precedes the null flag.
        /// </summary>
        void IStorageStream.LoadSet<V>(string identifier, out Set<V> target)
        {
	        OnPreLoad();

	        ReadSet(true, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Per-element type form; no leading type index.
        /// </summary>
        void IStorageStream.LoadSetBase<V>(string identifier, out Set<V> target)
        {
	        OnPreLoad();

	        ReadSet(false, out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag, the count and that many monikers; entries saved as null monikers
        /// come back as null elements, and the set is assigned to target only after all elements
        /// are added.
        /// </summary>
        internal void ReadSetPathedObjects<T>(out Set<TypedPathedStorageObject<T>> target) where T : class, IStorageObjectIdentified
        {
            target = null;

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                Set<TypedPathedStorageObject<T>> set = new Set<TypedPathedStorageObject<T>>();

                uint nLength = ReadUInt32();

                if (nLength > 0)
                {
                    for (uint i = 0; i < nLength; ++i)
                    {
                        TypedPathedStorageObject<T> value = null;

                        ReadPathedObject<T>(out value);

                        set.Add(value);
                    }
                }

                target = set;
            }
        }

        void IStorageStream.LoadSetPathedObjects<T>(string identifier, out Set<TypedPathedStorageObject<T>> target)
        {
	        OnPreLoad();

	        ReadSetPathedObjects(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the base point and three directions in the order WriteBoundBlock3d wrote them.
        /// </summary>
        internal BoundBlock3d ReadBoundBlock3d()
        {
            Point3d basePoint = ReadPoint3d();
            Vector3d direction0 = ReadVector3d();
            Vector3d direction1 = ReadVector3d();
            Vector3d direction2 = ReadVector3d();

            return new BoundBlock3d(basePoint, direction0, direction1, direction2);
        }

        void IStorageStream.LoadBoundBlock3d(string identifier, out BoundBlock3d value)
        {
	        OnPreLoad();

	        value = ReadBoundBlock3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the 2-byte type code and then that type's fields; the Null code returns null, and
        /// an unknown code throws ArgumentException, leaving the stream after the code.
        /// </summary>
        internal Entity2d ReadEntity2d()
        {
            Entity2d ret = null;

            Entity2dType type = (Entity2dType)ReadUInt16();

            switch (type)
            {
                case Entity2dType.Null:
                    {
                    }
                    break;

                case Entity2dType.Line:
                    {
                        Point2d pointOnLine = ReadPoint2d();
                        Vector2d direction = ReadVector2d();

                        ret = new Line2d(pointOnLine, direction);
                    }
                    break;

                case Entity2dType.LineSegment:
                    {
                        Point2d start = ReadPoint2d();
                        Point2d end = ReadPoint2d();

                        ret = new LineSeg2d(start, end);
                    }
                    break;

                case Entity2dType.CircularArc:
                    {
                        Point2d center = ReadPoint2d();
                        double radius = ReadDouble();
                        double startAng = ReadDouble();
                        double endAng = ReadDouble();
                        Vector2d refVec = ReadVector2d();
                        bool clockWise = ReadBoolean();

                        // The fields were read in stored order (center, radius, start, end,
                        // reference vector, clockwise); only the constructor call reorders them.
                        ret = new CircArc2d(center, refVec, radius, startAng, endAng, clockWise);
                    }
                    break;

                case Entity2dType.EllipticalArc:
                    {
                        Point2d center = ReadPoint2d();
                        Vector2d majorAxis = ReadVector2d();
                        Vector2d minorAxis = ReadVector2d();
                        double startAngParam = ReadDouble();
                        double endAngParam = ReadDouble();

                        ret = new EllipArc2d(center, majorAxis, minorAxis, startAngParam, endAngParam);
                    }
                    break;

                default:
                    throw new ArgumentException("The entity type is not supported for storage!");
            }

            return ret;
        }

        void IStorageStream.LoadEntity2d(string identifier, out Entity2d value)
        {
	        OnPreLoad();

	        value = ReadEntity2d();

	        OnPostLoad();
        }

        void IStorageStream.LoadEntity2dList(string identifier, out List<Entity2d> target)
        {
	        OnPreLoad();

	        ReadEntity2dList(out target);

	        OnPostLoad();
        }

        /// <summary>
        /// Wraps the array in a list; a saved empty or null list comes back null.
        /// </summary>
        private void ReadEntity2dList(out List<Entity2d> target)
        {
            target = null;

            Entity2d[] values = ReadEntity2dArray();

            if (values != null)
            {
                target = new List<Entity2d>(values);
            }
        }

        /// <summary>
        /// Decoding prefix, count, then one type-coded entity per element; Null codes give null
        /// entries in their original places.
        /// </summary>
        internal Entity2d[] ReadEntity2dArray()
        {
            BeginDecoding();

            uint nLength = ReadUInt32();

            Entity2d[] values = null;

            if (nLength > 0)
            {
                values = new Entity2d[nLength];

                for (uint i = 0; i < nLength; ++i)
                {
                    values[i] = ReadEntity2d();
                }
            }

            EndDecoding();

            return values;
        }

        /// <summary>
        /// Reads the 2-byte type code and that type's fields; single-precision types are read as
        /// floats and widened where the constructor takes double-precision points and vectors.
        /// </summary>
        internal Entity3d ReadEntity3d()
        {
            Entity3d ret = null;

            Entity3dType type = (Entity3dType)ReadUInt16();

            switch (type)
            {
                case Entity3dType.Null:
                    {
                    }
                    break;

                case Entity3dType.Line:
                    {
                        Point3d pointOnLine = ReadPoint3d();
                        Vector3d direction = ReadVector3d();

                        ret = new Line3d(pointOnLine, direction);
                    }
                    break;

                case Entity3dType.LineSegment3d:
                    {
                        Point3d start = ReadPoint3d();
                        Point3d end = ReadPoint3d();

                        ret = new LineSeg3d(start, end);
                    }
                    break;

                case Entity3dType.LineSegment3f:
                    {
                        // The float endpoints are widened back to Point3d for the constructor; the
                        // precision lost at save is not recovered.
                        Point3d start = (Point3d)ReadPoint3f();
                        Point3d end = (Point3d)ReadPoint3f();

                        ret = new LineSeg3f(start, end);
                    }
                    break;

                case Entity3dType.CircularArc3d:
                    {
                        Point3d center = ReadPoint3d();
                        Vector3d normal = ReadVector3d();
                        Vector3d refVec = ReadVector3d();
                        double radius = ReadDouble();
                        double startAng = ReadDouble();
                        double endAng = ReadDouble();

                        ret = new CircArc3d(center, normal, refVec, radius, startAng, endAng);
                    }
                    break;

                case Entity3dType.CircularArc3f:
                    {
                        Point3d center = (Point3d)ReadPoint3f();
                        Vector3d normal = (Vector3d)ReadVector3f();
                        Vector3d refVec = (Vector3d)ReadVector3f();
                        // Radius and angles stay floats here and are passed to the constructor as
                        // read.
                        float radius = ReadFloat();
                        float startAng = ReadFloat();
                        float endAng = ReadFloat();

                        ret = new CircArc3f(center, normal, refVec, radius, startAng, endAng);
                    }
                    break;

                case Entity3dType.Ray3d:
                    {
                        Point3d pointOnLine = ReadPoint3d();
                        Vector3d direction = ReadVector3d();

                        ret = new Ray3d(pointOnLine, direction);
                    }
                    break;

                case Entity3dType.BoundedPlane:
                    {
                        Point3d pointOnPlane = ReadPoint3d();
                        Vector3d directionU = ReadVector3d();
                        Vector3d directionV = ReadVector3d();

                        ret = new BoundedPlane(pointOnPlane, directionU, directionV);
                    }
                    break;

                case Entity3dType.Cylinder3d:
                    {
                        // Entity-form cylinder: radius first, then origin and axis, the order used
                        // by WriteEntity3d and different from the surface form.
                        double radius = ReadDouble();
                        Point3d origin = ReadPoint3d();
                        Vector3d axisOfSymmetry = ReadVector3d();

                        ret = new Cylinder(radius, origin, axisOfSymmetry);
                    }
                    break;

                case Entity3dType.Plane3d:
                    {
                        Point3d pointOnPlane = ReadPoint3d();
                        Vector3d normal = ReadVector3d();

                        ret = new Plane(pointOnPlane, normal);
                    }
                    break;

                case Entity3dType.Torus:
                    {
                        Point3d center = ReadPoint3d();
                        Vector3d axis = ReadVector3d();
                        double majorRadius = ReadDouble();
                        double minorRadius = ReadDouble();

                        ret = new Torus(center, axis, majorRadius, minorRadius);
                    }
                    break;

                case Entity3dType.NurbsCurve3d:
                    {
                        bool isPeriodic = ReadBoolean();
                        int degree = ReadInt32();

                        // Read in the writer's order: knots, then control points, then weights,
                        // each with its own decoding block.
                        double[] rawKnots = ReadDoubleArray();

                        List<Point3d> controlPoints;
                        ReadPoint3dList(out controlPoints);

                        List<double> weights;
                        ReadDoubleList(out weights);

                        // A knot array saved empty comes back null and is passed to KnotVector as
                        // null.
                        KnotVector knots = new KnotVector(rawKnots);

                        ret = new NurbCurve3d(degree, knots, controlPoints, weights, isPeriodic);
                    }
                    break;

                case Entity3dType.NurbsCurve3f:
                    {
                        bool isPeriodic = ReadBoolean();
                        int degree = ReadInt32();

                        // Float knots are passed to KnotVector directly; the widening, if any,
                        // happens inside its constructor.
                        float[] rawKnots = ReadFloatArray();

                        List<Point3f> controlPoints;
                        ReadPoint3fList(out controlPoints);

                        List<float> weights;
                        // Count 0 gives null weights, which is how a curve saved without weights
                        // comes back.
                        ReadFloatList(out weights);

                        KnotVector knots = new KnotVector(rawKnots);

                        ret = new NurbCurve3f(degree, knots, controlPoints, weights, isPeriodic);
                    }
                    break;

                case Entity3dType.EllipticalArc3d:
                    {
                        Point3d center = ReadPoint3d();
                        Vector3d majorAxis = ReadVector3d();
                        Vector3d minorAxis = ReadVector3d();
                        double startAngParam = ReadDouble();
                        double endAngParam = ReadDouble();

                        ret = new EllipArc3d(center, majorAxis, minorAxis, startAngParam, endAngParam);
                    }
                    break;

                case Entity3dType.EllipticalArc3f:
                    {
                        // Center and axes are widened to double types; the parameters stay floats.
                        Point3d center = (Point3d)ReadPoint3f();
                        Vector3d majorAxis = (Vector3d)ReadVector3f();
                        Vector3d minorAxis = (Vector3d)ReadVector3f();
                        float startAngParam = ReadFloat();
                        float endAngParam = ReadFloat();

                        ret = new EllipArc3f(center, majorAxis, minorAxis, startAngParam, endAngParam);
                    }
                    break;

                default:
                    throw new ArgumentException("The entity type is not supported for storage!");
            }

            return ret;
        }

        void IStorageStream.LoadEntity3d(string identifier, out Entity3d value)
        {
	        OnPreLoad();

	        value = ReadEntity3d();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the flags and values in the same upper-then-lower order as WriteInterval; bounds
        /// whose flag is false keep the defaults of a new Interval.
        /// </summary>
        internal Interval ReadInterval()
        {
            Interval interval = new Interval();

            interval.boundedAbove = ReadBoolean();
            if (interval.boundedAbove)
                interval.upper = ReadDouble();

            interval.boundedBelow = ReadBoolean();
            if (interval.boundedBelow)
                interval.lower = ReadDouble();

            return interval;
        }

        /// <summary>
        /// Reads the 2-byte surface code and its fields; Null returns null and unknown codes throw
        /// ArgumentException.
        /// </summary>
        internal Surface ReadSurface()
        {
            Surface ret = null;

            SurfaceType type = (SurfaceType)ReadUInt16();

            switch (type)
            {
                case SurfaceType.Null:
                    {

                    }
                    break;

                case SurfaceType.Plane:
                    {
                        Point3d pointOnPlane = ReadPoint3d();
                        Vector3d normal = ReadVector3d();

                        ret = new Plane(pointOnPlane, normal);
                    }
                    break;

                case SurfaceType.Cylinder:
                    {
                        Point3d origin = ReadPoint3d();
                        Vector3d axisOfSymmetry = ReadVector3d();
                        Vector3d refAxis = ReadVector3d();
                        double radius = ReadDouble();
                        double startAngle = ReadDouble();
                        double endAngle = ReadDouble();
                        Interval height = ReadInterval();

                        // Fields were read in stored order and only the constructor call reorders
                        // them, passing radius first and the height interval before the angles.
                        ret = new Cylinder(radius, origin, axisOfSymmetry, refAxis, height, startAngle, endAngle);
                    }
                    break;

                default:
                    throw new ArgumentException("The entity type is not supported for storage!");
            }

            return ret;
        }

        void IStorageStream.LoadSurface(string identifier, out Surface value)
        {
	        OnPreLoad();

	        value = ReadSurface();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the null flag and Int64 length written by WriteStream. With useMemoryStream the
        /// content is copied into a new MemoryStream (empty when saved empty). Otherwise the 4-byte
        /// count is skipped and the provider's own base stream is returned positioned at the data,
        /// and OnPreLoad later moves past whatever the caller did not read.
        /// </summary>
        internal System.IO.Stream ReadStream(bool useMemoryStream)
        {
	        System.IO.Stream value = null;

	        bool bNull = ReadBoolean();

	        if (bNull == false)
	        {
		        long streamLength = ReadInt64();

				if (useMemoryStream == true)
				{
					byte[] data = ReadByteArray();

					// A saved empty stream reads back as a null byte array, so an empty array
					// stands in to keep the result non-null.
					value = new System.IO.MemoryStream(data ?? new byte[0]);
				}
				else
				{
					// Skips the count of the byte-array layout so the base stream is left at the
					// first data byte.
					ReadUInt32();

					mLoadingStream = true;
					// Example: data starting at 2000 with a saved length of 500 records 2500 as
					// the end that the next OnPreLoad skips to.
					mLoadingStreamEnd = Reader.BaseStream.Position + streamLength;

					// The returned stream is the shared base stream, so reading beyond the saved
					// length reads the data that follows it.
					value = Reader.BaseStream;
				}
	        }

	        return value;
        }

        void IStorageStream.LoadStream(string identifier, bool useMemoryStream, out System.IO.Stream value)
        {
	        OnPreLoad();

	        value = ReadStream(useMemoryStream);

	        OnPostLoad();
        }

        /// <summary>
        /// Reads this method's null flag, then the stream (with its own flag) into memory and
        /// decodes the PNG bytes into a new Bitmap.
        /// </summary>
        internal Bitmap ReadBitmap()
        {
            Bitmap str = null;

            bool bNull = ReadBoolean();

            if (bNull == false)
            {
                // The memory-stream form is used so the image data is fully copied out of the
                // storage stream.
                System.IO.Stream input = ReadStream(true);

                str = new Bitmap(input);
            }

	        return str;
        }

        void IStorageStream.LoadBitmap(string identifier, out System.Drawing.Bitmap value)
        {
	        OnPreLoad();

	        value = ReadBitmap();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads left, top, width, height and passes them to the constructor as x, y, width,
        /// height.
        /// </summary>
        internal Rectangle ReadRectangle()
        {
            int x = ReadInt32();
            int y = ReadInt32();
            int width = ReadInt32();
            int height = ReadInt32();

            return new Rectangle(x, y, width, height);
        }

        void IStorageStream.LoadRectangle(string identifier, out System.Drawing.Rectangle value)
        {
            OnPreLoad();

            value = ReadRectangle();

            OnPostLoad();
        }

        /// <summary>
        /// Mirrors WriteAttributeSets: a null flag, the set count, then per set a key object, the
        /// attribute count and each attribute's key and value objects, added in stored order.
        /// </summary>
        internal AttributeSets ReadAttributeSets()
        {
            bool isNull = ReadBoolean();

            if (isNull == true)
            {
                return null;
            }

            AttributeSets value = new AttributeSets();

            // The count is read once into s when the loop starts; si then counts sets up to it.
            for (uint s = ReadUInt32(), si = 0; si < s; ++si)
            {
                object key = ReadObject();

                // Sets and attributes are created through Add with the stored key before their
                // values are read.
                AttributeSet set = value.Add(key);

                Attributes attributes = set.Attributes;

                for (uint a = ReadUInt32(), ai = 0; ai < a; ++ai)
                {
                    object attributeKey = ReadObject();

                    Autodesk.Catalyst.Components.Interfaces.Core.Attribute attribute = attributes.Add(attributeKey);

                    object attributeValue = ReadObject();

                    attribute.Value = attributeValue;
                }
            }

            return value;
        }

        void IStorageStream.LoadAttributeSets(string identifier, out AttributeSets value)
        {
	        OnPreLoad();

	        value = ReadAttributeSets();

	        OnPostLoad();
        }

        /// <summary>
        /// Mirrors WritePropertySets for the fields each stored version contains: key and original
        /// value always; override value from V_0006, display name from V_0007 and the publish flag
        /// from V_0011. Older streams leave those properties as Add created them.
        /// </summary>
        internal PropertySets ReadPropertySets()
        {
            bool isNull = ReadBoolean();

            if (isNull == true)
            {
                return null;
            }

            PropertySets value = new PropertySets();

            for (uint s = ReadUInt32(), si = 0; si < s; ++si)
            {
                Guid key = ReadGuid();

                PropertySet set = value.Add(key);

                Autodesk.Catalyst.Components.Interfaces.Core.Properties properties = set.Properties;

                for (uint a = ReadUInt32(), ai = 0; ai < a; ++ai)
                {
                    string propertyKey = ReadString();

                    Autodesk.Catalyst.Components.Interfaces.Core.Property property = properties.Add(propertyKey);

                    object originalValue = ReadObject();

                    property.OriginalValue = originalValue;

                    // The provider's version, read from the stored file, decides whether these
                    // bytes exist; reading them from an older stream would consume the next
                    // property's data.
                    if (mStorageProvider.Version >= (StorageVersion.V_0006))
                    {
                        object overrideValue = ReadObject();

                        property.OverrideValue = overrideValue;
                    }

                    if (mStorageProvider.Version >= (StorageVersion.V_0007))
                    {
                        string displayName = ReadString();

                        property.DisplayName = displayName;
                    }

                    if (mStorageProvider.Version >= (StorageVersion.V_0011))
                    {
                        bool allowPublish = ReadBoolean();

                        property.AllowPublish = allowPublish;
                    }
                }
            }

            return value;
        }

        void IStorageStream.LoadPropertySets(string identifier, out PropertySets value)
        {
	        OnPreLoad();

	        value = ReadPropertySets();

	        OnPostLoad();
        }

        /// <summary>
        /// Reads the GUID's string form and parses it; WriteGuid always stores a non-null string,
        /// and the Guid constructor rejects null or malformed text.
        /// </summary>
        internal Guid ReadGuid()
        {
            string asString = ReadString();

            Guid value = new Guid(asString);

            return value;
        }

		void IStorageStream.LoadGuid(string identifier, out Guid value)
        {
	        OnPreLoad();

	        value = ReadGuid();

	        OnPreLoad();
        }

        /// <summary>
        /// Reads width then height as Int32.
        /// </summary>
        internal System.Drawing.Size ReadSize()
        {
            int width = ReadInt32();
            int height = ReadInt32();

            System.Drawing.Size value = new System.Drawing.Size(width, height);

            return value;
        }

        void IStorageStream.LoadSize(string identifier, out System.Drawing.Size value)
        {
	        OnPreLoad();

	        value = ReadSize();

	        OnPreLoad();
        }

        /// <summary>
        /// Reads width then height as floats.
        /// </summary>
        internal SizeF ReadSizeF()
        {
            float width = ReadFloat();
            float height = ReadFloat();

            SizeF value = new SizeF(width, height);

            return value;
        }

        void IStorageStream.LoadSizeF(string identifier, out SizeF value)
        {
	        OnPreLoad();

	        value = ReadSizeF();

	        OnPreLoad();
        }

        /// <summary>
        /// Pops this segment from the provider and marks the stream closed.
        /// </summary>
        void IStorageStream.Close()
        {
	        Provider.PopStreamSegment();

	        mClosed = true;
        }

        /// <summary>
        /// The provider creates and returns the new segment for the given identifier; this stream
        /// keeps its own state.
        /// </summary>
        IStorageStream IStorageStream.PushStream(string identifier)
        {
	        return Provider.PushStreamSegment(identifier);
        }

        /// <summary>
        /// Pushes a view of the current object as its base class, so the base class's own save or
        /// load code runs with the base type's registered entry. The first PushBase uses the
        /// registered type's base; nested calls go one level further up from the previous base
        /// view. It must be paired with PopBase.
        /// </summary>
        void IStorageStream.PushBase(string identifier)
        {
	        IStorageContext context = Provider.Context;

	        StorageObjectInformation info = context.CurrentObject;

	        // If this object is the descendent (more derived class of another),
	        //  then we should use the provided identifier to try to discover
	        //  the correct type table entry...

	        // If it's the base class, then we should use the current object
	        // information provided by the current push...

	        Autodesk.Catalyst.Components.Interfaces.Storage.BaseClassStorageObjectInformation baseInfo = info as BaseClassStorageObjectInformation;

	        System.Type typeOfCurrentObject = null;

	        // Example: for C derived from B derived from A, the first PushBase gives B; a second
	        // nested PushBase sees a base-class view whose BaseType is B and gives A.
	        if (baseInfo == null)
	        {
		        typeOfCurrentObject = info.StorageObjectRegisteredType.Type.BaseType;
	        }
	        else
	        {
		        typeOfCurrentObject = baseInfo.BaseType.BaseType;
	        }

	        // The base class must itself be registered in the type table; otherwise there is no
	        // entry to describe it.
	        TypeTableEntry typeEntry = Provider.TypeTable.GetEntryFromType(typeOfCurrentObject);

			// Throws ArgumentException naming the unregistered base type instead of pushing a view
			// without a registered type.
			if (typeEntry == null)
			{
				throw new ArgumentException(string.Format("No Registered Type For Base Class: {0}", typeOfCurrentObject.FullName));
			}

	        // Push A Fake Representation Of The Current Object as the type being the base class (now)...
	        info = new BaseClassStorageObjectInformation(context.CurrentObject.StorageObject, typeEntry.RegisteredType, typeOfCurrentObject);

	        // The same object is pushed again under the base type, so CurrentObject now reports
	        // the base view until PopBase.
	        context.PushStorageObject(info);
        }

        /// <summary>
        /// Pops the view pushed by PushBase, restoring the previous current object; calls must pair
        /// with PushBase.
        /// </summary>
        void IStorageStream.PopBase()
        {
	        IStorageContext context = Provider.Context;

	        context.PopStorageObject();
        }

        /// <summary>
        /// Identifies this segment to the provider as a stream segment.
        /// </summary>
        StorageProviderSegmentType IStorageSegment.Type
        {
            get
            {
                return StorageProviderSegmentType.Stream;
            }
        }

        /// <summary>
        /// Delegates to the provider, so the result covers the provider's streams rather than this
        /// instance alone.
        /// </summary>
        StreamInspectionRecord[] IStorageStreamInspector.Streams
        {
	        get
	        {
				return Provider.GetStreamInspection();
	        }
        }

        /// <summary>
        /// Delegates to the provider's marker tree.
        /// </summary>
        Tree<MarkerInspectionRecord> IStorageStreamInspector.Markers
        {
	        get
	        {
		        return Provider.GetStreamMarkers();
	        }
        }

        /// <summary>
        /// The provider behind every read, write and table access in this class; assigned once in
        /// the constructor.
        /// </summary>
        private StorageProvider mStorageProvider;

        /// <summary>
        /// Cache for ProviderForActivation; null means not resolved yet, or the context's provider
        /// was not a StorageProvider.
        /// </summary>
        private StorageProvider mStorageProviderForActivation;

        // When we load a stream with a length encoded into it, we may have
        //  loaded a stream whos total length was less than the encoded length
        //  thus skipping past parts of the subsequent stream (such as skipping)
        //  past end of file...

        private bool mLoadingStream = false;
        /// <summary>
        /// Absolute base-stream position where the last raw stream's data ends; meaningful only
        /// while mLoadingStream is true.
        /// </summary>
        private long mLoadingStreamEnd = 0;
        /// <summary>
        /// Set by IStorageStream.Close and read through the Closed property.
        /// </summary>
        private bool mClosed;
    }
}
