/* Stand-in for the lost native half of 037: FIRealDWGTransaction's undo and redo of the drawing
   database (wb, then wc to undo or wa to redo, then vz). The drawing database is an engine that is
   not here (see 025's stand-in): it records no change, so undo and redo have nothing to replay. */

void wb(void)
{
}

void wc(void)
{
}

void wa(void)
{
}

void vz(void)
{
}
