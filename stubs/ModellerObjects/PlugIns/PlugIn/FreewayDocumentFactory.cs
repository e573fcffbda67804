// Stand-in for the modeller's object plug-in: the factory of the modeller's registered document type
// (Globals.RegisteredTypes.FreewayDocument). A new document has its window and its 3-D sheet (the modeller's, named "Model", with its scene), whose
// model places the document's root component once and whose camera looks through that window; the sheet is
// edited in that root placement.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.PlugIn
{
    public class FreewayDocumentFactory : RegisteredTypeFactory
    {
        public static readonly FreewayDocumentFactory Instance = new FreewayDocumentFactory();

        private readonly RegisteredTypes mRegisteredTypes = new RegisteredTypes();

        private FreewayDocumentFactory()
        {
            mRegisteredTypes.Register(this, typeof(FreewayDocument), 0, Globals.RegisteredTypes.FreewayDocument, 1);
        }

        public override Guid UniqueIdentifier
        {
            get { return new Guid("{6C1F7A3E-2D4B-4E8A-9F10-5B7C3D2E1A91}"); }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            FreewayDocument document = new FreewayDocument();
            document.DefaultWindow = new ModelWindow { Document = document, ModelDocument = document };
            FreewayComponent root = new FreewayComponent(document);
            document.RootComponent = root;
            document.Sheet3D = new FreewaySheet3D { Name = "Model", Model = new Model { ComponentDefinition = root, ComponentInstance = new FreewayComponentInstance { Child = root } }, ActiveCamera = new Camera { Window = document.DefaultWindow as ModelWindow }, Scene = new Autodesk.Catalyst.Components.Display.Scene.Scene((Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider)null) };
            document.Sheet3D.EditContext.ActiveObject = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(document.Sheet3D.Model.ComponentInstance);
            document.ActiveModelSheet = document.Sheet3D;
            return document;
        }
    }
}
