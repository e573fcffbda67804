// Stand-in for the modelling framework: the service that knows the application's default document type.
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class DocumentService : Autodesk.Catalyst.Components.Interfaces.Framework.Services.Service
    {
        public static readonly Guid DocumentServiceType = new Guid("3c1f6f0e-7d1b-4a53-9a57-1f7d2b0c5e11");

        private readonly Guid mUniqueIdentifier = Guid.NewGuid();

        public DocumentService(RegisteredType defaultDocumentType)
        {
            DefaultDocumentType = defaultDocumentType;
        }

        /// <summary>The type new documents are made of.</summary>
        public RegisteredType DefaultDocumentType { get; private set; }

        public override Guid UniqueIdentifier
        {
            get { return mUniqueIdentifier; }
        }

        public override Guid ServiceType
        {
            get { return DocumentServiceType; }
        }
    }
}
