/*
 * Wraps native AutoCam story, sequence and shot objects in disposable .NET classes, and declares
 * the abstract observer that receives storyboard callbacks. A Story holds Sequences, and a
 * Sequence holds ShotSpecifications. Each wrapper keeps a native pointer and a parent reference; a
 * null parent means the wrapper owns its native object and frees it on Dispose. Adding a child
 * sets the child's Owner to the container, so disposing the child wrapper leaves the native object
 * alone. Remove methods return a wrapper with no parent, which the caller must Dispose, and the
 * getters that return wrappers build a new one on every call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Linq;
using System.Runtime;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
#pragma warning disable 1591

    /// <summary>
    /// Managed handle to a native story with two pointers. Reads go through _pStory and changes go
    /// through _pWritable. When _pWritable is null, every mutator throws InvalidOperationException,
    /// which is how a read-only view of a story is expressed.
    /// </summary>
    public class Story : System.IDisposable
    {
        /// <summary>
        /// A non-null value means some other object holds the native story, so Dispose leaves it
        /// alive. Null means this wrapper must destroy and delete it.
        /// </summary>
        private object _pParent;
        private unsafe AutoCam.Story* _pStory;
        /// <summary>
        /// Equals _pStory for a writable story and is null for a read-only one. Each mutator checks
        /// it before touching native state.
        /// </summary>
        private unsafe AutoCam.Story* _pWritable;

        //
        // Deal with nesting rotines:
        //
        internal unsafe Story(object parent, AutoCam.Story* pStory, bool readOnly)
        {
            _pParent = parent;
            _pStory = pStory;
            // readOnly only blanks the write pointer; counts and lookups still work through
            // _pStory.
            _pWritable = readOnly ? null : pStory;
        }

        /// <summary>
        /// The two-argument form always produces a writable wrapper over the given pointer.
        /// </summary>
        internal unsafe Story(object parent, AutoCam.Story* pStory)
        {
            _pParent = parent;
            _pStory = pStory;
            _pWritable = pStory;
        }

        //
        // Access to native object.
        //
        internal unsafe AutoCam.Story* op_Implicit() { return _pStory; }

        // Return native object, throws if non-writable
        internal unsafe AutoCam.Story* nativeRef()
        {
            // Hands out the write pointer, so internal callers get the same const guard as the
            // public mutators.
            var rObj = _pWritable;
            if (rObj == null)
            {
                throw new InvalidOperationException(@"Can not modify a ""const"" object");
            }
            return rObj;
        }


        //
        // Property that serves as a hack to avoid circular reference.
        //
        internal object Owner
        {
            // Containers set this when a story is handed to them. Dispose and ReleaseNative free
            // native memory only while this is null, so setting it stops the wrapper from deleting
            // an object another owner still uses.
            get { return _pParent; }
            set { _pParent = value; }
        }

        //
        // Constructor:
        //
        public unsafe Story()
        {
            _pParent = null;
            unsafe
            {
                // Allocates raw native memory and then runs the native constructor in it. If @new
                // returns null, no constructor runs and the wrapper ends up with null pointers
                // instead of throwing.
                AutoCam.Story* pMem = (AutoCam.Story*)Module1.@new(72ul);
                AutoCam.Story* pObj;
                bool constructed = false;
                try
                {
                    pObj = pMem != null ? Module1.ConstructStory(pMem) : null;
                    // Set only after ConstructStory returns, so the finally block can tell whether
                    // construction threw.
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        // Construction threw, so the raw block is released here and the exception
                        // still propagates to the caller.
                        Module1.delete(pMem);
                    }
                }
                _pWritable = pObj;
            }
            // Both pointers alias the freshly built object, which makes a new Story writable and,
            // with its null parent, self-owned.
            _pStory = _pWritable;
        }

        /// <summary>
        /// Finalizer-path cleanup. It destroys and then deletes the native story only when no
        /// parent owns it.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (null == _pParent)
            {
                AutoCam.Story* rObj = _pStory;
                if (rObj != null)
                {
                    AutoCam.Story* pObj = rObj;
                    Module1.DestructStory(pObj);
                    Module1.delete(pObj);
                    // Nulling the pointer turns a second Dispose into a no-op instead of a second
                    // delete of the same memory.
                    _pStory = null;
                }
            }
        }

        //
        // Disposer 
        //
#pragma warning disable 1591 // Description "", XML
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
#pragma warning restore 1591 // Description "", XML
        {
            // Both branches make the same ownership check and teardown; the disposing branch
            // inlines what ReleaseNative does.
            if (b)
            {
                if (null == _pParent)
                {
                    unsafe
                    {
                        AutoCam.Story* rObj = _pStory;
                        if (rObj != null)
                        {
                            AutoCam.Story* pObj = rObj;
                            Module1.DestructStory(pObj);
                            Module1.delete(pObj);
                            _pStory = null;
                        }
                    }
                }
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the runtime is told not to finalize this object.
            System.GC.SuppressFinalize(this);
        }

        //
        // .Net wrappers for methods in __nt_unmanaged_class__ AutoCam::Story
        //
        public unsafe uint AddSequence(Sequence sequence)
        {
            // A read-only Story throws here, before the sequence's Owner or any native state is
            // touched.
            var rParent = _pWritable;
            if (rParent == null)
            {
                throw new InvalidOperationException(@"Can not modify a ""const"" object");
            }

            // Set Sequence's Owner property so it won't get deleted.
            sequence.Owner = this;
            // With Owner set, Sequence.Dispose sees a non-null parent and skips freeing the object
            // now linked into this story. A null sequence throws NullReferenceException at the
            // Owner assignment, before any native call.
            unsafe
            {
                return (uint)Module1.StoryAddSequence(rParent, sequence.op_Implicit());
            }
        }

        /// <summary>
        /// Uses the same const guard and ownership hand-off as AddSequence. index goes to native
        /// code with no managed range check.
        /// </summary>
        public unsafe uint InsertSequence(uint index, Sequence sequence)
        {
            var rParent = _pWritable;
            if (rParent == null)
            {
                throw new InvalidOperationException(@"Can not modify a ""const"" object");
            }

            // Set Sequence's Owner property so it won't get deleted.
            sequence.Owner = this;

            unsafe
            {
                return (uint)Module1.StoryInsertSequence(rParent, index, sequence.op_Implicit());
            }
        }

        /// <summary>
        /// The read members use _pStory, so count, emptiness and lookups also work on read-only
        /// stories.
        /// </summary>
        public uint SequenceCount
        {
            get
            {
                unsafe
                {
                    var rParent = _pStory;
                    return (uint)Module1.StorySequenceCount(rParent);
                }
            }
        }

        public bool IsEmpty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    var rParent = _pStory;
                    return Module1.StoryIsEmpty(rParent);
                }
            }
        }

        public Sequence GetSequence(uint index)
        {
            unsafe
            {
                var rParent = _pStory;

                AutoCam.Sequence* rObj = Module1.StoryGetSequence(rParent, index);
                // The wrapper gets this story as its parent, so disposing it never frees the
                // native sequence. Repeated calls return separate wrappers over the same native
                // object.
                return new Sequence(this, rObj);

            }
        }

        /// <summary>
        /// Same wrapping rule as GetSequence, applied to whatever the native first-sequence lookup
        /// returns.
        /// </summary>
        public Sequence GetFirstSequence()
        {
            unsafe
            {
                var rParent = _pStory;
                AutoCam.Sequence* rObj = Module1.StoryGetFirstSequence(rParent);
                return new Sequence(this, rObj);
            }
        }

        /// <summary>
        /// Unlinks the sequence natively and returns a wrapper over the pointer that native code
        /// hands back.
        /// </summary>
        public Sequence RemoveSequence(Sequence sequence)
        {
            Sequence returnedSequence;
            unsafe
            {
                var rParent = _pWritable;
                if (rParent == null)
                {
                    throw new InvalidOperationException(@"Can not modify a ""const"" object");
                }

                AutoCam.Sequence* rObj = Module1.StoryRemoveSequence(rParent, sequence.op_Implicit());

                // The null parent moves ownership to the caller: disposing the returned wrapper
                // destroys and deletes the native sequence.
                returnedSequence = new Sequence(null, rObj);
            }

            return returnedSequence;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteSequence(Sequence sequence)
        {
            unsafe
            {
                var rParent = _pWritable;
                if (rParent == null)
                {
                    throw new InvalidOperationException(@"Can not modify a ""const"" object");
                }
                // Returns the native result directly and, unlike RemoveSequence, produces no
                // wrapper for the caller.
                return Module1.StoryDeleteSequence(rParent, sequence.op_Implicit());
            }
        }

        public void MoveSequence(Sequence toMove, Sequence before)
        {
            unsafe
            {
                var rParent = _pWritable;
                if (rParent == null)
                {
                    throw new InvalidOperationException(@"Can not modify a ""const"" object");
                }
                // Both wrappers' native pointers go to the native move, and neither wrapper's
                // Owner changes.
                Module1.StoryMoveSequence(rParent, toMove.op_Implicit(), before.op_Implicit());
            }
        }

    }


    /// <summary>
    /// Managed handle to a native sequence of shots that follows the same rule as Story: it frees
    /// its object only when it has no parent. It keeps a single pointer and no read-only variant,
    /// so every mutator calls straight through _pSequence.
    /// </summary>
    public class Sequence : System.IDisposable
    {
        /// <summary>
        /// Null means Dispose destroys the native sequence. Story.AddSequence, InsertSequence and
        /// the lookup methods set it to a Story.
        /// </summary>
        private object _mpParent;
        private unsafe AutoCam.Sequence* _pSequence;

        //
        // Access to native object.
        //
        internal unsafe AutoCam.Sequence* op_Implicit() { return _pSequence; }

        //
        // Constructor:
        //
        public Sequence()
        {
            _mpParent = null;
            unsafe
            {
                // Uses the same allocate, construct and roll-back-on-throw pattern as the Story
                // constructor.
                AutoCam.Sequence* pMem = (AutoCam.Sequence*)Module1.@new(72ul);
                AutoCam.Sequence* pObj;
                bool constructed = false;
                try
                {
                    pObj = pMem != null ? Module1.ConstructSequence(pMem) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete(pMem);
                    }
                }
                _pSequence = pObj;
            }
        }

        /// <summary>
        /// Used both for wrappers over sequences that a story holds (non-null parent) and for
        /// removed sequences handed to the caller (null parent).
        /// </summary>
        internal unsafe Sequence(object parent, AutoCam.Sequence* pSeq)
        {
            _mpParent = parent;
            _pSequence = pSeq;
        }

        //
        // Property that serves as a hack to avoid circular reference.
        //
        internal object Owner
        {
            get { return _mpParent; }
            set { _mpParent = value; }
        }

        private unsafe void ReleaseNative()
        {
            AutoCam.Sequence* rObj = _pSequence;
            // Both conditions must hold: a null pointer means the sequence is already freed, and a
            // non-null parent means a story still holds it.
            if (rObj != null && _mpParent == null)
            {
                AutoCam.Sequence* pObj = rObj;
                Module1.DestructSequence(pObj);
                Module1.delete(pObj);
                _pSequence = null;
            }
        }

        //
        // Disposer 
        //
#pragma warning disable 1591 // Description "", XML
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
#pragma warning restore 1591 // Description "", XML
        {
            // The disposing and finalizing paths run the same ownership check and teardown.
            if (b)
            {
                AutoCam.Sequence* rObj = _pSequence;
                if (rObj != null && _mpParent == null)
                {
                    AutoCam.Sequence* pObj = rObj;
                    Module1.DestructSequence(pObj);
                    Module1.delete(pObj);
                    _pSequence = null;
                }
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        //
        // .Net wrappers for methods in __nt_unmanaged_class__ AutoCam::Sequence
        //
        public uint AddShot(ShotSpecification shot)
        {
            // Set Shot's Owner property so it won't get deleted.
            shot.Owner = this;
            // Unlike Story.AddSequence there is no read-only check. Setting the Owner before the
            // call keeps ShotSpecification.Dispose from freeing the shot this sequence now holds.
            unsafe
            {
                var rParent = _pSequence;
                return (uint)Module1.SequenceAddShot(rParent, shot.op_Implicit());
            }
        }

        public uint InsertShot(uint index, ShotSpecification shot)
        {
            // Set Shot's Owner property so it won't get deleted.
            shot.Owner = this;

            unsafe
            {
                var rParent = _pSequence;
                // index goes to native code unchanged; the ownership hand-off matches AddShot.
                return (uint)Module1.SequenceInsertShot(rParent, index, shot.op_Implicit());
            }
        }

        public uint ShotCount
        {
            get
            {
                unsafe
                {
                    var rParent = _pSequence;
                    return (uint)Module1.SequenceShotCount(rParent);
                }
            }
        }

        public bool IsEmpty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    var rParent = _pSequence;
                    return Module1.SequenceIsEmpty(rParent);
                }
            }
        }

        public ShotSpecification GetShot(uint index)
        {
            unsafe
            {
                var rParent = _pSequence;

                AutoCam.ShotSpecification* rObj = Module1.SequenceGetShot(rParent, index);
                // The shot wrapper gets this sequence as its parent, so disposing it leaves the
                // native shot in place. Each call returns a new wrapper.
                return new ShotSpecification(this, rObj);

            }
        }

        public ShotSpecification GetFirstShot()
        {
            unsafe
            {
                var rParent = _pSequence;
                AutoCam.ShotSpecification* rObj = Module1.SequenceGetFirstShot(rParent);
                return new ShotSpecification(this, rObj);
            }
        }

        public ShotSpecification RemoveShot(ShotSpecification shot)
        {
            unsafe
            {
                AutoCam.ShotSpecification* rObj = Module1.SequenceRemoveShot(_pSequence, shot.op_Implicit());
                // The returned wrapper has a null parent, so the caller owns the removed shot and
                // must Dispose it to free the native memory.
                return new ShotSpecification(null, rObj);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteShot(ShotSpecification shot)
        {
            unsafe
            {
                var rParent = _pSequence;
                // Returns the native result and produces no wrapper, unlike RemoveShot.
                return Module1.SequenceDeleteShot(rParent, shot.op_Implicit());
            }
        }

        public void MoveShot(ShotSpecification toMove, ShotSpecification before)
        {
            unsafe
            {
                var rParent = _pSequence;
                // Passes both shots' native pointers. The Owner of neither wrapper is changed.
                Module1.SequenceMoveShot(rParent, toMove.op_Implicit(), before.op_Implicit());
            }
        }

    }


    // 
    // public unmanaged class ShotSpecification
    //

    public partial class ShotSpecification : IDisposable
    {
        /// <summary>
        /// Null means this wrapper owns _pSpec and frees it on Dispose. Sequence.AddShot and
        /// InsertShot set it to the sequence.
        /// </summary>
        private object _mpParent;
        private unsafe AutoCam.ShotSpecification* _pSpec;

#pragma warning disable 1591

        //
        // Nested structs
        //
        public enum eShotType_t
        {
            /// <summary>
            /// Members are listed out of numeric order. The ShotType setter casts them straight to
            /// the native type, so each member's number is the value native code receives.
            /// </summary>
            Orbit = 7,
            Look = 6,
            Recorded = 10,
            Still = 9,
            PanZoom = 8,
            CraneDown = 5,
            CraneUp = 4,
            ZoomOut = 3,
            ZoomIn = 2,
            TrackRight = 1,
            TrackLeft = 0,
        }

        /// <summary>
        /// TransitionType casts these numerically in both directions, so the listed numbers are
        /// what cross to native code.
        /// </summary>
        public enum eTransitionType_t
        {
            CutToShot = 2,
            FadeFromWhite = 1,
            FadeFromBlack = 0
        }
#pragma warning restore 1591

        public partial class RecordedElement : IDisposable
        {
            /// <summary>
            /// RecordedElement keeps no parent, so both dispose paths free the native element
            /// whenever this pointer is non-null.
            /// </summary>
            private unsafe AutoCam.ShotSpecification.RecordedElement* _pElement;

            //
            // Access to native object.
            //
            internal unsafe AutoCam.ShotSpecification.RecordedElement* op_Implicit() { return _pElement; }

            /// <summary>
            /// Finalizer path: runs the camera-parameters destructor on the element's memory and
            /// then deletes the element.
            /// </summary>
            private unsafe void ReleaseNative()
            {
                AutoCam.ShotSpecification.RecordedElement* rObj = _pElement;
                if (rObj != null)
                {
                    AutoCam.ShotSpecification.RecordedElement* pObj = rObj;
                    Module1.DestructCameraParameters((AutoCam.CameraParameters*)pObj);
                    Module1.delete(pObj);
                    _pElement = null;
                }
            }

            //
            // Disposer 
            //
#pragma warning disable 1591 // Description "", XML
            [HandleProcessCorruptedStateExceptions]
            protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
#pragma warning restore 1591 // Description "", XML
            {
                // The disposing path releases the element through ReleaseRecordedElement rather
                // than the destructor that ReleaseNative uses. Either way the pointer is nulled
                // afterwards, so a repeat call does nothing.
                if (b)
                {
                    AutoCam.ShotSpecification.RecordedElement* rObj = _pElement;
                    if (rObj != null)
                    {
                        AutoCam.ShotSpecification.RecordedElement* pObj = rObj;
                        Module1.ReleaseRecordedElement(pObj);
                        Module1.delete(pObj);
                        _pElement = null;
                    }
                }
                else
                {
                    ReleaseNative();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }


            //
            // .Net wrappers for fields in AutoCam::ShotSpecification::RecordedElement
            //
            public unsafe CameraParameters camera
            {
                set
                {
                    // Passes the element's pointer, reinterpreted as CameraParameters, together
                    // with value's native pointer.
                    Module1.AssignCameraParameters((AutoCam.CameraParameters*)_pElement, value.op_Implicit());
                }
                get
                {
                    unsafe
                    {
                        // Wraps the element's own memory with this element as parent instead of
                        // separate storage; each get returns a new wrapper.
                        return new CameraParameters(this, (AutoCam.CameraParameters*)_pElement);
                    }
                }
            }

        }

        //
        // Access to native object.
        //
        internal unsafe AutoCam.ShotSpecification* op_Implicit() { return _pSpec; }

        //
        // Constructor:
        //
        public ShotSpecification()
        {
            _mpParent = null;
            unsafe
            {
                // Same allocate, construct and roll-back-on-throw pattern as the Story and
                // Sequence constructors.
                AutoCam.ShotSpecification* pMem = (AutoCam.ShotSpecification*)Module1.@new(336ul);
                AutoCam.ShotSpecification* pObj;
                bool constructed = false;
                try
                {
                    pObj = pMem != null ? Module1.ConstructShotSpecification(pMem) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete(pMem);
                    }
                }
                _pSpec = pObj;
            }
        }
        public ShotSpecification(CameraParameters cameraParams)
        {
            _mpParent = null;
            unsafe
            {
                AutoCam.ShotSpecification* pMem = (AutoCam.ShotSpecification*)Module1.@new(336ul);
                AutoCam.ShotSpecification* pObj;
                bool constructed = false;
                try
                {
                    // The only difference from the default constructor is the native overload that
                    // also receives the given camera parameters.
                    pObj = pMem != null ? Module1.ConstructShotSpecification(pMem, cameraParams.op_Implicit()) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete(pMem);
                    }
                }
                _pSpec = pObj;
            }
        }
        /// <summary>
        /// Used for shots held by a sequence (non-null parent) and for removed shots handed to the
        /// caller (null parent).
        /// </summary>
        internal unsafe ShotSpecification(Object parent, AutoCam.ShotSpecification* spec)
        {
            _mpParent = parent;
            _pSpec = spec;
        }

        //
        // Property that serves as a hack to avoid circular reference.
        //
        internal Object Owner
        {
            get { return _mpParent; }
            set { _mpParent = value; }
        }

        private unsafe void ReleaseNative()
        {
            AutoCam.ShotSpecification* rObj = _pSpec;
            // Frees only an unowned, not-yet-freed shot, which matches Sequence.ReleaseNative.
            if (rObj != null && _mpParent == null)
            {
                AutoCam.ShotSpecification* pObj = rObj;
                Module1.DestructShotSpecification(pObj);
                Module1.delete(pObj);
                _pSpec = null;
            }
        }

        //
        // Disposer 
        //
#pragma warning disable 1591 // Description "", XML
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
#pragma warning restore 1591 // Description "", XML
        {
            // The disposing and finalizing paths share the same check, teardown and pointer reset.
            if (b)
            {
                AutoCam.ShotSpecification* rObj = _pSpec;
                if (rObj != null && _mpParent == null)
                {
                    AutoCam.ShotSpecification* pObj = rObj;
                    Module1.DestructShotSpecification(pObj);
                    Module1.delete(pObj);
                    _pSpec = null;
                }
            }
            else
            {
                ReleaseNative();
            }
        }


        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }


        //
        // .Net wrappers for fields in AutoCam::ShotSpecification
        //
        public unsafe CameraParameters CameraParameters_P
        {
            set
            {
                // The setter passes value's native pointer to the native setter.
                Module1.ShotSetCameraParameters(_pSpec, value.op_Implicit());
            }
            get
            {
                // Each get builds a new wrapper around the native camera parameters, with this
                // shot as its parent.
                return new CameraParameters(this, Module1.ShotGetCameraParameters(_pSpec));
            }
        }
        public unsafe eTargetCamPos_t CameraPosition
        {
            // The casts keep the integer value when crossing between the managed and native enum
            // types.
            get { return (eTargetCamPos_t)Module1.ShotGetCameraPosition(_pSpec); }
            set { Module1.ShotSetCameraPosition(_pSpec, (AutoCam.TargetCamPos)value); }
        }
        public unsafe double Duration
        {
            // This and the following numeric properties read and write the native shot directly,
            // with no managed caching or range checks.
            get { return Module1.ShotGetDuration(_pSpec); }
            set { Module1.ShotSetDuration(_pSpec, value); }
        }
        public unsafe double InOutDistance
        {
            get { return Module1.ShotGetInOutDistance(_pSpec); }
            set { Module1.ShotSetInOutDistance(_pSpec, value); }
        }
        public unsafe double LeftRightAngle
        {
            get { return Module1.ShotGetLeftRightAngle(_pSpec); }
            set { Module1.ShotSetLeftRightAngle(_pSpec, value); }
        }
        public unsafe double LeftRightDistance
        {
            get { return Module1.ShotGetLeftRightDistance(_pSpec); }
            set { Module1.ShotSetLeftRightDistance(_pSpec, value); }
        }
        public unsafe bool LookAtCenterOfInterest
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.ShotGetLookAtCenterOfInterest(_pSpec); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.ShotSetLookAtCenterOfInterest(_pSpec, value); }
        }
        public unsafe eShotType_t ShotType
        {
            get { return (eShotType_t)Module1.ShotGetType(_pSpec); }
            set { Module1.ShotSetType(_pSpec, (AutoCam.ShotSpecification.ShotType)value); }
        }
        public unsafe double TransitionDuration
        {
            get { return Module1.ShotGetTransitionDuration(_pSpec); }
            set { Module1.ShotSetTransitionDuration(_pSpec, value); }
        }
        public unsafe eTransitionType_t TransitionType
        {
            get { return (eTransitionType_t)Module1.ShotGetTransitionType(_pSpec); }
            set { Module1.ShotSetTransitionType(_pSpec, (AutoCam.ShotSpecification.TransitionType)value); }
        }
        public unsafe double UpDownAngle
        {
            get { return Module1.ShotGetUpDownAngle(_pSpec); }
            set { Module1.ShotSetUpDownAngle(_pSpec, value); }
        }
        public unsafe double UpDownDistance
        {
            get { return Module1.ShotGetUpDownDistance(_pSpec); }
            set { Module1.ShotSetUpDownDistance(_pSpec, value); }
        }

        public unsafe void AddRecordedElement(CameraParameters camera, double elapsedTime)
        {
            // Appends a sample built from camera parameters and an elapsed time. The
            // RecordedElements setter uses a different native overload that takes an existing
            // element.
            Module1.ShotAddRecordedElement(_pSpec, camera.op_Implicit(), elapsedTime);
        }

        public unsafe void ClearRecordedElements()
        {
            Module1.ShotClearRecordedElements(_pSpec);
        }

        public unsafe List<RecordedElement> RecordedElements
        {
            get
            {
                // Each get copies the current native elements into a new list. Adding to or
                // removing from that list does not change the shot; assign a list back through the
                // setter to replace the elements.
                int n = (int)Module1.ShotRecordedElementCount(_pSpec);
                var list = new List<RecordedElement>(n);
                uint j = 0;
                // j walks from 0 to n-1. With n = 3 it wraps elements 0, 1 and 2 in order, and
                // with n = 0 it returns an empty list.
                while (j < (uint)n)
                {
                    list.Add(new RecordedElement(Module1.ShotGetRecordedElement(_pSpec, j)));
                    ++j;
                }
                return list;
            }
            set
            {
                // The shot is cleared first, so an empty list leaves it with no recorded elements.
                // A null value throws NullReferenceException at the foreach after the clear has
                // already run.
                Module1.ShotClearRecordedElements(_pSpec);
                foreach (var element in value)
                {
                    RecordedElement e = element;
                    // Each element is re-added by its native pointer, in list order.
                    Module1.ShotAddRecordedElement(_pSpec, e.op_Implicit());
                }
            }
        }
        //
        // .Net wrappers for methods in __nt_unmanaged_class__ AutoCam::ShotSpecification
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool BeginShot(CameraOps cameraOps)
        {
            var rParent = _pSpec;
            // Passes the CameraOps native pointer and returns the native bool, marshalled as a
            // single byte.
            return Module1.ShotBeginShot(rParent, cameraOps.op_Implicit());
        }

    }

    /// <summary>
    /// Convenience class you can use to call into the callbacks of a Storyboard.
    /// From this class, call Storyboard->AddObserver( <i>your observer</i> ) to 
    /// intercept events from the storyboard. Be sure to Dispose() of your 
    /// StoryboardObserver when you are finished using it, or else leak resources.
    /// Ideally, you should obtain the Storyboard pointer to connect to using
    /// StoryboardObserver.Storyboard_P getter method. This will ensure you have 
    /// a clean hook-up and proper disconnect.
    /// </summary>
#pragma warning disable 1591 // Ignore undocumented methods
    public abstract partial class StoryboardObserver : IDisposable
    {
        /// <summary>
        /// The native observer that this managed object stands for. op_Implicit exposes it to
        /// native calls, and Storyboard_P uses it to find the storyboard.
        /// </summary>
        private unsafe StoryboardObserverNative* _pObserver;

        /// <summary>
        /// Enum identifying components of the storyboard UI. These values 
        /// will also be sent with the MouseClicked callback, allowing your
        /// observer to detect when the user presses Go or Resume on a Sequence
        /// or a Shot.
        /// </summary>
        public enum eStoryboardPart_t
        {
            /// <summary>
            /// Values run from 0 to 19 without gaps and are grouped into panel, sequence and shot
            /// controls.
            /// </summary>
            PanelPlay = 0,
            PanelPause = 1,
            PanelResume = 2,
            PanelStop = 3,
            PanelLoopOn = 4,
            PanelLoopOff = 5,
            PanelClose = 6,
            SequenceCreate = 7,
            SequencePlay = 8,
            SequencePause = 9,
            SequenceResume = 10,
            SequenceGoThere = 11,
            SequenceSelect = 12,
            SequenceClose = 13,
            ShotCreate = 14,
            ShotPlay = 15,
            ShotPause = 16,
            ShotResume = 17,
            ShotGoThere = 18,
            ShotSelect = 19
        }

        // Called when the storyboard is opened for placement on the desktop.
        public abstract void OnOpened(
            Storyboard.eMode_t mode
        );

        // Called when the storyboard displays are finally closed.
        abstract public void OnClosed();

        // Called when mode switches from edit to view, or vice-versa.
        abstract public void OnModeChanged(
            Storyboard.eMode_t mode
        );


        // Called when the user clicks on a control in the panel.
        abstract public void OnPartClicked(
            eStoryboardPart_t part      // which control was clicked
        );

        // Called when the storyboard creates a new shot based on the
        // camera's current location.
        abstract public void OnShotCreated();


        // Called to play back everything in the storyboard.
        abstract public void OnPlaybackStory(
            Story story				       // play the entire storyboard
        );


        // Called when the user chooses to play a single sequence.
        abstract public void OnPlaybackSequence(
            Sequence sequence      // play an entire sequence
        );


        // Called when the user chooses to play a single shot.
        abstract public void OnPlaybackSingleShot(
            ShotSpecification shot
        );

        /// <summary>
        /// Receives a shot and a looped flag; the flag is marshalled as a one-byte value.
        /// </summary>
        abstract public void OnPreviewShot(
            ShotSpecification shot,
            [MarshalAs(UnmanagedType.U1)] bool looped
        );

        /// <summary>
        /// Receives a single ShotSpecification wrapper.
        /// </summary>
        abstract public void OnTargetShot(
            ShotSpecification shot
        );

        // Called when playback is stopped.
        abstract public void OnPlaybackStopped();

        // Called when playback is resumed.
        abstract public void OnPlaybackResumed();

        // Return the Storyboard object.
        protected Storyboard Storyboard_P
        {
            get
            {
                unsafe
                {
                    // Looks up the storyboard through the native observer on every call and wraps
                    // it with this observer as parent, so each get returns a new Storyboard.
                    AutoCam.Storyboard* daRef = Module1.StoryboardInstance((AutoCam.StoryboardObserver*)_pObserver);
                    return new Storyboard(this, daRef);
                }
            }
        }


        //
        // Access to native object.
        //
        internal static unsafe AutoCam.StoryboardObserver* op_Implicit(StoryboardObserver other)
        {
            // Reinterprets the stored pointer as the AutoCam observer type; other must be
            // non-null.
            return (AutoCam.StoryboardObserver*)other._pObserver;
        }


        //
        // Disposer 
        //
#pragma warning disable 1591 // Description "", XML
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
#pragma warning restore 1591 // Description "", XML
        {
            // Disposing and finalizing both take the same step, detaching through
            // RemoveThisFromStoryboard.
            if (b)
            {
                RemoveThisFromStoryboard();
            }
            else
            {
                RemoveThisFromStoryboard();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    };
#pragma warning restore 1591 // Ignore undocumented methods

}
