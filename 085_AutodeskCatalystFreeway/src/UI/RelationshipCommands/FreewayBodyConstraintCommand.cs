using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.RelationshipCommands.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.RelationshipCommands
{
    ///<summary>
    /// Body constraint types.
    ///</summary>
    public enum BodyConstraintType
    {
          /// <summary>
          /// Values are in the same order as the constraint kinds offered to the user; E_UNKNOWN is
          /// last and is never assigned by the code shown here.
          /// </summary>
          E_COPLANAR    // E_COPLANAR 
        , E_CONCENTRIC  // E_CONCENTRIC
        , E_PARALLEL    // E_PARALLEL
        , E_PERPENDICULAR // E_PERPENDICULAR
        , E_UNKNOWN     // E_UNKNOWN
    };

    public class FreewayBodyConstraintCommand : Autodesk.Catalyst.Freeway.CommandFramework.FreewayCommand
    {
        /// <summary>
        /// Holds the constraint kind this command applies; the interactor reads it through
        /// ConstraintType.
        /// </summary>
        private BodyConstraintType mConstraintType;
        
        /// <summary>
        /// Contstructor 
        /// </summary>
	    public FreewayBodyConstraintCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) 
            : base(application)
        {
            // New commands start as coplanar, so ConstraintType is never E_UNKNOWN until a caller
            // sets it.
            mConstraintType = BodyConstraintType.E_COPLANAR;
            base.UserName = Resources.IDS_BODYCONSTRIANT_CONTEXTPAGE_NAME;
        }

        
        /// <summary>
        /// Unique identifier of the command.
        /// </summary>
        public override string UniqueIdentifier
        {
            get 
            { 
                return Names.Commands.BodyConstraintCommand; 
            }
        }
      
        /// <summary>
        /// This was defined as an abstract method in the base CommandFramework class.
        /// This must be defined in your derived class/command.
        /// This method will create an instance of the command's Interactor.
        /// FreewayCommandInteractor objects must be created.by this method.
        /// Do not define the interactor as a global variable and use it any other place in this command/class.
        /// Doing so may cause unpredictable behavior.
        /// </summary>
        protected override Autodesk.Catalyst.Freeway.CommandFramework.FreewayCmdInteractor
            CreateCommandInteractor()
        {
            // A fresh interactor is built on each call and bound to whatever document is active at
            // that moment; the cast yields null if the active document is not a FreewayDocument.
            return new BodyConstraintCommandInteractor(base.Application,
               base.Application.ActiveDocument as FreewayDocument, this);

        }

        protected override void SetCommandType()
        {
            // As a property tool command it keeps its UI up, and selection does not start it.
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.e_PropertyToolCommand;
            return;
        }   


        /// <summary>
        /// Any enum value is accepted here, E_UNKNOWN included, with no check.
        /// </summary>
        public BodyConstraintType ConstraintType
        {

            get { return mConstraintType; }
            set { mConstraintType = value; }
        }
    }
}
