/*
 * Background worker that hands queued records to the model one at a time. AddWork sorts each
 * record into one of two queues, depending on whether the model already holds its IDR. The worker
 * thread, started by Start, takes records from the new-IDR queue first. In import mode it holds
 * back existing-IDR records until PushFilesFinished is set, and it raises LastRecordFinished once
 * both queues are empty after that. In single mode it resets the model's overwrite flag after each
 * pass. The queues and the mode share one lock, and each of the two flags has its own.
 */
using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Data;
using System;
using System.Collections.Generic;
using System.Threading;

namespace MetroTrack.Model
{
    public class clAddRecordManager
    {
        #region Properties

        /// <summary>
        /// Read by the worker while it holds _lockObjectAddMethod, so the lock order is
        /// _lockObjectAddMethod first, then _lockObjectPushFile.
        /// </summary>
        public bool PushFilesFinished
        {
            get
            {
                lock (_lockObjectPushFile)
                {
                    return _pushFilesFinished;
                }
            }
            set
            {
                lock (_lockObjectPushFile)
                {
                    _pushFilesFinished = value;
                }
            }
        }

        /// <summary>
        /// Only the worker sets this, and the shown code never resets it to false, so callers can
        /// poll it to learn that an import has fully drained.
        /// </summary>
        public bool LastRecordFinished
        {
            get
            {
                lock (_lockObjectWorkWithExistingIDRQueue)
                {
                    return _lastRecordFinished;
                }
            }
            set
            {
                lock (_lockObjectWorkWithExistingIDRQueue)
                {
                    _lastRecordFinished = value;
                }
            }
        }

        /// <summary>
        /// Write-only; assigning under the queue lock means the worker sees one mode for a whole
        /// dequeue pass.
        /// </summary>
        public ADD_RECORD_METHOD AddRecordMethod
        {
            set
            {
                lock (_lockObjectAddMethod)
                {
                    _addRecordMethod = value;
                }
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The thread is created here but not started; Start must be called once, because a second
        /// Thread.Start throws.
        /// </summary>
        public clAddRecordManager(clModel pModel)
        {
            _lockObjectPushFile = new Object();
            _lockObjectAddMethod = new Object();
            _lockObjectWorkWithExistingIDRQueue = new Object();
            _model = pModel;
            _exitRequired = false;
            _workToDo = new Queue<clRecord>();
            _workToDoWithExistingIDR = new Queue<clRecord>();
            _mainThread = new Thread(Main_Thread_Callback);
            PushFilesFinished = false;
            _lastRecordFinished = false;
            _addRecordMethod = ADD_RECORD_METHOD.ADD_RECORD_METHOD_SINGLE;
        }

        #endregion Constructor

        #region Variables

        /// <summary>
        /// In milliseconds; with the 200 ms poll in Stop, that allows about 25 checks.
        /// </summary>
        private const int EXIT_TIME_OUT = 5000;
        private bool _exitRequired;
        private Thread _mainThread;
        private Queue<clRecord> _workToDo;
        private Queue<clRecord> _workToDoWithExistingIDR;
        private clModel _model;
        private bool _pushFilesFinished;
        private object _lockObjectPushFile;
        private object _lockObjectAddMethod;
        private object _lockObjectWorkWithExistingIDRQueue;
        private ADD_RECORD_METHOD _addRecordMethod;
        private bool _lastRecordFinished;

        #endregion Variables

        #region internal functions

        internal void Start()
        {
            _mainThread.Start();
        }

        /// <summary>
        /// The worker reads the exit flag only at the top of its loop, so a pass in progress
        /// finishes its record and one-second sleep first. Stop returns once the thread is no
        /// longer in the Running state or after five seconds.
        /// </summary>
        internal void Stop()
        {
            _exitRequired = true;

            DateTime lStartTime = DateTime.Now;
            while (_mainThread.ThreadState == ThreadState.Running && (DateTime.Now - lStartTime).TotalMilliseconds < EXIT_TIME_OUT)
                Thread.Sleep(200);
        }

        /// <summary>
        /// Null records are ignored. The IDR check is made at enqueue time, so a record keeps its
        /// queue even if the model changes before it is processed.
        /// </summary>
        internal void AddWork(clRecord pRecord)
        {
            if (pRecord != null)
            {
                if (_model.IsIDRAlreadyPresent(pRecord.JobRecord.Idr))
                {
                    lock (_lockObjectAddMethod)
                        _workToDoWithExistingIDR.Enqueue(pRecord);
                }
                else
                    lock (_lockObjectAddMethod)
                        _workToDo.Enqueue(pRecord);
            }
        }

        #endregion internal functions

        #region Private functions

        private void Main_Thread_Callback()
        {
            while (!_exitRequired)
            {
                try
                {
                    clRecord r = null;
                    lock (_lockObjectAddMethod)
                    {
                        switch (_addRecordMethod)
                        {
                            // Working in online mode
                            case ADD_RECORD_METHOD.ADD_RECORD_METHOD_SINGLE:
                                {
                                    // Single mode never holds back existing-IDR records; it only
                                    // defers them while new-IDR records are pending.
                                    if (_workToDo.Count > 0)
                                        r = _workToDo.Dequeue();
                                    else if (_workToDoWithExistingIDR.Count > 0)
                                        r = _workToDoWithExistingIDR.Dequeue();
                                    break;
                                }
                            // Working in batch mode
                            case ADD_RECORD_METHOD.ADD_RECORD_METHOD_IMPORT:
                                {
                                    // There is still work to do
                                    if (_workToDo.Count > 0)
                                        r = _workToDo.Dequeue();
                                    // Some records have an IDR already present,
                                    // but they must be added only when all files have been pushed
                                    else if (_workToDoWithExistingIDR.Count > 0 && PushFilesFinished)
                                        r = _workToDoWithExistingIDR.Dequeue();
                                    break;
                                }
                        }
                    }

                    if (r != null)
                    {
                        // A failed add is traced with the tool serial number and reported as error
                        // -1015. The record is not re-queued, so it is dropped.
                        if (!_model.AddNewRecordFromMetrowin_CallBack(r))
                        {
                            clExtendedTrace.GetInstance().TraceMessage("Error while adding record to model " + r.ToolRecord.SerialNumber, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_CRITICAL);
                            clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1015"));
                        }
                    }
                    // This runs after every pass, whether or not a record was taken, so at most
                    // one record is added per second.
                    Thread.Sleep(1000);

                    // Property for thread that use batch importation, must be true the last time it enter in main thread
                    lock (_lockObjectAddMethod)
                    {
                        // Becomes true on the first pass in import mode where files are pushed and
                        // both queues are empty.
                        if (PushFilesFinished && _workToDo.Count == 0 && _workToDoWithExistingIDR.Count == 0 && _addRecordMethod == ADD_RECORD_METHOD.ADD_RECORD_METHOD_IMPORT)
                            LastRecordFinished = true;

                        // Runs after each single-mode pass, so the model's overwrite flag is reset
                        // to none after every record.
                        if (_addRecordMethod == ADD_RECORD_METHOD.ADD_RECORD_METHOD_SINGLE)
                            _model.SetOverwriteFlag(DIALOG_RESULT.DIALOG_RESULT_NONE);
                    }
                }
                catch (Exception)
                {
                    // The loop continues after any exception, and a record already dequeued in
                    // that pass is lost.
                    clExtendedTrace.GetInstance().TraceMessage("Error during main thread callback of record importation", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_CRITICAL);
                }
            }
        }

        #endregion Private functions
    }
}
