namespace Autodesk.Catalyst.Components.Materials.Properties {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;


/// <summary>
    ///  一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resource {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resource() {
        }

        /// <summary>
        ///返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Autodesk.Catalyst.Components.Materials.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///使用此强类型资源类，为所有资源查找
        ///重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///查找类似 &lt;Unassigned Material&gt; 的本地化字符串。
        /// </summary>
        internal static string IDS_DEFAULT_INT_NAME {
            get {
                return ResourceManager.GetString("IDS_DEFAULT_INT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///查找类似 Unassigned 的本地化字符串。
        /// </summary>
        internal static string IDS_DEFAULT_MATERIAL {
            get {
                return ResourceManager.GetString("IDS_DEFAULT_MATERIAL", resourceCulture);
            }
        }
    }
}
