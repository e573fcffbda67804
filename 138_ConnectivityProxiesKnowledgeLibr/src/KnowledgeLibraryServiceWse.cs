namespace Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KnowledgeLibraryServiceSoap", Namespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/")]
    public class KnowledgeLibraryServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol, Connectivity.Proxies.Utils.ISecurityService {
        
        private SecurityHeader securityHeaderValueField;
        
        private System.Threading.SendOrPostCallback AddKnowledgeLibraryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteLibraryByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteLibraryByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllKnowledgeLibrariesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindKnowledgeLibrariesByIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindKnowledgeLibrariesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindKnowledgeLibrariesByPartitionIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindKnowledgeLibrariesByNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteCompatibilityWithKnowledgeLibraryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddLibraryPartitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddLibraryPartitionUpdateAssociationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllLibraryPartitionsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public event AddKnowledgeLibraryCompletedEventHandler AddKnowledgeLibraryCompleted;
        
        /// <remarks/>
        public event DeleteLibraryByIdCompletedEventHandler DeleteLibraryByIdCompleted;
        
        /// <remarks/>
        public event DeleteLibraryByNameCompletedEventHandler DeleteLibraryByNameCompleted;
        
        /// <remarks/>
        public event GetAllKnowledgeLibrariesCompletedEventHandler GetAllKnowledgeLibrariesCompleted;
        
        /// <remarks/>
        public event FindKnowledgeLibrariesByIdsCompletedEventHandler FindKnowledgeLibrariesByIdsCompleted;
        
        /// <remarks/>
        public event FindKnowledgeLibrariesCompletedEventHandler FindKnowledgeLibrariesCompleted;
        
        /// <remarks/>
        public event FindKnowledgeLibrariesByPartitionIdCompletedEventHandler FindKnowledgeLibrariesByPartitionIdCompleted;
        
        /// <remarks/>
        public event FindKnowledgeLibrariesByNamesCompletedEventHandler FindKnowledgeLibrariesByNamesCompleted;
        
        /// <remarks/>
        public event GetSiteCompatibilityWithKnowledgeLibraryCompletedEventHandler GetSiteCompatibilityWithKnowledgeLibraryCompleted;
        
        /// <remarks/>
        public event AddLibraryPartitionCompletedEventHandler AddLibraryPartitionCompleted;
        
        /// <remarks/>
        public event AddLibraryPartitionUpdateAssociationCompletedEventHandler AddLibraryPartitionUpdateAssociationCompleted;
        
        /// <remarks/>
        public event GetAllLibraryPartitionsCompletedEventHandler GetAllLibraryPartitionsCompleted;

        private Connectivity.Proxies.Utils.SecurityContext m_securityContext = null;

        /// <remarks/>
        public KnowledgeLibraryServiceWse() {
            this.Url = "http://localhost/AutodeskDM/Services/KnowledgeLibraryService.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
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
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/AddKnowledgeLibrary", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary AddKnowledgeLibrary(string libraryName, System.Guid libraryGuid, string partitionId) {
            object[] results = this.Invoke("AddKnowledgeLibrary", new object[] {
                        libraryName,
                        libraryGuid,
                        partitionId});
            return ((KnowledgeLibrary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddKnowledgeLibrary(string libraryName, System.Guid libraryGuid, string partitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddKnowledgeLibrary", new object[] {
                        libraryName,
                        libraryGuid,
                        partitionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary EndAddKnowledgeLibrary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary)(results[0]));
        }
        
        /// <remarks/>
        public void AddKnowledgeLibraryAsync(string libraryName, System.Guid libraryGuid, string partitionId) {
            this.AddKnowledgeLibraryAsync(libraryName, libraryGuid, partitionId, null);
        }
        
        /// <remarks/>
        public void AddKnowledgeLibraryAsync(string libraryName, System.Guid libraryGuid, string partitionId, object userState) {
            if ((this.AddKnowledgeLibraryOperationCompleted == null)) {
                this.AddKnowledgeLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKnowledgeLibraryOperationCompleted);
            }
            this.InvokeAsync("AddKnowledgeLibrary", new object[] {
                        libraryName,
                        libraryGuid,
                        partitionId}, this.AddKnowledgeLibraryOperationCompleted, userState);
        }
        
        private void OnAddKnowledgeLibraryOperationCompleted(object arg) {
            if ((this.AddKnowledgeLibraryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddKnowledgeLibraryCompleted(this, new AddKnowledgeLibraryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/DeleteLibraryById", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteLibraryById(long libraryId) {
            this.Invoke("DeleteLibraryById", new object[] {
                        libraryId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteLibraryById(long libraryId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteLibraryById", new object[] {
                        libraryId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteLibraryById(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteLibraryByIdAsync(long libraryId) {
            this.DeleteLibraryByIdAsync(libraryId, null);
        }
        
        /// <remarks/>
        public void DeleteLibraryByIdAsync(long libraryId, object userState) {
            if ((this.DeleteLibraryByIdOperationCompleted == null)) {
                this.DeleteLibraryByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteLibraryByIdOperationCompleted);
            }
            this.InvokeAsync("DeleteLibraryById", new object[] {
                        libraryId}, this.DeleteLibraryByIdOperationCompleted, userState);
        }
        
        private void OnDeleteLibraryByIdOperationCompleted(object arg) {
            if ((this.DeleteLibraryByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteLibraryByIdCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/DeleteLibraryByName", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteLibraryByName(string libraryName) {
            this.Invoke("DeleteLibraryByName", new object[] {
                        libraryName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteLibraryByName(string libraryName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteLibraryByName", new object[] {
                        libraryName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteLibraryByName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteLibraryByNameAsync(string libraryName) {
            this.DeleteLibraryByNameAsync(libraryName, null);
        }
        
        /// <remarks/>
        public void DeleteLibraryByNameAsync(string libraryName, object userState) {
            if ((this.DeleteLibraryByNameOperationCompleted == null)) {
                this.DeleteLibraryByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteLibraryByNameOperationCompleted);
            }
            this.InvokeAsync("DeleteLibraryByName", new object[] {
                        libraryName}, this.DeleteLibraryByNameOperationCompleted, userState);
        }
        
        private void OnDeleteLibraryByNameOperationCompleted(object arg) {
            if ((this.DeleteLibraryByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteLibraryByNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/GetAllKnowledgeLibraries", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary[] GetAllKnowledgeLibraries() {
            object[] results = this.Invoke("GetAllKnowledgeLibraries", new object[0]);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllKnowledgeLibraries(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllKnowledgeLibraries", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary[] EndGetAllKnowledgeLibraries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllKnowledgeLibrariesAsync() {
            this.GetAllKnowledgeLibrariesAsync(null);
        }
        
        /// <remarks/>
        public void GetAllKnowledgeLibrariesAsync(object userState) {
            if ((this.GetAllKnowledgeLibrariesOperationCompleted == null)) {
                this.GetAllKnowledgeLibrariesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllKnowledgeLibrariesOperationCompleted);
            }
            this.InvokeAsync("GetAllKnowledgeLibraries", new object[0], this.GetAllKnowledgeLibrariesOperationCompleted, userState);
        }
        
        private void OnGetAllKnowledgeLibrariesOperationCompleted(object arg) {
            if ((this.GetAllKnowledgeLibrariesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllKnowledgeLibrariesCompleted(this, new GetAllKnowledgeLibrariesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/FindKnowledgeLibrariesByIds", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary[] FindKnowledgeLibrariesByIds(long[] ids) {
            object[] results = this.Invoke("FindKnowledgeLibrariesByIds", new object[] {
                        ids});
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindKnowledgeLibrariesByIds(long[] ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindKnowledgeLibrariesByIds", new object[] {
                        ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary[] EndFindKnowledgeLibrariesByIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByIdsAsync(long[] ids) {
            this.FindKnowledgeLibrariesByIdsAsync(ids, null);
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByIdsAsync(long[] ids, object userState) {
            if ((this.FindKnowledgeLibrariesByIdsOperationCompleted == null)) {
                this.FindKnowledgeLibrariesByIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindKnowledgeLibrariesByIdsOperationCompleted);
            }
            this.InvokeAsync("FindKnowledgeLibrariesByIds", new object[] {
                        ids}, this.FindKnowledgeLibrariesByIdsOperationCompleted, userState);
        }
        
        private void OnFindKnowledgeLibrariesByIdsOperationCompleted(object arg) {
            if ((this.FindKnowledgeLibrariesByIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindKnowledgeLibrariesByIdsCompleted(this, new FindKnowledgeLibrariesByIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/FindKnowledgeLibraries", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary[] FindKnowledgeLibraries(System.Guid[] libguids, string partitionId) {
            object[] results = this.Invoke("FindKnowledgeLibraries", new object[] {
                        libguids,
                        partitionId});
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindKnowledgeLibraries(System.Guid[] libguids, string partitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindKnowledgeLibraries", new object[] {
                        libguids,
                        partitionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary[] EndFindKnowledgeLibraries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesAsync(System.Guid[] libguids, string partitionId) {
            this.FindKnowledgeLibrariesAsync(libguids, partitionId, null);
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesAsync(System.Guid[] libguids, string partitionId, object userState) {
            if ((this.FindKnowledgeLibrariesOperationCompleted == null)) {
                this.FindKnowledgeLibrariesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindKnowledgeLibrariesOperationCompleted);
            }
            this.InvokeAsync("FindKnowledgeLibraries", new object[] {
                        libguids,
                        partitionId}, this.FindKnowledgeLibrariesOperationCompleted, userState);
        }
        
        private void OnFindKnowledgeLibrariesOperationCompleted(object arg) {
            if ((this.FindKnowledgeLibrariesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindKnowledgeLibrariesCompleted(this, new FindKnowledgeLibrariesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/FindKnowledgeLibrariesByPartitionId", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary[] FindKnowledgeLibrariesByPartitionId(string partitionId) {
            object[] results = this.Invoke("FindKnowledgeLibrariesByPartitionId", new object[] {
                        partitionId});
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindKnowledgeLibrariesByPartitionId(string partitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindKnowledgeLibrariesByPartitionId", new object[] {
                        partitionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary[] EndFindKnowledgeLibrariesByPartitionId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByPartitionIdAsync(string partitionId) {
            this.FindKnowledgeLibrariesByPartitionIdAsync(partitionId, null);
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByPartitionIdAsync(string partitionId, object userState) {
            if ((this.FindKnowledgeLibrariesByPartitionIdOperationCompleted == null)) {
                this.FindKnowledgeLibrariesByPartitionIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindKnowledgeLibrariesByPartitionIdOperationCompleted);
            }
            this.InvokeAsync("FindKnowledgeLibrariesByPartitionId", new object[] {
                        partitionId}, this.FindKnowledgeLibrariesByPartitionIdOperationCompleted, userState);
        }
        
        private void OnFindKnowledgeLibrariesByPartitionIdOperationCompleted(object arg) {
            if ((this.FindKnowledgeLibrariesByPartitionIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindKnowledgeLibrariesByPartitionIdCompleted(this, new FindKnowledgeLibrariesByPartitionIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/FindKnowledgeLibrariesByNames", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KnowledgeLibrary[] FindKnowledgeLibrariesByNames(string[] libnames) {
            object[] results = this.Invoke("FindKnowledgeLibrariesByNames", new object[] {
                        libnames});
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindKnowledgeLibrariesByNames(string[] libnames, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindKnowledgeLibrariesByNames", new object[] {
                        libnames}, callback, asyncState);
        }
        
        /// <remarks/>
        public KnowledgeLibrary[] EndFindKnowledgeLibrariesByNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KnowledgeLibrary[])(results[0]));
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByNamesAsync(string[] libnames) {
            this.FindKnowledgeLibrariesByNamesAsync(libnames, null);
        }
        
        /// <remarks/>
        public void FindKnowledgeLibrariesByNamesAsync(string[] libnames, object userState) {
            if ((this.FindKnowledgeLibrariesByNamesOperationCompleted == null)) {
                this.FindKnowledgeLibrariesByNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindKnowledgeLibrariesByNamesOperationCompleted);
            }
            this.InvokeAsync("FindKnowledgeLibrariesByNames", new object[] {
                        libnames}, this.FindKnowledgeLibrariesByNamesOperationCompleted, userState);
        }
        
        private void OnFindKnowledgeLibrariesByNamesOperationCompleted(object arg) {
            if ((this.FindKnowledgeLibrariesByNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindKnowledgeLibrariesByNamesCompleted(this, new FindKnowledgeLibrariesByNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/GetSiteCompatibilityWithKnowledgeLibrary", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SiteCompat GetSiteCompatibilityWithKnowledgeLibrary(string libName) {
            object[] results = this.Invoke("GetSiteCompatibilityWithKnowledgeLibrary", new object[] {
                        libName});
            return ((SiteCompat)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSiteCompatibilityWithKnowledgeLibrary(string libName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteCompatibilityWithKnowledgeLibrary", new object[] {
                        libName}, callback, asyncState);
        }
        
        /// <remarks/>
        public SiteCompat EndGetSiteCompatibilityWithKnowledgeLibrary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SiteCompat)(results[0]));
        }
        
        /// <remarks/>
        public void GetSiteCompatibilityWithKnowledgeLibraryAsync(string libName) {
            this.GetSiteCompatibilityWithKnowledgeLibraryAsync(libName, null);
        }
        
        /// <remarks/>
        public void GetSiteCompatibilityWithKnowledgeLibraryAsync(string libName, object userState) {
            if ((this.GetSiteCompatibilityWithKnowledgeLibraryOperationCompleted == null)) {
                this.GetSiteCompatibilityWithKnowledgeLibraryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteCompatibilityWithKnowledgeLibraryOperationCompleted);
            }
            this.InvokeAsync("GetSiteCompatibilityWithKnowledgeLibrary", new object[] {
                        libName}, this.GetSiteCompatibilityWithKnowledgeLibraryOperationCompleted, userState);
        }
        
        private void OnGetSiteCompatibilityWithKnowledgeLibraryOperationCompleted(object arg) {
            if ((this.GetSiteCompatibilityWithKnowledgeLibraryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteCompatibilityWithKnowledgeLibraryCompleted(this, new GetSiteCompatibilityWithKnowledgeLibraryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/AddLibraryPartition", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddLibraryPartition(string partitionId, string partitionDisplayName) {
            this.Invoke("AddLibraryPartition", new object[] {
                        partitionId,
                        partitionDisplayName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddLibraryPartition(string partitionId, string partitionDisplayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLibraryPartition", new object[] {
                        partitionId,
                        partitionDisplayName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddLibraryPartition(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddLibraryPartitionAsync(string partitionId, string partitionDisplayName) {
            this.AddLibraryPartitionAsync(partitionId, partitionDisplayName, null);
        }
        
        /// <remarks/>
        public void AddLibraryPartitionAsync(string partitionId, string partitionDisplayName, object userState) {
            if ((this.AddLibraryPartitionOperationCompleted == null)) {
                this.AddLibraryPartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLibraryPartitionOperationCompleted);
            }
            this.InvokeAsync("AddLibraryPartition", new object[] {
                        partitionId,
                        partitionDisplayName}, this.AddLibraryPartitionOperationCompleted, userState);
        }
        
        private void OnAddLibraryPartitionOperationCompleted(object arg) {
            if ((this.AddLibraryPartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLibraryPartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/AddLibraryPartitionUpdateAssociati" +
            "on", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddLibraryPartitionUpdateAssociation(string fromPartitionId, string toPartitionId) {
            this.Invoke("AddLibraryPartitionUpdateAssociation", new object[] {
                        fromPartitionId,
                        toPartitionId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddLibraryPartitionUpdateAssociation(string fromPartitionId, string toPartitionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLibraryPartitionUpdateAssociation", new object[] {
                        fromPartitionId,
                        toPartitionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddLibraryPartitionUpdateAssociation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddLibraryPartitionUpdateAssociationAsync(string fromPartitionId, string toPartitionId) {
            this.AddLibraryPartitionUpdateAssociationAsync(fromPartitionId, toPartitionId, null);
        }
        
        /// <remarks/>
        public void AddLibraryPartitionUpdateAssociationAsync(string fromPartitionId, string toPartitionId, object userState) {
            if ((this.AddLibraryPartitionUpdateAssociationOperationCompleted == null)) {
                this.AddLibraryPartitionUpdateAssociationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLibraryPartitionUpdateAssociationOperationCompleted);
            }
            this.InvokeAsync("AddLibraryPartitionUpdateAssociation", new object[] {
                        fromPartitionId,
                        toPartitionId}, this.AddLibraryPartitionUpdateAssociationOperationCompleted, userState);
        }
        
        private void OnAddLibraryPartitionUpdateAssociationOperationCompleted(object arg) {
            if ((this.AddLibraryPartitionUpdateAssociationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLibraryPartitionUpdateAssociationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/GetAllLibraryPartitions", RequestNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", ResponseNamespace="http://AutodeskDM/Services/KnowledgeLibrary/1/20/2011/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LibraryPartition[] GetAllLibraryPartitions() {
            object[] results = this.Invoke("GetAllLibraryPartitions", new object[0]);
            return ((LibraryPartition[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllLibraryPartitions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllLibraryPartitions", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public LibraryPartition[] EndGetAllLibraryPartitions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LibraryPartition[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAllLibraryPartitionsAsync() {
            this.GetAllLibraryPartitionsAsync(null);
        }
        
        /// <remarks/>
        public void GetAllLibraryPartitionsAsync(object userState) {
            if ((this.GetAllLibraryPartitionsOperationCompleted == null)) {
                this.GetAllLibraryPartitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllLibraryPartitionsOperationCompleted);
            }
            this.InvokeAsync("GetAllLibraryPartitions", new object[0], this.GetAllLibraryPartitionsOperationCompleted, userState);
        }
        
        private void OnGetAllLibraryPartitionsOperationCompleted(object arg) {
            if ((this.GetAllLibraryPartitionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllLibraryPartitionsCompleted(this, new GetAllLibraryPartitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (string.IsNullOrEmpty(url)) {
                return false;
            }
            System.Uri alias = new System.Uri(url);
            if (alias.Port >= 1024 && string.Compare(alias.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0) {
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
        
        internal KnowledgeLibraryServiceWse(Connectivity.Proxies.Utils.SecurityContext secCtxt)
                : this() {
            this.m_securityContext = secCtxt;
        }
    }


}
