// Stand-in for the file server client's common library: an answer a prompt may not keep with an instruction.
namespace Connectivity.Common
{
    public class PromptRestriction
    {
        public PromptRestriction(EPromptResponse response, EPromptInstruction instruction)
        {
            Response = response;
            Instruction = instruction;
        }

        public EPromptResponse Response { get; private set; }
        public EPromptInstruction Instruction { get; private set; }
    }
}
