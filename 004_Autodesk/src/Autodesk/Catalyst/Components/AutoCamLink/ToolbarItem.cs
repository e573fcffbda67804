using System;
using System.Collections.Generic;
using Runtime = System.Runtime.InteropServices;
using Text = System.Text;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    /// <summary>
    /// This wraps a native toolbar item. The native item is freed only when no owner was given.
    /// </summary>
    public unsafe class ToolbarItem : IDisposable
    {
        #region Internal operators and functions

        /// <summary>
        /// The finalizer frees the native item only when this wrapper owns it, meaning _pOwner is
        /// null.
        /// </summary>
        ~ToolbarItem()
        {
            Cleanup();
        }

        internal ToolbarItem(object pOwner, AutoCam.ToolbarItem* pNative)
        {
            _pNative = pNative;
            _pOwner = pOwner;
        }

        internal AutoCam.ToolbarItem* op_Implicit()
        {
            return _pNative;
        }//AutoCam.ToolbarItem*

        #endregion

        #region Public operators and functions

        /// <summary>
        /// This wraps a native item list and also keeps a managed mirror of the items added through
        /// this wrapper. The mirror keeps those items' wrappers alive and lets GetAt return the
        /// same instances.
        /// </summary>
        public class List : IDisposable
        {
            #region Internal operators and functions

            ~List()
            {
                Cleanup();
            }

            /// <summary>
            /// The managed mirror starts empty even when the native list already holds items, so
            /// the two can differ in count.
            /// </summary>
            internal List(object pOwner, AutoCam.ToolbarItem.List* pNative)
            {
                _pNative = pNative;
                _pOwner = pOwner;
                _pLst = new System.Collections.Generic.List<ToolbarItem>();
            }

            internal AutoCam.ToolbarItem.List* op_Implicit()
            {
                return _pNative;
            }//AutoCam.ToolbarItem.List*

            #endregion

            #region Public functions

            /// <summary>
            /// The item goes into the managed mirror before the native append. If the native call
            /// throws, the mirror holds one more item than the native list.
            /// </summary>
            public  void Append(ToolbarItem item)
            {
                _pLst.Add(item);
                AutoCam.ToolbarItem.List_AppendToolbarItem(_pNative, item.op_Implicit());
            } //Append

            /// <summary>
            /// Count comes from the native list, which can differ from the managed mirror's count.
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)AutoCam.ToolbarItem.List_Count(_pNative);
                }//get
            } //Count

            /// <summary>
            /// Indexes are resolved against the managed mirror only while it holds items and
            /// matches the native list in count; otherwise the native list is used.
            /// </summary>
            public ToolbarItem GetAt(int index)
            {
                //Check if we can return the item saved in the list first
                if ( _pLst.Count > 0 && _pLst.Count == Count )
                {
                    return _pLst[index];
                }
                // Otherwise the item comes from native code wrapped with this list as
                // owner, so disposing it never frees the native item.
                return new ToolbarItem(this, AutoCam.ToolbarItem.List_GetAt(_pNative, (UInt64)index));
            } //GetAt

            public bool IsEmpty
            {
                get
                {
                    return AutoCam.ToolbarItem.List_IsEmpty(_pNative);
                }//get
            } //IsEmpty

            /// <summary>
            /// The managed insert runs first, so an out-of-range index throws before native code is
            /// reached.
            /// </summary>
            public void InsertAt(int index, ToolbarItem item)
            {
                _pLst.Insert(index, item);
                AutoCam.ToolbarItem.List_insertAt(_pNative, (UInt64)index, item.op_Implicit());
            } //InsertAt

            /// <summary>
            /// An index outside the managed mirror throws before the native removal runs.
            /// </summary>
            public void RemoveAt(int index)
            {
                _pLst.RemoveAt(index);
                AutoCam.ToolbarItem.List_RemoveAt(_pNative, (UInt64)index);
            } //RemoveAt

            /// <summary>
            /// Both the mirror and the native list are cleared, after which GetAt falls back to
            /// native lookup.
            /// </summary>
            public void RemoveAll()
            {
                _pLst.Clear();
                AutoCam.ToolbarItem.List_RemoveAll(_pNative);
            } //RemoveAll

            #endregion //Public functions

            #region Disposal

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
            {
                if (b)
                {
                    // Free managed resources
                    Cleanup();
                }
                else
                {
                    // Free unmanaged resources
                    Cleanup();
                }
            }//Dispose

            public void Dispose()
            {
                // Make sure we are not
                // a) going to affect wrong objects, or
                // b) still going to receive finalizer call.
                Dispose(true);
                GC.SuppressFinalize(this);
            }//Dispose

            #endregion

            #region Private methods and members

            /// <summary>
            /// Cleanup and Destroy do the same thing. Nulling the pointer makes a second call do
            /// nothing.
            /// </summary>
            private void Cleanup()
            {
                if (_pOwner == null)
                {
                    if (_pNative != null)
                    {
                        // The native destroy runs before the memory is deleted, and the pointer is
                        // cleared last.
                        AutoCam.ToolbarItem.List_destroy(_pNative);
                        AutoCam.HelperRoutines.delete(_pNative);
                        _pNative = null;
                    }
                }
            }

            private void Destroy()
            {
                if (_pOwner == null)
                {
                    if (_pNative != null)
                    {
                        AutoCam.ToolbarItem.List_destroy(_pNative);
                        AutoCam.HelperRoutines.delete(_pNative);
                        _pNative = null;
                    }
                }
            }

            /// <summary>
            /// A pointer to the native object.
            /// </summary>
            private AutoCam.ToolbarItem.List* _pNative = null;
            /// <summary>
            /// This object's owner. If null then we own this object, therefore we have to delete it.
            /// </summary>
            private object _pOwner = null;

            /// <summary>
            /// A list of ToolbarItem already hpassed to the AutoCam::ToolbarItem::List object.
            /// This is a workaround of a bug in the Wrapper's ToolbarItem::List::GetAt() function.
            /// </summary>
            private System.Collections.Generic.List<ToolbarItem> _pLst;
            #endregion
        } //List

        #region Public enums

        /// <summary>
        /// The numbers follow the native ToolbarItem.Type enum through direct casts.
        /// </summary>
        public enum eType_t
        {
            PushButton = 0,
            SplitButton = 1,
            FlyoutButton = 2,
            CloseButton = 3,
            CustomizeButton = 4,
            GripHandle = 5,
            MoreButton = 6,
            Separator = 7
        } //eType_t

        /// <summary>
        /// The numbers follow the native ToolbarItem.State enum through direct casts.
        /// </summary>
        public enum eState_t
        {
            Disabled = 0,
            Enabled = 1,
            Selected = 2,
            MouseOver = 3,
            MouseOverFlyout = 4,
            MouseDown = 5,
            MouseDownFlyout = 6
        } //eState_t

        #endregion

        public void SetSize(int width, int height)
        {
            AutoCam.ToolbarItem_SetSize(_pNative, width, height);
        } //SetSize

        public int Width
        {
            get
            {
                return AutoCam.ToolbarItem_width(_pNative);
            }//get
        } //Width

        public int Height
        {
            get
            {
                return AutoCam.ToolbarItem_height(_pNative);
            }//get
        } //Height
        
        public int FlyoutIconSize
        {
            get
            {
                return AutoCam.ToolbarItem_FlyoutIconSize(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_FlyoutIconSize(_pNative, value);
            }//set
        } //FlyoutIconSize

        public bool Enabled
        {
            get
            {
                return AutoCam.ToolbarItem_enabled(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_enabled(_pNative, value);
            }//set
        } //Enabled

        public bool Selected
        {
            get
            {
                return AutoCam.ToolbarItem_selected(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_selected(_pNative, value);
            }//set
        } //Selected

        /// <summary>
        /// Excluded maps to the native excludeFromOverflow flag.
        /// </summary>
        public bool Excluded
        {
            get
            {
                return AutoCam.ToolbarItem_excludeFromOverflow(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_excludeFromOverflow(_pNative, value);
            }//set
        } //Excluded

        public bool Hidden
        {
            get
            {
                return AutoCam.ToolbarItem_hidden(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_hidden(_pNative, value);
            }//set
        } //Hidden

        public eType_t Type
        {
            get
            {
                return (eType_t)AutoCam.ToolbarItem_type(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_type(_pNative, (AutoCam.ToolbarItem.Type)value);
            }//set
        } //Type

        public eState_t State
        {
            get
            {
                return (eState_t)AutoCam.ToolbarItem_state(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_state(_pNative, (AutoCam.ToolbarItem.State)value);
            }//set
        } //State

        public int Tag
        {
            get
            {
                return AutoCam.ToolbarItem_tag(_pNative);
            }//get
            set
            {
                AutoCam.ToolbarItem_tag(_pNative, value);
            }//set
        } //Tag

        public ToolbarItem.List FlyoutItems
        {
            get
            {
                // Each read returns a new list wrapper with an empty managed mirror, so items
                // appended through an earlier wrapper are not visible to a later one's GetAt
                // mirror.
                return new ToolbarItem.List(this, AutoCam.ToolbarItem_FlyoutItems(_pNative));
            }//get
        } //FlyoutItems

        public bool HasFlyoutItems
        {
            get
            {
                return AutoCam.ToolbarItem_HasFlyoutItems(_pNative);
            }//get
        } //HasFlyoutItems

        #endregion Public operators and functions

        #region Disposal

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
        {
            // Both branches free the native item the same way, only when it is owned, and null the
            // pointer so that later calls do nothing.
            if (b)
            {
                // Free managed resources
                if (_pOwner == null)
                {
                    if (_pNative != null)
                    {
                        AutoCam.ToolbarItem_destroy(_pNative);
                        AutoCam.HelperRoutines.delete(_pNative);
                        _pNative = null;
                    }
                }
            }
            else
            {
                // Free unmanaged resources
                Cleanup();
            }
        }//Dispose

        public void Dispose()
        {
            // Make sure we are not
            // a) going to affect wrong objects, or
            // b) still going to receive finalizer call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        #region Private methods and members

        private void Cleanup()
        {
            if (_pOwner == null)
            {
                if (_pNative != null)
                {
                    AutoCam.ToolbarItem_destroy(_pNative);
                    AutoCam.HelperRoutines.delete(_pNative);
                    _pNative = null;
                }
            }
        }//Cleanup

        private void Destroy()
        {
            if (_pOwner == null)
            {
                if (_pNative != null)
                {
                    AutoCam.ToolbarItem_destroy(_pNative);
                    AutoCam.HelperRoutines.delete(_pNative);
                    _pNative = null;
                }
            }
        }//Destroy
        /// <summary>
        /// A pointer to the native object.
        /// </summary>
        private AutoCam.ToolbarItem* _pNative = null;
        /// <summary>
        /// A null owner marks the native item as owned by this wrapper.
        /// </summary>
        private object _pOwner;

        #endregion
    } //ToolbarItem
} //namespace Autodesk.Catalyst.Components.AutoCamLink
