/*
 * Declares a parameterless void delegate type whose signature handlers must match.
 */
namespace FTC_Browser
{
    public delegate void BrowserFocusedRowChangedHandler();
}
