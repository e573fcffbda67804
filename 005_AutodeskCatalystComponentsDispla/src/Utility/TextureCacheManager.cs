using Autodesk.Catalyst.Components.Interfaces.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Utility
{
    using Common;
    using Properties;
    using Interfaces.Display;

    /// <summary>
    /// Key that compares bitmaps by reference. Two distinct Bitmap objects with identical pixels
    /// get separate cache entries.
    /// </summary>
    internal class TextureCacheManagerKey
    {
        private Bitmap mBitmap;
        public TextureCacheManagerKey(Bitmap original) { mBitmap = original; }
        public Bitmap Bitmap { get { return mBitmap; } }
        /// <summary>
        /// Throws on a null bitmap. Callers must therefore never pass null to GetTexture.
        /// </summary>
        public override int GetHashCode() { return mBitmap.GetHashCode(); }
        public override bool Equals(object obj)
        {
            TextureCacheManagerKey key = obj as TextureCacheManagerKey;
            if (null == key) return false;
            return (Bitmap == key.Bitmap);
        }
    }

    public class TextureCacheManager
    {
        /// <summary>
        /// Maximum number of tracked keys before FreeCrawl evicts. The check uses a strict
        /// greater-than, so up to 1025 entries can exist after an insert.
        /// </summary>
        private const int CACHE_SIZE = 1024;

        private List<TextureCacheManagerKey> mTextureKeyCache;
        private Dictionary<TextureCacheManagerKey, Texture> mTextureCache;

        /// <summary>
        /// Shared process-wide instance. Nothing here is locked, so concurrent callers must
        /// serialize access themselves.
        /// </summary>
        public static TextureCacheManager Instance = new TextureCacheManager();

        public TextureCacheManager()
        {
            mTextureCache = new Dictionary<TextureCacheManagerKey, Texture>();
            mTextureKeyCache = new List<TextureCacheManagerKey>();
        }

        /// <summary>
        /// Return texture for given bitmap. 
        /// oldBitmap: if specify, it will remove the associated texture to oldBitmap bitmap.
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="oldBitmap"></param>
        /// <returns></returns>
        public Texture GetTexture(Bitmap bitmap, Bitmap oldBitmap = null)
        {
            return GetTexture(GlobalStorageProvider.Instance, bitmap, oldBitmap);

        }

        /// <summary>
        /// Return texture for given bitmap.
        /// oldBitmap: if specify, it will remove the associated texture to oldBitmap bitmap.
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="oldBitmap"></param>
        /// <returns></returns>
        public Texture GetTexture(IStorageProvider storageProvider, Bitmap bitmap, Bitmap oldBitmap = null)
        {
            // The old bitmap's texture is invalidated and dropped before the lookup. If oldBitmap
            // is the same object as bitmap, a fresh texture is built.
            if (null != oldBitmap)
            {
                // see if this oldBitmap has corresponding cache
                Texture oldTexture = null;
                TextureCacheManagerKey oldKey = new TextureCacheManagerKey(oldBitmap);
                if (mTextureCache.TryGetValue(oldKey, out oldTexture))
                {
                    // free out old texture.
                    var texture = oldTexture as IRenderCacheContainer;
                    if (null != texture)
                    {
                        texture.InvalidateCache();
                    }
                    // remove from cache
                    mTextureCache.Remove(oldKey);
                    // List.Remove finds the key through Equals, so a new key wrapping the same
                    // bitmap removes the tracked entry.
                    mTextureKeyCache.Remove(oldKey);
                }
            }

            // compute new texture
            TextureCacheManagerKey newKey = new TextureCacheManagerKey(bitmap);
            Texture newTexture = null;

            mTextureCache.TryGetValue(newKey, out newTexture);
            // On a miss, eviction runs before the insert. This keeps the key list and the
            // dictionary in step.
            if (null == newTexture)
            {
                // figure out some old entries to remove
                FreeCrawl();

                // construct new entry if not found
                newTexture = ConstructTexture(storageProvider, bitmap);

                // track key
                if (false == mTextureKeyCache.Contains(newKey))
                {
                    mTextureKeyCache.Add(newKey);
                }

                // cache this texture for later lookups
                mTextureCache[newKey] = newTexture;
            }

            return newTexture;
        }

        private void FreeCrawl()
        {
            // The list is kept in insertion order, so the front is the least recently added entry.
            // Hits do not move keys, so eviction is FIFO, not LRU.
            while (mTextureKeyCache.Count > CACHE_SIZE)
            {
                var key = mTextureKeyCache.First(); // get the oldest element
                mTextureKeyCache.Remove(key); // remove it to keep the cache bounded
                Texture texture;
                if (mTextureCache.TryGetValue(key, out texture))
                {
                    var cache = texture as IRenderCacheContainer;
                    if (null != cache)
                    {
                        // so that we can free any related renderer caches.
                        cache.InvalidateCache();
                    }
                    // invalidate it
                    mTextureCache.Remove(key);
                }
            }
        }

        private Texture ConstructTexture(IStorageProvider storageProvider, Bitmap bitmap)
        {
            return new Texture(storageProvider, bitmap);
        }
    }
}
