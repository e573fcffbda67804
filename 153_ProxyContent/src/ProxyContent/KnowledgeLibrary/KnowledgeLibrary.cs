using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;

namespace ProxyContent.KnowledgeLibrary
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06")]
    [XmlRootAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable = true)]
    [Serializable]
    public partial class KnowledgeLibrary
    {
        public long Id;

        public string Name;

        public System.Guid LibraryGuid;

        public System.DateTime CreateDate;

        public long CreateUserId;

        public string PartitionId;
    }
}
