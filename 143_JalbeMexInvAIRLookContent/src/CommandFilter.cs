namespace JalbeMex.InvAIRLookContent
{
    /// <summary>
    /// A filter of the customize dialog's command list: the name shown, which is also the group
    /// name commands carry, and an id.
    /// </summary>
    public class CommandFilter
    {
        public CommandFilter()
        {
        }

        public CommandFilter(string filterName, string filterId)
        {
            FilterName = filterName;
            FilterId = filterId;
        }

        public string FilterName { get; set; }
        public string FilterId { get; set; }
    }
}
