/*
 * Describes how coordinates and attribute values are stored and turns each choice into a native
 * parameter object through Module1. Two abstract bases hold a storage-kind tag fixed at
 * construction and a Pack flag that starts true. Each concrete subclass passes its kind to the
 * base and implements ToUnmanaged by calling the matching Module1 factory with Pack and its own
 * settings: X and Y steps, origin and step, or dictionary strings. Attribute classes also answer
 * IsSupportAttributeType, so a caller can test a column type against a storage kind first. The
 * Release methods only suppress finalization.
 */
namespace PriveRo.Syvotro.Core.SdeBridge.StorageParameters
{
    using System;
    using System.Collections.Generic;
    using PriveRo.Syvotro.Core.SpatialAPI;
    using System.Runtime.InteropServices;

    #region Flags
    //------------------------------------------
    // Enumeration For Coordinates Storage Type
    public enum CoordinatesStorageType
    {
        /// <summary>
        /// Members take implicit values from their order: XYFloat is 0, XYInteger 1 and XYDouble 2,
        /// so reordering them changes those numbers.
        /// </summary>
        XYFloat,
        XYInteger,
        XYDouble
    };


    //------------------------------------------
    // Enumeration For Attribute Storage Type
    public enum AttributeStorageType
    {
        /// <summary>
        /// Implicit values follow declaration order, from Integer at 0 to Original at 5; inserting
        /// a member shifts every later value.
        /// </summary>
        Integer,
        Float,
        Dictionary,
        Bitset,
        PrincipalValue,
        Original
    };

    #endregion // Flags

    //--------------------------------------------------------------------
    // Abstract class for Coordinates Storage Parameters 
    //--------------------------------------------------------------------
    public abstract class CoordinatesStorageParameters
    {
        /// <summary>
        /// Set once by the protected constructor from the subclass, so it always matches the
        /// concrete class; no setter exists.
        /// </summary>
        private CoordinatesStorageType storageType;
        /// <summary>
        /// Starts true; each ToUnmanaged reads it at call time, so a change must be made before
        /// ToUnmanaged to reach the native parameters.
        /// </summary>
        private bool pack;

        //- Retrurns pointer to unmanaged copy
        public unsafe abstract PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* ToUnmanaged();

        //------------------------------
        // Public Properties
        //------------------------------

        // get type of parameters
        public CoordinatesStorageType StorageType
        {
            get 
            {
                return this.storageType;
            }
        }

        /// <summary>
        /// Read by every coordinate subclass's ToUnmanaged and passed as the first argument to the
        /// Module1 factory.
        /// </summary>
        public Boolean Pack
        {
            // U1 marshalling makes the bool cross to native code as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
                return this.pack;
            }
            // The incoming value is also marshalled as a one-byte bool.
            [param: MarshalAs(UnmanagedType.U1)]
            set 
            {
                pack = value;
            }
        }

        //------------------------------
        // End of Public Properties

        //------------------------------
        // Protected Constructors
        //------------------------------

        protected CoordinatesStorageParameters(CoordinatesStorageType storageType)
        {
            // Each concrete class passes its own enum member here, which is how StorageType is
            // derived without a virtual call.
            this.storageType = storageType;
            // Packing is on by default; a caller must set Pack to false explicitly to turn it off.
            this.pack = true;
        }

        //- Releases the object without finalization
        public void ReleaseCoordinatesResources()
        {
            // Only tells the runtime not to run a finalizer for this object; no field is changed.
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // XY doubles storage parameters
    //--------------------------------------------------------------------
    public class XYDoubleStorageParameters : CoordinatesStorageParameters
    {
        /// <summary>
        /// Needs no settings beyond Pack, so the tag XYDouble is all that is stored.
        /// </summary>
        public XYDoubleStorageParameters()
            : base(CoordinatesStorageType.XYDouble)
        {
       }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* ToUnmanaged()
        {
            // The native object reflects only Pack; a later Pack change needs another ToUnmanaged
            // call to take effect.
            return Module1.NewXYDoubleStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseXYDoubleResources()
        {
            // Same effect as ReleaseCoordinatesResources on the base.
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // XY floats storage parameters
    //--------------------------------------------------------------------
    public class XYFloatStorageParameters : CoordinatesStorageParameters
    {
        /// <summary>
        /// Like the double variant, this kind carries no settings besides the Pack flag.
        /// </summary>
        public XYFloatStorageParameters()
            : base(CoordinatesStorageType.XYFloat)
        {
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* ToUnmanaged()
        {
            // Pack is the only value passed to the native factory for float coordinates.
            return Module1.NewXYFloatStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseXYFloatResources()
        {
            // Same effect as the base release method.
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // XY integers storage parameters
    //--------------------------------------------------------------------
    public class XYIntegerStorageParameters : CoordinatesStorageParameters
    {
        /// <summary>
        /// Fixed by the constructor and exposed read-only; ToUnmanaged sends both to native code.
        /// </summary>
        private Double
            xStep, yStep;

        //---------------------------------------
        // Public Properties
        //---------------------------------------

        // get X step
        public Double XStep
        {
            // Returns the X step given to the constructor, unchanged.
            get 
            {
                return this.xStep;
            }
        }
        // get Y step
        public Double YStep
        {
            // Returns the Y step given to the constructor, unchanged.
            get 
            {
                return this.yStep;
            }
        }

        //----------------------------------
        // End of Public Properties
        //----------------------------------

        //------------------------------
        // Public Constructor(s)
        //------------------------------

        public XYIntegerStorageParameters(Double xStep, Double yStep)
            : base(CoordinatesStorageType.XYInteger)
        {
            // The flag stays false only if the try body exits through an exception, which is the
            // one case the finally reacts to.
            bool flag = false;
            try
            {
                
                // No range check: zero or negative steps are stored and later forwarded to native
                // code as they are.
                this.xStep = xStep;
                this.yStep = yStep;

                flag = true;
            }
            finally
            {
                // On a failed construction finalization is suppressed before the exception
                // propagates; on success nothing happens here.
                if (!flag)
                    ReleaseCoordinatesResources();
            }
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.CoordinatesStorageParameters* ToUnmanaged()
        {
            // Sends Pack, then xStep, then yStep, in that order, to the native factory.
            return Module1.NewXYIntegerStorageParameters(Pack, xStep, yStep);
        }

        //- Releases the object without finalization
        public void ReleaseXYIntegerResources()
        {
            // Same effect as the base release method.
            GC.SuppressFinalize(this);
        }
    };




    //--------------------------------------------------------------------
    // Abstract class for Attribute Storage Parameters 
    //--------------------------------------------------------------------
    public abstract class AttributeStorageParameters
    {
        /// <summary>
        /// Set once from the subclass's constructor argument and exposed read-only through
        /// StorageType.
        /// </summary>
        private AttributeStorageType storageType;
        /// <summary>
        /// Starts true and is read by each attribute subclass's ToUnmanaged at call time.
        /// </summary>
        private bool pack;

        //- Retrurns pointer to unmanaged copy
        public unsafe abstract PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged();

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract Boolean IsSupportAttributeType(SystemNet.TypesEnum type);

        //------------------------------
        // Public Properties
        //------------------------------

        public AttributeStorageType StorageType
        {
            get 
            {
                return this.storageType;
            }
        }

        /// <summary>
        /// Passed as the first argument to every attribute storage factory in Module1.
        /// </summary>
        public Boolean Pack
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
                return this.pack;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set 
            {
                pack = value;
            }
        }

        //------------------------------
        // End of Public Properties

        //------------------------------
        // Protected Constructors
        //------------------------------

        protected AttributeStorageParameters(AttributeStorageType storageType)
        {
            // The subclass chooses the kind; no other place assigns it.
            this.storageType = storageType;
            // Attribute storage starts packed, as coordinate storage does.
            this.pack = true;
        }

        //- Releases the object without finalization
        public void ReleaseAttributeResources()
        {
            // Only suppresses finalization; the object's fields are left as they are.
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Original storage parameters
    //--------------------------------------------------------------------
    public class AttributeOriginalStorageParameters : AttributeStorageParameters
    {
        //------------------------------
        // Public Constructors
        //------------------------------

        public AttributeOriginalStorageParameters()
            : base(AttributeStorageType.Original)
        {
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            // Original storage accepts every attribute type, so this check never rejects a column.
            return true;
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // Only the Pack flag is passed for original storage.
            return Module1.NewAttributeOriginalStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseAttributeOriginalResources()
        {
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Strings dictionary storage parameters
    //--------------------------------------------------------------------
    public class AttributeDictionaryStorageParameters : AttributeStorageParameters
    {
        /// <summary>
        /// Holds the very list passed to the constructor, not a copy, so later edits by the caller
        /// show up in the next ToUnmanaged call.
        /// </summary>
        private List<String> dictionary;

        //------------------------------
        // Public Properties
        //------------------------------

        public List<String> Dictionary
        {
            // Returns the stored list itself; adding or removing entries here changes what
            // ToUnmanaged sends.
            get 
            {
                return this.dictionary;
            }
        }

        //------------------------------
        // End of Public Properties

        //------------------------------
        // Public Constructor(s)
        //------------------------------

        public AttributeDictionaryStorageParameters(List<String> dic)
            : base(AttributeStorageType.Dictionary)
        {
            // As in the other constructors, the flag marks whether the try body completed without
            // an exception.
            bool flag = false;
            try
            {
                
                // A null list is accepted; ToUnmanaged then adds no strings.
                dictionary = dic;	
                flag = true;
            }
            finally
            {
                // Reached with the flag false only after an exception, and then only finalization
                // is suppressed.
                if (!flag)
                    ReleaseAttributeResources();
            }
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            Int32 l1;

            // Dictionary storage accepts only TString; every other type yields false.
            if (type == SystemNet.TypesEnum.TString) l1=1; else l1=0;

            return l1 != 0;
        }

        //- Retrurns pointer to unmanaged copy; the strings are copied in list order
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // The native parameters are created first with Pack, and the strings are then added
            // one by one to that same pointer.
            PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* parameters = Module1.NewAttributeDictionaryStorageParameters(Pack);
            // With a null dictionary the native object is returned with no strings added.
            if (dictionary != null)
            {
                foreach (String word in dictionary)
                {
                    // Pins each string only for the single call below; a null entry produces a
                    // null char pointer under C# fixed-statement rules.
                    fixed (char* text = word)
                    {
                        // Called once per entry, so duplicate strings are passed as many times as
                        // they occur.
                        Module1.AddAttributeDictionaryString(parameters, text);
                    }
                }
            }
            return parameters;
        }

        //- Releases the object without finalization
        public void ReleaseAttributeDictionaryResources()
        {
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Bitset storage parameters
    //--------------------------------------------------------------------
    public class AttributeBitsetStorageParameters : AttributeStorageParameters
    {
        //------------------------------
        // Public Constructors
        //------------------------------

        public AttributeBitsetStorageParameters()
            :base(AttributeStorageType.Bitset)
        {
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            Int32 l1;

            // Bitset storage accepts only TBoolean.
            if (type == SystemNet.TypesEnum.TBoolean) l1 = 1; else l1 = 0;

            return l1 != 0;
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // Pack is the only value sent for bitset storage.
            return Module1.NewAttributeBitsetStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseAttributeBitsetResources()
        {
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Principal values storage parameters
    //--------------------------------------------------------------------
    public class AttributePrincipalValueStorageParameters : AttributeStorageParameters
    {
        //------------------------------
        // Public Constructors
        //------------------------------

        public AttributePrincipalValueStorageParameters()
            : base(AttributeStorageType.PrincipalValue)
        {
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            Int32 l1;

            // Five integer-like and date types are accepted; any other type, including
            // floating-point ones, yields false.
            switch(type)
            {
                case SystemNet.TypesEnum.TByte:
                case SystemNet.TypesEnum.TShort:
                case SystemNet.TypesEnum.TLong:
                case SystemNet.TypesEnum.TLongLong:
                case SystemNet.TypesEnum.TDateTime:
                    // Reached for TByte, TShort, TLong, TLongLong and TDateTime only.
                    l1 = 1;
                    break;
                default:
                    l1 = 0;
                    break;
            }

            return l1 != 0;
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // Pack is the only value sent for principal value storage.
            return Module1.NewAttributePrincipalValueStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseAttributePrincipalValueResources()
        {
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Float storage parameters
    //--------------------------------------------------------------------
    public class AttributeFloatStorageParameters : AttributeStorageParameters
    {
        //------------------------------
        // Public Constructors
        //------------------------------

        public AttributeFloatStorageParameters()
            :base(AttributeStorageType.Float)
        {
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            Int32 l1;

            // Float storage accepts only TDouble; TFloat is rejected here, though integer storage
            // accepts it.
            if (type == SystemNet.TypesEnum.TDouble) l1 = 1; else l1 = 0;

            return l1 != 0;
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // Pack is the only value sent for float storage.
            return Module1.NewAttributeFloatStorageParameters(Pack);
        }

        //- Releases the object without finalization
        public void ReleaseAttributeFloatResources()
        {
            GC.SuppressFinalize(this);
        }
    };

    //--------------------------------------------------------------------
    // Integer storage parameters
    //--------------------------------------------------------------------
    public class AttributeIntegerStorageParameters : AttributeStorageParameters
    {
        /// <summary>
        /// Both are fixed by the constructor and forwarded to native code by ToUnmanaged.
        /// </summary>
        double
            origin, step;

        //---------------------------------------
        // Public Properties
        //---------------------------------------

        // get origin value
        public Double Origin
        {
            get 
            {
                return this.origin;
            }
        }

        // get step 
        public Double Step
        {
            get 
            {
                return this.step;
            }
        }

        //----------------------------------
        // End of Public Properties
        //----------------------------------

        //------------------------------
        // Public Constructor(s)
        //------------------------------

        public AttributeIntegerStorageParameters(Double origin, Double step)
            : base(AttributeStorageType.Integer)
        {
            bool flag = false;
            try
            {
                
                // No range check: a zero or negative step is stored and forwarded unchanged.
                this.origin = origin;
                this.step = step;
                flag = true;
            }
            finally
            {
                // Only an exception in the try body leaves the flag false and triggers the release
                // call.
                if (!flag)
                    ReleaseAttributeResources();
            }
        }

        //- Checks, wheter supported type
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsSupportAttributeType(SystemNet.TypesEnum type)
        {
            Int32 l1;

            // Integer storage is offered for floating-point attributes: TFloat and TDouble return
            // true, and every other type false.
            switch (type)
            {
                case SystemNet.TypesEnum.TFloat:
                case SystemNet.TypesEnum.TDouble:
                    l1 = 1;
                    break;
                default:
                    l1 = 0;
                    break;
            }

            return l1 != 0;
        }

        //- Retrurns pointer to unmanaged copy
        public override unsafe PriveRo.Syvotro.Core.SpatialAPI.AttributeStorageParameters* ToUnmanaged()
        {
            // Sends Pack, origin and step, in that order, to the native factory.
            return Module1.NewAttributeIntegerStorageParameters(Pack, origin, step);
        }

        //- Releases the object without finalization
        public void ReleaseAttributeIntegerResources()
        {
            GC.SuppressFinalize(this);
        }
    };
}
