namespace AddIn.Core
{
    /// <summary>
    /// Where a window's context menu shows; the member name ends the menu's key.
    /// </summary>
    public enum ContextMenuArea
    {
        Client,
        Caption
    }
}
