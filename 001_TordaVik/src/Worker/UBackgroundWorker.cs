using System;
using System.ComponentModel;

namespace TordaVik.Worker
{
    /// <summary>
    /// Signature for passing message text back to the UI thread.
    /// </summary>
    public delegate void delegateRefreshMessage(String pMessage);

    /// <summary>
    /// Used to call external MetroWin or StLgWin without freezing current application.
    /// </summary>
    public delegate bool delegateWorkToExecute(BackgroundWorker pReference, Object pArguments);
}
