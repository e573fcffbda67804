/*
 * Specializes Bodies for mesh bodies and reuses its list, graphics and event behavior; Add only
 * delegates to the base. Save nests the whole Bodies record inside a "Bodies" base section. Load
 * reads that section when the stored version is 0.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;


namespace Autodesk.Catalyst.Components.Body.Objects
{
   public class MeshBodies : Bodies
   {
      public MeshBodies(IStorageObject owner)
        : base(owner)
      {
      }

      public MeshBodies(IRegisteredTypeActivationContext context) : base(context)
      {
      }

      public override void Add(Body body)
      {
         base.Add(body);
      }

      public override void Save(IStorageContext context)
      {
         context.CurrentStream.PushBase(@"Bodies");
         base.Save(context);
         context.CurrentStream.PopBase();
      }

      public override void Load(IStorageContext context)
      {
         ulong currentStorageObjectVersion = context.CurrentObject.StorageObjectVersion;
         if (VERSION_ORIGINAL_0 == currentStorageObjectVersion)
         {
            context.CurrentStream.PushBase(@"Bodies");
            // Bodies.Load checks the same stored version, so this data is read with the version 0
            // layout, where the graphics cache is a whole object.
            base.Load(context);
            context.CurrentStream.PopBase();
         }
      }
   }
}
