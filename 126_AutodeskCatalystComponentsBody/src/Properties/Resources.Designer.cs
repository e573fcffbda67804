namespace Autodesk.Catalyst.Components.Body.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Catalyst.Components.Body.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string MetricsCategoryDescription
        {
            get
            {
                return ResourceManager.GetString("MetricsCategoryDescription", resourceCulture);
            }
        }

        internal static string MetricsCategoryName
        {
            get
            {
                return ResourceManager.GetString("MetricsCategoryName", resourceCulture);
            }
        }

        internal static string MetricsCounterNumberOfMeshesCoalescedDescription
        {
            get
            {
                return ResourceManager.GetString("MetricsCounterNumberOfMeshesCoalescedDescription", resourceCulture);
            }
        }

        internal static string MetricsCounterNumberOfMeshesCoalescedName
        {
            get
            {
                return ResourceManager.GetString("MetricsCounterNumberOfMeshesCoalescedName", resourceCulture);
            }
        }

        internal static string MetricsCounterNumberOfPayloadsCoalescedDescription
        {
            get
            {
                return ResourceManager.GetString("MetricsCounterNumberOfPayloadsCoalescedDescription", resourceCulture);
            }
        }

        internal static string MetricsCounterNumberOfPayloadsCoalescedName
        {
            get
            {
                return ResourceManager.GetString("MetricsCounterNumberOfPayloadsCoalescedName", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Thread
        {
            get
            {
                object obj = ResourceManager.GetObject("Thread", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
