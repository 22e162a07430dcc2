using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using TordaVik;
using TordaVik.GaugeCommunication;

namespace MetroToolBox.BatteryRescue
{
    /// <summary>
    /// Holds one serial link to the gauge and sends a battery image to it block by block.
    /// </summary>
    public class clUploadCommunication
    {
        private     uint                            mDebugMode;
        private     int                             mBatteryBlockSize;
        // Construction des objets de communication avec le SmartTester
        private     clSerialCommunication           mSerialCommunication;
        
        /// <summary>
        /// Constructeur de la classe clUploadCommunication
        /// </summary>
        /// <param name="pDebugMode">Mode debug à utiliser</param>
        /// <param name="pComPort">Le port COM à ouvrir</param>
        /// <param name="pBatteryBlockSize">La taille d'un block de batterie</param>
        public clUploadCommunication(uint pDebugMode, string pComPort, int pBatteryBlockSize)
        {
            mDebugMode = pDebugMode;
            mBatteryBlockSize = pBatteryBlockSize;

            // The serial object is built here but the port is opened only in SendBlocks.
            mSerialCommunication = new clSerialCommunication(mDebugMode, pComPort, Application.StartupPath, String.Empty, 0, true);
        }

        #region Public Methods

    
        /// <summary>
        /// Envoi des blocks de batterie
        /// </summary>
        /// <param name="pData">Les données à envoyer</param>
        /// <param name="pBaudRate">Le baudrate</param>
        /// <param name="pReference">Référence pour le cancellation</param>
        /// <returns></returns>
        public ERROR_CODE SendBlocks(byte[] pData, string pBaudRate, BackgroundWorker pReference)
        {
            //Check si on peut ouvrir notre port
            if (!mSerialCommunication.Open())
            {
                //On ferme et on indique erreur
                mSerialCommunication.Close(false);
                // When the port cannot be opened, the link is closed with false; after a normal
                // run it is closed with true.
                return ERROR_CODE.ERROR_OPEN_PORT;
            }
            else
            {
                // If the first mode set fails, each baud rate is tried in turn before the upload
                // gives up.
                bool result = mSerialCommunication.SetModeCom();
                if (!result && !pReference.CancellationPending)
                    result = mSerialCommunication.TryBaudRates();

                // Si la communication est établie
                if (result && !pReference.CancellationPending)
                {
                    // Si le baudrate choisi par l'utilisateur n'est pas le baudrate par défaut, on le met a jour.
                    if (pBaudRate.IndexOf(mSerialCommunication.GetDefaultBaudRate()) == -1)
                    result = mSerialCommunication.SelectBaudRate(pBaudRate);
                    
                }

                //---BaudRate correct----
                // Set les blocks de batterie
                if (result && !pReference.CancellationPending)
                    result = SetBatteryData(pReference, pData);
                else
                    result = false;

                // Runs on every path after opening, so the port is released after a failure or a
                // cancel.
                mSerialCommunication.Close(true);

                // Set result
                if (!result && pReference.CancellationPending)
                    return ERROR_CODE.ERROR_CANCEL;
                if (!result)
                    return ERROR_CODE.ERROR_UNKNOWN;
                else
                    return ERROR_CODE.ERROR_NO_ERROR;
            }
        }

       

        /// <summary>
        /// Fonction qui va ajouter notre observer pour voir quand on reçoit un message
        /// </summary>
        /// <param name="pObserver"></param>
        public void AddISerialObserver(ISerialObserver pObserver)
        {
            if (mSerialCommunication != null)
                mSerialCommunication.AddObserver(pObserver);
        }

        /// <summary>
        /// Fonction qui va retirer notre observer si à la fin
        /// </summary>
        /// <param name="pObserver"></param>
        public void RemoveISerialObserver(ISerialObserver pObserver)
        {
            if (mSerialCommunication != null)
                mSerialCommunication.RemoveObserver(pObserver);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Envoi des données de batterie au SmartTester, block par block.
        /// Le nombre d'itérations est le nombre de blocks (taille des données
        /// divisée par la taille d'un block).
        /// </summary>
        /// <param name="pReference"> Référence au background worker</param>
        /// <param name="pDataToSend">Les données à envoyer</param>
        private bool SetBatteryData(BackgroundWorker pReference, byte[] pDataToSend)
        {
            // Data shorter than one block fails at once; the do/while below always sends at least
            // one block.
            if (pDataToSend == null || pDataToSend.Length < mBatteryBlockSize)
                return false;

            int indexBytePositionInDataToSend = 0;
            // Integer division drops a partial trailing block, for example 100 bytes at 32 each
            // gives 3 blocks and 4 bytes are never sent.
            UInt32 numberOfBlocOfBatteryData = (UInt32)pDataToSend.Length / (UInt32)mBatteryBlockSize;
            byte[] blocByte = new byte[mBatteryBlockSize];
                
            do
            {
                if (pReference.CancellationPending)
                    return false;

                // The same buffer is reused for every block; each copy overwrites it completely.
                Array.Copy(pDataToSend, indexBytePositionInDataToSend * mBatteryBlockSize, blocByte, 0, mBatteryBlockSize);

                // Appel de la fonction qui va écrire les informations à la gauge avec le port série
                if (!mSerialCommunication.SetBatteryBlock((byte)(indexBytePositionInDataToSend + 1), blocByte))
                    return false;

                
                // Block numbers sent start at 1 and are cast to byte, so a block number over 255
                // wraps.
                indexBytePositionInDataToSend++;

                //Report pour la barre de progress
                pReference.ReportProgress(1);

            } while (numberOfBlocOfBatteryData > (uint)indexBytePositionInDataToSend);
            
            // Message transmit à la gauge avec reçu
            return true;
        }

        #endregion
    }
}
