/* Stand-in for the lost native half of 035: the sculpt preview's cells. The cells are the modelling
   kernel's boolean of the tools, an engine that is not here: a new cell set gets a fresh id (the SMI
   id the request keeps and passes back), its tools hold no B-rep to cut, so it has no cells. */

static int last_smi;

int NewSculptCells(void)
{
    return ++last_smi;
}

void AddSculptCellsTool(int smiId, void *tool)
{
}

int GetSculptCellCount(int smiId)
{
    return 0;
}

/* ResetSMI: the cell set holds nothing to free */
void ReleaseSMI(int smiId)
{
}

/* IsBodyValid: the kernel's check of a body; with no B-rep here a body the kernel hands over has
   nothing to find fault with, and no body is not valid */
int IsBodyValid(void *body)
{
    return body != 0;
}
