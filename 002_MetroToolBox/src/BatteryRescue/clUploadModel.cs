using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TordaVik.Managers;
using TordaVik.BatteryDataFileReader;
using MetroToolBox.Utils;

namespace MetroToolBox.BatteryRescue
{
    public delegate void delegateNotifyModelChanged();


    /// <summary>
    /// Builds the data image of a battery and runs its upload on a background worker with a
    /// progress dialog.
    /// </summary>
    public class clUploadModel : IUploadModelSubject
    {
        /* CONSTANTES */
        public const    Int32       BLOCK_SIZE         = 32;

        private ArrayList m_Observers;

        private     MODEL_STATE     mCurrentState;
        private     uint            mDebugMode;

        private     string          mBatteryName;
        private     byte[]          mDataToUpload = null;

        dlgProcessUpload    m_Form;

        private     clUploadCommunication       mCommunication;

        /// <summary>
        /// Constructeur du Model utilisé pour communiquer à la Gauge.
        /// Sert à envoyer les BatteryBlocks à la Gauge à partir du
        /// SmartTester
        /// </summary>
        public clUploadModel()
        {
            mCurrentState = MODEL_STATE.MODEL_STATE_IDLE;
            m_Observers = new ArrayList();
        }

        /// <summary>
        /// Implementation of IUploadModelSubject. Used to add an observer
        /// </summary>
        /// <param name="pObserver"></param>
        public void AddObserver(IUploadModelObserver pObserver)
        {
            if (pObserver != null)
                m_Observers.Add(pObserver);
        }


        /// <summary>
        /// Implementation of IUploadModelSubject. Use to remove an observer
        /// </summary>
        /// <param name="pObserver"></param>
        public void RemoveObserver(IUploadModelObserver pObserver)
        {
            if (pObserver != null)
                m_Observers.Remove(pObserver);
        }


        /// <summary>
        /// Implementation of IUploadModelSubject. Informs observers that an event
        /// happend in the model to update the view
        /// </summary>
        public void Notify()
        {
            foreach (IUploadModelObserver observer in m_Observers)
            {
                
                // Observers that are UserControls are called on their UI thread, since Notify can
                // run off it.
                if (observer is UserControl && (observer as UserControl).InvokeRequired)
                {
                    (observer as UserControl).Invoke(new delegateNotifyModelChanged(observer.ModelStateChanged));
                }
                else
                {
                    observer.ModelStateChanged();
                }
                
            }
        }

        /// <summary>
        /// Public method used to initiate the upload of battery block to the
        /// gauge
        /// </summary>
        /// <param name="pComPort">Le com port à ouvrir</param>
        /// <returns>True si l'envoi des données est démarré</returns>
        public bool UploadBatteryBlocks(string pComPort, string pBaudRate, ulong pSerialNumber, string pBatteryName, int pPercentageUsed)
        {
            mBatteryName = pBatteryName;
            // The state is set to running before the battery lookup; an unknown name returns false
            // and leaves it running.
            SetModelState(MODEL_STATE.MODEL_STATE_RUNNING);

            clAbstractBattery battery = clBatteryDataFileReader.GetInstance().GetBattery(pBatteryName);
            if (battery == null)
                return false;

            // This changes the shared battery object from the reader, so the serial number and
            // usage persist for later uploads of it.
            battery.UpdateSerialNumber(pSerialNumber);
            battery.SetPercentageUsed(pPercentageUsed);
            mDataToUpload = battery.DataBlock;

            //Objet Pour request au form en standAlone de draw le background
            delegateWorkToExecute workToExecute = new delegateWorkToExecute(UploadBatteryBlocksCallBack);
            // The block count given for progress uses the same integer division as the sender, so
            // its steps match ReportProgress calls.
            m_Form = new dlgProcessUpload(clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_TEXT"),
                                          clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_SENDING_BLOCK_TEXT"),
                                          new RunWorkerCompletedEventHandler(UploadBlocks_WorkCompleteCallBack),
                                          mDataToUpload.Length / BLOCK_SIZE);//Nombre de blocks a envoyer

            object[] parameter = new object[2];
            //ComPort
            parameter[0] = pComPort;
            //Baud rate targete lors de l'upload à la gauge
            parameter[1] = pBaudRate;
             
            m_Form.TopMost = true;
            m_Form.Show();
            // Returns at once: the upload runs on the worker, and the result arrives in
            // UploadBlocks_WorkCompleteCallBack.
            m_Form.Start(workToExecute, parameter);//Data to upload


            return true;
        }

        /// <summary>
        /// Gets the current state of the Model
        /// </summary>
        /// <returns></returns>
        public MODEL_STATE GetModelState()
        {
            return mCurrentState;
        }

        /// <summary>
        /// Set debug mode
        /// </summary>
        /// <param name="pDebugMode">Mode to set</param>
        public void SetDebugMode(uint pDebugMode)
        {
            mDebugMode = pDebugMode;
        }

        #region Private methods

        /// <summary>
        /// Cette fonction est appelé à la fin d'un background worker pour upload les battery block
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UploadBlocks_WorkCompleteCallBack(object sender, RunWorkerCompletedEventArgs e)
        {

            EndOfProcesCallback();
            // The e.Result cast assumes the worker stored an ERROR_CODE; any other code, including
            // not-allowed, shows success.
            if ((ERROR_CODE)e.Result == ERROR_CODE.ERROR_CANCEL)
                m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_CANCEL_TEXT"));
            else if ((ERROR_CODE)e.Result == ERROR_CODE.ERROR_UNKNOWN)
                m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_ERROR_TEXT"));
            else if ((ERROR_CODE)e.Result == ERROR_CODE.ERROR_OPEN_PORT)
                m_Form.SetMessage(clLanguageManager.GetInstance().GetString("ERROR_OPEN_COM"));
            else
                m_Form.SetMessage(clLanguageManager.GetInstance().GetString("UPLOADER_SUCCESS_TEXT"));
            
            SetModelState(MODEL_STATE.MODEL_STATE_IDLE);
        }

        /// <summary>
        /// Private method that set the Model state
        /// </summary>
        /// <param name="pModelState"></param>
        private void SetModelState(MODEL_STATE pModelState)
        {
            // Observers are notified only on a real change, so repeating a state raises nothing.
            if (pModelState != mCurrentState)
            {
                mCurrentState = pModelState;
                Notify();
            }
        }

        /// <summary>
        /// Upload all blocks to the Gauge. Called on thread.
        /// </summary>
        /// <param name="pReference">Référence au thread où on s'execute</param>
        /// <param name="pParameter">ParamètresCom</param>
        private ERROR_CODE UploadBatteryBlocksCallBack(BackgroundWorker pReference, object pParameter)
        {
            //Com port
            string comPort = (pParameter as object[])[0] as string;
            //Battery baud rate en string
            string batteryBaudRate = (pParameter as object[])[1] as string;

            // Son envoi au UploadCommunication qui s'occupe de communiquer avec le SmartTester
            mCommunication = new clUploadCommunication(mDebugMode, comPort, BLOCK_SIZE);

            //Ajouter l'observer
            mCommunication.AddISerialObserver(m_Form);

            // Runs on the worker thread; the returned code becomes e.Result in the completion
            // callback.
            return mCommunication.SendBlocks(mDataToUpload, batteryBaudRate, pReference);
        }

        /// <summary>
        /// Removes the dialog as serial observer so a later upload with a new communication object
        /// does not keep it.
        /// </summary>
        public void EndOfProcesCallback()
        {
            //Enlever l'observer
            if (mCommunication != null)
                mCommunication.RemoveISerialObserver(m_Form);
        }

        #endregion



        
    }
}
