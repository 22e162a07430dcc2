using System;
using System.Linq;
using System.Text;
using System.IO;
using TordaVik.Utils;
using MetroTrack.Config;
using System.Reflection;
using MetroTrack.Utils;
using System.Globalization;

namespace MetroTrack.Data
{
    /// <summary>
    /// Classe definissant un enregistrement d'outil
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    public class clToolRecord : clDatabaseRecord, IComparable
    {

        #region Private Members

        /// <summary>
        /// ID de l'objet
        /// </summary>
        private const int OBJECT_ID = 0x546F6F6C;  

        /// <summary>
        /// Version courante de l'objet
        /// </summary>
        private const int CURRENT_OBJECT_VERSION = 7;  

        #endregion

        #region Properties

        /// <summary>
        /// Accesseur en lecture et écriture pour le numero de serie
        /// </summary>
        public long SerialNumber { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour l'identifiant
        /// </summary>
        public byte ToolID { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le nom de l'outil
        /// </summary>
        public String Type { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la gamme de pression
        /// </summary>
        public int PressureRange { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la gamme de temperature
        /// </summary>
        public int TemperatureRange { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la taille memoire
        /// </summary>
        public long MemorySize { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le temps d'enregistrement total
        /// </summary>
        public ulong TotalRecordingTime { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le flag de redondance memoire
        /// </summary>
        public bool RedundantMemories { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la date de calibration
        /// </summary>
        public DateTime CalibrationDate { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le diametre exterieur
        /// </summary>
        public double Od { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le proprietaire de la sonde
        /// </summary>
        public String GaugeOwner { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le numero PO
        /// </summary>
        public String PoNumber { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la longueur
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le poid
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour les commentaires
        /// </summary>
        public clComment Comments { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le statut de la sonde
        /// </summary>
        public GAUGE_STATUS GaugeStatus { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le temps depuis installation
        /// </summary>
        public double Etirh { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour les jobs associés
        /// </summary>
        public String AssociatedJobs { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le temps avant maintenance
        /// </summary>
        public double TimeToMaintenance
        {
            get
            {
                // Derived, not stored: the configured error threshold minus Etirh, rounded to the
                // configured digits. With a threshold of 1000 and Etirh 250.456 at 2 digits this
                // gives 749.54.
                return Math.Round(clConfig.GetInstance().EtirhErrorValue - Etirh, clConfig.GetInstance().NbDigits);
            }
            set
            {
                // The value is always derived from Etirh, so assignments are ignored.
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour la cause de suppression de la sonde
        /// </summary>
        public GAUGE_DELETE_CAUSE GaugeDeleteCause { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour la raison de suppression si cause est Other
        /// </summary>
        public String GaugeDeleteOtherReason { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour les champs libres
        /// </summary>
        public String[] CustomFields { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 1
        /// </summary>
        public String CustomFields_0
        {
            get
            {
                // Returns an empty string while the configured slot is not defined, so hidden
                // fields read as blank even if a value is stored; the setter still writes the
                // stored value.
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[0] as clCustomField).Defined ? CustomFields[0] : String.Empty;
            }
            set
            {
                CustomFields[0] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 2
        /// </summary>
        public String CustomFields_1
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[1] as clCustomField).Defined ? CustomFields[1] : String.Empty;
            }
            set
            {
                CustomFields[1] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 3
        /// </summary>
        public String CustomFields_2
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[2] as clCustomField).Defined ? CustomFields[2] : String.Empty;
            }
            set
            {
                CustomFields[2] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 4
        /// </summary>
        public String CustomFields_3
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[3] as clCustomField).Defined ? CustomFields[3] : String.Empty;
            }
            set
            {
                CustomFields[3] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 5
        /// </summary>
        public String CustomFields_4
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[4] as clCustomField).Defined ? CustomFields[4] : String.Empty;
            }
            set
            {
                CustomFields[4] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 6
        /// </summary>
        public String CustomFields_5
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[5] as clCustomField).Defined ? CustomFields[5] : String.Empty;
            }
            set
            {
                CustomFields[5] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 7
        /// </summary>
        public String CustomFields_6
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[6] as clCustomField).Defined ? CustomFields[6] : String.Empty;
            }
            set
            {
                CustomFields[6] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 8
        /// </summary>
        public String CustomFields_7
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[7] as clCustomField).Defined ? CustomFields[7] : String.Empty;
            }
            set
            {
                CustomFields[7] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 9
        /// </summary>
        public String CustomFields_8
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[8] as clCustomField).Defined ? CustomFields[8] : String.Empty;
            }
            set
            {
                CustomFields[8] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ 10
        /// </summary>
        public String CustomFields_9
        {
            get
            {
                return (clConfig.GetInstance().CustomFieldsTool.CustomFields[9] as clCustomField).Defined ? CustomFields[9] : String.Empty;
            }
            set
            {
                CustomFields[9] = value;
            }
        }

        /// <summary>
        /// Accesseur en lecture et écriture pour le type de sonde (opto ou mecha)
        /// </summary>
        public SENSOR_TYPE SensorType { get; set; }

        /// <summary>
        /// Version de l'outil
        /// </summary>
        public uint Version { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur
        /// </summary>
        public clToolRecord()
        {
            mObjectID = OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;
            GaugeDeleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE;
            GaugeDeleteOtherReason = String.Empty;
            GaugeOwner = String.Empty;
            PoNumber = String.Empty;
            Comments = new clComment();
            GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
            AssociatedJobs = String.Empty;
            Type = String.Empty;
            // The array length follows the configuration at construction time; Write, Read, Update
            // and CompareTo all loop over this length, so files stay readable only while the
            // configured count is unchanged.
            CustomFields = new String[clConfig.GetInstance().CustomFieldsTool.NumberOfCustomFields];
            for (int i = 0; i < CustomFields.Length; ++i)
                CustomFields[i] = String.Empty;
            SensorType = SENSOR_TYPE.SENSOR_TYPE_NONE;
            Version = 0;
            ToolID = 0x00;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Methode d'écriture dans un Binary Stream
        /// </summary>
        /// <param name="pStream">Binary Writer</param>
        /// <returns>Vrai si l'écriture s'est bien déroulée</returns>
        public override bool Write(BinaryWriter pStream)
        {
            // The common header (object ID and version) is written first; Read relies on it to set
            // mReadObjectVersion before any field is parsed.
            if (!CommonWrite(pStream))
                return false;
            try
            {
                // Field order here is the file format and must match Read exactly; new fields go
                // at the end and need a version bump with a matching guard in Read.
                pStream.Write(SerialNumber);
                pStream.Write(ToolID);
                pStream.Write(Type);
                pStream.Write(PressureRange);
                pStream.Write(TemperatureRange);
                pStream.Write(MemorySize);
                pStream.Write(TotalRecordingTime);
                pStream.Write(RedundantMemories);
                pStream.Write(CalibrationDate.ToBinary());
                pStream.Write(Od);
                pStream.Write(GaugeOwner);
                pStream.Write(PoNumber);
                pStream.Write(Length);
                pStream.Write(Weight);
                Comments.Write(pStream);
                // Status and sensor type are stored as a single byte, so their enum values must
                // stay within 0 to 255.
                pStream.Write((byte)GaugeStatus);
                pStream.Write(Etirh);
                pStream.Write(AssociatedJobs);
                pStream.Write((int)GaugeDeleteCause);
                pStream.Write(GaugeDeleteOtherReason);
                for (int i = 0; i < CustomFields.Length; ++i)
                {
                    pStream.Write(CustomFields[i]);
                }
                pStream.Write((byte)SensorType);
                pStream.Write(Version);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writting tool record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Methode de lecture dans un Binary Stream
        /// </summary>
        /// <param name="pStream">Binary Reader</param>
        /// <returns>Vrai si la lecture s'est bien déroulée</returns>
        public override bool Read(BinaryReader pStream)
        {
            // CommonRead fills mReadObjectVersion, which decides below which fields are present in
            // older files.
            if (!CommonRead(pStream))
                return false;
            try
            {
                SerialNumber = pStream.ReadInt64();
                // ToolID exists only from version 6; older files leave it at the constructor value
                // 0.
                if (mReadObjectVersion >= 6)
                    ToolID = pStream.ReadByte();
                Type = pStream.ReadString();
                PressureRange = pStream.ReadInt32();
                TemperatureRange = pStream.ReadInt32();
                MemorySize = pStream.ReadInt64();
                // Before version 7 the recording time was stored as a signed 64-bit value and is
                // truncated to 32 bits here, so values above uint.MaxValue wrap; from 7 on it is
                // read as unsigned 64-bit.
                if (mReadObjectVersion < 7)
                {
                    TotalRecordingTime = (uint)pStream.ReadInt64();
                }
                else
                    TotalRecordingTime = pStream.ReadUInt64();
                RedundantMemories = pStream.ReadBoolean();
                CalibrationDate = DateTime.FromBinary(pStream.ReadInt64());
                Od = pStream.ReadDouble();
                GaugeOwner = pStream.ReadString();
                PoNumber = pStream.ReadString();
                Length = pStream.ReadDouble();
                Weight = pStream.ReadDouble();
                // Before version 4 comments were a single string, added here as one comment entry.
                if (mReadObjectVersion < 4)
                    Comments.AddComment(pStream.ReadString());
                else
                    Comments.Read(pStream);

                // Enum.Parse accepts any numeric string, so an out-of-range byte yields an
                // undefined enum value rather than an error.
                GaugeStatus = (GAUGE_STATUS)Enum.Parse(typeof(GAUGE_STATUS), pStream.ReadByte().ToString());
                Etirh = pStream.ReadDouble();
                AssociatedJobs = pStream.ReadString();
                GaugeDeleteCause = (GAUGE_DELETE_CAUSE)Enum.Parse(typeof(GAUGE_DELETE_CAUSE), pStream.ReadInt32().ToString());
                GaugeDeleteOtherReason = pStream.ReadString();
                // Custom fields exist only from version 2; earlier files keep the empty strings
                // set by the constructor.
                if (mReadObjectVersion >= 2)
                {
                    for (int i = 0; i < CustomFields.Length; ++i)
                    { 
                        CustomFields[i] = pStream.ReadString();
                    }
                }

                // Type de sonde
                if (mReadObjectVersion >= 3)
                {
                    SensorType = (SENSOR_TYPE)Enum.Parse(typeof(SENSOR_TYPE), pStream.ReadByte().ToString());
                }

                // Version outil
                if (mReadObjectVersion >= 5)
                {
                    Version = pStream.ReadUInt32();
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading tool record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Retourne le nom de l'outil avec sa version
        /// </summary>
        /// <returns></returns>
        public String getToolNameAndVersion()
        {
            // Version is stored times 100 and shown with two decimals in invariant culture: 123
            // becomes "1.23", giving for example "Type V1.23".
            String sVersion = (Version / 100.0).ToString("F2", CultureInfo.InvariantCulture);
            return Type + " V" + sVersion;
        }


        /// <summary>
        /// Methode de mise a jour d'un element
        /// </summary>
        /// <param name="pElement">Element tool a mettre a jour</param>
        public void Update(clToolRecord pElement)
        {
            SerialNumber = pElement.SerialNumber;
            ToolID = pElement.ToolID;
            Type = pElement.Type;
            PressureRange = pElement.PressureRange;
            TemperatureRange = pElement.TemperatureRange;
            MemorySize = pElement.MemorySize;
            TotalRecordingTime = pElement.TotalRecordingTime;
            RedundantMemories = pElement.RedundantMemories;
            CalibrationDate = pElement.CalibrationDate;
            Od = pElement.Od;
            GaugeOwner = pElement.GaugeOwner;
            PoNumber = pElement.PoNumber;
            Length = pElement.Length;
            Weight = pElement.Weight;
            // Comments is shared by reference with pElement, not copied, while custom fields are
            // copied item by item.
            Comments = pElement.Comments;
            GaugeStatus = pElement.GaugeStatus;
            Etirh = pElement.Etirh;
            AssociatedJobs = pElement.AssociatedJobs;
            GaugeDeleteCause = pElement.GaugeDeleteCause;
            GaugeDeleteOtherReason = pElement.GaugeDeleteOtherReason;
            // Requires pElement to have at least as many custom fields as this record.
            for (int i = 0; i < CustomFields.Length; ++i)
            {
                CustomFields[i] = pElement.CustomFields[i];
            }
            SensorType = pElement.SensorType;
            Version = pElement.Version;
        }

        /// <summary>
        /// Methode de conversion en string
        /// </summary>
        /// <returns>L'element converti en string</returns>
        public override string ToString()
        {
            String sString = String.Empty;

            sString += SerialNumber.ToString() + "\t";
            sString += ToolID + "\t";
            sString += Type + "\t";
            sString += PressureRange.ToString() + "\t";
            sString += TemperatureRange.ToString() + "\t";
            sString += MemorySize.ToString() + "\t";
            sString += TotalRecordingTime.ToString() + "\t";
            sString += RedundantMemories.ToString() + "\t";
            sString += CalibrationDate.ToString(clConfig.GetInstance().DateFormat) + "\t";
            sString += Od.ToString() + "\t";
            sString += GaugeOwner + "\t";
            sString += PoNumber + "\t";
            sString += Length.ToString() + "\t";
            sString += Weight.ToString() + "\t";
            sString += Comments.GetString(clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat) + "\t";
            sString += GaugeStatus + "\t";
            sString += Etirh.ToString() + "\t";
            sString += TimeToMaintenance.ToString() + "\t";
            sString += AssociatedJobs + "\t";
            sString += GaugeDeleteCause.ToString() + "\t";
            sString += GaugeDeleteOtherReason.ToString();
            for (int i = 0; i < CustomFields.Length; ++i)
            {
                sString += "\t" + CustomFields[i];
            }
            // SensorType and Version are appended as the last tab-separated columns.
            sString += "\t" + SensorType.ToString();
            sString += "\t" + Version.ToString();
            
            return sString;
        }


        /// <summary>
        /// Comparaison
        /// </summary>
        /// <param name="pRecordToCheck">Element a comparer</param>
        /// <returns> Vrai si confict identifee </returns>
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            clToolRecord lToolRecord = pRecordToCheck as clToolRecord;
            if (lToolRecord != null)
                return (lToolRecord.SerialNumber == SerialNumber);
            return false;
        }

        /// <summary>
        /// Methode pour merger deux enregistrements
        /// </summary>
        /// <param name="pRecordToMerge"> </param>
        /// <returns> Vrai si merge reussi</returns>
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            try
            {
                clToolRecord pToolRecord = pRecordToMerge as clToolRecord;
                if (pToolRecord != null)
                {
                    // Merge keeps the larger or later value for counters and dates rather than
                    // overwriting, so merging in either order gives the same result for these
                    // fields.
                    if (pToolRecord.TotalRecordingTime > TotalRecordingTime)
                        TotalRecordingTime = pToolRecord.TotalRecordingTime;

                    if (pToolRecord.CalibrationDate > CalibrationDate)
                        CalibrationDate = pToolRecord.CalibrationDate;

                    Comments.MergeComments(pToolRecord.Comments);

                    // Que les jobs differents
                    if (AssociatedJobs != String.Empty)
                    {
                        if(pToolRecord.AssociatedJobs != String.Empty)
                        {
                            String[] SplittedJobs = pToolRecord.AssociatedJobs.Split('|');
                            foreach (String sJobs in SplittedJobs)
                            {
                                if (Array.IndexOf(AssociatedJobs.Split('|'), sJobs) < 0)
                                    AssociatedJobs += "|" + sJobs;
                            }
                        }
                    }
                    else
                        AssociatedJobs = pToolRecord.AssociatedJobs;

                    // Etirh and Version keep the larger of the two; other fields such as owner and
                    // status stay as they are on this record.
                    Etirh = Math.Max(Etirh, pToolRecord.Etirh);

                    Version = Math.Max(Version, pToolRecord.Version);
                }
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error merging tool record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Methode retournant une version de l'element courant mais sous un format court
        /// </summary>
        /// <returns> La version courte de l'element courant </returns>
        public String ToShortString()
        {
            return SerialNumber.ToString() + "\t" + Type;
        }

        /// <summary>
        /// Methode pour comparaison
        /// </summary>
        /// <param name="obj">L'element a comparer</param>
        /// <returns>-1 si pas equal</returns>
        public int CompareTo(object obj)
        {
            // Returns only 0 for equal or -1 otherwise, never 1, so this is an equality test and
            // unsuited to sorting.
            clToolRecord pToolRecord = obj as clToolRecord;
            if (pToolRecord == null)
                return -1;

            // Perform element by element comparison
            bool bSame = true;

            bSame &= (pToolRecord.SerialNumber == SerialNumber);
            bSame &= (pToolRecord.ToolID == ToolID);
            bSame &= (pToolRecord.Type == Type);
            bSame &= (pToolRecord.PressureRange == PressureRange);
            bSame &= (pToolRecord.TemperatureRange == TemperatureRange);
            bSame &= (pToolRecord.MemorySize == MemorySize);
            bSame &= (pToolRecord.TotalRecordingTime == TotalRecordingTime);
            bSame &= (pToolRecord.RedundantMemories == RedundantMemories);
            bSame &= (pToolRecord.CalibrationDate == CalibrationDate);
            bSame &= (pToolRecord.Od == Od);
            bSame &= (pToolRecord.GaugeOwner == GaugeOwner);
            bSame &= (pToolRecord.PoNumber == PoNumber);
            bSame &= (pToolRecord.Length == Length);
            bSame &= (pToolRecord.Weight == Weight);
            bSame &= (pToolRecord.Comments.CompareTo(Comments) == 0);
            bSame &= (pToolRecord.GaugeStatus == GaugeStatus);
            bSame &= (pToolRecord.Etirh == Etirh);
            bSame &= (pToolRecord.AssociatedJobs == AssociatedJobs);
            bSame &= (pToolRecord.GaugeDeleteCause == GaugeDeleteCause);
            bSame &= (pToolRecord.GaugeDeleteOtherReason == GaugeDeleteOtherReason);
            // Version is not compared, so records differing only in Version count as equal.
            for (int i = 0; i < CustomFields.Length; ++i)
            {
                bSame &= (pToolRecord.CustomFields[i].CompareTo(CustomFields[i]) == 0);                
            }
            bSame &= (pToolRecord.SensorType == SensorType);

            return bSame ? 0 : -1;
        }

        #endregion
    }
}
