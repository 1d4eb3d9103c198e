namespace Monster.Engine.UI
{
    /// <summary>
    /// UIEventArgs is a class, so changes made inside the handler reach the caller.
    /// </summary>
    public delegate void UIEventHandler(UIControl sender, UIEventArgs e);
}
