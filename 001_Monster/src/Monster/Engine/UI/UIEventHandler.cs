namespace Monster.Engine.UI
{
    /// <summary>
    /// UIEventArgs is passed by value, so changes made inside the handler stay local to it.
    /// </summary>
    public delegate void UIEventHandler(UIControl sender, UIEventArgs e);
}
