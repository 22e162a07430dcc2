using System;

namespace TordaVik.Debugger
{
    /// <summary>
    /// Each flag is a single bit so modes combine with |; the uint base matches the UInt32 word
    /// passed to observers.
    /// </summary>
    public enum DEBUG : uint
    {
        COMIO_ON = 0x01,
        // Records only some commands
        COMIO_MAIN_CMD_ONLY = 0x02,
        // Adds a delay between 2 transmissions
        COMIO_DELAYS = 0x04,
        // Writes a timeestamp into the file when a command or answer is received
        COMIO_TIME_STAMP = 0x08,
        // Write the communication in a file record ;
        COMIO_TO_FILE = 0x10,
        SIMULATION_ON = 0x20,
        LOOPBACK = 0x80,
        // gui Interface Debug
        SUPER_DEBUG = 0x100,
        // reserved for developper onl
        DEVELOPPER = 0x200,
    };

    /**
     * Declaration of a debugger observer
     */
	public interface IDebuggerObserver
	{
        #region Public methods
        /// <summary>
        /// Receives the combined flag word, not one DEBUG value; test each flag with &amp;.
        /// </summary>
        void NotifyDebugMode(UInt32 pNewDebugMode);
        #endregion
	}

    /**
     * Declaration of a debugger Subject called by the Debugger
     */
    public interface IDebuggerSubject
	{
        #region Public methods
	    void AddObserver(IDebuggerObserver pObserver);
		void RemoveObserver(IDebuggerObserver pObserver);
		void NotifyDebugMode(UInt32 pDebugMode);
        #endregion
	};

    /**
     * Definition of the function to be called when a new debug mode is set
     */
	internal delegate void delegateRefreshObservers(UInt32 pNewDebugMode);
} /* End of namespace TordaVik.Debugger */
