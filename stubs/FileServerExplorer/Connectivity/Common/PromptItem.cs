// Stand-in for the file server client's common library: a prompt the user can answer once and for all.
using System.Collections.Generic;

namespace Connectivity.Common
{
    public class PromptItem
    {
        public PromptItem(string id, string text, string context, string title, EPromptStyle style,
            EPromptResponse defaultResponse, EPromptResponse userResponse, EPromptResponse escapeResponse,
            EPromptInstruction instruction)
        {
            Id = id;
            Title = title;
            Instruction = instruction;
            Restrictions = new List<PromptRestriction>();
        }

        public string Id { get; private set; }
        public string Title { get; private set; }
        public EPromptInstruction Instruction { get; private set; }
        public List<PromptRestriction> Restrictions { get; private set; }

        public void AddRestriction(PromptRestriction restriction)
        {
            Restrictions.Add(restriction);
        }
    }
}
