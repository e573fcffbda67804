/*
 * Registers the center-point work point command. The command reports its identifier from the
 * shared command-name table and builds a CenterPointWorkPointCmdInteractor bound to the
 * application's active document. It hands context-menu selection criteria to that interactor's
 * static method, so both entry points share one definition.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utility;

namespace Autodesk.Catalyst.Freeway.UI.WorkGeometryCommands
{
   internal class FreewayCenterPointWorkPointCommand : FreewayWorkPointCommand
	{

      public FreewayCenterPointWorkPointCommand(Catalyst.Components.Framework.Objects.Application application) : base(application)
	   {
	   }
	   
	   /// <summary>
	   /// The active document is cast with as, so a document that is not a FreewayDocument reaches
	   /// the interactor as null.
	   /// </summary>
	   protected override FreewayCmdInteractor CreateCommandInteractor()
      {
         CenterPointWorkPointCmdInteractor icmdinteractor = new CenterPointWorkPointCmdInteractor(
            this.Application, 
            this.Application.ActiveDocument as FreewayDocument,
            this) ;

         return icmdinteractor ;            
      }
		
		public override string UniqueIdentifier
		{
			get
			{		
				return Components.FreewayInterfaces.Names.Commands.CenterPointWorkPointCommand;			
			}
		}

        protected override List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return CenterPointWorkPointCmdInteractor.GetSelectionCriteriaForContextInvocation();
        }
	}

}
