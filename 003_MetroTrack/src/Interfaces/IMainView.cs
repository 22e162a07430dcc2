namespace MetroTrack.Interfaces
{
    /// <summary>
    /// The interface we expose from the main view to the other components.
    /// </summary>
    public interface IMainView
    {
        /// <summary>
        /// Displays a message box informing the user that the IDR he a specified for a new tool is already used.
        /// </summary>
        /// <param name="pIDR">The already used IDR.</param>
        DIALOG_RESULT DisplayIDRExistsWarningMessage(string pIDR);
    }
}
