/*
 * Loads a binary index that maps command-id strings to video strings and answers lookups against
 * it. The constructor opens the file read-only and lets other readers share it. It then hands the
 * stream to FromStream, which reads the whole file into memory and walks it with a running offset,
 * adding one key/value pair per record to a sorted list. Any open or parse failure is swallowed.
 * The object therefore always finishes construction, holding either no pairs or the pairs read
 * before the failure. After that, Contains and the indexer only read the list.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace JalbeMex.InvAIRLookResources.ToolTip
{
    public class VideoFileIdxImage
    {
        /// <summary>
        /// If the file cannot be opened, the index stays empty, so Contains returns false and the
        /// indexer returns null for every id.
        /// </summary>
        public VideoFileIdxImage(string fileName)
        {
            FileStream stm = null;
            try
            {
                stm = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception)
            {
                return;
            }
            
            try
            {
                // FromStream catches its own exceptions and reports failure through its return
                // value.
                FromStream(stm);
            }
            catch (Exception)
            {
               
            }
            stm.Close();
        }

        /// <summary>
        /// Sorted by key; Add rejects a key that is already present.
        /// </summary>
        private SortedList<string, string> mItems = new SortedList<string, string>();

        public bool Contains(string cmdId)
        {
            return mItems.Keys.Contains(cmdId);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing, because TryGetValue leaves video at
        /// its default.
        /// </summary>
        public string this[string cmdId]
        {
            get
            {
                string video = null;
                mItems.TryGetValue(cmdId, out video);
                return video;
            }
        }

        /// <summary>
        /// Each ReadByteArray call reads from data at offset and advances the offset past what it
        /// consumed, so all reads must happen in file order.
        /// </summary>
        private bool FromStream(Stream stm)
        {
            int version = 0;
            int offset = 0;

            try
            {
                byte[] data = new byte[stm.Length];
                stm.Read(data, 0, data.Length);

                // The leading value is read as an int and used only to presize the list.
                if (!Util.ReadByteArray(data, ref offset, ref version))
                {
                    return false;
                }

                // A negative header makes the Capacity setter throw, which the catch below turns
                // into false with no pairs added.
                mItems.Capacity = version;

                string key = "";
                string value = "";
                // Each record is a key string followed by a value string. A record that cannot be
                // read in full ends parsing with false, keeping the pairs added before it.
                while (offset < data.Length)
                {
                    key = "";
                    value = "";
                    if (Util.ReadByteArray(data, ref offset, ref key) &&
                        Util.ReadByteArray(data, ref offset, ref value))
                    {
                        // A repeated key makes Add throw ArgumentException, so parsing stops there
                        // and the earlier pairs stay.
                        mItems.Add(key, value);
                    }
                    else
                    {
                        return false;
                    }
                }
                data = null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }
    }
}
