/*
 * Keeps a single, lazily created set of debug mode bit flags and tells registered observers
 * whenever flags are added or removed. The properties test the flags: any bit set means debug mode
 * is on, and the developer and simulation bits are each tested on their own. Observers that are
 * forms are called on their UI thread through Invoke when needed; other observers are called
 * directly on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.Debugger
{
    public class clDebugger : IDebuggerSubject
    {
        private static clDebugger _uniqueInstance;
        /// <summary>
        /// Bit mask of active debug modes; zero means none.
        /// </summary>
        private UInt32 _debugMode;
        private System.Collections.ArrayList _observers;

        //===== accessor

        public bool IsDebugModeActive
        {
            get 
            {
                return _debugMode != 0; 
            }
        }


        public bool IsDevelopperMode
        {
            get
            {
                return (_debugMode & (uint)DEBUG.DEVELOPPER) != 0; 
            }
        }

        public bool IsSimulationActive
        {
            get
            {
                return (_debugMode & (uint)DEBUG.SIMULATION_ON) != 0; ;
            }
        }
        //===== constructor

        private clDebugger()
        {
            _observers = new System.Collections.ArrayList();
        }

        //====== public methodes

        public static clDebugger GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clDebugger();

            return _uniqueInstance;
        }

        /// <summary>
        /// Clears every flag without notifying observers.
        /// </summary>
        public void ResetDebugMode()
        {
            _debugMode = 0;
        }

        /// <summary>
        /// Example: with 0b01 set, adding 0b10 gives 0b11, and observers receive the whole mask,
        /// not just the new bit.
        /// </summary>
        public void AddDebugMode(UInt32 pNewDebugMode)
        {
            _debugMode |= pNewDebugMode;
            NotifyDebugMode(_debugMode);
        }

        public void RemoveDebugMode(UInt32 pDebugMode)
        {
            // Clears only the given bits, so removing a flag that is not set changes nothing.
            _debugMode &= ~pDebugMode;
            NotifyDebugMode(_debugMode);
        }

        /// <summary>
        /// Duplicates are not checked, so an observer added twice is notified twice; RemoveObserver
        /// removes one occurrence per call.
        /// </summary>
        public void AddObserver(IDebuggerObserver pObserver)
        {
            if (pObserver != null)
                _observers.Add(pObserver);
        }

        public void RemoveObserver(IDebuggerObserver pObserver)
        {
            if (pObserver != null)
                _observers.Remove(pObserver);
        }

        public void NotifyDebugMode(UInt32 pDebugMode)
        {
            foreach (IDebuggerObserver lObserver in _observers)
            {
                // Invoke waits until the form's UI thread has run the notification, so observers
                // are notified one after another.
                if ((lObserver is Form) && ((Form)lObserver).InvokeRequired)
                {
                    ((System.Windows.Forms.Form)lObserver).Invoke(new delegateRefreshObservers(lObserver.NotifyDebugMode), new Object[] { pDebugMode });
                }
                else
                    lObserver.NotifyDebugMode(pDebugMode);
            }
        }
    }
}
