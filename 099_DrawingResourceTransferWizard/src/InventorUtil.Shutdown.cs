namespace Drawing_Resource_Transfer_Wizard
{
    public partial class InventorUtil
    {
        //---------------------------------------------------------------------
        // Ends the host modeller instance this object started; an instance it did not start is left alone.
        private void KillInventor()
        {
            if (this.InvApp == null) return;
            this.InvApp.Quit();
            this.InvApp = null;
        }
    }
}
