namespace Monster.SaveState
{
    /// <summary>
    /// A delegate of the event called after a save is loaded.
    /// </summary>
    /// <param name="game">Game instance that was loaded.</param>
    public delegate void LoadFinishEvent(Gameplay.GameWorld.Data game);
}
