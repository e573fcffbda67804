namespace Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy {

    public delegate void AddKnowledgeLibraryCompletedEventHandler(object sender, AddKnowledgeLibraryCompletedEventArgs e);

    public partial class AddKnowledgeLibraryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddKnowledgeLibraryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary)(this.results[0])); } }
    }

    public delegate void DeleteLibraryByIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteLibraryByNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetAllKnowledgeLibrariesCompletedEventHandler(object sender, GetAllKnowledgeLibrariesCompletedEventArgs e);

    public partial class GetAllKnowledgeLibrariesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllKnowledgeLibrariesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary[] Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary[])(this.results[0])); } }
    }

    public delegate void FindKnowledgeLibrariesByIdsCompletedEventHandler(object sender, FindKnowledgeLibrariesByIdsCompletedEventArgs e);

    public partial class FindKnowledgeLibrariesByIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindKnowledgeLibrariesByIdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary[] Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary[])(this.results[0])); } }
    }

    public delegate void FindKnowledgeLibrariesCompletedEventHandler(object sender, FindKnowledgeLibrariesCompletedEventArgs e);

    public partial class FindKnowledgeLibrariesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindKnowledgeLibrariesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary[] Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary[])(this.results[0])); } }
    }

    public delegate void FindKnowledgeLibrariesByPartitionIdCompletedEventHandler(object sender, FindKnowledgeLibrariesByPartitionIdCompletedEventArgs e);

    public partial class FindKnowledgeLibrariesByPartitionIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindKnowledgeLibrariesByPartitionIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary[] Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary[])(this.results[0])); } }
    }

    public delegate void FindKnowledgeLibrariesByNamesCompletedEventHandler(object sender, FindKnowledgeLibrariesByNamesCompletedEventArgs e);

    public partial class FindKnowledgeLibrariesByNamesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindKnowledgeLibrariesByNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KnowledgeLibrary[] Result { get { this.RaiseExceptionIfNecessary(); return ((KnowledgeLibrary[])(this.results[0])); } }
    }

    public delegate void GetSiteCompatibilityWithKnowledgeLibraryCompletedEventHandler(object sender, GetSiteCompatibilityWithKnowledgeLibraryCompletedEventArgs e);

    public partial class GetSiteCompatibilityWithKnowledgeLibraryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSiteCompatibilityWithKnowledgeLibraryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SiteCompat Result { get { this.RaiseExceptionIfNecessary(); return ((SiteCompat)(this.results[0])); } }
    }

    public delegate void AddLibraryPartitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddLibraryPartitionUpdateAssociationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetAllLibraryPartitionsCompletedEventHandler(object sender, GetAllLibraryPartitionsCompletedEventArgs e);

    public partial class GetAllLibraryPartitionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllLibraryPartitionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LibraryPartition[] Result { get { this.RaiseExceptionIfNecessary(); return ((LibraryPartition[])(this.results[0])); } }
    }
}
