namespace Cube.Utilities
{
    /// <summary>
    /// Tags of a variable name template (see UIElementMeta.DefaultVarNameTag), replaced by
    /// AutomationElementHelper.GetVarName with the element's values.
    /// </summary>
    public static class VarNameTags
    {
        public const string TAG_AUTOMATIONID = "{automationid}";
        public const string TAG_NAME = "{name}";
        public const string TAG_CLASSNAME = "{classname}";
        public const string TAG_CONTROLTYPE = "{controltype}";
    }
}
