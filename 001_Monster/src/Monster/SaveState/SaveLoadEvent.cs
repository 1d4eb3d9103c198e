namespace Monster.SaveState
{
    /// <summary>
    /// A delegate of the event called on save load events.
    /// </summary>
    public delegate void SaveLoadEvent();
}
