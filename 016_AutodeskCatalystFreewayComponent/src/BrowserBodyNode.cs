using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Face = Autodesk.Catalyst.Components.Body.Objects.Face;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;



namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	/// <summary>
	/// Tree node for a single solid body, offering expand, visibility, body and caption gadgets
	/// plus drag, reorder and copy.
	/// </summary>
	public class BrowserBodyNode : BrowserNode
	{
		public BrowserBodyNode (BrowserTree browser, PathedObject fwobject)
			: base (browser, fwobject)
		{
			AddGadgets ();
		}

		/// <summary>
		/// Order matters: the expander is added first and the caption last, so the gadgets run
		/// expander, eye, body, caption.
		/// </summary>
		public virtual void AddGadgets ()
		{
			Gadgets.AddFirst( new Expander( this ) );
			Gadgets.AddLast( new Eye (this));
			Gadgets.AddLast(new Body ( this ) );
			Gadgets.AddLast( new Caption( this, "dummy" ) );
		}

		public override void ActivateObject()
		{
			Document doc = this.Browser.Document;

			// Finish off any editing.
            this.Browser.BrowserControlBehavior.CommitCurrentCommand();
            // Clearing the selection before selecting this node leaves the body as the only
            // selected object when the activate command runs.
            doc.SelectionSet.Clear();

			this.SelectObject();
			// send bodie to activate command
			Command acTBCommand = this.Browser.Application.CommandManager.Commands[Names.Commands.ActivateObjectCommand];
			acTBCommand.Execute( doc );
		}


		/// <summary>
		/// Returns a new path rather than changing the one passed in; other objects come back as an
		/// unchanged copy.
		/// </summary>
		public virtual PathedObject GetBodyPathedObject( PathedObject po )
		{
			PathedObject modelObject = new PathedObject( po );

            // When you select a Face or Edge, pop 2 levels off the Object Path
			if ( po.Object is Face || po.Object is Autodesk.Catalyst.Components.Body.Objects.Edge )
			{
				// A face or edge sits two levels below its body in the object path, so two pops
				// give the body's path.
				modelObject.Pop();
				modelObject.Pop();
			}
			return modelObject;
		}

		/// <summary>
		/// Faces and edges count only when they belong to the same instance; a body is checked by
		/// its own path.
		/// </summary>
		public override bool IsObjectReferenced( PathedObject po )
		{
			if ( po.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody ||
				( BelongsToSameInstance( po ) && ( po.Object is Autodesk.Catalyst.Components.Body.Objects.Face || po.Object is Autodesk.Catalyst.Components.Body.Objects.Edge ) )
			   )
			{
				PathedObject modelObject = this.GetBodyPathedObject(po);
				return base.IsObjectReferenced( modelObject );
			} 
			else if ( po.Object is IFreewayFeatureObject && BelongsToSameInstance( po ) )
			{
                //Do not display Source Relationships because a Source Relationship always references the host body.
                if (po.Object is PlugIns.Objects.FreewayRelationship)
                {
                    // Treated as unreferenced because it would otherwise match every host body.
                    return false;
                }

				IFreewayFeatureObject fwobj = po.Object as IFreewayFeatureObject;
				Autodesk.Catalyst.Components.Body.Objects.Body body = ModelObject.Object as Autodesk.Catalyst.Components.Body.Objects.Body;

				if ( body != null )
				{
					List<object> fwFaces = fwobj.GetFeatureFaces();

					// The cast throws if a feature face list holds anything other than a Face.
					foreach ( Face face in fwFaces )
					{
						if ( body.Faces.Contains( face ) )
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public bool ContainsFace( Face face )
		{
			Autodesk.Catalyst.Components.Body.Objects.Body body = ModelObject.Object as Autodesk.Catalyst.Components.Body.Objects.Body;

			// Null body, face list or face all give false instead of throwing.
			if ( body != null && body.Faces != null && face != null && body.Faces.Contains( face ) )
			{
				return true;
			}
			return false;
		}

        // In the Model Tree, the children BrowserButes of the BrowserBodyGroupNode have a different Parent.
        // The browser BrowserBodyGroupNode is the parent of the children BrowserBodyNodes.  This is the reason 
        // for the virtual method here in the BrowserBodyNode.  There is no notion of IsDraggable in the BrowserGroupNode.
        // The BrowserBodyNodes are the child, Draggable nodes as far as the ModelTree is concerned.  They are 
        // not added to the tree until the user adds an additional body upon content creation.  Bodies in the 
        // FavoritesTree and Assembly tree (under components) are added after content creation, and can be      
        // dragged and dropped.
        public override bool IsDraggable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// In the assembly tree only body nodes may be placed beside this one; in favourites only
		/// inside a folder; elsewhere never.
		/// </summary>
		public override bool CanReorderBeforeOrAfter(ref BrowserNode n)
		{
			if (this.Browser is AssemblyTree)
			{
				if (n is BrowserBodyNode)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (this.Browser is FavoriteFolders &&
				this.Parent is FolderNode)
			{
				return true;
			}

			return false;
		}

        public override object Clone()
        {
            // The copy shares this node's browser and model object, and the constructor adds fresh
            // gadgets.
            BrowserBodyNode bodyCopy = new BrowserBodyNode(this.Browser, this.ModelObject);
            return bodyCopy;
        }
	}
}
