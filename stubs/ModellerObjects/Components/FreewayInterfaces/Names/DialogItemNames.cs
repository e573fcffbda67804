// Stand-in for the modeller's interfaces: the names of the items of the modeller's on-screen dialogs.
namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names
{
    public static class DialogItemNames
    {
        public const string UserTagComboBoxItem = "UserTagComboBoxItem";
        public const string UserTagKeyValuePairItem = "UserTagKeyValuePairItem";
        public const string UserTagSrchComboBoxItem1 = "UserTagSrchComboBoxItem1";
        public const string UserTagSrchComboBoxItem2 = "UserTagSrchComboBoxItem2";
        public const string UserTagSrchKeyValuePairItem = "UserTagSrchKeyValuePairItem";
        public const string UserTagSrchQualComboItem1 = "UserTagSrchQualComboItem1";
        public const string UserTagSrchQualComboItem2 = "UserTagSrchQualComboItem2";
        public const string UserTagSrchValueItem1 = "UserTagSrchValueItem1";
        public const string UserTagSrchValueItem2 = "UserTagSrchValueItem2";
        public const string UserTagValueItem = "UserTagValueItem";
    }
}
