/*
 * Connects the shape catalogue to the host application. On activation it creates a ShapeService
 * and registers with it the singleton instance of every base shape, arrowhead and arrow. Only
 * after that does it register the filled service with the application's service manager, and
 * deactivation unregisters that same service object. The command, UI and property hooks do
 * nothing, and the type factories and settings are null.
 */
using System;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Shapes.Objects;
using Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads;
using Autodesk.Catalyst.Components.Shapes.Objects.Arrows;
using Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.PlugIn
{
  /// <summary>
  /// Main entry point for the shapes plug-in.
  /// </summary>
  public class PlugIn : Interfaces.Framework.IPlugIn
  {
    #region Class_Variables
    /// <summary>
    /// Set by OnActivate and read again by OnDeactivate, so deactivation depends on a prior
    /// activation.
    /// </summary>
    private Application mApplication;
    private ShapeService mShapeService;
    #endregion

    #region Constructors
    public PlugIn()
    {
    }
    #endregion
    
    #region Interfaces
    #region ICoreModule
    string IPlugIn.UniqueIdentifier
    {
      get { return Globals.UniqueIdentifier; }
    }

    PlugInFlags IPlugIn.Flags
    {
      get { return PlugInFlags.CoreShapes; }
    }

    /// <summary>
    /// The application must be the concrete Application type. For any other type the as-cast gives
    /// null, and the final RegisterService call would then throw NullReferenceException.
    /// </summary>
    void IPlugIn.OnActivate(IApplication application)
    {
      mApplication = application as Application;

      // Each activation builds a new service, but the shapes are the shared Instance singletons,
      // so every service holds the same shape objects.
      mShapeService = new ShapeService();

      // Add Base Shapes
      mShapeService.RegisterShape( NoneShape.Instance );
      // Two Circle types exist in different namespaces, a base shape here and an arrowhead further
      // down, so each is named with its namespace.
      mShapeService.RegisterShape( Objects.BaseShapes.Circle.Instance );
      mShapeService.RegisterShape( Rectangle.Instance );
      mShapeService.RegisterShape( Rhombus.Instance );
      mShapeService.RegisterShape( Ellipse.Instance );
      mShapeService.RegisterShape( Hexagon.Instance );
      mShapeService.RegisterShape( Slot.Instance );

      // Add Arrow Heads
      mShapeService.RegisterShape( OpenArrow.Instance );
      mShapeService.RegisterShape( ClosedArrow.Instance );
      mShapeService.RegisterShape( BlankArrow.Instance );
      mShapeService.RegisterShape( FilledArrow.Instance );
      mShapeService.RegisterShape( FilledArrowHalfOne.Instance );
      mShapeService.RegisterShape( FilledArrowHalfTwo.Instance );
      mShapeService.RegisterShape( SmallDot.Instance );
      mShapeService.RegisterShape( MediumDot.Instance );
      mShapeService.RegisterShape( LargeDot.Instance );
      mShapeService.RegisterShape( FilledDatumSixty.Instance );
      mShapeService.RegisterShape( BlankDatumSixty.Instance );
      mShapeService.RegisterShape( Objects.Arrowheads.Circle.Instance );
      mShapeService.RegisterShape( FilledDatumFortyFive.Instance );
      mShapeService.RegisterShape( BlankDatumFortyFive.Instance );
      mShapeService.RegisterShape( NoneArrow.Instance );
      mShapeService.RegisterShape( Flared.Instance );
      mShapeService.RegisterShape( FlaredHalfOne.Instance );
      mShapeService.RegisterShape( FlaredHalfTwo.Instance );
      mShapeService.RegisterShape( ObliqueOne.Instance );
      mShapeService.RegisterShape( ObliqueTwo.Instance );
      mShapeService.RegisterShape( Origin.Instance );
      mShapeService.RegisterShape( ThickLine.Instance );

      //Add Arrow
      mShapeService.RegisterShape( LinearArrow.Instance );
      mShapeService.RegisterShape( CircularArrow.Instance );
      mShapeService.RegisterShape( DoubleHeadedLinearArrow.Instance );
      mShapeService.RegisterShape( DoubleHeadedCircularArrow.Instance );

      // Registering the service last means it is published only once its full shape set is in
      // place.
      mApplication.ServiceManager.RegisterService( mShapeService );
    }
    void IPlugIn.OnDeactivate()
    {
      // Removes the exact service object created by the most recent OnActivate.
      mApplication.ServiceManager.UnregisterService( mShapeService );
    }
    void IPlugIn.OnCreateCommands() { }
    void IPlugIn.OnDestroyCommands() { }

    void IPlugIn.OnCreateUI() { }
    void IPlugIn.OnDestroyUI() { }
    Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
    {
      get { return null; }
    }
    void IPlugIn.OnCreatePropertiesUI( IPropertyUI propUI ) { }
    IFrameworkSettings IPlugIn.Settings
    {
      get { return null; }
    }
    #endregion
    #endregion
  }
}
