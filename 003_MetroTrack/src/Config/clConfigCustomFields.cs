/*
 * Holds a fixed list of ten custom field definitions and converts them to and from a hexadecimal
 * string. The constructor fills every slot with a default field. Serialize writes each field in
 * list order through one BinaryWriter and hex-encodes the result. Deserialize decodes the hex and
 * reads the fields back in that same order, so both sides rely on a matching field count and
 * order.
 */
namespace MetroTrack.Config
{
    using System;
    using System.Collections;
    using System.IO;
    using TordaVik.Utils;

    internal class clConfigCustomFields
    {
        #region Constants
        private const int NB_CUSTOM_FIELDS = 10;
        #endregion

        #region Variables
        /// <summary>
        /// Set once in the constructor and used as the bound of every loop, so the list must keep
        /// at least this many entries.
        /// </summary>
        internal readonly int NumberOfCustomFields;
        #endregion

        #region Properties
        internal ArrayList CustomFields { get; set; }
        #endregion

        #region Constructor
        internal clConfigCustomFields()
        {
            CustomFields = new ArrayList();
            NumberOfCustomFields = NB_CUSTOM_FIELDS;

            for (int i = 0; i < NumberOfCustomFields; i++)
            {
                // Each slot gets its own instance, so later Read calls fill separate objects.
                CustomFields.Add(new clCustomField());
            }
        }
        #endregion

        #region Methods
        internal int GetNumberOfDefinedFields()
        {
            int mNumberOfDefinedFied = 0;
            for (int i = 0; i < NumberOfCustomFields; i++)
            {
                if ((CustomFields[i] as clCustomField).Defined)
                    mNumberOfDefinedFied += 1;
            }
            return mNumberOfDefinedFied;
        }

        internal int[] GetDefinedFieldsIndexes()
        {
            // A first pass counts the defined fields to size the array, and the loop below fills
            // it. For example, if fields 1, 4 and 7 are defined, the result is {1, 4, 7}.
            int[] mDefinedFieldsIndexes = new int[GetNumberOfDefinedFields()];
            int mCurrentIndex = 0;

            for (int i = 0; i < NumberOfCustomFields; i++)
            {
                if ((CustomFields[i] as clCustomField).Defined)
                {
                    mDefinedFieldsIndexes[mCurrentIndex] = i;
                    mCurrentIndex += 1;
                }
            }
            return mDefinedFieldsIndexes;
        }

        internal bool Deserialize(string pSerializedString)
        {
            /// Convert the hexadecimal to byte array
            int mNumberOfBytes = 0;
            byte[] mBytes = clByteConversion.GetBytes(pSerializedString, out mNumberOfBytes);

            /// Instantiate the required class for reading the serialized custom fields.
            MemoryStream mStream = new MemoryStream(mBytes);
            BinaryReader mBinaryReader = new BinaryReader(mStream);

            // Extract all config block.
            try
            {
                for (int i = 0; i < NumberOfCustomFields; i++)
                {
                    ((clCustomField)CustomFields[i]).Read(mBinaryReader);
                }
            }
            catch (Exception)
            {
                // Any read error gives false, but fields earlier in the list have already been
                // read into by then.
                return false;
            }

            return true;
        }

        internal string Serialize()
        {
            /// Instantiate the required class for writing the serialized custom fields.
            MemoryStream mStream = new MemoryStream();
            BinaryWriter mBinaryWriter = new BinaryWriter(mStream);

            // Write all config block.
            try
            {
                for (int i = 0; i < NumberOfCustomFields; i++)
                {
                    ((clCustomField)CustomFields[i]).Write(mBinaryWriter);
                }
            }
            catch (Exception)
            {
                // A write error returns an empty string, not a partial encoding.
                return string.Empty;
            }

            return clByteConversion.ToHexString(mStream.GetBuffer(), false);
        }
        #endregion
    }
}
