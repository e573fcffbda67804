namespace Connectivity.Proxies.Content.ContentServiceProxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using Microsoft.Web.Services3;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ContentServiceSoap", Namespace="http://AutodeskDM/Services/ContentService/1/20/2011/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatParamVal[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryField))]
    public class ContentServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol, Connectivity.Proxies.Utils.ISecurityService {
        
        private KnowledgeLibraryHeader knowledgeLibraryHeaderValueField;
        
        private SecurityHeader securityHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetLibraryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLibraryInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLibraryInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLibraryEffecPartitionIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFamilyFromLibraryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDerivedFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFamilyAspectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFamilyAspectOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDerivedFamilyLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDerivedFamilyLink_BumpRevisionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDerivedFamilyLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDerivedFamilyLink_BumpRevisionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyByMonikerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyRowCatParamValsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamiliesByMonikersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyAspectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyAspectsByMonikersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyAspectNamesByMonikerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyAspectIndexNamesByMonikerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyAspectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllFamilyAspectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryDomainsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindCategoryIconsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCategoryDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoriesVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCategoryParameterOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCategoryParameterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTableOfContentsVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTableOfContentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTableOfContents2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMergedTableOfContentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback NeedsUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDerivedFamilyLinksByFamilyMonikersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllDirtyFamiliesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryRootsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryTreeByFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoriesByParentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryPropertyValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoriesByFamilyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamilyPropertyValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetParentCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllFamilyGuidsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryParametersByCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryParametersByCategoryParameterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryParameterPropertyValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFamiliesByCategoryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        private GetLibraryIdCompletedEventHandler GetLibraryIdCompletedEvent;

        private GetLibraryInfoCompletedEventHandler GetLibraryInfoCompletedEvent;

        private UpdateLibraryInfoCompletedEventHandler UpdateLibraryInfoCompletedEvent;

        private UpdateLibraryEffecPartitionIdCompletedEventHandler UpdateLibraryEffecPartitionIdCompletedEvent;

        private AddFamilyCompletedEventHandler AddFamilyCompletedEvent;

        private AddFamilyFromLibraryCompletedEventHandler AddFamilyFromLibraryCompletedEvent;

        private AddDerivedFamilyCompletedEventHandler AddDerivedFamilyCompletedEvent;

        private UpdateFamilyCompletedEventHandler UpdateFamilyCompletedEvent;

        private AddFamilyAspectCompletedEventHandler AddFamilyAspectCompletedEvent;

        private DeleteFamilyAspectCompletedEventHandler DeleteFamilyAspectCompletedEvent;

        private UpdateDerivedFamilyLinkCompletedEventHandler UpdateDerivedFamilyLinkCompletedEvent;

        private UpdateDerivedFamilyLink_BumpRevisionCompletedEventHandler UpdateDerivedFamilyLink_BumpRevisionCompletedEvent;

        private DeleteDerivedFamilyLinkCompletedEventHandler DeleteDerivedFamilyLinkCompletedEvent;

        private DeleteDerivedFamilyLink_BumpRevisionCompletedEventHandler DeleteDerivedFamilyLink_BumpRevisionCompletedEvent;

        private GetFamilyByMonikerCompletedEventHandler GetFamilyByMonikerCompletedEvent;

        private GetFamilyRowCatParamValsCompletedEventHandler GetFamilyRowCatParamValsCompletedEvent;

        private GetFamiliesByMonikersCompletedEventHandler GetFamiliesByMonikersCompletedEvent;

        private GetFamilyAspectCompletedEventHandler GetFamilyAspectCompletedEvent;

        private GetFamilyAspectsByMonikersCompletedEventHandler GetFamilyAspectsByMonikersCompletedEvent;

        private GetFamilyAspectNamesByMonikerCompletedEventHandler GetFamilyAspectNamesByMonikerCompletedEvent;

        private GetFamilyAspectIndexNamesByMonikerCompletedEventHandler GetFamilyAspectIndexNamesByMonikerCompletedEvent;

        private GetFamilyAspectsCompletedEventHandler GetFamilyAspectsCompletedEvent;

        private GetAllFamilyAspectsCompletedEventHandler GetAllFamilyAspectsCompletedEvent;

        private DeleteFamilyCompletedEventHandler DeleteFamilyCompletedEvent;

        private SearchCompletedEventHandler SearchCompletedEvent;

        private GetCategoryDomainsCompletedEventHandler GetCategoryDomainsCompletedEvent;

        private FindCategoryIconsCompletedEventHandler FindCategoryIconsCompletedEvent;

        private AddCategoryDomainCompletedEventHandler AddCategoryDomainCompletedEvent;

        private AddCategoryCompletedEventHandler AddCategoryCompletedEvent;

        private AddCategoriesCompletedEventHandler AddCategoriesCompletedEvent;

        private GetCategoriesVersionCompletedEventHandler GetCategoriesVersionCompletedEvent;

        private GetCategoryCompletedEventHandler GetCategoryCompletedEvent;

        private GetCategoriesCompletedEventHandler GetCategoriesCompletedEvent;

        private DeleteCategoryCompletedEventHandler DeleteCategoryCompletedEvent;

        private UpdateCategoryCompletedEventHandler UpdateCategoryCompletedEvent;

        private AddCategoryParameterCompletedEventHandler AddCategoryParameterCompletedEvent;

        private DeleteCategoryParameterCompletedEventHandler DeleteCategoryParameterCompletedEvent;

        private GetTableOfContentsVersionCompletedEventHandler GetTableOfContentsVersionCompletedEvent;

        private GetTableOfContentsCompletedEventHandler GetTableOfContentsCompletedEvent;

        private GetTableOfContents2CompletedEventHandler GetTableOfContents2CompletedEvent;

        private GetMergedTableOfContentsCompletedEventHandler GetMergedTableOfContentsCompletedEvent;

        private NeedsUpdateCompletedEventHandler NeedsUpdateCompletedEvent;

        private GetDerivedFamilyLinksByFamilyMonikersCompletedEventHandler GetDerivedFamilyLinksByFamilyMonikersCompletedEvent;

        private GetAllDirtyFamiliesCompletedEventHandler GetAllDirtyFamiliesCompletedEvent;

        private CompleteUpdateCompletedEventHandler CompleteUpdateCompletedEvent;

        private GetCategoryRootsCompletedEventHandler GetCategoryRootsCompletedEvent;

        private GetCategoryTreeByFamilyCompletedEventHandler GetCategoryTreeByFamilyCompletedEvent;

        private GetCategoriesByParentCompletedEventHandler GetCategoriesByParentCompletedEvent;

        private GetCategoryPropertyValuesCompletedEventHandler GetCategoryPropertyValuesCompletedEvent;

        private GetCategoriesByFamilyCompletedEventHandler GetCategoriesByFamilyCompletedEvent;

        private GetFamilyPropertyValuesCompletedEventHandler GetFamilyPropertyValuesCompletedEvent;

        private GetParentCategoryCompletedEventHandler GetParentCategoryCompletedEvent;

        private GetAllFamilyGuidsCompletedEventHandler GetAllFamilyGuidsCompletedEvent;

        private GetCategoryParametersByCategoryCompletedEventHandler GetCategoryParametersByCategoryCompletedEvent;

        private GetCategoryParametersByCategoryParameterCompletedEventHandler GetCategoryParametersByCategoryParameterCompletedEvent;

        private GetCategoryParameterPropertyValuesCompletedEventHandler GetCategoryParameterPropertyValuesCompletedEvent;

        private GetFamiliesByCategoryCompletedEventHandler GetFamiliesByCategoryCompletedEvent;

        private Connectivity.Proxies.Utils.SecurityContext m_securityContext;
        
        public ContentServiceWse() {
            this.Url = "http://localhost/AutodeskDM/Services/ContentService.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public KnowledgeLibraryHeader KnowledgeLibraryHeaderValue {
            get {
                return this.knowledgeLibraryHeaderValueField;
            }
            set {
                this.knowledgeLibraryHeaderValueField = value;
            }
        }
        
        public SecurityHeader SecurityHeaderValue {
            get {
                return this.securityHeaderValueField;
            }
            set {
                this.securityHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetLibraryIdCompletedEventHandler GetLibraryIdCompleted {
            add {
                this.GetLibraryIdCompletedEvent = ((GetLibraryIdCompletedEventHandler)(System.Delegate.Combine(this.GetLibraryIdCompletedEvent, value)));
            }
            remove {
                this.GetLibraryIdCompletedEvent = ((GetLibraryIdCompletedEventHandler)(System.Delegate.Remove(this.GetLibraryIdCompletedEvent, value)));
            }
        }
        
        public event GetLibraryInfoCompletedEventHandler GetLibraryInfoCompleted {
            add {
                this.GetLibraryInfoCompletedEvent = ((GetLibraryInfoCompletedEventHandler)(System.Delegate.Combine(this.GetLibraryInfoCompletedEvent, value)));
            }
            remove {
                this.GetLibraryInfoCompletedEvent = ((GetLibraryInfoCompletedEventHandler)(System.Delegate.Remove(this.GetLibraryInfoCompletedEvent, value)));
            }
        }
        
        public event UpdateLibraryInfoCompletedEventHandler UpdateLibraryInfoCompleted {
            add {
                this.UpdateLibraryInfoCompletedEvent = ((UpdateLibraryInfoCompletedEventHandler)(System.Delegate.Combine(this.UpdateLibraryInfoCompletedEvent, value)));
            }
            remove {
                this.UpdateLibraryInfoCompletedEvent = ((UpdateLibraryInfoCompletedEventHandler)(System.Delegate.Remove(this.UpdateLibraryInfoCompletedEvent, value)));
            }
        }
        
        public event UpdateLibraryEffecPartitionIdCompletedEventHandler UpdateLibraryEffecPartitionIdCompleted {
            add {
                this.UpdateLibraryEffecPartitionIdCompletedEvent = ((UpdateLibraryEffecPartitionIdCompletedEventHandler)(System.Delegate.Combine(this.UpdateLibraryEffecPartitionIdCompletedEvent, value)));
            }
            remove {
                this.UpdateLibraryEffecPartitionIdCompletedEvent = ((UpdateLibraryEffecPartitionIdCompletedEventHandler)(System.Delegate.Remove(this.UpdateLibraryEffecPartitionIdCompletedEvent, value)));
            }
        }
        
        public event AddFamilyCompletedEventHandler AddFamilyCompleted {
            add {
                this.AddFamilyCompletedEvent = ((AddFamilyCompletedEventHandler)(System.Delegate.Combine(this.AddFamilyCompletedEvent, value)));
            }
            remove {
                this.AddFamilyCompletedEvent = ((AddFamilyCompletedEventHandler)(System.Delegate.Remove(this.AddFamilyCompletedEvent, value)));
            }
        }
        
        public event AddFamilyFromLibraryCompletedEventHandler AddFamilyFromLibraryCompleted {
            add {
                this.AddFamilyFromLibraryCompletedEvent = ((AddFamilyFromLibraryCompletedEventHandler)(System.Delegate.Combine(this.AddFamilyFromLibraryCompletedEvent, value)));
            }
            remove {
                this.AddFamilyFromLibraryCompletedEvent = ((AddFamilyFromLibraryCompletedEventHandler)(System.Delegate.Remove(this.AddFamilyFromLibraryCompletedEvent, value)));
            }
        }
        
        public event AddDerivedFamilyCompletedEventHandler AddDerivedFamilyCompleted {
            add {
                this.AddDerivedFamilyCompletedEvent = ((AddDerivedFamilyCompletedEventHandler)(System.Delegate.Combine(this.AddDerivedFamilyCompletedEvent, value)));
            }
            remove {
                this.AddDerivedFamilyCompletedEvent = ((AddDerivedFamilyCompletedEventHandler)(System.Delegate.Remove(this.AddDerivedFamilyCompletedEvent, value)));
            }
        }
        
        public event UpdateFamilyCompletedEventHandler UpdateFamilyCompleted {
            add {
                this.UpdateFamilyCompletedEvent = ((UpdateFamilyCompletedEventHandler)(System.Delegate.Combine(this.UpdateFamilyCompletedEvent, value)));
            }
            remove {
                this.UpdateFamilyCompletedEvent = ((UpdateFamilyCompletedEventHandler)(System.Delegate.Remove(this.UpdateFamilyCompletedEvent, value)));
            }
        }
        
        public event AddFamilyAspectCompletedEventHandler AddFamilyAspectCompleted {
            add {
                this.AddFamilyAspectCompletedEvent = ((AddFamilyAspectCompletedEventHandler)(System.Delegate.Combine(this.AddFamilyAspectCompletedEvent, value)));
            }
            remove {
                this.AddFamilyAspectCompletedEvent = ((AddFamilyAspectCompletedEventHandler)(System.Delegate.Remove(this.AddFamilyAspectCompletedEvent, value)));
            }
        }
        
        public event DeleteFamilyAspectCompletedEventHandler DeleteFamilyAspectCompleted {
            add {
                this.DeleteFamilyAspectCompletedEvent = ((DeleteFamilyAspectCompletedEventHandler)(System.Delegate.Combine(this.DeleteFamilyAspectCompletedEvent, value)));
            }
            remove {
                this.DeleteFamilyAspectCompletedEvent = ((DeleteFamilyAspectCompletedEventHandler)(System.Delegate.Remove(this.DeleteFamilyAspectCompletedEvent, value)));
            }
        }
        
        public event UpdateDerivedFamilyLinkCompletedEventHandler UpdateDerivedFamilyLinkCompleted {
            add {
                this.UpdateDerivedFamilyLinkCompletedEvent = ((UpdateDerivedFamilyLinkCompletedEventHandler)(System.Delegate.Combine(this.UpdateDerivedFamilyLinkCompletedEvent, value)));
            }
            remove {
                this.UpdateDerivedFamilyLinkCompletedEvent = ((UpdateDerivedFamilyLinkCompletedEventHandler)(System.Delegate.Remove(this.UpdateDerivedFamilyLinkCompletedEvent, value)));
            }
        }
        
        public event UpdateDerivedFamilyLink_BumpRevisionCompletedEventHandler UpdateDerivedFamilyLink_BumpRevisionCompleted {
            add {
                this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent = ((UpdateDerivedFamilyLink_BumpRevisionCompletedEventHandler)(System.Delegate.Combine(this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent, value)));
            }
            remove {
                this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent = ((UpdateDerivedFamilyLink_BumpRevisionCompletedEventHandler)(System.Delegate.Remove(this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent, value)));
            }
        }
        
        public event DeleteDerivedFamilyLinkCompletedEventHandler DeleteDerivedFamilyLinkCompleted {
            add {
                this.DeleteDerivedFamilyLinkCompletedEvent = ((DeleteDerivedFamilyLinkCompletedEventHandler)(System.Delegate.Combine(this.DeleteDerivedFamilyLinkCompletedEvent, value)));
            }
            remove {
                this.DeleteDerivedFamilyLinkCompletedEvent = ((DeleteDerivedFamilyLinkCompletedEventHandler)(System.Delegate.Remove(this.DeleteDerivedFamilyLinkCompletedEvent, value)));
            }
        }
        
        public event DeleteDerivedFamilyLink_BumpRevisionCompletedEventHandler DeleteDerivedFamilyLink_BumpRevisionCompleted {
            add {
                this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent = ((DeleteDerivedFamilyLink_BumpRevisionCompletedEventHandler)(System.Delegate.Combine(this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent, value)));
            }
            remove {
                this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent = ((DeleteDerivedFamilyLink_BumpRevisionCompletedEventHandler)(System.Delegate.Remove(this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent, value)));
            }
        }
        
        public event GetFamilyByMonikerCompletedEventHandler GetFamilyByMonikerCompleted {
            add {
                this.GetFamilyByMonikerCompletedEvent = ((GetFamilyByMonikerCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyByMonikerCompletedEvent, value)));
            }
            remove {
                this.GetFamilyByMonikerCompletedEvent = ((GetFamilyByMonikerCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyByMonikerCompletedEvent, value)));
            }
        }
        
        public event GetFamilyRowCatParamValsCompletedEventHandler GetFamilyRowCatParamValsCompleted {
            add {
                this.GetFamilyRowCatParamValsCompletedEvent = ((GetFamilyRowCatParamValsCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyRowCatParamValsCompletedEvent, value)));
            }
            remove {
                this.GetFamilyRowCatParamValsCompletedEvent = ((GetFamilyRowCatParamValsCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyRowCatParamValsCompletedEvent, value)));
            }
        }
        
        public event GetFamiliesByMonikersCompletedEventHandler GetFamiliesByMonikersCompleted {
            add {
                this.GetFamiliesByMonikersCompletedEvent = ((GetFamiliesByMonikersCompletedEventHandler)(System.Delegate.Combine(this.GetFamiliesByMonikersCompletedEvent, value)));
            }
            remove {
                this.GetFamiliesByMonikersCompletedEvent = ((GetFamiliesByMonikersCompletedEventHandler)(System.Delegate.Remove(this.GetFamiliesByMonikersCompletedEvent, value)));
            }
        }
        
        public event GetFamilyAspectCompletedEventHandler GetFamilyAspectCompleted {
            add {
                this.GetFamilyAspectCompletedEvent = ((GetFamilyAspectCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyAspectCompletedEvent, value)));
            }
            remove {
                this.GetFamilyAspectCompletedEvent = ((GetFamilyAspectCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyAspectCompletedEvent, value)));
            }
        }
        
        public event GetFamilyAspectsByMonikersCompletedEventHandler GetFamilyAspectsByMonikersCompleted {
            add {
                this.GetFamilyAspectsByMonikersCompletedEvent = ((GetFamilyAspectsByMonikersCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyAspectsByMonikersCompletedEvent, value)));
            }
            remove {
                this.GetFamilyAspectsByMonikersCompletedEvent = ((GetFamilyAspectsByMonikersCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyAspectsByMonikersCompletedEvent, value)));
            }
        }
        
        public event GetFamilyAspectNamesByMonikerCompletedEventHandler GetFamilyAspectNamesByMonikerCompleted {
            add {
                this.GetFamilyAspectNamesByMonikerCompletedEvent = ((GetFamilyAspectNamesByMonikerCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyAspectNamesByMonikerCompletedEvent, value)));
            }
            remove {
                this.GetFamilyAspectNamesByMonikerCompletedEvent = ((GetFamilyAspectNamesByMonikerCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyAspectNamesByMonikerCompletedEvent, value)));
            }
        }
        
        public event GetFamilyAspectIndexNamesByMonikerCompletedEventHandler GetFamilyAspectIndexNamesByMonikerCompleted {
            add {
                this.GetFamilyAspectIndexNamesByMonikerCompletedEvent = ((GetFamilyAspectIndexNamesByMonikerCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyAspectIndexNamesByMonikerCompletedEvent, value)));
            }
            remove {
                this.GetFamilyAspectIndexNamesByMonikerCompletedEvent = ((GetFamilyAspectIndexNamesByMonikerCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyAspectIndexNamesByMonikerCompletedEvent, value)));
            }
        }
        
        public event GetFamilyAspectsCompletedEventHandler GetFamilyAspectsCompleted {
            add {
                this.GetFamilyAspectsCompletedEvent = ((GetFamilyAspectsCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyAspectsCompletedEvent, value)));
            }
            remove {
                this.GetFamilyAspectsCompletedEvent = ((GetFamilyAspectsCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyAspectsCompletedEvent, value)));
            }
        }
        
        public event GetAllFamilyAspectsCompletedEventHandler GetAllFamilyAspectsCompleted {
            add {
                this.GetAllFamilyAspectsCompletedEvent = ((GetAllFamilyAspectsCompletedEventHandler)(System.Delegate.Combine(this.GetAllFamilyAspectsCompletedEvent, value)));
            }
            remove {
                this.GetAllFamilyAspectsCompletedEvent = ((GetAllFamilyAspectsCompletedEventHandler)(System.Delegate.Remove(this.GetAllFamilyAspectsCompletedEvent, value)));
            }
        }
        
        public event DeleteFamilyCompletedEventHandler DeleteFamilyCompleted {
            add {
                this.DeleteFamilyCompletedEvent = ((DeleteFamilyCompletedEventHandler)(System.Delegate.Combine(this.DeleteFamilyCompletedEvent, value)));
            }
            remove {
                this.DeleteFamilyCompletedEvent = ((DeleteFamilyCompletedEventHandler)(System.Delegate.Remove(this.DeleteFamilyCompletedEvent, value)));
            }
        }
        
        public event SearchCompletedEventHandler SearchCompleted {
            add {
                this.SearchCompletedEvent = ((SearchCompletedEventHandler)(System.Delegate.Combine(this.SearchCompletedEvent, value)));
            }
            remove {
                this.SearchCompletedEvent = ((SearchCompletedEventHandler)(System.Delegate.Remove(this.SearchCompletedEvent, value)));
            }
        }
        
        public event GetCategoryDomainsCompletedEventHandler GetCategoryDomainsCompleted {
            add {
                this.GetCategoryDomainsCompletedEvent = ((GetCategoryDomainsCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryDomainsCompletedEvent, value)));
            }
            remove {
                this.GetCategoryDomainsCompletedEvent = ((GetCategoryDomainsCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryDomainsCompletedEvent, value)));
            }
        }
        
        public event FindCategoryIconsCompletedEventHandler FindCategoryIconsCompleted {
            add {
                this.FindCategoryIconsCompletedEvent = ((FindCategoryIconsCompletedEventHandler)(System.Delegate.Combine(this.FindCategoryIconsCompletedEvent, value)));
            }
            remove {
                this.FindCategoryIconsCompletedEvent = ((FindCategoryIconsCompletedEventHandler)(System.Delegate.Remove(this.FindCategoryIconsCompletedEvent, value)));
            }
        }
        
        public event AddCategoryDomainCompletedEventHandler AddCategoryDomainCompleted {
            add {
                this.AddCategoryDomainCompletedEvent = ((AddCategoryDomainCompletedEventHandler)(System.Delegate.Combine(this.AddCategoryDomainCompletedEvent, value)));
            }
            remove {
                this.AddCategoryDomainCompletedEvent = ((AddCategoryDomainCompletedEventHandler)(System.Delegate.Remove(this.AddCategoryDomainCompletedEvent, value)));
            }
        }
        
        public event AddCategoryCompletedEventHandler AddCategoryCompleted {
            add {
                this.AddCategoryCompletedEvent = ((AddCategoryCompletedEventHandler)(System.Delegate.Combine(this.AddCategoryCompletedEvent, value)));
            }
            remove {
                this.AddCategoryCompletedEvent = ((AddCategoryCompletedEventHandler)(System.Delegate.Remove(this.AddCategoryCompletedEvent, value)));
            }
        }
        
        public event AddCategoriesCompletedEventHandler AddCategoriesCompleted {
            add {
                this.AddCategoriesCompletedEvent = ((AddCategoriesCompletedEventHandler)(System.Delegate.Combine(this.AddCategoriesCompletedEvent, value)));
            }
            remove {
                this.AddCategoriesCompletedEvent = ((AddCategoriesCompletedEventHandler)(System.Delegate.Remove(this.AddCategoriesCompletedEvent, value)));
            }
        }
        
        public event GetCategoriesVersionCompletedEventHandler GetCategoriesVersionCompleted {
            add {
                this.GetCategoriesVersionCompletedEvent = ((GetCategoriesVersionCompletedEventHandler)(System.Delegate.Combine(this.GetCategoriesVersionCompletedEvent, value)));
            }
            remove {
                this.GetCategoriesVersionCompletedEvent = ((GetCategoriesVersionCompletedEventHandler)(System.Delegate.Remove(this.GetCategoriesVersionCompletedEvent, value)));
            }
        }
        
        public event GetCategoryCompletedEventHandler GetCategoryCompleted {
            add {
                this.GetCategoryCompletedEvent = ((GetCategoryCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryCompletedEvent, value)));
            }
            remove {
                this.GetCategoryCompletedEvent = ((GetCategoryCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryCompletedEvent, value)));
            }
        }
        
        public event GetCategoriesCompletedEventHandler GetCategoriesCompleted {
            add {
                this.GetCategoriesCompletedEvent = ((GetCategoriesCompletedEventHandler)(System.Delegate.Combine(this.GetCategoriesCompletedEvent, value)));
            }
            remove {
                this.GetCategoriesCompletedEvent = ((GetCategoriesCompletedEventHandler)(System.Delegate.Remove(this.GetCategoriesCompletedEvent, value)));
            }
        }
        
        public event DeleteCategoryCompletedEventHandler DeleteCategoryCompleted {
            add {
                this.DeleteCategoryCompletedEvent = ((DeleteCategoryCompletedEventHandler)(System.Delegate.Combine(this.DeleteCategoryCompletedEvent, value)));
            }
            remove {
                this.DeleteCategoryCompletedEvent = ((DeleteCategoryCompletedEventHandler)(System.Delegate.Remove(this.DeleteCategoryCompletedEvent, value)));
            }
        }
        
        public event UpdateCategoryCompletedEventHandler UpdateCategoryCompleted {
            add {
                this.UpdateCategoryCompletedEvent = ((UpdateCategoryCompletedEventHandler)(System.Delegate.Combine(this.UpdateCategoryCompletedEvent, value)));
            }
            remove {
                this.UpdateCategoryCompletedEvent = ((UpdateCategoryCompletedEventHandler)(System.Delegate.Remove(this.UpdateCategoryCompletedEvent, value)));
            }
        }
        
        public event AddCategoryParameterCompletedEventHandler AddCategoryParameterCompleted {
            add {
                this.AddCategoryParameterCompletedEvent = ((AddCategoryParameterCompletedEventHandler)(System.Delegate.Combine(this.AddCategoryParameterCompletedEvent, value)));
            }
            remove {
                this.AddCategoryParameterCompletedEvent = ((AddCategoryParameterCompletedEventHandler)(System.Delegate.Remove(this.AddCategoryParameterCompletedEvent, value)));
            }
        }
        
        public event DeleteCategoryParameterCompletedEventHandler DeleteCategoryParameterCompleted {
            add {
                this.DeleteCategoryParameterCompletedEvent = ((DeleteCategoryParameterCompletedEventHandler)(System.Delegate.Combine(this.DeleteCategoryParameterCompletedEvent, value)));
            }
            remove {
                this.DeleteCategoryParameterCompletedEvent = ((DeleteCategoryParameterCompletedEventHandler)(System.Delegate.Remove(this.DeleteCategoryParameterCompletedEvent, value)));
            }
        }
        
        public event GetTableOfContentsVersionCompletedEventHandler GetTableOfContentsVersionCompleted {
            add {
                this.GetTableOfContentsVersionCompletedEvent = ((GetTableOfContentsVersionCompletedEventHandler)(System.Delegate.Combine(this.GetTableOfContentsVersionCompletedEvent, value)));
            }
            remove {
                this.GetTableOfContentsVersionCompletedEvent = ((GetTableOfContentsVersionCompletedEventHandler)(System.Delegate.Remove(this.GetTableOfContentsVersionCompletedEvent, value)));
            }
        }
        
        public event GetTableOfContentsCompletedEventHandler GetTableOfContentsCompleted {
            add {
                this.GetTableOfContentsCompletedEvent = ((GetTableOfContentsCompletedEventHandler)(System.Delegate.Combine(this.GetTableOfContentsCompletedEvent, value)));
            }
            remove {
                this.GetTableOfContentsCompletedEvent = ((GetTableOfContentsCompletedEventHandler)(System.Delegate.Remove(this.GetTableOfContentsCompletedEvent, value)));
            }
        }
        
        public event GetTableOfContents2CompletedEventHandler GetTableOfContents2Completed {
            add {
                this.GetTableOfContents2CompletedEvent = ((GetTableOfContents2CompletedEventHandler)(System.Delegate.Combine(this.GetTableOfContents2CompletedEvent, value)));
            }
            remove {
                this.GetTableOfContents2CompletedEvent = ((GetTableOfContents2CompletedEventHandler)(System.Delegate.Remove(this.GetTableOfContents2CompletedEvent, value)));
            }
        }
        
        public event GetMergedTableOfContentsCompletedEventHandler GetMergedTableOfContentsCompleted {
            add {
                this.GetMergedTableOfContentsCompletedEvent = ((GetMergedTableOfContentsCompletedEventHandler)(System.Delegate.Combine(this.GetMergedTableOfContentsCompletedEvent, value)));
            }
            remove {
                this.GetMergedTableOfContentsCompletedEvent = ((GetMergedTableOfContentsCompletedEventHandler)(System.Delegate.Remove(this.GetMergedTableOfContentsCompletedEvent, value)));
            }
        }
        
        public event NeedsUpdateCompletedEventHandler NeedsUpdateCompleted {
            add {
                this.NeedsUpdateCompletedEvent = ((NeedsUpdateCompletedEventHandler)(System.Delegate.Combine(this.NeedsUpdateCompletedEvent, value)));
            }
            remove {
                this.NeedsUpdateCompletedEvent = ((NeedsUpdateCompletedEventHandler)(System.Delegate.Remove(this.NeedsUpdateCompletedEvent, value)));
            }
        }
        
        public event GetDerivedFamilyLinksByFamilyMonikersCompletedEventHandler GetDerivedFamilyLinksByFamilyMonikersCompleted {
            add {
                this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent = ((GetDerivedFamilyLinksByFamilyMonikersCompletedEventHandler)(System.Delegate.Combine(this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent, value)));
            }
            remove {
                this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent = ((GetDerivedFamilyLinksByFamilyMonikersCompletedEventHandler)(System.Delegate.Remove(this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent, value)));
            }
        }
        
        public event GetAllDirtyFamiliesCompletedEventHandler GetAllDirtyFamiliesCompleted {
            add {
                this.GetAllDirtyFamiliesCompletedEvent = ((GetAllDirtyFamiliesCompletedEventHandler)(System.Delegate.Combine(this.GetAllDirtyFamiliesCompletedEvent, value)));
            }
            remove {
                this.GetAllDirtyFamiliesCompletedEvent = ((GetAllDirtyFamiliesCompletedEventHandler)(System.Delegate.Remove(this.GetAllDirtyFamiliesCompletedEvent, value)));
            }
        }
        
        public event CompleteUpdateCompletedEventHandler CompleteUpdateCompleted {
            add {
                this.CompleteUpdateCompletedEvent = ((CompleteUpdateCompletedEventHandler)(System.Delegate.Combine(this.CompleteUpdateCompletedEvent, value)));
            }
            remove {
                this.CompleteUpdateCompletedEvent = ((CompleteUpdateCompletedEventHandler)(System.Delegate.Remove(this.CompleteUpdateCompletedEvent, value)));
            }
        }
        
        public event GetCategoryRootsCompletedEventHandler GetCategoryRootsCompleted {
            add {
                this.GetCategoryRootsCompletedEvent = ((GetCategoryRootsCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryRootsCompletedEvent, value)));
            }
            remove {
                this.GetCategoryRootsCompletedEvent = ((GetCategoryRootsCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryRootsCompletedEvent, value)));
            }
        }
        
        public event GetCategoryTreeByFamilyCompletedEventHandler GetCategoryTreeByFamilyCompleted {
            add {
                this.GetCategoryTreeByFamilyCompletedEvent = ((GetCategoryTreeByFamilyCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryTreeByFamilyCompletedEvent, value)));
            }
            remove {
                this.GetCategoryTreeByFamilyCompletedEvent = ((GetCategoryTreeByFamilyCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryTreeByFamilyCompletedEvent, value)));
            }
        }
        
        public event GetCategoriesByParentCompletedEventHandler GetCategoriesByParentCompleted {
            add {
                this.GetCategoriesByParentCompletedEvent = ((GetCategoriesByParentCompletedEventHandler)(System.Delegate.Combine(this.GetCategoriesByParentCompletedEvent, value)));
            }
            remove {
                this.GetCategoriesByParentCompletedEvent = ((GetCategoriesByParentCompletedEventHandler)(System.Delegate.Remove(this.GetCategoriesByParentCompletedEvent, value)));
            }
        }
        
        public event GetCategoryPropertyValuesCompletedEventHandler GetCategoryPropertyValuesCompleted {
            add {
                this.GetCategoryPropertyValuesCompletedEvent = ((GetCategoryPropertyValuesCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryPropertyValuesCompletedEvent, value)));
            }
            remove {
                this.GetCategoryPropertyValuesCompletedEvent = ((GetCategoryPropertyValuesCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryPropertyValuesCompletedEvent, value)));
            }
        }
        
        public event GetCategoriesByFamilyCompletedEventHandler GetCategoriesByFamilyCompleted {
            add {
                this.GetCategoriesByFamilyCompletedEvent = ((GetCategoriesByFamilyCompletedEventHandler)(System.Delegate.Combine(this.GetCategoriesByFamilyCompletedEvent, value)));
            }
            remove {
                this.GetCategoriesByFamilyCompletedEvent = ((GetCategoriesByFamilyCompletedEventHandler)(System.Delegate.Remove(this.GetCategoriesByFamilyCompletedEvent, value)));
            }
        }
        
        public event GetFamilyPropertyValuesCompletedEventHandler GetFamilyPropertyValuesCompleted {
            add {
                this.GetFamilyPropertyValuesCompletedEvent = ((GetFamilyPropertyValuesCompletedEventHandler)(System.Delegate.Combine(this.GetFamilyPropertyValuesCompletedEvent, value)));
            }
            remove {
                this.GetFamilyPropertyValuesCompletedEvent = ((GetFamilyPropertyValuesCompletedEventHandler)(System.Delegate.Remove(this.GetFamilyPropertyValuesCompletedEvent, value)));
            }
        }
        
        public event GetParentCategoryCompletedEventHandler GetParentCategoryCompleted {
            add {
                this.GetParentCategoryCompletedEvent = ((GetParentCategoryCompletedEventHandler)(System.Delegate.Combine(this.GetParentCategoryCompletedEvent, value)));
            }
            remove {
                this.GetParentCategoryCompletedEvent = ((GetParentCategoryCompletedEventHandler)(System.Delegate.Remove(this.GetParentCategoryCompletedEvent, value)));
            }
        }
        
        public event GetAllFamilyGuidsCompletedEventHandler GetAllFamilyGuidsCompleted {
            add {
                this.GetAllFamilyGuidsCompletedEvent = ((GetAllFamilyGuidsCompletedEventHandler)(System.Delegate.Combine(this.GetAllFamilyGuidsCompletedEvent, value)));
            }
            remove {
                this.GetAllFamilyGuidsCompletedEvent = ((GetAllFamilyGuidsCompletedEventHandler)(System.Delegate.Remove(this.GetAllFamilyGuidsCompletedEvent, value)));
            }
        }
        
        public event GetCategoryParametersByCategoryCompletedEventHandler GetCategoryParametersByCategoryCompleted {
            add {
                this.GetCategoryParametersByCategoryCompletedEvent = ((GetCategoryParametersByCategoryCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryParametersByCategoryCompletedEvent, value)));
            }
            remove {
                this.GetCategoryParametersByCategoryCompletedEvent = ((GetCategoryParametersByCategoryCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryParametersByCategoryCompletedEvent, value)));
            }
        }
        
        public event GetCategoryParametersByCategoryParameterCompletedEventHandler GetCategoryParametersByCategoryParameterCompleted {
            add {
                this.GetCategoryParametersByCategoryParameterCompletedEvent = ((GetCategoryParametersByCategoryParameterCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryParametersByCategoryParameterCompletedEvent, value)));
            }
            remove {
                this.GetCategoryParametersByCategoryParameterCompletedEvent = ((GetCategoryParametersByCategoryParameterCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryParametersByCategoryParameterCompletedEvent, value)));
            }
        }
        
        public event GetCategoryParameterPropertyValuesCompletedEventHandler GetCategoryParameterPropertyValuesCompleted {
            add {
                this.GetCategoryParameterPropertyValuesCompletedEvent = ((GetCategoryParameterPropertyValuesCompletedEventHandler)(System.Delegate.Combine(this.GetCategoryParameterPropertyValuesCompletedEvent, value)));
            }
            remove {
                this.GetCategoryParameterPropertyValuesCompletedEvent = ((GetCategoryParameterPropertyValuesCompletedEventHandler)(System.Delegate.Remove(this.GetCategoryParameterPropertyValuesCompletedEvent, value)));
            }
        }
        
        public event GetFamiliesByCategoryCompletedEventHandler GetFamiliesByCategoryCompleted {
            add {
                this.GetFamiliesByCategoryCompletedEvent = ((GetFamiliesByCategoryCompletedEventHandler)(System.Delegate.Combine(this.GetFamiliesByCategoryCompletedEvent, value)));
            }
            remove {
                this.GetFamiliesByCategoryCompletedEvent = ((GetFamiliesByCategoryCompletedEventHandler)(System.Delegate.Remove(this.GetFamiliesByCategoryCompletedEvent, value)));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetLibraryId", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetLibraryId() {
            object[] results = this.Invoke("GetLibraryId", new object[0]);
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLibraryId(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLibraryId", new object[0], callback, asyncState);
        }
        
        public System.Guid EndGetLibraryId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetLibraryIdAsync() {
            this.GetLibraryIdAsync(null);
        }
        
        public void GetLibraryIdAsync(object userState) {
            if ((this.GetLibraryIdOperationCompleted == null)) {
                this.GetLibraryIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLibraryIdOperationCompleted);
            }
            this.InvokeAsync("GetLibraryId", new object[0], this.GetLibraryIdOperationCompleted, userState);
        }
        
        private void OnGetLibraryIdOperationCompleted(object arg) {
            if ((this.GetLibraryIdCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLibraryIdCompletedEvent(this, new GetLibraryIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetLibraryInfo", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LibraryInfo GetLibraryInfo() {
            object[] results = this.Invoke("GetLibraryInfo", new object[0]);
            return ((LibraryInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLibraryInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLibraryInfo", new object[0], callback, asyncState);
        }
        
        public LibraryInfo EndGetLibraryInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LibraryInfo)(results[0]));
        }
        
        public void GetLibraryInfoAsync() {
            this.GetLibraryInfoAsync(null);
        }
        
        public void GetLibraryInfoAsync(object userState) {
            if ((this.GetLibraryInfoOperationCompleted == null)) {
                this.GetLibraryInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLibraryInfoOperationCompleted);
            }
            this.InvokeAsync("GetLibraryInfo", new object[0], this.GetLibraryInfoOperationCompleted, userState);
        }
        
        private void OnGetLibraryInfoOperationCompleted(object arg) {
            if ((this.GetLibraryInfoCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLibraryInfoCompletedEvent(this, new GetLibraryInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateLibraryInfo", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LibraryInfo UpdateLibraryInfo(LibraryInfo info) {
            object[] results = this.Invoke("UpdateLibraryInfo", new object[] {
                        info});
            return ((LibraryInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateLibraryInfo(LibraryInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLibraryInfo", new object[] {
                        info}, callback, asyncState);
        }
        
        public LibraryInfo EndUpdateLibraryInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LibraryInfo)(results[0]));
        }
        
        public void UpdateLibraryInfoAsync(LibraryInfo info) {
            this.UpdateLibraryInfoAsync(info, null);
        }
        
        public void UpdateLibraryInfoAsync(LibraryInfo info, object userState) {
            if ((this.UpdateLibraryInfoOperationCompleted == null)) {
                this.UpdateLibraryInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLibraryInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateLibraryInfo", new object[] {
                        info}, this.UpdateLibraryInfoOperationCompleted, userState);
        }
        
        private void OnUpdateLibraryInfoOperationCompleted(object arg) {
            if ((this.UpdateLibraryInfoCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLibraryInfoCompletedEvent(this, new UpdateLibraryInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateLibraryEffecPartitionId", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLibraryEffecPartitionId(string effecPartitionId) {
            this.Invoke("UpdateLibraryEffecPartitionId", new object[] {
                        effecPartitionId});
        }
        
        public System.IAsyncResult BeginUpdateLibraryEffecPartitionId(string effecPartitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLibraryEffecPartitionId", new object[] {
                        effecPartitionId}, callback, asyncState);
        }
        
        public void EndUpdateLibraryEffecPartitionId(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateLibraryEffecPartitionIdAsync(string effecPartitionId) {
            this.UpdateLibraryEffecPartitionIdAsync(effecPartitionId, null);
        }
        
        public void UpdateLibraryEffecPartitionIdAsync(string effecPartitionId, object userState) {
            if ((this.UpdateLibraryEffecPartitionIdOperationCompleted == null)) {
                this.UpdateLibraryEffecPartitionIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLibraryEffecPartitionIdOperationCompleted);
            }
            this.InvokeAsync("UpdateLibraryEffecPartitionId", new object[] {
                        effecPartitionId}, this.UpdateLibraryEffecPartitionIdOperationCompleted, userState);
        }
        
        private void OnUpdateLibraryEffecPartitionIdOperationCompleted(object arg) {
            if ((this.UpdateLibraryEffecPartitionIdCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLibraryEffecPartitionIdCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family AddFamily(string lang, System.Guid moniker, long srcLibraryId, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            object[] results = this.Invoke("AddFamily", new object[] {
                        lang,
                        moniker,
                        srcLibraryId,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginAddFamily(string lang, System.Guid moniker, long srcLibraryId, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFamily", new object[] {
                        lang,
                        moniker,
                        srcLibraryId,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs}, callback, asyncState);
        }
        
        public Family EndAddFamily(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void AddFamilyAsync(string lang, System.Guid moniker, long srcLibraryId, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            this.AddFamilyAsync(lang, moniker, srcLibraryId, srcMoniker, srcRevisionId, srcActive, aspects, aspectBlobs, null);
        }
        
        public void AddFamilyAsync(string lang, System.Guid moniker, long srcLibraryId, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs, object userState) {
            if ((this.AddFamilyOperationCompleted == null)) {
                this.AddFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFamilyOperationCompleted);
            }
            this.InvokeAsync("AddFamily", new object[] {
                        lang,
                        moniker,
                        srcLibraryId,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs}, this.AddFamilyOperationCompleted, userState);
        }
        
        private void OnAddFamilyOperationCompleted(object arg) {
            if ((this.AddFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFamilyCompletedEvent(this, new AddFamilyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddFamilyFromLibrary", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family AddFamilyFromLibrary(string lang, System.Guid moniker, System.Guid srcLibraryMoniker, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            object[] results = this.Invoke("AddFamilyFromLibrary", new object[] {
                        lang,
                        moniker,
                        srcLibraryMoniker,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginAddFamilyFromLibrary(string lang, System.Guid moniker, System.Guid srcLibraryMoniker, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFamilyFromLibrary", new object[] {
                        lang,
                        moniker,
                        srcLibraryMoniker,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs}, callback, asyncState);
        }
        
        public Family EndAddFamilyFromLibrary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void AddFamilyFromLibraryAsync(string lang, System.Guid moniker, System.Guid srcLibraryMoniker, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            this.AddFamilyFromLibraryAsync(lang, moniker, srcLibraryMoniker, srcMoniker, srcRevisionId, srcActive, aspects, aspectBlobs, null);
        }
        
        public void AddFamilyFromLibraryAsync(string lang, System.Guid moniker, System.Guid srcLibraryMoniker, System.Guid srcMoniker, System.Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects, byte[][] aspectBlobs, object userState) {
            if ((this.AddFamilyFromLibraryOperationCompleted == null)) {
                this.AddFamilyFromLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFamilyFromLibraryOperationCompleted);
            }
            this.InvokeAsync("AddFamilyFromLibrary", new object[] {
                        lang,
                        moniker,
                        srcLibraryMoniker,
                        srcMoniker,
                        srcRevisionId,
                        srcActive,
                        aspects,
                        aspectBlobs}, this.AddFamilyFromLibraryOperationCompleted, userState);
        }
        
        private void OnAddFamilyFromLibraryOperationCompleted(object arg) {
            if ((this.AddFamilyFromLibraryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFamilyFromLibraryCompletedEvent(this, new AddFamilyFromLibraryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddDerivedFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family AddDerivedFamily(long libraryId, System.Guid familyId) {
            object[] results = this.Invoke("AddDerivedFamily", new object[] {
                        libraryId,
                        familyId});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginAddDerivedFamily(long libraryId, System.Guid familyId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDerivedFamily", new object[] {
                        libraryId,
                        familyId}, callback, asyncState);
        }
        
        public Family EndAddDerivedFamily(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void AddDerivedFamilyAsync(long libraryId, System.Guid familyId) {
            this.AddDerivedFamilyAsync(libraryId, familyId, null);
        }
        
        public void AddDerivedFamilyAsync(long libraryId, System.Guid familyId, object userState) {
            if ((this.AddDerivedFamilyOperationCompleted == null)) {
                this.AddDerivedFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDerivedFamilyOperationCompleted);
            }
            this.InvokeAsync("AddDerivedFamily", new object[] {
                        libraryId,
                        familyId}, this.AddDerivedFamilyOperationCompleted, userState);
        }
        
        private void OnAddDerivedFamilyOperationCompleted(object arg) {
            if ((this.AddDerivedFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDerivedFamilyCompletedEvent(this, new AddDerivedFamilyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family UpdateFamily(string lang, System.Guid id, System.Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            object[] results = this.Invoke("UpdateFamily", new object[] {
                        lang,
                        id,
                        revisionId,
                        aspects,
                        aspectBlobs});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateFamily(string lang, System.Guid id, System.Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateFamily", new object[] {
                        lang,
                        id,
                        revisionId,
                        aspects,
                        aspectBlobs}, callback, asyncState);
        }
        
        public Family EndUpdateFamily(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void UpdateFamilyAsync(string lang, System.Guid id, System.Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs) {
            this.UpdateFamilyAsync(lang, id, revisionId, aspects, aspectBlobs, null);
        }
        
        public void UpdateFamilyAsync(string lang, System.Guid id, System.Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs, object userState) {
            if ((this.UpdateFamilyOperationCompleted == null)) {
                this.UpdateFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateFamilyOperationCompleted);
            }
            this.InvokeAsync("UpdateFamily", new object[] {
                        lang,
                        id,
                        revisionId,
                        aspects,
                        aspectBlobs}, this.UpdateFamilyOperationCompleted, userState);
        }
        
        private void OnUpdateFamilyOperationCompleted(object arg) {
            if ((this.UpdateFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateFamilyCompletedEvent(this, new UpdateFamilyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddFamilyAspect", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddFamilyAspect(System.Guid internalName, System.Guid revisionId, string aspect, string index, string format, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            this.Invoke("AddFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspect,
                        index,
                        format,
                        data});
        }
        
        public System.IAsyncResult BeginAddFamilyAspect(System.Guid internalName, System.Guid revisionId, string aspect, string index, string format, byte[] data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspect,
                        index,
                        format,
                        data}, callback, asyncState);
        }
        
        public void EndAddFamilyAspect(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddFamilyAspectAsync(System.Guid internalName, System.Guid revisionId, string aspect, string index, string format, byte[] data) {
            this.AddFamilyAspectAsync(internalName, revisionId, aspect, index, format, data, null);
        }
        
        public void AddFamilyAspectAsync(System.Guid internalName, System.Guid revisionId, string aspect, string index, string format, byte[] data, object userState) {
            if ((this.AddFamilyAspectOperationCompleted == null)) {
                this.AddFamilyAspectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFamilyAspectOperationCompleted);
            }
            this.InvokeAsync("AddFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspect,
                        index,
                        format,
                        data}, this.AddFamilyAspectOperationCompleted, userState);
        }
        
        private void OnAddFamilyAspectOperationCompleted(object arg) {
            if ((this.AddFamilyAspectCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFamilyAspectCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteFamilyAspect", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family DeleteFamilyAspect(System.Guid internalName, System.Guid revisionId, string aspectName, string index) {
            object[] results = this.Invoke("DeleteFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspectName,
                        index});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteFamilyAspect(System.Guid internalName, System.Guid revisionId, string aspectName, string index, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspectName,
                        index}, callback, asyncState);
        }
        
        public Family EndDeleteFamilyAspect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void DeleteFamilyAspectAsync(System.Guid internalName, System.Guid revisionId, string aspectName, string index) {
            this.DeleteFamilyAspectAsync(internalName, revisionId, aspectName, index, null);
        }
        
        public void DeleteFamilyAspectAsync(System.Guid internalName, System.Guid revisionId, string aspectName, string index, object userState) {
            if ((this.DeleteFamilyAspectOperationCompleted == null)) {
                this.DeleteFamilyAspectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFamilyAspectOperationCompleted);
            }
            this.InvokeAsync("DeleteFamilyAspect", new object[] {
                        internalName,
                        revisionId,
                        aspectName,
                        index}, this.DeleteFamilyAspectOperationCompleted, userState);
        }
        
        private void OnDeleteFamilyAspectOperationCompleted(object arg) {
            if ((this.DeleteFamilyAspectCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFamilyAspectCompletedEvent(this, new DeleteFamilyAspectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateDerivedFamilyLink", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DerivedFamilyLink UpdateDerivedFamilyLink(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active) {
            object[] results = this.Invoke("UpdateDerivedFamilyLink", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active});
            return ((DerivedFamilyLink)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateDerivedFamilyLink(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDerivedFamilyLink", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active}, callback, asyncState);
        }
        
        public DerivedFamilyLink EndUpdateDerivedFamilyLink(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DerivedFamilyLink)(results[0]));
        }
        
        public void UpdateDerivedFamilyLinkAsync(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active) {
            this.UpdateDerivedFamilyLinkAsync(moniker, srcLibraryId, srcRevisionId, active, null);
        }
        
        public void UpdateDerivedFamilyLinkAsync(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active, object userState) {
            if ((this.UpdateDerivedFamilyLinkOperationCompleted == null)) {
                this.UpdateDerivedFamilyLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDerivedFamilyLinkOperationCompleted);
            }
            this.InvokeAsync("UpdateDerivedFamilyLink", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active}, this.UpdateDerivedFamilyLinkOperationCompleted, userState);
        }
        
        private void OnUpdateDerivedFamilyLinkOperationCompleted(object arg) {
            if ((this.UpdateDerivedFamilyLinkCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDerivedFamilyLinkCompletedEvent(this, new UpdateDerivedFamilyLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateDerivedFamilyLink_BumpRevision", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DerivedFamilyLink UpdateDerivedFamilyLink_BumpRevision(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active) {
            object[] results = this.Invoke("UpdateDerivedFamilyLink_BumpRevision", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active});
            return ((DerivedFamilyLink)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateDerivedFamilyLink_BumpRevision(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDerivedFamilyLink_BumpRevision", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active}, callback, asyncState);
        }
        
        public DerivedFamilyLink EndUpdateDerivedFamilyLink_BumpRevision(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DerivedFamilyLink)(results[0]));
        }
        
        public void UpdateDerivedFamilyLink_BumpRevisionAsync(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active) {
            this.UpdateDerivedFamilyLink_BumpRevisionAsync(moniker, srcLibraryId, srcRevisionId, active, null);
        }
        
        public void UpdateDerivedFamilyLink_BumpRevisionAsync(System.Guid moniker, long srcLibraryId, System.Guid srcRevisionId, bool active, object userState) {
            if ((this.UpdateDerivedFamilyLink_BumpRevisionOperationCompleted == null)) {
                this.UpdateDerivedFamilyLink_BumpRevisionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDerivedFamilyLink_BumpRevisionOperationCompleted);
            }
            this.InvokeAsync("UpdateDerivedFamilyLink_BumpRevision", new object[] {
                        moniker,
                        srcLibraryId,
                        srcRevisionId,
                        active}, this.UpdateDerivedFamilyLink_BumpRevisionOperationCompleted, userState);
        }
        
        private void OnUpdateDerivedFamilyLink_BumpRevisionOperationCompleted(object arg) {
            if ((this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDerivedFamilyLink_BumpRevisionCompletedEvent(this, new UpdateDerivedFamilyLink_BumpRevisionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteDerivedFamilyLink", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDerivedFamilyLink(System.Guid moniker) {
            this.Invoke("DeleteDerivedFamilyLink", new object[] {
                        moniker});
        }
        
        public System.IAsyncResult BeginDeleteDerivedFamilyLink(System.Guid moniker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDerivedFamilyLink", new object[] {
                        moniker}, callback, asyncState);
        }
        
        public void EndDeleteDerivedFamilyLink(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteDerivedFamilyLinkAsync(System.Guid moniker) {
            this.DeleteDerivedFamilyLinkAsync(moniker, null);
        }
        
        public void DeleteDerivedFamilyLinkAsync(System.Guid moniker, object userState) {
            if ((this.DeleteDerivedFamilyLinkOperationCompleted == null)) {
                this.DeleteDerivedFamilyLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDerivedFamilyLinkOperationCompleted);
            }
            this.InvokeAsync("DeleteDerivedFamilyLink", new object[] {
                        moniker}, this.DeleteDerivedFamilyLinkOperationCompleted, userState);
        }
        
        private void OnDeleteDerivedFamilyLinkOperationCompleted(object arg) {
            if ((this.DeleteDerivedFamilyLinkCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDerivedFamilyLinkCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteDerivedFamilyLink_BumpRevision", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDerivedFamilyLink_BumpRevision(System.Guid moniker) {
            this.Invoke("DeleteDerivedFamilyLink_BumpRevision", new object[] {
                        moniker});
        }
        
        public System.IAsyncResult BeginDeleteDerivedFamilyLink_BumpRevision(System.Guid moniker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDerivedFamilyLink_BumpRevision", new object[] {
                        moniker}, callback, asyncState);
        }
        
        public void EndDeleteDerivedFamilyLink_BumpRevision(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteDerivedFamilyLink_BumpRevisionAsync(System.Guid moniker) {
            this.DeleteDerivedFamilyLink_BumpRevisionAsync(moniker, null);
        }
        
        public void DeleteDerivedFamilyLink_BumpRevisionAsync(System.Guid moniker, object userState) {
            if ((this.DeleteDerivedFamilyLink_BumpRevisionOperationCompleted == null)) {
                this.DeleteDerivedFamilyLink_BumpRevisionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDerivedFamilyLink_BumpRevisionOperationCompleted);
            }
            this.InvokeAsync("DeleteDerivedFamilyLink_BumpRevision", new object[] {
                        moniker}, this.DeleteDerivedFamilyLink_BumpRevisionOperationCompleted, userState);
        }
        
        private void OnDeleteDerivedFamilyLink_BumpRevisionOperationCompleted(object arg) {
            if ((this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDerivedFamilyLink_BumpRevisionCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyByMoniker", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family GetFamilyByMoniker(System.Guid moniker) {
            object[] results = this.Invoke("GetFamilyByMoniker", new object[] {
                        moniker});
            return ((Family)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyByMoniker(System.Guid moniker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyByMoniker", new object[] {
                        moniker}, callback, asyncState);
        }
        
        public Family EndGetFamilyByMoniker(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family)(results[0]));
        }
        
        public void GetFamilyByMonikerAsync(System.Guid moniker) {
            this.GetFamilyByMonikerAsync(moniker, null);
        }
        
        public void GetFamilyByMonikerAsync(System.Guid moniker, object userState) {
            if ((this.GetFamilyByMonikerOperationCompleted == null)) {
                this.GetFamilyByMonikerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyByMonikerOperationCompleted);
            }
            this.InvokeAsync("GetFamilyByMoniker", new object[] {
                        moniker}, this.GetFamilyByMonikerOperationCompleted, userState);
        }
        
        private void OnGetFamilyByMonikerOperationCompleted(object arg) {
            if ((this.GetFamilyByMonikerCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyByMonikerCompletedEvent(this, new GetFamilyByMonikerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyRowCatParamVals", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CatParamVal[] GetFamilyRowCatParamVals(System.Guid[] familyMonikers, string[] rowIds, System.Guid[] paramMonikers, string language) {
            object[] results = this.Invoke("GetFamilyRowCatParamVals", new object[] {
                        familyMonikers,
                        rowIds,
                        paramMonikers,
                        language});
            return ((CatParamVal[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyRowCatParamVals(System.Guid[] familyMonikers, string[] rowIds, System.Guid[] paramMonikers, string language, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyRowCatParamVals", new object[] {
                        familyMonikers,
                        rowIds,
                        paramMonikers,
                        language}, callback, asyncState);
        }
        
        public CatParamVal[] EndGetFamilyRowCatParamVals(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CatParamVal[])(results[0]));
        }
        
        public void GetFamilyRowCatParamValsAsync(System.Guid[] familyMonikers, string[] rowIds, System.Guid[] paramMonikers, string language) {
            this.GetFamilyRowCatParamValsAsync(familyMonikers, rowIds, paramMonikers, language, null);
        }
        
        public void GetFamilyRowCatParamValsAsync(System.Guid[] familyMonikers, string[] rowIds, System.Guid[] paramMonikers, string language, object userState) {
            if ((this.GetFamilyRowCatParamValsOperationCompleted == null)) {
                this.GetFamilyRowCatParamValsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyRowCatParamValsOperationCompleted);
            }
            this.InvokeAsync("GetFamilyRowCatParamVals", new object[] {
                        familyMonikers,
                        rowIds,
                        paramMonikers,
                        language}, this.GetFamilyRowCatParamValsOperationCompleted, userState);
        }
        
        private void OnGetFamilyRowCatParamValsOperationCompleted(object arg) {
            if ((this.GetFamilyRowCatParamValsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyRowCatParamValsCompletedEvent(this, new GetFamilyRowCatParamValsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamiliesByMonikers", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family[] GetFamiliesByMonikers(System.Guid[] monikers) {
            object[] results = this.Invoke("GetFamiliesByMonikers", new object[] {
                        monikers});
            return ((Family[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamiliesByMonikers(System.Guid[] monikers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamiliesByMonikers", new object[] {
                        monikers}, callback, asyncState);
        }
        
        public Family[] EndGetFamiliesByMonikers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family[])(results[0]));
        }
        
        public void GetFamiliesByMonikersAsync(System.Guid[] monikers) {
            this.GetFamiliesByMonikersAsync(monikers, null);
        }
        
        public void GetFamiliesByMonikersAsync(System.Guid[] monikers, object userState) {
            if ((this.GetFamiliesByMonikersOperationCompleted == null)) {
                this.GetFamiliesByMonikersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamiliesByMonikersOperationCompleted);
            }
            this.InvokeAsync("GetFamiliesByMonikers", new object[] {
                        monikers}, this.GetFamiliesByMonikersOperationCompleted, userState);
        }
        
        private void OnGetFamiliesByMonikersOperationCompleted(object arg) {
            if ((this.GetFamiliesByMonikersCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamiliesByMonikersCompletedEvent(this, new GetFamiliesByMonikersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyAspect", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FamilyAspect GetFamilyAspect(System.Guid familyId, string aspectName, string index, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] data) {
            object[] results = this.Invoke("GetFamilyAspect", new object[] {
                        familyId,
                        aspectName,
                        index});
            data = ((byte[])(results[1]));
            return ((FamilyAspect)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyAspect(System.Guid familyId, string aspectName, string index, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyAspect", new object[] {
                        familyId,
                        aspectName,
                        index}, callback, asyncState);
        }
        
        public FamilyAspect EndGetFamilyAspect(System.IAsyncResult asyncResult, out byte[] data) {
            object[] results = this.EndInvoke(asyncResult);
            data = ((byte[])(results[1]));
            return ((FamilyAspect)(results[0]));
        }
        
        public void GetFamilyAspectAsync(System.Guid familyId, string aspectName, string index) {
            this.GetFamilyAspectAsync(familyId, aspectName, index, null);
        }
        
        public void GetFamilyAspectAsync(System.Guid familyId, string aspectName, string index, object userState) {
            if ((this.GetFamilyAspectOperationCompleted == null)) {
                this.GetFamilyAspectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyAspectOperationCompleted);
            }
            this.InvokeAsync("GetFamilyAspect", new object[] {
                        familyId,
                        aspectName,
                        index}, this.GetFamilyAspectOperationCompleted, userState);
        }
        
        private void OnGetFamilyAspectOperationCompleted(object arg) {
            if ((this.GetFamilyAspectCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyAspectCompletedEvent(this, new GetFamilyAspectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyAspectsByMonikers", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FamilyAspect[] GetFamilyAspectsByMonikers(System.Guid[] monikerArray, string aspectName, out byte[][] aspectBlobArray) {
            object[] results = this.Invoke("GetFamilyAspectsByMonikers", new object[] {
                        monikerArray,
                        aspectName});
            aspectBlobArray = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyAspectsByMonikers(System.Guid[] monikerArray, string aspectName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyAspectsByMonikers", new object[] {
                        monikerArray,
                        aspectName}, callback, asyncState);
        }
        
        public FamilyAspect[] EndGetFamilyAspectsByMonikers(System.IAsyncResult asyncResult, out byte[][] aspectBlobArray) {
            object[] results = this.EndInvoke(asyncResult);
            aspectBlobArray = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public void GetFamilyAspectsByMonikersAsync(System.Guid[] monikerArray, string aspectName) {
            this.GetFamilyAspectsByMonikersAsync(monikerArray, aspectName, null);
        }
        
        public void GetFamilyAspectsByMonikersAsync(System.Guid[] monikerArray, string aspectName, object userState) {
            if ((this.GetFamilyAspectsByMonikersOperationCompleted == null)) {
                this.GetFamilyAspectsByMonikersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyAspectsByMonikersOperationCompleted);
            }
            this.InvokeAsync("GetFamilyAspectsByMonikers", new object[] {
                        monikerArray,
                        aspectName}, this.GetFamilyAspectsByMonikersOperationCompleted, userState);
        }
        
        private void OnGetFamilyAspectsByMonikersOperationCompleted(object arg) {
            if ((this.GetFamilyAspectsByMonikersCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyAspectsByMonikersCompletedEvent(this, new GetFamilyAspectsByMonikersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyAspectNamesByMoniker", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetFamilyAspectNamesByMoniker(System.Guid moniker) {
            object[] results = this.Invoke("GetFamilyAspectNamesByMoniker", new object[] {
                        moniker});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyAspectNamesByMoniker(System.Guid moniker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyAspectNamesByMoniker", new object[] {
                        moniker}, callback, asyncState);
        }
        
        public string[] EndGetFamilyAspectNamesByMoniker(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetFamilyAspectNamesByMonikerAsync(System.Guid moniker) {
            this.GetFamilyAspectNamesByMonikerAsync(moniker, null);
        }
        
        public void GetFamilyAspectNamesByMonikerAsync(System.Guid moniker, object userState) {
            if ((this.GetFamilyAspectNamesByMonikerOperationCompleted == null)) {
                this.GetFamilyAspectNamesByMonikerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyAspectNamesByMonikerOperationCompleted);
            }
            this.InvokeAsync("GetFamilyAspectNamesByMoniker", new object[] {
                        moniker}, this.GetFamilyAspectNamesByMonikerOperationCompleted, userState);
        }
        
        private void OnGetFamilyAspectNamesByMonikerOperationCompleted(object arg) {
            if ((this.GetFamilyAspectNamesByMonikerCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyAspectNamesByMonikerCompletedEvent(this, new GetFamilyAspectNamesByMonikerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyAspectIndexNamesByMoniker", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetFamilyAspectIndexNamesByMoniker(System.Guid moniker, string aspectName) {
            object[] results = this.Invoke("GetFamilyAspectIndexNamesByMoniker", new object[] {
                        moniker,
                        aspectName});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyAspectIndexNamesByMoniker(System.Guid moniker, string aspectName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyAspectIndexNamesByMoniker", new object[] {
                        moniker,
                        aspectName}, callback, asyncState);
        }
        
        public string[] EndGetFamilyAspectIndexNamesByMoniker(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetFamilyAspectIndexNamesByMonikerAsync(System.Guid moniker, string aspectName) {
            this.GetFamilyAspectIndexNamesByMonikerAsync(moniker, aspectName, null);
        }
        
        public void GetFamilyAspectIndexNamesByMonikerAsync(System.Guid moniker, string aspectName, object userState) {
            if ((this.GetFamilyAspectIndexNamesByMonikerOperationCompleted == null)) {
                this.GetFamilyAspectIndexNamesByMonikerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyAspectIndexNamesByMonikerOperationCompleted);
            }
            this.InvokeAsync("GetFamilyAspectIndexNamesByMoniker", new object[] {
                        moniker,
                        aspectName}, this.GetFamilyAspectIndexNamesByMonikerOperationCompleted, userState);
        }
        
        private void OnGetFamilyAspectIndexNamesByMonikerOperationCompleted(object arg) {
            if ((this.GetFamilyAspectIndexNamesByMonikerCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyAspectIndexNamesByMonikerCompletedEvent(this, new GetFamilyAspectIndexNamesByMonikerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyAspects", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FamilyAspect[] GetFamilyAspects(System.Guid moniker, string[] aspectNameArray, out byte[][] aspectBlobArray) {
            object[] results = this.Invoke("GetFamilyAspects", new object[] {
                        moniker,
                        aspectNameArray});
            aspectBlobArray = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyAspects(System.Guid moniker, string[] aspectNameArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyAspects", new object[] {
                        moniker,
                        aspectNameArray}, callback, asyncState);
        }
        
        public FamilyAspect[] EndGetFamilyAspects(System.IAsyncResult asyncResult, out byte[][] aspectBlobArray) {
            object[] results = this.EndInvoke(asyncResult);
            aspectBlobArray = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public void GetFamilyAspectsAsync(System.Guid moniker, string[] aspectNameArray) {
            this.GetFamilyAspectsAsync(moniker, aspectNameArray, null);
        }
        
        public void GetFamilyAspectsAsync(System.Guid moniker, string[] aspectNameArray, object userState) {
            if ((this.GetFamilyAspectsOperationCompleted == null)) {
                this.GetFamilyAspectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyAspectsOperationCompleted);
            }
            this.InvokeAsync("GetFamilyAspects", new object[] {
                        moniker,
                        aspectNameArray}, this.GetFamilyAspectsOperationCompleted, userState);
        }
        
        private void OnGetFamilyAspectsOperationCompleted(object arg) {
            if ((this.GetFamilyAspectsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyAspectsCompletedEvent(this, new GetFamilyAspectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetAllFamilyAspects", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FamilyAspect[] GetAllFamilyAspects(System.Guid familyId, out byte[][] aspectBlobs) {
            object[] results = this.Invoke("GetAllFamilyAspects", new object[] {
                        familyId});
            aspectBlobs = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllFamilyAspects(System.Guid familyId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllFamilyAspects", new object[] {
                        familyId}, callback, asyncState);
        }
        
        public FamilyAspect[] EndGetAllFamilyAspects(System.IAsyncResult asyncResult, out byte[][] aspectBlobs) {
            object[] results = this.EndInvoke(asyncResult);
            aspectBlobs = ((byte[][])(results[1]));
            return ((FamilyAspect[])(results[0]));
        }
        
        public void GetAllFamilyAspectsAsync(System.Guid familyId) {
            this.GetAllFamilyAspectsAsync(familyId, null);
        }
        
        public void GetAllFamilyAspectsAsync(System.Guid familyId, object userState) {
            if ((this.GetAllFamilyAspectsOperationCompleted == null)) {
                this.GetAllFamilyAspectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllFamilyAspectsOperationCompleted);
            }
            this.InvokeAsync("GetAllFamilyAspects", new object[] {
                        familyId}, this.GetAllFamilyAspectsOperationCompleted, userState);
        }
        
        private void OnGetAllFamilyAspectsOperationCompleted(object arg) {
            if ((this.GetAllFamilyAspectsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllFamilyAspectsCompletedEvent(this, new GetAllFamilyAspectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteFamily(System.Guid moniker) {
            this.Invoke("DeleteFamily", new object[] {
                        moniker});
        }
        
        public System.IAsyncResult BeginDeleteFamily(System.Guid moniker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFamily", new object[] {
                        moniker}, callback, asyncState);
        }
        
        public void EndDeleteFamily(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteFamilyAsync(System.Guid moniker) {
            this.DeleteFamilyAsync(moniker, null);
        }
        
        public void DeleteFamilyAsync(System.Guid moniker, object userState) {
            if ((this.DeleteFamilyOperationCompleted == null)) {
                this.DeleteFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFamilyOperationCompleted);
            }
            this.InvokeAsync("DeleteFamily", new object[] {
                        moniker}, this.DeleteFamilyOperationCompleted, userState);
        }
        
        private void OnDeleteFamilyOperationCompleted(object arg) {
            if ((this.DeleteFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteFamilyCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/Search", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Search(ContentQuery query, bool recurse) {
            object[] results = this.Invoke("Search", new object[] {
                        query,
                        recurse});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginSearch(ContentQuery query, bool recurse, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Search", new object[] {
                        query,
                        recurse}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SearchAsync(ContentQuery query, bool recurse) {
            this.SearchAsync(query, recurse, null);
        }
        
        public void SearchAsync(ContentQuery query, bool recurse, object userState) {
            if ((this.SearchOperationCompleted == null)) {
                this.SearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchOperationCompleted);
            }
            this.InvokeAsync("Search", new object[] {
                        query,
                        recurse}, this.SearchOperationCompleted, userState);
        }
        
        private void OnSearchOperationCompleted(object arg) {
            if ((this.SearchCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchCompletedEvent(this, new SearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryDomains", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Domain[] GetCategoryDomains() {
            object[] results = this.Invoke("GetCategoryDomains", new object[0]);
            return ((Domain[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryDomains(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryDomains", new object[0], callback, asyncState);
        }
        
        public Domain[] EndGetCategoryDomains(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Domain[])(results[0]));
        }
        
        public void GetCategoryDomainsAsync() {
            this.GetCategoryDomainsAsync(null);
        }
        
        public void GetCategoryDomainsAsync(object userState) {
            if ((this.GetCategoryDomainsOperationCompleted == null)) {
                this.GetCategoryDomainsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryDomainsOperationCompleted);
            }
            this.InvokeAsync("GetCategoryDomains", new object[0], this.GetCategoryDomainsOperationCompleted, userState);
        }
        
        private void OnGetCategoryDomainsOperationCompleted(object arg) {
            if ((this.GetCategoryDomainsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryDomainsCompletedEvent(this, new GetCategoryDomainsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/FindCategoryIcons", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CategoryIcon[] FindCategoryIcons(System.Guid[] categoryIds) {
            object[] results = this.Invoke("FindCategoryIcons", new object[] {
                        categoryIds});
            return ((CategoryIcon[])(results[0]));
        }
        
        public System.IAsyncResult BeginFindCategoryIcons(System.Guid[] categoryIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindCategoryIcons", new object[] {
                        categoryIds}, callback, asyncState);
        }
        
        public CategoryIcon[] EndFindCategoryIcons(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CategoryIcon[])(results[0]));
        }
        
        public void FindCategoryIconsAsync(System.Guid[] categoryIds) {
            this.FindCategoryIconsAsync(categoryIds, null);
        }
        
        public void FindCategoryIconsAsync(System.Guid[] categoryIds, object userState) {
            if ((this.FindCategoryIconsOperationCompleted == null)) {
                this.FindCategoryIconsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindCategoryIconsOperationCompleted);
            }
            this.InvokeAsync("FindCategoryIcons", new object[] {
                        categoryIds}, this.FindCategoryIconsOperationCompleted, userState);
        }
        
        private void OnFindCategoryIconsOperationCompleted(object arg) {
            if ((this.FindCategoryIconsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindCategoryIconsCompletedEvent(this, new FindCategoryIconsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddCategoryDomain", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddCategoryDomain(string domainName, bool hidden) {
            object[] results = this.Invoke("AddCategoryDomain", new object[] {
                        domainName,
                        hidden});
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginAddCategoryDomain(string domainName, bool hidden, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCategoryDomain", new object[] {
                        domainName,
                        hidden}, callback, asyncState);
        }
        
        public long EndAddCategoryDomain(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void AddCategoryDomainAsync(string domainName, bool hidden) {
            this.AddCategoryDomainAsync(domainName, hidden, null);
        }
        
        public void AddCategoryDomainAsync(string domainName, bool hidden, object userState) {
            if ((this.AddCategoryDomainOperationCompleted == null)) {
                this.AddCategoryDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoryDomainOperationCompleted);
            }
            this.InvokeAsync("AddCategoryDomain", new object[] {
                        domainName,
                        hidden}, this.AddCategoryDomainOperationCompleted, userState);
        }
        
        private void OnAddCategoryDomainOperationCompleted(object arg) {
            if ((this.AddCategoryDomainCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCategoryDomainCompletedEvent(this, new AddCategoryDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddCategory(string domainName, Category wsCat, System.Guid parentCatName) {
            this.Invoke("AddCategory", new object[] {
                        domainName,
                        wsCat,
                        parentCatName});
        }
        
        public System.IAsyncResult BeginAddCategory(string domainName, Category wsCat, System.Guid parentCatName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCategory", new object[] {
                        domainName,
                        wsCat,
                        parentCatName}, callback, asyncState);
        }
        
        public void EndAddCategory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddCategoryAsync(string domainName, Category wsCat, System.Guid parentCatName) {
            this.AddCategoryAsync(domainName, wsCat, parentCatName, null);
        }
        
        public void AddCategoryAsync(string domainName, Category wsCat, System.Guid parentCatName, object userState) {
            if ((this.AddCategoryOperationCompleted == null)) {
                this.AddCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoryOperationCompleted);
            }
            this.InvokeAsync("AddCategory", new object[] {
                        domainName,
                        wsCat,
                        parentCatName}, this.AddCategoryOperationCompleted, userState);
        }
        
        private void OnAddCategoryOperationCompleted(object arg) {
            if ((this.AddCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCategoryCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddCategories", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddCategories(string domainName, Category[] wsCats) {
            this.Invoke("AddCategories", new object[] {
                        domainName,
                        wsCats});
        }
        
        public System.IAsyncResult BeginAddCategories(string domainName, Category[] wsCats, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCategories", new object[] {
                        domainName,
                        wsCats}, callback, asyncState);
        }
        
        public void EndAddCategories(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddCategoriesAsync(string domainName, Category[] wsCats) {
            this.AddCategoriesAsync(domainName, wsCats, null);
        }
        
        public void AddCategoriesAsync(string domainName, Category[] wsCats, object userState) {
            if ((this.AddCategoriesOperationCompleted == null)) {
                this.AddCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoriesOperationCompleted);
            }
            this.InvokeAsync("AddCategories", new object[] {
                        domainName,
                        wsCats}, this.AddCategoriesOperationCompleted, userState);
        }
        
        private void OnAddCategoriesOperationCompleted(object arg) {
            if ((this.AddCategoriesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCategoriesCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoriesVersion", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetCategoriesVersion(string strDomain) {
            object[] results = this.Invoke("GetCategoriesVersion", new object[] {
                        strDomain});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoriesVersion(string strDomain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoriesVersion", new object[] {
                        strDomain}, callback, asyncState);
        }
        
        public System.Guid EndGetCategoriesVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetCategoriesVersionAsync(string strDomain) {
            this.GetCategoriesVersionAsync(strDomain, null);
        }
        
        public void GetCategoriesVersionAsync(string strDomain, object userState) {
            if ((this.GetCategoriesVersionOperationCompleted == null)) {
                this.GetCategoriesVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoriesVersionOperationCompleted);
            }
            this.InvokeAsync("GetCategoriesVersion", new object[] {
                        strDomain}, this.GetCategoriesVersionOperationCompleted, userState);
        }
        
        private void OnGetCategoriesVersionOperationCompleted(object arg) {
            if ((this.GetCategoriesVersionCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoriesVersionCompletedEvent(this, new GetCategoriesVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Category GetCategory(string domainName, string categoryName, string strLanguage, bool getParams, bool getSubcats, bool getAttributes) {
            object[] results = this.Invoke("GetCategory", new object[] {
                        domainName,
                        categoryName,
                        strLanguage,
                        getParams,
                        getSubcats,
                        getAttributes});
            return ((Category)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategory(string domainName, string categoryName, string strLanguage, bool getParams, bool getSubcats, bool getAttributes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategory", new object[] {
                        domainName,
                        categoryName,
                        strLanguage,
                        getParams,
                        getSubcats,
                        getAttributes}, callback, asyncState);
        }
        
        public Category EndGetCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Category)(results[0]));
        }
        
        public void GetCategoryAsync(string domainName, string categoryName, string strLanguage, bool getParams, bool getSubcats, bool getAttributes) {
            this.GetCategoryAsync(domainName, categoryName, strLanguage, getParams, getSubcats, getAttributes, null);
        }
        
        public void GetCategoryAsync(string domainName, string categoryName, string strLanguage, bool getParams, bool getSubcats, bool getAttributes, object userState) {
            if ((this.GetCategoryOperationCompleted == null)) {
                this.GetCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryOperationCompleted);
            }
            this.InvokeAsync("GetCategory", new object[] {
                        domainName,
                        categoryName,
                        strLanguage,
                        getParams,
                        getSubcats,
                        getAttributes}, this.GetCategoryOperationCompleted, userState);
        }
        
        private void OnGetCategoryOperationCompleted(object arg) {
            if ((this.GetCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryCompletedEvent(this, new GetCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategories", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Category[] GetCategories(string strDomain, string strLanguage) {
            object[] results = this.Invoke("GetCategories", new object[] {
                        strDomain,
                        strLanguage});
            return ((Category[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategories(string strDomain, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategories", new object[] {
                        strDomain,
                        strLanguage}, callback, asyncState);
        }
        
        public Category[] EndGetCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Category[])(results[0]));
        }
        
        public void GetCategoriesAsync(string strDomain, string strLanguage) {
            this.GetCategoriesAsync(strDomain, strLanguage, null);
        }
        
        public void GetCategoriesAsync(string strDomain, string strLanguage, object userState) {
            if ((this.GetCategoriesOperationCompleted == null)) {
                this.GetCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoriesOperationCompleted);
            }
            this.InvokeAsync("GetCategories", new object[] {
                        strDomain,
                        strLanguage}, this.GetCategoriesOperationCompleted, userState);
        }
        
        private void OnGetCategoriesOperationCompleted(object arg) {
            if ((this.GetCategoriesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoriesCompletedEvent(this, new GetCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteCategory(string domainName, string categoryName) {
            this.Invoke("DeleteCategory", new object[] {
                        domainName,
                        categoryName});
        }
        
        public System.IAsyncResult BeginDeleteCategory(string domainName, string categoryName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteCategory", new object[] {
                        domainName,
                        categoryName}, callback, asyncState);
        }
        
        public void EndDeleteCategory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteCategoryAsync(string domainName, string categoryName) {
            this.DeleteCategoryAsync(domainName, categoryName, null);
        }
        
        public void DeleteCategoryAsync(string domainName, string categoryName, object userState) {
            if ((this.DeleteCategoryOperationCompleted == null)) {
                this.DeleteCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCategoryOperationCompleted);
            }
            this.InvokeAsync("DeleteCategory", new object[] {
                        domainName,
                        categoryName}, this.DeleteCategoryOperationCompleted, userState);
        }
        
        private void OnDeleteCategoryOperationCompleted(object arg) {
            if ((this.DeleteCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCategoryCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/UpdateCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCategory(string domainName, System.Guid internalName, Value[] displayNames, string icon, CategoryAttribute[] attributes) {
            this.Invoke("UpdateCategory", new object[] {
                        domainName,
                        internalName,
                        displayNames,
                        icon,
                        attributes});
        }
        
        public System.IAsyncResult BeginUpdateCategory(string domainName, System.Guid internalName, Value[] displayNames, string icon, CategoryAttribute[] attributes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCategory", new object[] {
                        domainName,
                        internalName,
                        displayNames,
                        icon,
                        attributes}, callback, asyncState);
        }
        
        public void EndUpdateCategory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateCategoryAsync(string domainName, System.Guid internalName, Value[] displayNames, string icon, CategoryAttribute[] attributes) {
            this.UpdateCategoryAsync(domainName, internalName, displayNames, icon, attributes, null);
        }
        
        public void UpdateCategoryAsync(string domainName, System.Guid internalName, Value[] displayNames, string icon, CategoryAttribute[] attributes, object userState) {
            if ((this.UpdateCategoryOperationCompleted == null)) {
                this.UpdateCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCategoryOperationCompleted);
            }
            this.InvokeAsync("UpdateCategory", new object[] {
                        domainName,
                        internalName,
                        displayNames,
                        icon,
                        attributes}, this.UpdateCategoryOperationCompleted, userState);
        }
        
        private void OnUpdateCategoryOperationCompleted(object arg) {
            if ((this.UpdateCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCategoryCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/AddCategoryParameter", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddCategoryParameter(string domainName, System.Guid internalName, CategoryParameter param) {
            this.Invoke("AddCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        param});
        }
        
        public System.IAsyncResult BeginAddCategoryParameter(string domainName, System.Guid internalName, CategoryParameter param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        param}, callback, asyncState);
        }
        
        public void EndAddCategoryParameter(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddCategoryParameterAsync(string domainName, System.Guid internalName, CategoryParameter param) {
            this.AddCategoryParameterAsync(domainName, internalName, param, null);
        }
        
        public void AddCategoryParameterAsync(string domainName, System.Guid internalName, CategoryParameter param, object userState) {
            if ((this.AddCategoryParameterOperationCompleted == null)) {
                this.AddCategoryParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoryParameterOperationCompleted);
            }
            this.InvokeAsync("AddCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        param}, this.AddCategoryParameterOperationCompleted, userState);
        }
        
        private void OnAddCategoryParameterOperationCompleted(object arg) {
            if ((this.AddCategoryParameterCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCategoryParameterCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/DeleteCategoryParameter", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteCategoryParameter(string domainName, System.Guid internalName, System.Guid paramInternalName) {
            this.Invoke("DeleteCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        paramInternalName});
        }
        
        public System.IAsyncResult BeginDeleteCategoryParameter(string domainName, System.Guid internalName, System.Guid paramInternalName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        paramInternalName}, callback, asyncState);
        }
        
        public void EndDeleteCategoryParameter(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteCategoryParameterAsync(string domainName, System.Guid internalName, System.Guid paramInternalName) {
            this.DeleteCategoryParameterAsync(domainName, internalName, paramInternalName, null);
        }
        
        public void DeleteCategoryParameterAsync(string domainName, System.Guid internalName, System.Guid paramInternalName, object userState) {
            if ((this.DeleteCategoryParameterOperationCompleted == null)) {
                this.DeleteCategoryParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCategoryParameterOperationCompleted);
            }
            this.InvokeAsync("DeleteCategoryParameter", new object[] {
                        domainName,
                        internalName,
                        paramInternalName}, this.DeleteCategoryParameterOperationCompleted, userState);
        }
        
        private void OnDeleteCategoryParameterOperationCompleted(object arg) {
            if ((this.DeleteCategoryParameterCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCategoryParameterCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetTableOfContentsVersion", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetTableOfContentsVersion() {
            object[] results = this.Invoke("GetTableOfContentsVersion", new object[0]);
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTableOfContentsVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTableOfContentsVersion", new object[0], callback, asyncState);
        }
        
        public System.Guid EndGetTableOfContentsVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetTableOfContentsVersionAsync() {
            this.GetTableOfContentsVersionAsync(null);
        }
        
        public void GetTableOfContentsVersionAsync(object userState) {
            if ((this.GetTableOfContentsVersionOperationCompleted == null)) {
                this.GetTableOfContentsVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTableOfContentsVersionOperationCompleted);
            }
            this.InvokeAsync("GetTableOfContentsVersion", new object[0], this.GetTableOfContentsVersionOperationCompleted, userState);
        }
        
        private void OnGetTableOfContentsVersionOperationCompleted(object arg) {
            if ((this.GetTableOfContentsVersionCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTableOfContentsVersionCompletedEvent(this, new GetTableOfContentsVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetTableOfContents", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetTableOfContents(string lang) {
            object[] results = this.Invoke("GetTableOfContents", new object[] {
                        lang});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTableOfContents(string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTableOfContents", new object[] {
                        lang}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetTableOfContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void GetTableOfContentsAsync(string lang) {
            this.GetTableOfContentsAsync(lang, null);
        }
        
        public void GetTableOfContentsAsync(string lang, object userState) {
            if ((this.GetTableOfContentsOperationCompleted == null)) {
                this.GetTableOfContentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTableOfContentsOperationCompleted);
            }
            this.InvokeAsync("GetTableOfContents", new object[] {
                        lang}, this.GetTableOfContentsOperationCompleted, userState);
        }
        
        private void OnGetTableOfContentsOperationCompleted(object arg) {
            if ((this.GetTableOfContentsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTableOfContentsCompletedEvent(this, new GetTableOfContentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetTableOfContents2", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TableOfContents GetTableOfContents2(string lang) {
            object[] results = this.Invoke("GetTableOfContents2", new object[] {
                        lang});
            return ((TableOfContents)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTableOfContents2(string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTableOfContents2", new object[] {
                        lang}, callback, asyncState);
        }
        
        public TableOfContents EndGetTableOfContents2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TableOfContents)(results[0]));
        }
        
        public void GetTableOfContents2Async(string lang) {
            this.GetTableOfContents2Async(lang, null);
        }
        
        public void GetTableOfContents2Async(string lang, object userState) {
            if ((this.GetTableOfContents2OperationCompleted == null)) {
                this.GetTableOfContents2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTableOfContents2OperationCompleted);
            }
            this.InvokeAsync("GetTableOfContents2", new object[] {
                        lang}, this.GetTableOfContents2OperationCompleted, userState);
        }
        
        private void OnGetTableOfContents2OperationCompleted(object arg) {
            if ((this.GetTableOfContents2CompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTableOfContents2CompletedEvent(this, new GetTableOfContents2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetMergedTableOfContents", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TableOfContents GetMergedTableOfContents(string lang, long[] libraryIds) {
            object[] results = this.Invoke("GetMergedTableOfContents", new object[] {
                        lang,
                        libraryIds});
            return ((TableOfContents)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMergedTableOfContents(string lang, long[] libraryIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMergedTableOfContents", new object[] {
                        lang,
                        libraryIds}, callback, asyncState);
        }
        
        public TableOfContents EndGetMergedTableOfContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TableOfContents)(results[0]));
        }
        
        public void GetMergedTableOfContentsAsync(string lang, long[] libraryIds) {
            this.GetMergedTableOfContentsAsync(lang, libraryIds, null);
        }
        
        public void GetMergedTableOfContentsAsync(string lang, long[] libraryIds, object userState) {
            if ((this.GetMergedTableOfContentsOperationCompleted == null)) {
                this.GetMergedTableOfContentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMergedTableOfContentsOperationCompleted);
            }
            this.InvokeAsync("GetMergedTableOfContents", new object[] {
                        lang,
                        libraryIds}, this.GetMergedTableOfContentsOperationCompleted, userState);
        }
        
        private void OnGetMergedTableOfContentsOperationCompleted(object arg) {
            if ((this.GetMergedTableOfContentsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMergedTableOfContentsCompletedEvent(this, new GetMergedTableOfContentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/NeedsUpdate", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NeedsUpdate() {
            object[] results = this.Invoke("NeedsUpdate", new object[0]);
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginNeedsUpdate(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NeedsUpdate", new object[0], callback, asyncState);
        }
        
        public int EndNeedsUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void NeedsUpdateAsync() {
            this.NeedsUpdateAsync(null);
        }
        
        public void NeedsUpdateAsync(object userState) {
            if ((this.NeedsUpdateOperationCompleted == null)) {
                this.NeedsUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNeedsUpdateOperationCompleted);
            }
            this.InvokeAsync("NeedsUpdate", new object[0], this.NeedsUpdateOperationCompleted, userState);
        }
        
        private void OnNeedsUpdateOperationCompleted(object arg) {
            if ((this.NeedsUpdateCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NeedsUpdateCompletedEvent(this, new NeedsUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetDerivedFamilyLinksByFamilyMonikers", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DerivedFamilyLink[] GetDerivedFamilyLinksByFamilyMonikers(System.Guid[] monikerArray) {
            object[] results = this.Invoke("GetDerivedFamilyLinksByFamilyMonikers", new object[] {
                        monikerArray});
            return ((DerivedFamilyLink[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDerivedFamilyLinksByFamilyMonikers(System.Guid[] monikerArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDerivedFamilyLinksByFamilyMonikers", new object[] {
                        monikerArray}, callback, asyncState);
        }
        
        public DerivedFamilyLink[] EndGetDerivedFamilyLinksByFamilyMonikers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DerivedFamilyLink[])(results[0]));
        }
        
        public void GetDerivedFamilyLinksByFamilyMonikersAsync(System.Guid[] monikerArray) {
            this.GetDerivedFamilyLinksByFamilyMonikersAsync(monikerArray, null);
        }
        
        public void GetDerivedFamilyLinksByFamilyMonikersAsync(System.Guid[] monikerArray, object userState) {
            if ((this.GetDerivedFamilyLinksByFamilyMonikersOperationCompleted == null)) {
                this.GetDerivedFamilyLinksByFamilyMonikersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDerivedFamilyLinksByFamilyMonikersOperationCompleted);
            }
            this.InvokeAsync("GetDerivedFamilyLinksByFamilyMonikers", new object[] {
                        monikerArray}, this.GetDerivedFamilyLinksByFamilyMonikersOperationCompleted, userState);
        }
        
        private void OnGetDerivedFamilyLinksByFamilyMonikersOperationCompleted(object arg) {
            if ((this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDerivedFamilyLinksByFamilyMonikersCompletedEvent(this, new GetDerivedFamilyLinksByFamilyMonikersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetAllDirtyFamilies", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Family[] GetAllDirtyFamilies() {
            object[] results = this.Invoke("GetAllDirtyFamilies", new object[0]);
            return ((Family[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllDirtyFamilies(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllDirtyFamilies", new object[0], callback, asyncState);
        }
        
        public Family[] EndGetAllDirtyFamilies(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Family[])(results[0]));
        }
        
        public void GetAllDirtyFamiliesAsync() {
            this.GetAllDirtyFamiliesAsync(null);
        }
        
        public void GetAllDirtyFamiliesAsync(object userState) {
            if ((this.GetAllDirtyFamiliesOperationCompleted == null)) {
                this.GetAllDirtyFamiliesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllDirtyFamiliesOperationCompleted);
            }
            this.InvokeAsync("GetAllDirtyFamilies", new object[0], this.GetAllDirtyFamiliesOperationCompleted, userState);
        }
        
        private void OnGetAllDirtyFamiliesOperationCompleted(object arg) {
            if ((this.GetAllDirtyFamiliesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllDirtyFamiliesCompletedEvent(this, new GetAllDirtyFamiliesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/CompleteUpdate", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CompleteUpdate() {
            this.Invoke("CompleteUpdate", new object[0]);
        }
        
        public System.IAsyncResult BeginCompleteUpdate(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CompleteUpdate", new object[0], callback, asyncState);
        }
        
        public void EndCompleteUpdate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CompleteUpdateAsync() {
            this.CompleteUpdateAsync(null);
        }
        
        public void CompleteUpdateAsync(object userState) {
            if ((this.CompleteUpdateOperationCompleted == null)) {
                this.CompleteUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteUpdateOperationCompleted);
            }
            this.InvokeAsync("CompleteUpdate", new object[0], this.CompleteUpdateOperationCompleted, userState);
        }
        
        private void OnCompleteUpdateOperationCompleted(object arg) {
            if ((this.CompleteUpdateCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteUpdateCompletedEvent(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryRoots", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetCategoryRoots(DBFilter filter) {
            object[] results = this.Invoke("GetCategoryRoots", new object[] {
                        filter});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryRoots(DBFilter filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryRoots", new object[] {
                        filter}, callback, asyncState);
        }
        
        public System.Guid[] EndGetCategoryRoots(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetCategoryRootsAsync(DBFilter filter) {
            this.GetCategoryRootsAsync(filter, null);
        }
        
        public void GetCategoryRootsAsync(DBFilter filter, object userState) {
            if ((this.GetCategoryRootsOperationCompleted == null)) {
                this.GetCategoryRootsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryRootsOperationCompleted);
            }
            this.InvokeAsync("GetCategoryRoots", new object[] {
                        filter}, this.GetCategoryRootsOperationCompleted, userState);
        }
        
        private void OnGetCategoryRootsOperationCompleted(object arg) {
            if ((this.GetCategoryRootsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryRootsCompletedEvent(this, new GetCategoryRootsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryTreeByFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCategoryTreeByFamily(System.Guid familyGuid, int catType, string lang) {
            object[] results = this.Invoke("GetCategoryTreeByFamily", new object[] {
                        familyGuid,
                        catType,
                        lang});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryTreeByFamily(System.Guid familyGuid, int catType, string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryTreeByFamily", new object[] {
                        familyGuid,
                        catType,
                        lang}, callback, asyncState);
        }
        
        public string EndGetCategoryTreeByFamily(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetCategoryTreeByFamilyAsync(System.Guid familyGuid, int catType, string lang) {
            this.GetCategoryTreeByFamilyAsync(familyGuid, catType, lang, null);
        }
        
        public void GetCategoryTreeByFamilyAsync(System.Guid familyGuid, int catType, string lang, object userState) {
            if ((this.GetCategoryTreeByFamilyOperationCompleted == null)) {
                this.GetCategoryTreeByFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryTreeByFamilyOperationCompleted);
            }
            this.InvokeAsync("GetCategoryTreeByFamily", new object[] {
                        familyGuid,
                        catType,
                        lang}, this.GetCategoryTreeByFamilyOperationCompleted, userState);
        }
        
        private void OnGetCategoryTreeByFamilyOperationCompleted(object arg) {
            if ((this.GetCategoryTreeByFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryTreeByFamilyCompletedEvent(this, new GetCategoryTreeByFamilyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoriesByParent", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetCategoriesByParent(System.Guid parentCategoryGuid, bool recursive, DBFilter filter) {
            object[] results = this.Invoke("GetCategoriesByParent", new object[] {
                        parentCategoryGuid,
                        recursive,
                        filter});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoriesByParent(System.Guid parentCategoryGuid, bool recursive, DBFilter filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoriesByParent", new object[] {
                        parentCategoryGuid,
                        recursive,
                        filter}, callback, asyncState);
        }
        
        public System.Guid[] EndGetCategoriesByParent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetCategoriesByParentAsync(System.Guid parentCategoryGuid, bool recursive, DBFilter filter) {
            this.GetCategoriesByParentAsync(parentCategoryGuid, recursive, filter, null);
        }
        
        public void GetCategoriesByParentAsync(System.Guid parentCategoryGuid, bool recursive, DBFilter filter, object userState) {
            if ((this.GetCategoriesByParentOperationCompleted == null)) {
                this.GetCategoriesByParentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoriesByParentOperationCompleted);
            }
            this.InvokeAsync("GetCategoriesByParent", new object[] {
                        parentCategoryGuid,
                        recursive,
                        filter}, this.GetCategoriesByParentOperationCompleted, userState);
        }
        
        private void OnGetCategoriesByParentOperationCompleted(object arg) {
            if ((this.GetCategoriesByParentCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoriesByParentCompletedEvent(this, new GetCategoriesByParentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryPropertyValues", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCategoryPropertyValues(System.Guid[] catGuids, System.Guid[] propGuids, string lang) {
            object[] results = this.Invoke("GetCategoryPropertyValues", new object[] {
                        catGuids,
                        propGuids,
                        lang});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryPropertyValues(System.Guid[] catGuids, System.Guid[] propGuids, string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryPropertyValues", new object[] {
                        catGuids,
                        propGuids,
                        lang}, callback, asyncState);
        }
        
        public string[] EndGetCategoryPropertyValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetCategoryPropertyValuesAsync(System.Guid[] catGuids, System.Guid[] propGuids, string lang) {
            this.GetCategoryPropertyValuesAsync(catGuids, propGuids, lang, null);
        }
        
        public void GetCategoryPropertyValuesAsync(System.Guid[] catGuids, System.Guid[] propGuids, string lang, object userState) {
            if ((this.GetCategoryPropertyValuesOperationCompleted == null)) {
                this.GetCategoryPropertyValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryPropertyValuesOperationCompleted);
            }
            this.InvokeAsync("GetCategoryPropertyValues", new object[] {
                        catGuids,
                        propGuids,
                        lang}, this.GetCategoryPropertyValuesOperationCompleted, userState);
        }
        
        private void OnGetCategoryPropertyValuesOperationCompleted(object arg) {
            if ((this.GetCategoryPropertyValuesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryPropertyValuesCompletedEvent(this, new GetCategoryPropertyValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoriesByFamily", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetCategoriesByFamily(System.Guid familyGuid) {
            object[] results = this.Invoke("GetCategoriesByFamily", new object[] {
                        familyGuid});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoriesByFamily(System.Guid familyGuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoriesByFamily", new object[] {
                        familyGuid}, callback, asyncState);
        }
        
        public System.Guid[] EndGetCategoriesByFamily(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetCategoriesByFamilyAsync(System.Guid familyGuid) {
            this.GetCategoriesByFamilyAsync(familyGuid, null);
        }
        
        public void GetCategoriesByFamilyAsync(System.Guid familyGuid, object userState) {
            if ((this.GetCategoriesByFamilyOperationCompleted == null)) {
                this.GetCategoriesByFamilyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoriesByFamilyOperationCompleted);
            }
            this.InvokeAsync("GetCategoriesByFamily", new object[] {
                        familyGuid}, this.GetCategoriesByFamilyOperationCompleted, userState);
        }
        
        private void OnGetCategoriesByFamilyOperationCompleted(object arg) {
            if ((this.GetCategoriesByFamilyCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoriesByFamilyCompletedEvent(this, new GetCategoriesByFamilyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamilyPropertyValues", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetFamilyPropertyValues(System.Guid[] famGuids, System.Guid[] propGuids, string lang) {
            object[] results = this.Invoke("GetFamilyPropertyValues", new object[] {
                        famGuids,
                        propGuids,
                        lang});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamilyPropertyValues(System.Guid[] famGuids, System.Guid[] propGuids, string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamilyPropertyValues", new object[] {
                        famGuids,
                        propGuids,
                        lang}, callback, asyncState);
        }
        
        public string[] EndGetFamilyPropertyValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetFamilyPropertyValuesAsync(System.Guid[] famGuids, System.Guid[] propGuids, string lang) {
            this.GetFamilyPropertyValuesAsync(famGuids, propGuids, lang, null);
        }
        
        public void GetFamilyPropertyValuesAsync(System.Guid[] famGuids, System.Guid[] propGuids, string lang, object userState) {
            if ((this.GetFamilyPropertyValuesOperationCompleted == null)) {
                this.GetFamilyPropertyValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamilyPropertyValuesOperationCompleted);
            }
            this.InvokeAsync("GetFamilyPropertyValues", new object[] {
                        famGuids,
                        propGuids,
                        lang}, this.GetFamilyPropertyValuesOperationCompleted, userState);
        }
        
        private void OnGetFamilyPropertyValuesOperationCompleted(object arg) {
            if ((this.GetFamilyPropertyValuesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamilyPropertyValuesCompletedEvent(this, new GetFamilyPropertyValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetParentCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid GetParentCategory(System.Guid categoryGuid) {
            object[] results = this.Invoke("GetParentCategory", new object[] {
                        categoryGuid});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginGetParentCategory(System.Guid categoryGuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetParentCategory", new object[] {
                        categoryGuid}, callback, asyncState);
        }
        
        public System.Guid EndGetParentCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetParentCategoryAsync(System.Guid categoryGuid) {
            this.GetParentCategoryAsync(categoryGuid, null);
        }
        
        public void GetParentCategoryAsync(System.Guid categoryGuid, object userState) {
            if ((this.GetParentCategoryOperationCompleted == null)) {
                this.GetParentCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetParentCategoryOperationCompleted);
            }
            this.InvokeAsync("GetParentCategory", new object[] {
                        categoryGuid}, this.GetParentCategoryOperationCompleted, userState);
        }
        
        private void OnGetParentCategoryOperationCompleted(object arg) {
            if ((this.GetParentCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetParentCategoryCompletedEvent(this, new GetParentCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetAllFamilyGuids", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetAllFamilyGuids(string libName) {
            object[] results = this.Invoke("GetAllFamilyGuids", new object[] {
                        libName});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllFamilyGuids(string libName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllFamilyGuids", new object[] {
                        libName}, callback, asyncState);
        }
        
        public System.Guid[] EndGetAllFamilyGuids(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetAllFamilyGuidsAsync(string libName) {
            this.GetAllFamilyGuidsAsync(libName, null);
        }
        
        public void GetAllFamilyGuidsAsync(string libName, object userState) {
            if ((this.GetAllFamilyGuidsOperationCompleted == null)) {
                this.GetAllFamilyGuidsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllFamilyGuidsOperationCompleted);
            }
            this.InvokeAsync("GetAllFamilyGuids", new object[] {
                        libName}, this.GetAllFamilyGuidsOperationCompleted, userState);
        }
        
        private void OnGetAllFamilyGuidsOperationCompleted(object arg) {
            if ((this.GetAllFamilyGuidsCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllFamilyGuidsCompletedEvent(this, new GetAllFamilyGuidsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryParametersByCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetCategoryParametersByCategory(System.Guid categoryGuid, bool allCategoryParameters) {
            object[] results = this.Invoke("GetCategoryParametersByCategory", new object[] {
                        categoryGuid,
                        allCategoryParameters});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryParametersByCategory(System.Guid categoryGuid, bool allCategoryParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryParametersByCategory", new object[] {
                        categoryGuid,
                        allCategoryParameters}, callback, asyncState);
        }
        
        public System.Guid[] EndGetCategoryParametersByCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetCategoryParametersByCategoryAsync(System.Guid categoryGuid, bool allCategoryParameters) {
            this.GetCategoryParametersByCategoryAsync(categoryGuid, allCategoryParameters, null);
        }
        
        public void GetCategoryParametersByCategoryAsync(System.Guid categoryGuid, bool allCategoryParameters, object userState) {
            if ((this.GetCategoryParametersByCategoryOperationCompleted == null)) {
                this.GetCategoryParametersByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryParametersByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetCategoryParametersByCategory", new object[] {
                        categoryGuid,
                        allCategoryParameters}, this.GetCategoryParametersByCategoryOperationCompleted, userState);
        }
        
        private void OnGetCategoryParametersByCategoryOperationCompleted(object arg) {
            if ((this.GetCategoryParametersByCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryParametersByCategoryCompletedEvent(this, new GetCategoryParametersByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryParametersByCategoryParameter", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetCategoryParametersByCategoryParameter(System.Guid categoryParameterGuid) {
            object[] results = this.Invoke("GetCategoryParametersByCategoryParameter", new object[] {
                        categoryParameterGuid});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryParametersByCategoryParameter(System.Guid categoryParameterGuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryParametersByCategoryParameter", new object[] {
                        categoryParameterGuid}, callback, asyncState);
        }
        
        public System.Guid[] EndGetCategoryParametersByCategoryParameter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetCategoryParametersByCategoryParameterAsync(System.Guid categoryParameterGuid) {
            this.GetCategoryParametersByCategoryParameterAsync(categoryParameterGuid, null);
        }
        
        public void GetCategoryParametersByCategoryParameterAsync(System.Guid categoryParameterGuid, object userState) {
            if ((this.GetCategoryParametersByCategoryParameterOperationCompleted == null)) {
                this.GetCategoryParametersByCategoryParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryParametersByCategoryParameterOperationCompleted);
            }
            this.InvokeAsync("GetCategoryParametersByCategoryParameter", new object[] {
                        categoryParameterGuid}, this.GetCategoryParametersByCategoryParameterOperationCompleted, userState);
        }
        
        private void OnGetCategoryParametersByCategoryParameterOperationCompleted(object arg) {
            if ((this.GetCategoryParametersByCategoryParameterCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryParametersByCategoryParameterCompletedEvent(this, new GetCategoryParametersByCategoryParameterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetCategoryParameterPropertyValues", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCategoryParameterPropertyValues(System.Guid[] categoryParameterGuids, System.Guid[] categoryParameterPropertyGuids, string language) {
            object[] results = this.Invoke("GetCategoryParameterPropertyValues", new object[] {
                        categoryParameterGuids,
                        categoryParameterPropertyGuids,
                        language});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategoryParameterPropertyValues(System.Guid[] categoryParameterGuids, System.Guid[] categoryParameterPropertyGuids, string language, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategoryParameterPropertyValues", new object[] {
                        categoryParameterGuids,
                        categoryParameterPropertyGuids,
                        language}, callback, asyncState);
        }
        
        public string[] EndGetCategoryParameterPropertyValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetCategoryParameterPropertyValuesAsync(System.Guid[] categoryParameterGuids, System.Guid[] categoryParameterPropertyGuids, string language) {
            this.GetCategoryParameterPropertyValuesAsync(categoryParameterGuids, categoryParameterPropertyGuids, language, null);
        }
        
        public void GetCategoryParameterPropertyValuesAsync(System.Guid[] categoryParameterGuids, System.Guid[] categoryParameterPropertyGuids, string language, object userState) {
            if ((this.GetCategoryParameterPropertyValuesOperationCompleted == null)) {
                this.GetCategoryParameterPropertyValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryParameterPropertyValuesOperationCompleted);
            }
            this.InvokeAsync("GetCategoryParameterPropertyValues", new object[] {
                        categoryParameterGuids,
                        categoryParameterPropertyGuids,
                        language}, this.GetCategoryParameterPropertyValuesOperationCompleted, userState);
        }
        
        private void OnGetCategoryParameterPropertyValuesOperationCompleted(object arg) {
            if ((this.GetCategoryParameterPropertyValuesCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryParameterPropertyValuesCompletedEvent(this, new GetCategoryParameterPropertyValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("KnowledgeLibraryHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/ContentService/1/20/2011/GetFamiliesByCategory", RequestNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/ContentService/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetFamiliesByCategory(System.Guid categoryGuid, DBFilter filter) {
            object[] results = this.Invoke("GetFamiliesByCategory", new object[] {
                        categoryGuid,
                        filter});
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFamiliesByCategory(System.Guid categoryGuid, DBFilter filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFamiliesByCategory", new object[] {
                        categoryGuid,
                        filter}, callback, asyncState);
        }
        
        public System.Guid[] EndGetFamiliesByCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid[])(results[0]));
        }
        
        public void GetFamiliesByCategoryAsync(System.Guid categoryGuid, DBFilter filter) {
            this.GetFamiliesByCategoryAsync(categoryGuid, filter, null);
        }
        
        public void GetFamiliesByCategoryAsync(System.Guid categoryGuid, DBFilter filter, object userState) {
            if ((this.GetFamiliesByCategoryOperationCompleted == null)) {
                this.GetFamiliesByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFamiliesByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetFamiliesByCategory", new object[] {
                        categoryGuid,
                        filter}, this.GetFamiliesByCategoryOperationCompleted, userState);
        }
        
        private void OnGetFamiliesByCategoryOperationCompleted(object arg) {
            if ((this.GetFamiliesByCategoryCompletedEvent != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFamiliesByCategoryCompletedEvent(this, new GetFamiliesByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }

        internal void UpdateSecurityHeaderValue() {
            if (this.SecurityHeaderValue == null) {
                this.SecurityHeaderValue = new SecurityHeader();
            }
            this.SecurityHeaderValue.UserId = m_securityContext.UserID;
            this.SecurityHeaderValue.Ticket = m_securityContext.Ticket;
        }

        public void ReSignIn() {
            if (m_securityContext == null) {
                throw new System.InvalidOperationException("No SecurityContext for ReSignIn()");
            }
            Connectivity.Proxies.Security.SecurityServiceMethods.ReSignIn(m_securityContext);
            UpdateSecurityHeaderValue();
        }

        internal ContentServiceWse(Connectivity.Proxies.Utils.SecurityContext secCtxt) : this () {
            m_securityContext = secCtxt;
        }
    }
}
