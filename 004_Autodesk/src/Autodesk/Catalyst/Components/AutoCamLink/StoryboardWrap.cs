/*
 * Wraps native AutoCam storyboard, vector and float or double array objects in managed classes
 * that hold raw native pointers. Storyboard forwards each call to a Module1 function along with
 * its _pBoard pointer. It turns Story, Sequence and ShotSpecification arguments into their native
 * pointers and wraps returned pointers in new managed objects. The array and vector wrappers keep
 * a parent object: when it is null the wrapper owns the native memory and frees it on Dispose,
 * otherwise the parent owns it and it is left alone. The vector wrappers also keep a read pointer
 * apart from a write pointer, so read-only views throw on any write.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime;

using CoreMath = Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public partial class Storyboard : IDisposable
    {
		/// <summary>
		/// Authoring is 0 and Presentation is 1, and Mode casts these numbers straight to and from
		/// the native mode, so their order must stay in step with it.
		/// </summary>
		public enum eMode_t
		{
			Authoring,
			Presentation
		}

		/// <summary>
		/// Hands out the raw board pointer without any transfer of ownership; other wrappers'
		/// native calls use it in this form.
		/// </summary>
		[SpecialName]
		internal unsafe AutoCam.Storyboard* op_Implicit()
		{
			return _pBoard;
		}

		object _pParent;

		unsafe AutoCam.Storyboard* _pBoard;
		CameraOps _pCamera;

		bool _bIsDestroyed;

		/// <summary>
		/// Stores the parent and the native pointer as given without copying the board, so the
		/// pointer must stay valid while this wrapper is used.
		/// </summary>
		internal unsafe Storyboard(object parent, AutoCam.Storyboard* pBoard)
		{
			_pParent = parent;
			_pBoard = pBoard;

			_bIsDestroyed = true;
		}

		public virtual void SetUndoQueue(UndoQueue undoQueue)
		{

		}
		/// <summary>
		/// Forwards both sizes unchanged to Module1.dvi with the board pointer, and nothing is
		/// checked on the managed side.
		/// </summary>
		public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
		{
			Module1.dvi(this._pBoard, viewportWidth, viewportHeight);
		}

		/// <summary>
		/// Both accessors marshal the bool as a single byte to match the native call's one-byte
		/// bool.
		/// </summary>
		public unsafe bool Visible
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dsr(this._pBoard);
			}
			[param : MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.dwn(this._pBoard, value);
			}
		}
		/// <summary>
		/// The getter casts the number from Module1.dss into eMode_t, and the setter casts the
		/// managed value back into the native mode type.
		/// </summary>
		public unsafe eMode_t Mode
		{
			get
			{
				return (eMode_t)Module1.dss(this._pBoard);
			}
			set
			{
				Module1.dwm(this._pBoard, (AutoCam.Storyboard.Mode)value);
			}
		}
		public unsafe void SetPosition(int x, int y)
		{
			Module1.dvh(this._pBoard, x, y);
		}
		public unsafe void ResetToEmptyStory()
		{
			Module1.dvg(this._pBoard);
		}

		public CameraOps AutoCam_P
		{
			get
			{
				return _pCamera;
			}
		}

		public unsafe bool IsMouseInRegion
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dsq(this._pBoard);
			}
		}
		public unsafe bool IsPlayingBack
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dst(this._pBoard);
			}
		}

		/// <summary>
		/// The story is passed through nativeRef(), while the Sequence and shot overloads below use
		/// op_Implicit, and the native result is returned unchanged.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool PlaybackStory(Story story)
		{
			return Module1.dvf(this._pBoard, story.nativeRef());
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool PlaybackSequence(Sequence sequence)
		{
			return Module1.dve(this._pBoard, sequence.op_Implicit());
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool PlaybackSingleShot(ShotSpecification shot)
		{
			return Module1.dvd(this._pBoard, shot.op_Implicit());
		}
		public unsafe bool IsPreviewing
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dsu(this._pBoard);
			}
		}
		/// <summary>
		/// The looped flag is marshalled as one byte and passed through to Module1.dvc with the
		/// shot's native pointer.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool PreviewShot(ShotSpecification shot, [MarshalAs(UnmanagedType.U1)] bool looped)
		{
			return Module1.dvc(this._pBoard, shot.op_Implicit(), looped);
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool StopPlayback()
		{
			return Module1.dvb(this._pBoard);
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool PausePlayback()
		{
			return Module1.dva(this._pBoard);
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool ResumePlayback()
		{
			return Module1.duz(this._pBoard);
		}
		/// <summary>
		/// Unlike the other shot getters, the new wrapper takes the sequence rather than this
		/// storyboard as its parent.
		/// </summary>
		public unsafe ShotSpecification CreateShot(Sequence sequence)
		{
			return new ShotSpecification(sequence, Module1.duy(this._pBoard, sequence.op_Implicit()));
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool ResetShotToDefaults(ShotSpecification shot)
		{
			return Module1.dux(this._pBoard, shot.op_Implicit());
		}
		/// <summary>
		/// Each call builds a new ShotSpecification around whatever pointer Module1.duw returns,
		/// with this storyboard as parent.
		/// </summary>
		public unsafe ShotSpecification GetShotForOpenMenu()
		{
			return new ShotSpecification(this, Module1.duw(this._pBoard));
		}
		public unsafe Sequence GetSequenceForShot(ShotSpecification shot)
		{
			return new Sequence(this, Module1.duv(this._pBoard, shot.op_Implicit()));
		}
		public unsafe void EditShot(ShotSpecification shot)
		{
			Module1.duu(this._pBoard, shot.op_Implicit());
		}
		public unsafe ShotSpecification GetShotInShotEditor()
		{
			return new ShotSpecification(this, Module1.dut(this._pBoard));
		}
		public unsafe void CloseShotEditor()
		{
			Module1.dus(this._pBoard);
		}
		public unsafe void DeleteShot(ShotSpecification shot)
		{
			Module1.dur(this._pBoard, shot.op_Implicit());
		}
		/// <summary>
		/// Both shots are turned into native pointers and handed to Module1.duq in argument order.
		/// </summary>
		public unsafe void MoveShot(ShotSpecification shot, ShotSpecification before)
		{
			Module1.duq(this._pBoard, shot.op_Implicit(), before.op_Implicit());
		}
		public unsafe void MoveSequence(Sequence sequence, Sequence before)
		{
			Module1.dup(this._pBoard, sequence.op_Implicit(), before.op_Implicit());
		}
		public unsafe void RefreshThumbnail(Sequence sequence, ShotSpecification shot)
		{
			Module1.duo(this._pBoard, sequence.op_Implicit(), shot.op_Implicit());
		}
		/// <summary>
		/// Wraps the native thumbnail pointer in a new DynamicIcon2D whose parent is this
		/// storyboard.
		/// </summary>
		public unsafe DynamicIcon2D GetThumbnail(ShotSpecification shot)
		{
			return new DynamicIcon2D(this, Module1.dun(this._pBoard, shot.op_Implicit()));
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool TargetSequence(Sequence sequence)
		{
			return Module1.dum(this._pBoard, sequence.op_Implicit());
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool TargetShot(ShotSpecification shot)
		{
			return Module1.dul(this._pBoard, shot.op_Implicit());
		}
		/// <summary>
		/// Each read builds a new Story wrapper, so two reads give two distinct managed objects
		/// over the native story. The setter makes this storyboard the story's Owner before passing
		/// its native reference on.
		/// </summary>
		public unsafe Story Story_P
		{
			get
			{
				return new Story(this, Module1.duk(this._pBoard));
			}
			set
			{
				value.Owner = this;
				Module1.duj(this._pBoard, value.nativeRef());
			}
		}
		
		public unsafe bool CanRecordWalk
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dwl(this._pBoard);
			}
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool BeginRecordWalk()
		{
			return Module1.dui(this._pBoard);
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool CancelRecordWalk()
		{
			return Module1.duh(this._pBoard);
		}
		public unsafe bool IsRecordingWalk
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.dsv(this._pBoard);
			}
		}
		/// <summary>
		/// The observer is turned into a native pointer by its static op_Implicit. RemoveObserver
		/// converts the same way, so it must get the same observer object to reach the same native
		/// entry.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddObserver(StoryboardObserver observer)
		{
			return Module1.dug(this._pBoard, StoryboardObserver.op_Implicit(observer));
		}
		public unsafe void RemoveObserver(StoryboardObserver observer)
		{
			Module1.duf(this._pBoard, StoryboardObserver.op_Implicit(observer));
		}

        #region IDisposable Members

		/// <summary>
		/// An explicit Dispose calls enf, while the finalizer path calls eng.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				enf();
			}
			else
			{
				eng();
			}
		}

		/// <summary>
		/// Suppressing finalization after the explicit release keeps the finalizer path from
		/// running a second time.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
        #endregion
    }

	
    /// <summary>
    /// Wraps a native float buffer. A null _mpParent means this wrapper owns the buffer and frees
    /// it, and a non-null one means the parent keeps it.
    /// </summary>
    public class NativeFloatArray : IDisposable
    {
        private object _mpParent;
        protected unsafe float* _array;

        /// <summary>
        /// Builds an ArrayFloat3 that shares this wrapper's pointer and parent, and no float data
        /// is copied.
        /// </summary>
        [SpecialName]
        unsafe protected static ArrayFloat3 op_Implicit(NativeFloatArray other)
        {
            return new ArrayFloat3(other._mpParent, other._array);
        }
        public NativeFloatArray(ArrayFloat3 other)
        {
        }

        internal unsafe NativeFloatArray(object mpParent, float* inArray)
        {
            _mpParent = mpParent;
            _array = inArray;
        }

        private void destructor()
        {
            dispose();
        }

        /// <summary>
        /// Frees only an owned, non-null buffer and then nulls the pointer, so a second call does
        /// nothing.
        /// </summary>
        unsafe private void dispose()
        {
            float* array = _array;
            if ((null != array) && (null == _mpParent))
            {
                Module1.dry(array);
                _array = null;
            }
        }

        #region Disposable Members

        /// <summary>
        /// Both branches do the same release as dispose(): they free through Module1.dry only when
        /// the buffer is owned.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                float* array = _array;
                if ((null != array) && (null == _mpParent))
                {
                    Module1.dry(array);
                    _array = null;
                }
            }
            else
            {
                dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
	}
    public partial class ArrayFloat3 : NativeFloatArray
    {
        public ArrayFloat3(ArrayFloat3 other)
            :base(other)
        {
            
        }

        internal unsafe ArrayFloat3(object mpParent, float* inArray) : base(mpParent, inArray)
        {
        }

        /// <summary>
        /// Assigns through op_Assign, then returns a new ArrayFloat3 view over the same native
        /// buffer rather than this object.
        /// </summary>
        public ArrayFloat3 Set(ValueType other)
        {
            op_Assign(other);
            return NativeFloatArray.op_Implicit(this);
        }
    }

    /// <summary>
    /// Follows the same ownership rule as NativeFloatArray for a native double buffer, which is
    /// also released through Module1.dry.
    /// </summary>
    public class NativeDoubleArray : IDisposable
    {
        private object _mpParent;
        protected unsafe double* _array;

        [SpecialName]
        unsafe protected static ArrayDouble3 op_Implicit(NativeDoubleArray other)
        {
            return new ArrayDouble3(other._mpParent, other._array);
        }
        public NativeDoubleArray(ArrayDouble3 other)
        {
        }

        internal unsafe NativeDoubleArray(object mpParent, double* inArray)
        {
            _mpParent = mpParent;
            _array = inArray;
        }

        private void destructor()
        {
            dispose();
        }

        unsafe private void dispose()
        {
            double* array = _array;
            if ((null != array) && (null == _mpParent))
            {
                Module1.dry(array);
                _array = null;
            }
        }

        #region Disposable Members

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                double* array = _array;
                if ((null != array) && (null == _mpParent))
                {
                    Module1.dry(array);
                    _array = null;
                }
            }
            else
            {
                dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    public partial class ArrayDouble3 : NativeDoubleArray
    {
        public ArrayDouble3(ArrayDouble3 other)
            :base(other)
        {
            
        }

        internal unsafe ArrayDouble3(object mpParent, double* inArray) : base(mpParent, inArray)
        {
        }

        /// <summary>
        /// Assigns the vector through op_Assign and returns a new ArrayDouble3 sharing this buffer
        /// and parent.
        /// </summary>
        public ArrayDouble3 Set (CoreMath.Vector3d other)
        {
            op_Assign(other);
            return NativeDoubleArray.op_Implicit(this);
        }
    }

	public partial class Vector3 : IDisposable
	{
		/// <summary>
		/// _rNative is used for reads and _pWriteNative for writes, where null means read-only.
		/// _pNative is set only when this wrapper allocated the vector itself.
		/// </summary>
		private object _mpParent;
		private unsafe AutoCam.Vector3* _rNative;
		private unsafe AutoCam.Vector3* _pWriteNative;
		private unsafe AutoCam.Vector3* _pNative;

        /// <summary>
        /// Allocates a 24-byte block and builds it through Module1.dsd with 0.0. If dsd throws,
        /// constructed stays false and the finally deletes the raw block. On success the wrapper
        /// both owns the vector and may write to it; if allocation returns null, every pointer ends
        /// up null.
        /// </summary>
        private unsafe AutoCam.Vector3* _makeVec()
		{
			AutoCam.Vector3*	result;

			AutoCam.Vector3*	rDest = (AutoCam.Vector3*) Module1.@new(24UL);
			bool constructed = false;

			try
			{
				if (rDest != null)
				{
					result = Module1.dsd(rDest, 0.0);
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (! constructed)
				{
					Module1.delete(rDest);
				}
			}

			_pNative = result;
			_pWriteNative = result;
			return result;
		}

		#region ctor
		/// <summary>
		/// Builds a new owned native vector and copies the managed vector into it through
		/// op_Assign.
		/// </summary>
		internal unsafe Vector3(CoreMath.Vector3d vec)
		{
			_mpParent = null;
			_rNative = _makeVec();
			op_Assign(vec);
		}
		internal unsafe Vector3(CoreMath.Point3d pt)
		{
			_mpParent = null;
			_rNative = _makeVec();
			op_Assign(pt);
		}

		internal unsafe Vector3()
		{
			_mpParent = null;
			_rNative = _makeVec();
		}

		/// <summary>
		/// Gives a writable view over a vector that belongs to pParent. _pNative stays null, so
		/// this wrapper never frees it.
		/// </summary>
		internal unsafe Vector3(object pParent, AutoCam.Vector3* rNative)
		{
			_mpParent = pParent;
			_rNative = rNative;
			_pWriteNative = rNative;
			_pNative = null;
		}

		/// <summary>
		/// Gives a read-only view: with no write pointer, both nativeRef and the x setter throw
		/// InvalidOperationException.
		/// </summary>
		internal unsafe Vector3(object pParent, void* rNative)
		{
			_mpParent = pParent;
			_rNative = (AutoCam.Vector3*)rNative;
			_pWriteNative = null;
			_pNative = null;
		}
		#endregion

		#region dtor
		/// <summary>
		/// Releases only a vector this wrapper allocated and that has no parent, by running
		/// Module1.dse and then delete. It nulls _pNative so a repeat call does nothing.
		/// </summary>
		private unsafe void destructor()
		{
			if (null == _mpParent)
			{
				AutoCam.Vector3*rNative = _pNative;
				if (rNative != null)
				{
					AutoCam.Vector3*pOwnedInstance = rNative;

					Module1.dse(pOwnedInstance);
					Module1.delete(pOwnedInstance);

					_pNative = null;
				}
			}
		}

		private unsafe void finalizer()
		{
			if (null == _mpParent)
			{
				AutoCam.Vector3*rNative = _pNative;
				if (rNative != null)
				{
					AutoCam.Vector3*pOwnedInstance = rNative;

					Module1.dse(pOwnedInstance);
					Module1.delete(pOwnedInstance);

					_pNative = null;
				}
			}
		}
		#endregion

		#region member access


		#region nativeref
		/// <summary>
		/// Returns the read pointer, so it works on read-only views too.
		/// </summary>
		[SpecialName]
		internal unsafe AutoCam.Vector3* op_Implicit()
		{
			return _rNative;
		}

		/// <summary>
		/// Callers that need to change the native vector go through here, and it throws for any
		/// view built without a write pointer.
		/// </summary>
		internal unsafe AutoCam.Vector3* nativeRef
		{
			get
			{
				AutoCam.Vector3*	pTarget = _pWriteNative;

				if (pTarget == null)
				{
					throw new System.InvalidOperationException(
						"Can not modify a \"const\" object");
				}

				return pTarget;
			}
		}
		#endregion

        #region IAutoCamInterchange

        /// <summary>
        /// Each conversion allocates a new owned native vector, which only Dispose releases.
        /// </summary>
        public static implicit operator Vector3(CoreMath.Vector3d other)
		{
			return new Vector3(other);
		}
        public static implicit operator Vector3(CoreMath.Point3d other)
		{
			return new Vector3(other);
		}
		#endregion

        #region IAutoCamInterchange<CoreMath.Vector3d>

		/// <summary>
		/// The getter reads the first double at the read pointer. The setter writes through the
		/// write pointer and throws on read-only views.
		/// </summary>
		public unsafe double x
		{
			get
			{
				return *((double*)_rNative);
			}
			set
			{
				AutoCam.Vector3*pdest = _pWriteNative;

				if (pdest == null)
				{
					throw new System.InvalidOperationException(
						"Can not modify a \"const\" object");
				}
				*((double*)pdest) = value;
			}
		}
        #endregion

        #region Disposable implementation
		/// <summary>
		/// An explicit Dispose repeats the owned-only release, and the other path calls
		/// destructor(), which does the same work.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (null == _mpParent)
				{
					AutoCam.Vector3*rNative = _pNative;
					if (rNative != null)
					{
						AutoCam.Vector3*pOwnedInstance = rNative;

						Module1.dse(pOwnedInstance);
						Module1.delete(pOwnedInstance);

						_pNative = null;
					}
				}
			}
			else
			{
				destructor();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
        #endregion
	}
	public partial class Vector2 : IDisposable
	{
		private object _mpParent;
		private unsafe AutoCam.Vector2* _rNative;
		private unsafe AutoCam.Vector2* _pWriteNative;
		private unsafe AutoCam.Vector2* _pNative;

		/// <summary>
		/// Allocates a 16-byte block and builds it through Module1.dsa, deleting the raw block if
		/// that call throws. Like Vector3, the result becomes both the owned and the writable
		/// pointer.
		/// </summary>
		private unsafe AutoCam.Vector2* _makeVec()
		{
			AutoCam.Vector2*	result;

			AutoCam.Vector2*	rDest = (AutoCam.Vector2*) Module1.@new(16UL);
			bool constructed = false;

			try
			{
				if (rDest != null)
				{
					result = Module1.dsa(rDest, 0.0);
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (! constructed)
				{
					Module1.delete(rDest);
				}
			}

			_pNative = result;
			_pWriteNative = result;
			return result;
		}

		#region ctor
		/// <summary>
		/// With no parent, write pointer or owned pointer, this view is read-only and is never
		/// freed by this wrapper.
		/// </summary>
		internal unsafe Vector2(AutoCam.Vector2* vec)
		{
			_mpParent = null;
			_rNative = vec;
			_pWriteNative = null;
			_pNative = null;
		}

		/// <summary>
		/// Allocates an owned vector and copies the boxed value in through op_Assign.
		/// </summary>
		internal unsafe Vector2(ValueType vec)
		{
			_mpParent = null;
			_rNative = _makeVec();
			op_Assign(vec);
		}

        internal unsafe Vector2()
		{
			_mpParent = null;
			_rNative = _makeVec();
		}

		internal unsafe Vector2(object pParent, AutoCam.Vector2* rNative)
		{
			_mpParent = pParent;
			_rNative = rNative;
			_pWriteNative = rNative;
			_pNative = null;
		}

		internal unsafe Vector2(object pParent, void* rNative)
		{
			_mpParent = pParent;
			_rNative = (AutoCam.Vector2*)rNative;
			_pWriteNative = null;
			_pNative = null;
		}
		#endregion

		#region dtor
		/// <summary>
		/// The write pointer is cleared for every instance, owned or not, so after disposal writes
		/// throw instead of reaching memory this wrapper may have freed.
		/// </summary>
		private unsafe void destructor()
		{
			if (null == _mpParent)
			{
				AutoCam.Vector2*rNative = _pNative;
				if (rNative != null)
				{
					AutoCam.Vector2*pOwnedInstance = rNative;

					Module1.dsb(pOwnedInstance);
					Module1.delete(pOwnedInstance);

					_pNative = null;
				}
			}
			_pWriteNative = null;
		}

		private void finalizer()
		{
			destructor();
		}

		#endregion

		#region member access


		#region nativeref
		internal unsafe AutoCam.Vector2* nativeRef
		{
			get
			{
				AutoCam.Vector2*	pTarget = _pWriteNative;

				if (pTarget == null)
				{
					throw new System.InvalidOperationException(
						"Can not modify a \"const\" object");
				}

				return pTarget;
			}
		}
		#endregion

        /// <summary>
        /// Copies the native vector into the writable target through Module1.dsc and returns this
        /// for chaining. Read-only views throw.
        /// </summary>
        [SpecialName]
        internal unsafe Vector2 op_Assign(AutoCam.Vector2* other)
        {
            AutoCam.Vector2* destVec = _pWriteNative;
            if (null == destVec)
                throw new InvalidOperationException("Can not modify a \"const\" object");
            Module1.dsc(destVec, other);
            return this;
        }

        /// <summary>
        /// Each conversion from a boxed value allocates a new owned native vector.
        /// </summary>
        public static implicit operator Vector2(ValueType other)
        {
            return new Vector2(other);
        }


        #region IAutoCamInterchange

		[SpecialName]
		public unsafe AutoCam.Vector2* op_Implicit()
		{
			return _rNative;
		}
        #endregion

        #region IAutoCamInterchange<Object>

		public unsafe double x
		{
			get
			{
				return *((double*)_rNative);
			}
			set
			{
				AutoCam.Vector2*pdest = _pWriteNative;

				if (pdest == null)
				{
					throw new System.InvalidOperationException(
						"Can not modify a \"const\" object");
				}
				*((double*)pdest) = value;
			}
		}
        #endregion

        #region Disposable implementation
		/// <summary>
		/// Both the explicit and the finalizer paths run the same destructor().
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				destructor();
			}
			else
			{
				destructor();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
        #endregion
	}
}
