/*
 * Holds the state of one storage pass: the provider and its underlying stream, the stack of
 * storage objects currently being processed, flags, object replacements, and migration
 * bookkeeping. Objects are pushed and popped as they nest. Popped objects whose type requires
 * migration are collected in pop order. Positions are reported relative to an offset, so an
 * embedded storage can address its own data from zero.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.IO;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    [System.Diagnostics.DebuggerDisplay("Descriptor: {mDescriptor}")]
    public class StorageContext : IStorageContext
    {
        /// <summary>
        /// Start of this storage inside the base stream. Example: with an offset of 100 and the
        /// stream at byte 150, CurrentPosition reads 50, and setting it to 20 moves the stream to
        /// byte 120.
        /// </summary>
        private uint mPositionOffset;

        private StorageProvider mProvider;

        private Stack<StorageObjectInformation> mObjectStack;

        private StorageContextFlags mFlags;

        private StorageProviderDescriptor mDescriptor;

        private Stream mBaseStream;

        private Dictionary<uint, IStorageObjectIdentified> mObjectSubstitutes;

        private LinkedList<IStorageObject> mObjectsRequiringMigration;

        private Migrations mMigrations;

        /// <summary>
        /// Every constructor calls this, so the migration list is never null. The replacements
        /// dictionary is not created here and stays null until ObjectReplacements is set.
        /// </summary>
        private void Initialize()
        {
            mObjectsRequiringMigration = new LinkedList<IStorageObject>();
        }

        #region Constructors

        public StorageContext(StorageProviderDescriptor descriptor)
        {
            mObjectStack = new Stack<StorageObjectInformation>();
            mDescriptor = descriptor;
            mPositionOffset = 0;
            Initialize();
        }

        public StorageContext(StorageProviderDescriptor descriptor, uint embeddedOffset)
        {
            mObjectStack = new Stack<StorageObjectInformation>();
            mDescriptor = descriptor;
            mPositionOffset = embeddedOffset;
            Initialize();
        }

        /// <summary>
        /// Copies only the descriptor from the role model. Provider, flags, replacements and
        /// migrations start unset.
        /// </summary>
        public StorageContext(StorageContext roleModel)
        {
            mObjectStack = new Stack<StorageObjectInformation>();
            mDescriptor = roleModel.StorageProviderDescriptor;
            mPositionOffset = 0;
            Initialize();
        }

        public StorageContext(StorageContext roleModel, uint embeddedOffset)
        {
            mObjectStack = new Stack<StorageObjectInformation>();
            mDescriptor = roleModel.StorageProviderDescriptor;
            mPositionOffset = embeddedOffset;
            Initialize();
        }

        #endregion

        #region Internal Properties

        internal StorageProvider StorageProvider
        {
            get { return (mProvider); }
            // The base stream comes from the reader when there is one, otherwise from the writer.
            // With a null provider, or with neither a reader nor a writer, the earlier base stream
            // is kept.
            set
            {
                mProvider = value;

                if (mProvider != null)
                {
                    if (mProvider.Reader != null)
                    {
                        mBaseStream = mProvider.Reader.BaseStream;
                    }
                    else if (mProvider.Writer != null)
                    {
                        mBaseStream = mProvider.Writer.BaseStream;
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        public StorageProviderDescriptor StorageProviderDescriptor
        {
            get { return (mDescriptor); }
            set { mDescriptor = value; }
        }

        internal Migrations Migrations
        {
            get { return mMigrations; }
            set { mMigrations = value; }
        }

        #endregion

        #region IStorageContext Members

        IStorageProvider IStorageContext.Provider
        {
            get { return (mProvider); }
        }

        StorageProviderDescriptor IStorageContext.Descriptor
        {
            get { return (mDescriptor); }
        }

        IStorageStream IStorageContext.CurrentStream
        {
            get { return (mProvider.CurrentStream); }
        }

        /// <summary>
        /// Marks the information as requiring migration when its registered type requires it. An
        /// information already marked is never unmarked here.
        /// </summary>
        void IStorageContext.PushStorageObject(StorageObjectInformation info)
        {
            if (info.StorageObjectRegisteredType.IsMigrationRequired)
                info.IsMigrationRequired = true;

            mObjectStack.Push(info);
        }

        /// <summary>
        /// Nested objects are popped before the objects that contain them, so the migration list
        /// holds inner objects ahead of outer ones. Stack.Pop throws on an empty stack.
        /// </summary>
        void IStorageContext.PopStorageObject()
        {
            StorageObjectInformation info = mObjectStack.Pop();

            if (info.IsMigrationRequired)
            {
                mObjectsRequiringMigration.AddLast(info.StorageObject);
            }
        }

        StorageObjectInformation IStorageContext.CurrentObject
        {
            get
            {
                if (mObjectStack.Count == 0)
                    return (null);

                return (mObjectStack.Peek());
            }
        }

        StorageContextFlags IStorageContext.Flags
        {
            get { return (mFlags); }
            set { mFlags = value; }
        }

        /// <summary>
        /// Stack.ToArray puts the top first, so indexing from the end walks from the first pushed
        /// object upward. Example: pushing document A and then document B gives [B, A], and A is
        /// returned, which is the outermost document.
        /// </summary>
        IDocument IStorageContext.CurrentDocument
        {
            get
            {
                IDocument result = null;

                StorageObjectInformation[] array = mObjectStack.ToArray();

                for (int i = 0; i < array.Length; i++)
                {
                    result = array[array.Length - i - 1].StorageObject as IDocument;

                    if (result != null)
                        break;
                }

                return (result);
            }
        }

        uint IStorageContext.CurrentPosition
        {
            // The difference is cast to uint, so the position is assumed to lie at or after the
            // offset.
            get { return ((uint)(mBaseStream.Position - mPositionOffset)); }
            set { mBaseStream.Position = value + mPositionOffset; }
        }

        uint IStorageContext.PushedStorageObjects
        {
            get { return ((uint)mObjectStack.Count); }
        }

        Dictionary<uint, IStorageObjectIdentified> IStorageContext.ObjectReplacements
        {
            get { return (mObjectSubstitutes); }
            set { mObjectSubstitutes = value; }
        }

        /// <summary>
        /// Does nothing when no Migrations object is attached. Otherwise it records the request
        /// against the object on top of the stack, and Peek throws if the stack is empty.
        /// </summary>
        void IStorageContext.RequiresMigration(Migrator migrationRequired)
        {
            if (mMigrations != null)
            {
                StorageObjectInformation information = mObjectStack.Peek();
                mMigrations.RequiresMigration(information.StorageObject, migrationRequired);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Compares each stacked object with Equals and stops at the first match.
        /// </summary>
        internal bool Contains(object o)
        {
            foreach (StorageObjectInformation i in mObjectStack)
            {
                if (i.StorageObject.Equals(o))
                    return true;
            }

            return false;
        }

        #endregion
    }
}
