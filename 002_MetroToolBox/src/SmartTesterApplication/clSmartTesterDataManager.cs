/*
 * Reads framed bytes from a serial port on a background thread, decodes battery messages into one
 * shared clBatteryInfo and tells registered observers to re-read it. Start must run first: it
 * opens the port and only then launches the reading loop, which CleanUp later stops through the
 * abort flag. Byte 0 of each frame picks the handler (3 for a short status message, 35 for a
 * battery block), and byte 2 picks the sub-message. Observers are called on the reading thread,
 * except Forms that need marshalling, which are reached through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TordaVik.BatteryDataFileReader;
using TordaVik.GaugeCommunication;
using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroToolBox.SmartTesterApplication
{
    internal class clSmartTesterDataManager : IBatteryMessageSubject
    {
        /// <summary>
        /// Single instance updated in place by every decoded message; observers read it after
        /// Notify rather than receiving a copy.
        /// </summary>
        private readonly clBatteryInfo mBatteryInfo;
        public clBatteryInfo BatteryInfo
        {
            get { return mBatteryInfo; }
        }

        /// <summary>
        /// Untyped list, so the same observer can be added twice and is then notified twice; Remove
        /// drops only the first match.
        /// </summary>
        private readonly ArrayList mObservers;
        private Thread mMainThread;
        private clSerialCommunication mSerialCommunication;
        private bool mAbortRequired;

        public clSmartTesterDataManager(string pPortCom, uint pDebugMode)
        {
            mObservers = new ArrayList();

            mBatteryInfo = new clBatteryInfo();
            mAbortRequired = false;

            mSerialCommunication = new clSerialCommunication(pDebugMode, pPortCom, clDebugLog.GetInstance().GetLogPath(), string.Empty, 0, true);
        }

        public bool Start()
        {
            //Open COM port
            if (!mSerialCommunication.Open())
            {
                // A failed Open gets one ReinitPort retry; only if that fails too is the localized
                // error sent and false returned, with no thread started.
                if (!mSerialCommunication.ReinitPort())
                {
                    clErrorManager.GetInstance().SendError(0, clLanguageManager.GetInstance().GetString("ERROR_OPEN_COM"));
                    return false;
                }
            }

            //Launch thread with callback function
            mMainThread = new Thread(ThreadCallback);
            mMainThread.Start();

            return true;
        }

        public void CleanUp()
        {
            // Cancels the pending serial wait before raising the flag, sleeps so the loop can exit
            // and close the port itself, then aborts the thread if it still exists.
            mSerialCommunication.Cancel();
            mAbortRequired = true;
            Thread.Sleep(500);
            if (mMainThread != null)
                mMainThread.Abort();
            Thread.Sleep(500);
        }

        private void ThreadCallback()
        {
            int lValue = 0;
            object[] lReceivedX12Data = new object[1];
            byte[] lData = new byte[2050];

            while (!mAbortRequired)
            {
                // The return value is stored but not used; the same 2050-byte buffer is reused for
                // every read and handed on whatever the outcome.
                lValue = mSerialCommunication.WaitForBytes(ref lData, 2000);
                lReceivedX12Data[0] = lData;
                ProcessReceivedBytes(lData);
            }
            // Reached only once mAbortRequired is set, so the port is closed from the reading
            // thread itself.
            mSerialCommunication.Close(false);
            mSerialCommunication.Cancel();
        }

        internal void ProcessReceivedBytes(byte[] pData)
        {
            try
            {
                // Byte 0 is read as the frame length, so exactly that many bytes are logged: a
                // short message with byte 0 = 3 logs bytes 0 to 2. A value of 0 logs an empty
                // array.
                byte[] lData = new byte[pData[0]];
                Array.Copy(pData, lData, lData.Length);
                clDebugLog.GetInstance().LogToFile(lData);

                // Frames whose first byte is neither 3 nor 35 are logged but change nothing and
                // trigger no Notify.
                switch (pData[0])
                {
                    case 3:
                        ProcessShortMessage(pData);
                        break;

                    case 35:
                        ProcessBatteryBlock(pData);
                        break;
                }
            }
            catch (Exception e)
            {
                clDebugLog.GetInstance().LogToFile("Error processing data : " + e);
            }
        }

        private void ProcessShortMessage(byte[] pMessage)
        {
            // Reset runs before the status is set, so a short message clears any name, capacity or
            // serial left from earlier blocks. Only a status byte of 0x00 gives OK; any other
            // value gives NOK.
            mBatteryInfo.Reset();

            switch (pMessage[2])
            {
                case 0x00:
                    mBatteryInfo.Status = BATTERY_STATUS.BATTERY_STATUS_OK;
                    break;
                case 0x01:
                    mBatteryInfo.Status = BATTERY_STATUS.BATTERY_STATUS_NOK;
                    break;
                default:
                    mBatteryInfo.Status = BATTERY_STATUS.BATTERY_STATUS_NOK;
                    break;
            }

            Notify();
        }

        private void ProcessBatteryBlock(byte[] pData)
        {
            string l_BatteryName = string.Empty;
            byte[] lBatterNameByte = new byte[13];
            long lRemainingCapacity = 0;
            ulong lInitialCapacity = 0;
            ulong lSerialNumber = 0;

            switch (pData[2])//Submessage type
            {
                case 0x01://Submessage Battery Infos
                    // The name is the 13 ASCII bytes at offsets 6 to 18, with trailing NUL padding
                    // removed and then surrounding spaces trimmed.
                    Array.Copy(pData, 6, lBatterNameByte, 0, 13);
                    l_BatteryName = Encoding.ASCII.GetString(lBatterNameByte).TrimEnd('\0');
                    l_BatteryName = l_BatteryName.Trim();
                    // The battery type from the data file decides the layout of the bytes that
                    // follow the name.
                    byte batteryType = clBatteryDataFileReader.GetInstance().GetBatteryType(l_BatteryName);

                    if (batteryType == 4)
                    {
                        byte[] lByteData = new byte[4];
                        Array.Copy(pData, 19, lByteData, 0, 4);
                        // BitConverter uses the machine's byte order here, while the initial
                        // capacity below goes through the swapped-byte conversion, so the two
                        // fields are decoded with different byte orders.
                        lRemainingCapacity = BitConverter.ToInt32(lByteData, 0);
                        clDebugLog.GetInstance().LogToFile(lByteData, lRemainingCapacity);
                        
                        Array.Copy(pData, 23, lByteData, 0, 4);
                        lInitialCapacity = clByteConversion.ConvertSwappedBytesToULong(lByteData);
                        clDebugLog.GetInstance().LogToFile(lByteData, lInitialCapacity);
                    }
                    else if (batteryType == 5)
                    {
                        byte[] lByteData = new byte[4];
                        Array.Copy(pData, 19, lByteData, 0, 4);
                        lInitialCapacity = clByteConversion.ConvertSwappedBytesToULong(lByteData);
                        clDebugLog.GetInstance().LogToFile(lByteData, lInitialCapacity);

                        Array.Copy(pData, 27, lByteData, 0, 4);
                        lSerialNumber = clByteConversion.ConvertSwappedBytesToULong(lByteData);
                    }
                    
                    // All four fields are overwritten, so a type other than 4 or 5 leaves both
                    // capacities at 0 and the serial number at "0".
                    mBatteryInfo.BatteryName = l_BatteryName;
                    mBatteryInfo.RemainingCapacity = lRemainingCapacity;
                    mBatteryInfo.InitialCapacity = lInitialCapacity;
                    mBatteryInfo.SerialNumber = lSerialNumber.ToString();
                    break;

                case 0x02:
                    byte[] lByteData2 = new byte[4];
                    // Sub-message 0x02 carries only the remaining capacity at offsets 3 to 6; the
                    // name, initial capacity and serial number are left as they were.
                    Array.Copy(pData, 3, lByteData2, 0, 4);
                    lRemainingCapacity = BitConverter.ToInt32(lByteData2, 0);
                    clDebugLog.GetInstance().LogToFile(lByteData2, lRemainingCapacity);
                    mBatteryInfo.RemainingCapacity = lRemainingCapacity;
                    break;

                case 0x22:
                    byte[] lByteDataSerial = new byte[4];
                    // The serial number is at offsets 7 to 10 and is stored as its decimal text.
                    Array.Copy(pData, 7, lByteDataSerial, 0, 4);
                    lSerialNumber = clByteConversion.ConvertSwappedBytesToULong(lByteDataSerial);
                    mBatteryInfo.SerialNumber = lSerialNumber.ToString();
                    break;

            }

            // Runs for every battery block, including unknown sub-types that changed nothing.
            Notify();
        }

        #region Observer
        public void AddObserver(IBatteryMessageObserver pObserver)
        {
            if ((mObservers != null) && (pObserver != null))
                mObservers.Add(pObserver);
        }

        public void RemoveObserver(IBatteryMessageObserver pObserver)
        {
            if ((mObservers != null) && (pObserver != null))
                mObservers.Remove(pObserver);
        }

        public void Notify()
        {
            foreach (IBatteryMessageObserver lObserver in mObservers)
            {
                if (lObserver is Form)
                {
                    // Invoke is synchronous, so the reading thread waits until the Form's UI
                    // thread has handled NewBatteryInfo before it calls the next observer or reads
                    // the next frame.
                    if (((Form)lObserver).InvokeRequired)
                    {
                        ((Form)lObserver).Invoke(new delegateUpdateBatteryInfo(lObserver.NewBatteryInfo));
                    }
                    else
                    {
                        lObserver.NewBatteryInfo();
                    }
                }
                else
                {
                    // Observers that are not Forms run on the reading thread and must handle their
                    // own thread safety.
                    lObserver.NewBatteryInfo();
                }
            }
        }
        #endregion
    }
}
