using System;
using System.IO;
using MetroTrack.Config;
using System.Reflection;
using TordaVik.Utils;

namespace MetroTrack.Data
{
    /// <summary>
    /// Classe definissant un enregistrement de puit
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    public class clWellRecord : clDatabaseRecord, IComparable
    {

        #region Private Members

        /// <summary>
        /// ID de l'objet
        /// </summary>
        private const int OBJECT_ID = 0x57656C6C;  

        /// <summary>
        /// Version courante de l'objet
        /// </summary>
        private const int CURRENT_OBJECT_VERSION = 1;  

        #endregion

        #region Properties

        /// <summary>
        /// Accesseur en lecture et écriture pour le nom du puit
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour l'ID du puit
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le reservoir du puit
        /// </summary>
        public String Reservoir { get; set; }

        /// <summary>
        /// Accesseur en lecture et écriture pour le champ du puit
        /// </summary>
        public String Field { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur
        /// </summary>
        public clWellRecord()
        {
            mObjectID = OBJECT_ID;
            mCurrentObjectVersion = CURRENT_OBJECT_VERSION;
            Name = String.Empty;
            ID = String.Empty;
            Reservoir = String.Empty;
            Field = String.Empty;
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
            if (!CommonWrite(pStream))
                return false;
            try
            {
                // Field order is the file format and must match Read; a change needs a version
                // bump.
                pStream.Write(Name);
                pStream.Write(ID);
                pStream.Write(Reservoir);
                pStream.Write(Field);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writting well record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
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
            if (!CommonRead(pStream))
                return false;
            try
            {
                Name = pStream.ReadString();
                ID = pStream.ReadString();
                Reservoir = pStream.ReadString();
                Field = pStream.ReadString();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading well record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Methode de conversion en string
        /// </summary>
        /// <returns>L'element converti en string</returns>
        public override string ToString()
        {
            String sString = String.Empty;

            sString += Name + "\t";
            sString += ID + "\t";
            sString += Reservoir + "\t";
            sString += Field;
            return sString;
        }


        /// <summary>
        /// Comparaison
        /// </summary>
        /// <param name="pRecordToCheck">Element a comparer</param>
        /// <returns> Vrai si confict identifee </returns>
        public override bool IsConflictDetected(clDatabaseRecord pRecordToCheck)
        {
            clWellRecord lWellRecord = pRecordToCheck as clWellRecord;
            if (lWellRecord != null)
                return (lWellRecord.Name == Name);     
            return false;
        }

        /// <summary>
        /// Methode pour merger deux enregistrements
        /// </summary>
        /// <param name="pRecordToMerge"> </param>
        /// <returns> Vrai si merge reussi</returns>
        public override bool Merge(clDatabaseRecord pRecordToMerge)
        {
            // Merge only fills fields that are empty here; non-empty values on this record are
            // never replaced. It always returns true, even for a record of another type.
            clWellRecord pWellRecord = pRecordToMerge as clWellRecord;
            if (pWellRecord != null)
            {
                if (Reservoir == String.Empty)
                    Reservoir = pWellRecord.Reservoir;
                if (Name == String.Empty)
                    Name = pWellRecord.Name;
                if (Field == String.Empty)
                    Field = pWellRecord.Field;
                if (ID == String.Empty)
                    ID = pWellRecord.ID;
            }
            return true;
        }

        /// <summary>
        /// Methode de mise a jour d'un element
        /// </summary>
        /// <param name="pElement">Element well a mettre a jour</param>
        public void Update(clWellRecord pElement)
        {
            Name = pElement.Name;
            ID = pElement.ID;
            Reservoir = pElement.Reservoir;
            Field = pElement.Field;
        }

        /// <summary>
        /// Methode pour comparaison
        /// </summary>
        /// <param name="obj">L'element a comparer</param>
        /// <returns>-1 si pas equal</returns>
        public int CompareTo(object obj)
        {
            // Returns 0 for equal or -1 otherwise, never 1, so it tests equality and does not
            // order wells.
            clWellRecord well = obj as clWellRecord;
            if (well == null)
                return -1;

            // Perform element by element comparison
            bool bSame = true;

            bSame &= (well.Name == Name);
            bSame &= (well.ID == ID);
            bSame &= (well.Reservoir == Reservoir);
            bSame &= (well.Field == Field);

            return bSame ? 0 : -1;
        }

        #endregion
    }
}
