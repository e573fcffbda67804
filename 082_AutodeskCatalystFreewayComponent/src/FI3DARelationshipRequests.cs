namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FITransaction;

    #region 3DA Relationship Transaction
    /// <summary>
    /// Transaction for 3DA relationship.
    /// </summary>
    class FI3DARelationshipTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// The dimension and relationship this transaction links together; Undo and Redo only
        /// toggle the two-way link between them and never create or destroy either object.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected FreewayDimensionRelationship mRelationship;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which transaction is to be performed.</param>
        /// <param name="gcDimension"></param>
        /// <param name="gcRelationship"></param>
        /// <param name="bPreview">Specify wheter it is a preview.</param>
        public FI3DARelationshipTransaction(FreewayDocument gcDocument, Freeway3DADimension gcDimension, FreewayDimensionRelationship gcRelationship, bool bPreview)
            : base(gcDocument, bPreview)
        {
            // The transaction holds the references given here, so the objects it sees on undo and
            // redo are the same instances the request linked in Execute.
            mDimension = gcDimension;
            mRelationship = gcRelationship;
        }

    #region Public Methods / Properties

    /// <summary>
    /// Overload Undo method.  
    /// </summary>
    public override void Undo()
    {
        // Both sides of the link are cleared together so neither object is left pointing at a
        // partner that no longer points back.
        mDimension.Relationship = null;
        mRelationship.Dimension = null;

        // Only Undo refreshes the dimension's display node, so the view drops the relationship
        // marker at once; Redo restores the link without that refresh.
        mDimension.UpdateDimensionDisplayNode();
    }
    /// <summary>
    /// Overload Redo method.
    /// </summary>
    public override void Redo()
    {
        // Redo restores the link in the same two directions Execute set it, dimension to
        // relationship first and then relationship to dimension.
        mDimension.Relationship = mRelationship;
        mRelationship.Dimension = mDimension;
      }
      /// <summary>
        /// Size of the transaction.
        /// </summary>
        public override uint Size { get{ return 4; } }

    #endregion
    }
    #endregion

    #region FI3DACoplanarRelationshipRequest Class
    /// <summary>
    /// Requests for relationship on coplanar faces.  
    /// </summary>
    public class FI3DACoplanarRelationshipRequest : FICoplanarRelationshipRequest,IFreeway3DARelationshipRequest
   {
        /// <summary>
        /// The dimension this request drives; it must be set before Execute runs, because Execute
        /// dereferences it without a null check.
        /// </summary>
        protected Freeway3DADimension mDimension;
        /// <summary>
        /// The offset passed to the constructor, kept here as well as being handed to the base
        /// request.
        /// </summary>
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on coplanar faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request has to run first because it produces the Relationship that is
            // linked to the dimension below; if it produced none, the cast and assignment that
            // follow would fail.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // The transaction is created and not stored here; the FIFreewayTransaction base
            // constructor receives the document and preview flag, and this request keeps no
            // reference to the new object.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)

        
        #region Public Methods / Properties

        /// <summary>
        /// Setting this after Execute has run does not move the link; only the dimension held at
        /// Execute time is tied to the relationship.
        /// </summary>
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        /// <summary>
        /// Virtual so a derived request can supply the value differently; this class only reads and
        /// writes the backing field.
        /// </summary>
        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACoplanarRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
            : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // Both are assigned through the properties, so an override of Value in a derived class
            // is called during construction, before that class's own constructor body has run.
            Dimension = gcDim;
            Value = offset;
        }
    }
   #endregion

    #region FI3DAPerpendicularRelationshipRequest Class
    /// <summary>
    /// Requests for perpendicular relationship on selected faces.  
    /// </summary>
    public class FI3DAPerpendicularRelationshipRequest : FIPerpendicularRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension this request drives; it must not be null when Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on select carry faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request creates the perpendicular Relationship; the link below assumes it
            // is a FreewayDimensionRelationship, and the cast throws if it is not.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // The preview flag is passed through unchanged, so a preview request records a
            // transaction marked as preview.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)

        
        #region Public Methods / Properties
        /// <summary>
        /// Only the dimension held here when Execute runs is linked to the relationship.
        /// </summary>
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DAPerpendicularRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset goes both to the base request and to Value, so the two copies match only
            // until one of them is changed.
            Dimension = gcDim;
            Value = offset;
            
        }
    }
    #endregion

    #region FI3DALinearEdgeLengthRelationshipRequest Class
    /// <summary>
    /// Requests for length relationship on linear edge.  
    /// </summary>
    public class FI3DALinearEdgeLengthRelationshipRequest : FILinearEdgeLengthRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension whose value drives the edge length; it must not be null when Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on select carry faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request has to run before the link is made because it creates the length
            // relationship; a failure reported only through status does not stop the linking
            // below.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the two-way link so undo clears it and redo restores it.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)

        
        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DALinearEdgeLengthRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset here is the requested edge length and is also stored in Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region FI3DALinearEdgeCylDistanceRelationshipRequest Class
    /// <summary>
    /// Requests for linear edge cylinder distance relationship.  
    /// </summary>
    public class FI3DALinearEdgeCylDistanceRelationshipRequest : FILinearEdgeCylDistanceRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the edge-to-cylinder distance; it must not be null when Execute
        /// runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on select carry faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The link below uses whatever Relationship the base request left behind, so the base
            // has to run first.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // Undoing this transaction clears only the dimension link; the transaction does not
            // remove the relationship itself.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)

        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DALinearEdgeCylDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset is the requested distance, passed to the base request and also kept in
            // Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region FI3DACylCylDistanceRelationshipRequest Class
    /// <summary>
    /// Requests for cylinder to cylinder distance relationship.  
    /// </summary>
    public class FI3DACylCylDistanceRelationshipRequest : FICylCylDistanceRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the cylinder-to-cylinder distance; it must not be null when
        /// Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on cylindrical faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request creates the distance relationship that is linked to the dimension
            // next.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo in the same way as every other 3DA request.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)
        
        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACylCylDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset is the requested axis distance and is also kept in Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region FI3DACylCylRadialDistanceRelationshipRequest Class
    /// <summary>
    /// Requests for cylinder to cylinder distance relationship.  
    /// </summary>
    public class FI3DACylCylRadialDistanceRelationshipRequest : FICylCylRadialDistanceRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the radial cylinder-to-cylinder distance; it must not be null when
        /// Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on cylindrical faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request runs first so that Relationship exists before it is cast and
            // linked.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)
        
        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACylCylRadialDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset goes both to the base request and to Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion
    #region FI3DALinearEdgeEdgeAngleRelationshipRequest Class
    /// <summary>
    /// Requests for Angular relationship.  
    /// </summary>
    public class FI3DALinearEdgeEdgeAngleRelationshipRequest : FILinearEdgeEdgeAngleRelationshipRequest, IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the edge-to-edge angle; it must not be null when Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on select carry faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request creates the angle relationship that the dimension is linked to
            // below.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;

            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)


        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DALinearEdgeEdgeAngleRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
            : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // For this request the offset parameter carries the angle value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region 3DA TWo Linear edges parallel Distance Relationship Request Class
    /// <summary>
    /// Requests for Distance relationship.  
    /// </summary>
    public class FI3DATwoLinearEdgesParallelDistanceRelationshipRequest : FITwoLinearEdgesParallelDistanceRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the parallel distance between two edges; it must not be null when
        /// Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on select carry faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request creates the distance relationship before the link is made.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)


        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DATwoLinearEdgesParallelDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
        : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset is the requested distance, passed to the base request and also kept in
            // Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region FI3DACylCylHeightRelationshipRequest Class
    /// <summary>
    /// Requests for cylinder to cylinder Height relationship.  
    /// </summary>
    public class FI3DACylCylHeightRelationshipRequest : FICylCylHeightRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension tied to the cylinder height relationship; it must not be null when Execute
        /// runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on cylindrical faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request creates the height relationship before it is linked to the
            // dimension.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)
        
        #region Public Methods / Properties

        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACylCylHeightRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double offset, bool bForPreview)
           : base(gcDocument, gcComponent, offset, bForPreview)
        {
            // The offset is the requested height, passed to the base request and also kept in
            // Value.
            Dimension = gcDim;
            Value = offset;
        }
    }
    #endregion

    #region FI3DACylRadiusRelationshipRequest Class
    /// <summary>
    /// Request for Cylinder to Radius relationship.  
    /// </summary>
    public class FI3DACylRadiusRelationshipRequest : FICylRadiusRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The dimension shown for the cylinder radius; it must not be null when Execute runs.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on cylindrical faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request builds the relationship in radius mode, chosen by the true passed
            // in the constructor.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)

        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACylRadiusRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double size, bool bForPreview)
           : base(gcDocument, gcComponent, size, true, bForPreview)
        {
            // Value holds the size exactly as given, which this request treats as a radius.
            Dimension = gcDim;
            Value = size;
        }
    }
    #endregion

    #region FI3DACylDiameterRelationshipRequest Class
    /// <summary>
    /// Request for Cylinder to Diameter relationship.  
    /// </summary>
    public class FI3DACylDiameterRelationshipRequest : FICylRadiusRelationshipRequest,IFreeway3DARelationshipRequest
    {
        /// <summary>
        /// The diameter request shares its base class with the radius request and differs only in
        /// the flag passed to that base.
        /// </summary>
        protected Freeway3DADimension mDimension;
        protected double mValue;

        /// <summary>
        /// Applying dimension relationship on cylindrical faces
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            // The base request builds the relationship in diameter mode, chosen by the false
            // passed in the constructor.
            base.Execute(ref status);

            //Link relationship with dimensions
            mDimension.Relationship = Relationship;
            ((FreewayDimensionRelationship)Relationship).Dimension = mDimension;
            
            // This records the link for undo and redo.
            new FI3DARelationshipTransaction(GetFreewayDocument(), mDimension, (FreewayDimensionRelationship)Relationship, Preview);
        } // END Execute (ref FreewayStatus status)
        
        #region Public Methods / Properties
        public Freeway3DADimension Dimension
        {
            get { return mDimension; }
            set { mDimension = value; }
        } // END public Freeway3DADimension Dimension (get /set) 

        public virtual double Value
        {
            get { return mValue; }
            set { mValue = value; }
        } // END public double Value (get /set)
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gcDocument">FreewayDocument in which relationship is to applied.</param>
        /// <param name="gcComponent">Component of the relationship.</param>
        /// <param name="gcDim">Associated dimension with relationship.</param>
        /// <param name="bForPreview">Flag for preview relationship.</param>
        public FI3DACylDiameterRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension gcDim, double size, bool bForPreview)
      : base(gcDocument, gcComponent, size, false, bForPreview)
        {
            // Value holds the size exactly as given, which this request treats as a diameter.
            Dimension = gcDim;
            Value = size;
        }
    }
    #endregion
}
