namespace TordaVik.Utils
{
    using System;
    using System.IO;
    using System.Diagnostics;
    using System.Security.Permissions;

    /// <summary>
    /// class pour log.
    /// </summary>
    public class clDebugLog
    {

        #region Fields (8) 

        // Private Fields (8) 

        private const uint DEBUG_MODE_FLAGS = 0x11;
        private static clDebugLog m_UniqueInstance;
        private static string m_SystemFilesPath = string.Empty;
        private static string m_FilePath;
        private static string m_FileName = "logDebug.txt";
        private bool mDebugMode;
        private dlgLog mDlgLogMgt;
        private clExtendedTextWriterListener mListener;

        #endregion Fields 

        #region Methods (15) 

        // Public Methods (13) 

        /// <summary>
        /// getter de l'instance de la classe.
        /// </summary>
        /// <returns>l'instance de la classe.</returns>
        public static clDebugLog GetInstance()
        {
            if (m_UniqueInstance == null)
            {
                m_UniqueInstance = new clDebugLog();
            }

            return m_UniqueInstance;
        }

        /// <summary>
        /// constructeur privé.
        /// </summary>
        private clDebugLog()
        {
            //complétude du chemin du fichier de logs (avec son nom).
            m_FilePath = m_SystemFilesPath + "\\" + m_FileName;

            //création du listener.
            mListener = new clExtendedTextWriterListener(m_FilePath, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_VERBOSE, int.MaxValue, false);
        }

        /// <summary>
        /// Permet d'initialiser le chemin système.
        /// </summary>
        /// <param name="pSystemFilesPath">chemin du système.</param>
        public static void Initialize(string pSystemFilesPath)
        {
            m_SystemFilesPath = pSystemFilesPath;
            // This only changes the path used by the LogToFile methods; an already-built listener
            // is not moved.
            m_FilePath = Path.Combine(m_SystemFilesPath, m_FileName);
        }

        /// <summary>
        /// permet de régler le mode debug.
        /// </summary>
        /// <param name="pMode">mode (noDebug ou Debug).</param>
        public void SetDebugMode(uint pMode)
        {
            if ((pMode & DEBUG_MODE_FLAGS) != 0)
            {
                mDebugMode = true;
                // Each call made while already in debug mode adds the same listener again, so
                // lines may be duplicated.
                clExtendedTrace.GetInstance().AddListener(mListener);
                if (mDlgLogMgt == null)
                {
                    mDlgLogMgt = new dlgLog();
                    mDlgLogMgt.Show();
                }
            }
            else
            {
                mDebugMode = false;
                // RemoveListener closes mListener before detaching it, and the same instance is
                // re-added on the next enable.
                clExtendedTrace.GetInstance().RemoveListener(mListener);
                if (mDlgLogMgt != null)
                {
                    mDlgLogMgt.Close();
                    mDlgLogMgt = null;
                }   
            }
        }
        
        /// <summary>
        /// permet de sauvegarder la valeur pValue convertie dans le fichier de logs.
        /// </summary>
        /// <param name="pValue">valeur à convertir et à enregistrer.</param>
        /// <param name="pConvertedValue">valeur convertie.</param>
        public void LogToFile(byte[] pValue, ulong pConvertedValue)
        {
            StreamWriter lSw = null;

            // The timestamp is built before the debug check; nothing is written when debug mode is
            // off.
            string lMessageToWrite = DateTime.Now.ToShortDateString() + " " +
                                     DateTime.Now.ToShortTimeString() + " : ";

            if (mDebugMode)
            {
                try
                {
                    lMessageToWrite += clByteConversion.ToHexString(pValue, false) + "\t";
                    lMessageToWrite += "Converted value : \t" + pConvertedValue;
                    lSw = new StreamWriter(m_FilePath, true);
                    lSw.WriteLine(lMessageToWrite);
                }
                catch (IOException )
                {
                    //Do nothing
                }
                finally
                {
                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// permet de sauvegarder la valeur pValue convertie dans le fichier de logs.
        /// </summary>
        /// <param name="pValue">valeur à convertir et à enregistrer.</param>
        /// <param name="pConvertedValue">valeur convertie.</param>
        public void LogToFile(byte[] pValue, Int64 pConvertedValue)
        {
            StreamWriter lSw = null;

            string lMessageToWrite = DateTime.Now.ToShortDateString() + " " +
                                     DateTime.Now.ToShortTimeString() + " : ";

            if (mDebugMode)
            {
                try
                {
                    lMessageToWrite += clByteConversion.ToHexString(pValue, false) + "\t";
                    lMessageToWrite += "Converted value : \t" + pConvertedValue;
                    lSw = new StreamWriter(m_FilePath, true);
                    lSw.WriteLine(lMessageToWrite);
                }
                catch (IOException )
                {
                    //Do nothing
                }
                finally
                {
                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// permet de sauvegarder les positions et valeurs en erreur lors de la vérification mémoire dans le fichier de logs.
        /// </summary>
        /// <param name="pPosition">positions des octets en erreur.</param>
        /// <param name="pBytesValues">valeurs des octets en erreur.</param>
        public void LogMemorCheckErrorsToFile(long[] pPosition, byte[] pBytesValues)
        {
            if (!mDebugMode)
                return;

            StreamWriter lSw = null;
            
            string lMessageToWrite= string.Empty ;

            try
            {
                // pPosition must hold at least as many entries as pBytesValues, or the loop throws
                // IndexOutOfRangeException, which is not caught here.
                for (int i = 0; i < pBytesValues.Length; i++)
                {
                    // Every error pair is written on a single line, in uppercase hex without zero
                    // padding.
                    lMessageToWrite += "Position : " + pPosition[i].ToString("X") + "\t";
                    lMessageToWrite += "Value : " + pBytesValues[i].ToString("X") + "\t";
                }
                
                // Only IOException is swallowed. Failures such as access denied propagate to the
                // caller.
                lSw = new StreamWriter(m_FilePath, true);
                lSw.WriteLine(lMessageToWrite);
            }
            catch (IOException )
            {
                //Do nothing
            }
            finally
            {
                if (lSw != null)
                {
                    lSw.Close();
                }
            }
        }

        /// <summary>
        /// Permet de sauvegarder les données de la trame réceptionnée dans le fichier de logs.
        /// </summary>
        /// <param name="pData">messages transmis (sous forme de chaine).</param>
        public void LogToFile(String pData)
        {
            StreamWriter lSw = null;

            if (mDebugMode)
            {
                try
                {
                    lSw = new StreamWriter(m_FilePath, true);
                    String lMessage = DateTime.Now.ToShortDateString() + " " +
                                                 DateTime.Now.ToShortTimeString() + " : " + pData;

                    lSw.WriteLine(lMessage);
                }
                catch (IOException )
                {
                    //Do nothing
                }
                finally
                {
                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Permet de sauvegarder les données de la trame réceptionnée dans le fichier de logs.
        /// </summary>
        /// <param name="pValue">messages transmis.</param>
        public void LogToFile(byte[] pValue)
        {
            StreamWriter lSw = null;
            string lMessageToWrite = DateTime.Now.ToShortDateString() + " " +
                                     DateTime.Now.ToShortTimeString() + " : ";
            string lChaineHex = string.Empty;
            string lChaineReception = string.Empty;

            if (mDebugMode)
            {
                try
                {
                    lMessageToWrite += "Message received : ";
                    lChaineReception = clByteConversion.ToHexString(pValue, false);
                    // Each byte is written as " 0xAB;", so {0x01,0xFF} gives " 0x01; 0xFF;".
                    for (int i = 0; i < (lChaineReception.Length / 2); i++)
                    {
                        lMessageToWrite += " 0x" + lChaineReception.Substring((i * 2), 2) + ";";
                    }
                    
                    lSw = new StreamWriter(m_FilePath, true);
                    lSw.WriteLine(lMessageToWrite);
                }
                catch (IOException )
                {
                    //Do nothing.
                }
                finally
                {

                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }
            
            }
        }

        /// <summary>
        /// Permet de logguer les trames de télécharge de radio au format hexa (UIM).
        /// </summary>
        /// <param name="pValue">octets à logguer.</param>
        public void LogUploadBlocks(byte[] pValue)
        {
            StreamWriter lSw = null;
            string lMsgToWrite = string.Empty;

            if (mDebugMode)
            {
                try
                {
                    lSw = new StreamWriter(m_FilePath, true);
                    // The string is passed by value, so the text it builds is not returned here;
                    // LogHexString writes it itself.
                    LogHexString(pValue, lMsgToWrite, lSw);
                }
                catch (IOException )
                {
                    //Do nothing.
                }
                finally
                {
                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }

            }
        }

        /// <summary>
        /// logging transmitted and received loopback data.
        /// </summary>
        /// <param name="pTransmittedBytes">bytes transmitted.</param>
        /// <param name="pReceivedBytes">bytes received.</param>
        public void LogLoopback(byte[] pTransmittedBytes, byte[] pReceivedBytes)
        {
            StreamWriter lSw = null;
            string lMsgToWrite = string.Empty;

            if (mDebugMode)
            {
                try
                {
                    lSw = new StreamWriter(m_FilePath, true);
                    
                    if (pTransmittedBytes != null)
                    {
                        lMsgToWrite = string.Empty;
                        LogHexString(pTransmittedBytes, lMsgToWrite, lSw);
                    }

                    if (pReceivedBytes != null)
                    {
                        lMsgToWrite = string.Empty;
                        LogHexString(pReceivedBytes, lMsgToWrite, lSw);
                    }
                }
                catch (IOException)
                {
                    //Do nothing.
                }
                finally
                {
                    if (lSw != null)
                    {
                        lSw.Close();
                    }
                }

            }
        }

        /// <summary>
        /// getter sur le chemin du fichier de debug + fichier log pour les trames.
        /// </summary>
        /// <returns>le chemin du fichier de debug.</returns>
        public string GetLogPath()
        {
            return m_SystemFilesPath;
        }

        /// <summary>
        /// méthode qui permet d'afficher le fichier de log.
        /// </summary>
        public void ViewLog()
        {
            // affichage fichier logs + fichier debug
            if (File.Exists(m_FilePath))
                System.Diagnostics.Process.Start(m_FilePath);

            // comio.dbg is looked for next to the debug log and is opened in Notepad rather than
            // with the default handler.
            String lDebugPath = Path.Combine(m_SystemFilesPath, "comio.dbg");
            if (File.Exists(lDebugPath))
                System.Diagnostics.Process.Start(new ProcessStartInfo("notepad.exe", lDebugPath));
        }

        /// <summary>
        /// suppression des deux fichiers de log (debug et COMIO).
        /// </summary>
        public void DeleteLogs()
        {
            // All exceptions are swallowed, so if the first delete fails the second file is not
            // attempted.
            try
            {
                if (File.Exists(m_FilePath))
                    File.Delete(m_FilePath);

                String lDebugPath = Path.Combine(m_SystemFilesPath, "comio.dbg");

                if (File.Exists(lDebugPath))
                    File.Delete(lDebugPath);
            }
            catch (Exception )
            {
            }
        }

        // Private Methods (2) 

        /// <summary>
        /// permet de charger le message dans le buffer.
        /// </summary>
        /// <param name="pBytesToWriteIntoHexFormat">message à écrire dans le fichier de logs.</param>
        /// <param name="m_MessageToWrite">chaine à laquelle sont ajoutées les données hexadécimales.</param>
        /// <param name="m_Sw">stream dans lequel est écrit le message.</param>
        private static void LogHexString(byte[] pBytesToWriteIntoHexFormat, string m_MessageToWrite, StreamWriter m_Sw)
        {
            // The hex digits are uppercase, with 16 bytes per line and no separator between bytes,
            // e.g. 32 characters then a newline.
            string m_ChaineHex = clByteConversion.ToHexString(pBytesToWriteIntoHexFormat, false);
            int m_Count = 1;

            for (int i = 0; i < (m_ChaineHex.Length / 2); i++)
            {
                m_MessageToWrite += m_ChaineHex.Substring((i * 2), 2);
                // After exactly a multiple of 16 bytes the text ends with "\r\n", and WriteLine
                // adds another line break, producing a blank line.
                if (m_Count >= 16)
                {
                    m_MessageToWrite += "\r\n";
                    m_Count = 1;
                }
                else
                    m_Count++;
            }
            m_Sw.WriteLine(m_MessageToWrite);
        }
        
        #endregion Methods 
    }
}
