namespace MetroTrack.View
{
    /// <summary>
    /// Delegate to refresh the menu when the compact framework screen orientation changes!
    /// </summary>
    public delegate void RefreshMenu();

    /// <summary>
    /// Delegate used to update the IFiltering observers.
    /// </summary>
    public delegate void delegateUpdateIFilteringObservers();
}
