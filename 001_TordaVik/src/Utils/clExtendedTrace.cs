namespace TordaVik.Utils
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// singleton qui gère les listeners de trace et transmet les messages aux listeners étendus.
    /// </summary>
    public class clExtendedTrace
    {

        #region Methods (14) 

        // Constructors (1) 

        private clExtendedTrace()
            : base()
        {
            // AutoFlush makes standard listeners write on every call, so the log-size check in
            // TraceMessage sees up-to-date file lengths.
            Trace.AutoFlush = true;
            this._lockObject = new object();   // to be sure to be thread safe ...
        }

        // Public Methods (10) 

        /// <summary>
        /// getter de l'instance unique.
        /// </summary>
        /// <returns>instance unique.</returns>
        public static clExtendedTrace GetInstance()
        {
            // Creation is not locked; the _lockObject only guards TraceMessage.
            if (_UniqueInstance == null)
                _UniqueInstance = new clExtendedTrace();

            return _UniqueInstance;
        }

        /// <summary>
        /// add a listener to program trace listeners.
        /// </summary>
        /// <param name="pPath">path of the log file.</param>
        /// <param name="pLevel">filter traces if their level is too low.</param>
        /// <param name="pMaxLength">max size authorized before archiving log file.</param>
        /// <param name="pName">friendly name for the listener.</param>
        /// <param name="pAddTimeStamp">add a timestamp before each written line.</param>
        public void AddListener(String pPath, EXTENDED_TRACE_LEVEL pLevel, int pMaxLength, String pName, Boolean pAddTimeStamp)
        {
            // The NONE level means no file listener is created at all.
            if (pLevel == EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_NONE)
                return;

            clExtendedTextWriterListener lListener = new clExtendedTextWriterListener(pPath, pLevel, pMaxLength, pAddTimeStamp);

            lListener.TraceOutputOptions = TraceOptions.None;
            lListener.Name = pName;

            Trace.Listeners.Add(lListener);
        }
        
        /// <summary>
        /// ajoute un listener précisé en paramètre à la liste des listeners.
        /// </summary>
        /// <param name="pListener">listener à ajouter.</param>
        public void AddListener(TraceListener pListener)
        {
            if (pListener != null)
                Trace.Listeners.Add(pListener);
        }

        /// <summary>
        /// retire un listener précisé en paramètre de la liste des listeners.
        /// </summary>
        /// <param name="pListener">tracelistener à retirer.</param>
        public void RemoveListener(TraceListener pListener)
        {
            if (pListener != null)
            {
                // The listener is closed before removal, so its file is released even if another
                // reference still holds it.
                pListener.Close();
                Trace.Listeners.Remove(pListener);
            }
        }

        /// <summary>
        /// message with no params defaults to level info.
        /// </summary>
        /// <param name="pMessage">text to be written to the listeners.</param>
        public void TraceMessage(String pMessage)
        {
            TraceMessage(pMessage, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_INFO, 0);
        }

        /// <summary>
        /// permet de sauvegarder les octets passés en paramètre dans le logs.
        /// </summary>
        /// <param name="pBytesToWriteToHexString">données à écrire.</param>
        /// <param name="pDirection">émission ? réception ? Toute autre valeur n'ajoute pas de préfixe.</param>
        /// <param name="pLevel">niveau de tracing du message.</param>
        public void TraceMessage(Byte[] pBytesToWriteToHexString, DIRECTION pDirection, EXTENDED_TRACE_LEVEL pLevel)
        {
            // BitConverter formats bytes as "01-FF"; replacing the dashes gives "01 FF".
            string lChaine = System.BitConverter.ToString(pBytesToWriteToHexString);
            lChaine = lChaine.Replace("-", " ");

            switch (pDirection)
            {
                case DIRECTION.DIRECTION_EMISSION:
                    lChaine = "--->\t" + lChaine;
                    break;
                case DIRECTION.DIRECTION_RECEPTION:
                    lChaine = "<---\t" + lChaine;
                    break;
                case DIRECTION.DIRECTION_UNKNOWN:
                    break;
            }

            TraceMessage(lChaine, pLevel, 3);
        }

        /// <summary>
        /// permet de sauvegarder les octets passés en paramètre dans le logs.
        /// </summary>
        /// <param name="pBytesToWriteToHexString">données à écrire.</param>
        /// <param name="pDirection">émission ? réception ? Toute autre valeur n'ajoute pas de préfixe.</param>
        public void TraceMessage(Byte[] pBytesToWriteToHexString, DIRECTION pDirection)
        {
            TraceMessage(pBytesToWriteToHexString, pDirection, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEBUG);
        }
        
        /// <summary>
        /// permet de sauvegarder les octets passés en paramètre dans le logs.
        /// </summary>
        /// <param name="pBytesToWriteToHexString">données à écrire.</param>
        /// <param name="pNumberOfBytesToTrace">nb d'octets du tableau à tracer.</param>
        /// <param name="pDirection">émission ? réception ? Toute autre valeur que DIRECTION_EMISSION et DIRECTION_RECEPTION n'ajoute pas de préfixe.</param>
        public void TraceMessage(Byte[] pBytesToWriteToHexString, int pNumberOfBytesToTrace, DIRECTION pDirection)
        {
            TraceMessage(pBytesToWriteToHexString, pNumberOfBytesToTrace, pDirection, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_DEBUG);
        }

        /// <summary>
        /// permet de sauvegarder les octets passés en paramètre dans le logs.
        /// </summary>
        /// <param name="pBytesToWriteToHexString">données à écrire.</param>
        /// <param name="pNumberOfBytesToTrace">nb d'octets du tableau à tracer.</param>
        /// <param name="pDirection">émission ? réception ? Toute autre valeur que DIRECTION_EMISSION et DIRECTION_RECEPTION n'ajoute pas de préfixe.</param>
        /// <param name="pLevel">le niveau de tracing.</param>
        public void TraceMessage(Byte[] pBytesToWriteToHexString, int pNumberOfBytesToTrace, DIRECTION pDirection, EXTENDED_TRACE_LEVEL pLevel)
        {
            // The requested count must not exceed the array length, or Array.Copy throws.
            byte[] lDataToTrace = new byte[pNumberOfBytesToTrace];

            Array.Copy(pBytesToWriteToHexString, 0, lDataToTrace, 0, pNumberOfBytesToTrace);

            string lChaine = System.BitConverter.ToString(lDataToTrace);
            lChaine = lChaine.Replace("-", " ");

            switch (pDirection)
            {
                case DIRECTION.DIRECTION_EMISSION:
                    lChaine = "--->\t" + lChaine;
                    break;
                case DIRECTION.DIRECTION_RECEPTION:
                    lChaine = "<---\t" + lChaine;
                    break;
                case DIRECTION.DIRECTION_UNKNOWN:
                    break;
            }

            TraceMessage(lChaine, pLevel, 3);
        }
        /// <summary>
        /// permet de sauvegarder le message passé en paramètre dans le logs, sans indentation.
        /// </summary>
        /// <param name="pMessage">message à sauvegarder.</param>
        /// <param name="pLevel">le level du message passé en paramètre.</param>
        /// <returns>status du tracing.</returns>
        public TRACE_ERROR TraceMessage(string pMessage, EXTENDED_TRACE_LEVEL pLevel)
        {
            return TraceMessage(pMessage, pLevel, 0);
        }

        /// <summary>
        /// permet de sauvegarder le message passé en paramètre dans le logs.
        /// </summary>
        /// <param name="pMessage">message à sauvegarder.</param>
        /// <param name="pLevel">le level du message passé en paramètre.</param>
        /// <param name="pIndentLevel">indentation à appliquer ?</param>
        /// <returns>status du tracing.</returns>
        public TRACE_ERROR TraceMessage(string pMessage, EXTENDED_TRACE_LEVEL pLevel, int pIndentLevel)
        {
            TRACE_ERROR lResult = TRACE_ERROR.TRACE_ERROR_NONE;
            int i;

            // Only this method takes the lock. Trace.Listeners changes made by Add or
            // RemoveListener are not guarded against a concurrent trace.
            Monitor.Enter(_lockObject);  // to be thread safe
            
            try
            {
                for (i = 0; i < pIndentLevel; i++)
                    Trace.Indent();

                //---------------------------------------------------------
                // here is the part where other trace listeners are called besides the default Debug trace listeners
                for (i = 0; i < Trace.Listeners.Count; i++)
                {
                    // Only IExtendedListener instances receive the level-aware call. Standard
                    // listeners only see the indentation.
                    if (Trace.Listeners[i] is IExtendedListener)
                    {
                        (Trace.Listeners[i] as IExtendedListener).WriteLine(pMessage, pLevel);
                    }
                }
                //---------------------------------------------------------
                lResult = CheckLogFileLength();
            }
            catch (Exception)
            {
                lResult = TRACE_ERROR.TRACE_ERROR_WRITE;
            }
            finally
            {
                // This unindent runs in finally, so an exception cannot leave the global Trace
                // indent level raised.
                for (i = 0; i < pIndentLevel; i++)
                    Trace.Unindent();

                Trace.Flush();
                Monitor.Exit(_lockObject);
            }

            return lResult;
        }

        // Private Methods (3) 

        /// <summary>
        /// essayer d'archiver les fichiers de logs.
        /// </summary>
        /// <returns>tracing status.</returns>
        private TRACE_ERROR CheckLogFileLength()
        {
            TRACE_ERROR lResult = TRACE_ERROR.TRACE_ERROR_NONE;

            try
            {
                for (int i = 0; i < Trace.Listeners.Count; i++)
                {
                    if (Trace.Listeners[i] is clExtendedTextWriterListener)
                    {
                        clExtendedTextWriterListener lCetwl = Trace.Listeners[i] as clExtendedTextWriterListener;
                        // A MaxLength of 0 or less disables archiving for that listener;
                        // clDebugLog passes int.MaxValue.
                        if (lCetwl.MaxLength > 0)
                        {
                            FileInfo fi = new FileInfo(lCetwl.FileFullPath);

                            //si un fichier de logs dépasse la taille limite fixée par le programmeur, il faut l'archiver.
                            if ((fi.Length / 1024) > lCetwl.MaxLength)
                            {
                                //on essaye d'archiver le fichier de logs.
                                ArchiveLogFile(lCetwl);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                lResult = TRACE_ERROR.TRACE_ERROR_CHECK;
            }
            return lResult;
        }

        /// <summary>
        /// try to archive a log file with attached listener.
        /// </summary>
        /// <param name="pListener">listener whose log file is archived.</param>
        /// <returns>tracing status.</returns>
        private TRACE_ERROR ArchiveLogFile(clExtendedTextWriterListener pListener)
        {
            TRACE_ERROR lResult = TRACE_ERROR.TRACE_ERROR_NONE;

            try
            {
                // Trace.Close closes every listener, not just this one, so file handles are
                // released before the copy and delete.
                Trace.Close();

                // The file is copied to a free numbered name and the original is deleted, so the
                // listener starts again with an empty file.
                string m_NewFileName = GetNextValidFileName(pListener.FileFullPath);

                File.Copy(pListener.FileFullPath, m_NewFileName);
                File.Delete(pListener.FileFullPath);
            }
            catch (Exception )
            {
                lResult = TRACE_ERROR.TRACE_ERROR_ARCHIVE;
            }

            return lResult;
        }

        /// <summary>
        /// renvoie un nom de fichier libre en ajoutant au nom du fichier de référence un numéro sur 4 chiffres.
        /// </summary>
        /// <param name="pReferenceFileFullPath">chemin complet du fichier de référence.</param>
        /// <returns>renvoie le chemin complet d'un fichier inexistant.</returns>
        private string GetNextValidFileName(string pReferenceFileFullPath)
        {
            string lPathReference = Path.Combine(Path.GetDirectoryName(pReferenceFileFullPath), Path.GetFileNameWithoutExtension(pReferenceFileFullPath));
            // The first candidate is the original name itself, which exists, so the loop always
            // moves on to a numbered name.
            string lNewPath = lPathReference + Path.GetExtension(pReferenceFileFullPath);

            int i = 1;

            while (File.Exists(lNewPath))
            {
                string lNumberString = i.ToString();
                // Numbers are padded to 4 digits: log.txt becomes log0001.txt, then log0002.txt.
                // Past 9999 the numbers just grow longer.
                lNumberString = lNumberString.PadLeft(4, '0');     //xxxx000x

                lNewPath = lPathReference + lNumberString + Path.GetExtension(pReferenceFileFullPath);
                i++;    //on incrémente la valeur de l'indice.
            }
            return lNewPath;
        }
        #endregion Methods 

        #region Fields (2) 

        // Private Fields (2) 

        private static clExtendedTrace _UniqueInstance;     // Définition de l'instance unique de cette classe
        private object _lockObject;
        
        #endregion Fields 
    }

 
}
