/*
 * Defines two configuration records that convert themselves to strings and back. clGaugeHistory
 * keeps recent gauge serial numbers, newest first, with AddElement capping the list at ten. After
 * each change it pushes itself to the clConfig singleton through SetLastSelection, and its string
 * form uses BinaryFormatter, read back through clConfigSerializationBinder. clUnitRecord holds a
 * main unit, a name of fixed character length and two coefficients that map system values to user
 * values by a linear formula; its string form is the byte layout written by Write and parsed by
 * Read. Both implement CompareTo, where 0 means the two records match.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TordaVik.Utils;
using TordaVik.GaugeStructure;
using MetroTrack.Utils;

namespace MetroTrack.Config
{
    // definition d'un historique d'utilisation des jauges
    internal class clGaugeHistory : IComparable
    {
        private const int HISTORY_LENGTH = 10; // longueur d'historique maxi

        private ArrayList _lastGaugeSelection;

        /// <summary>
        /// Returns the live list, so changes made through it skip the length cap and the clConfig
        /// update done by AddElement.
        /// </summary>
        internal ArrayList Items
        {
            get
            {
                return _lastGaugeSelection;
            }
        }
        // constructor

        internal clGaugeHistory()
        {
            _lastGaugeSelection = new ArrayList();
        }

        // serialize
        internal string Serialize()
        {
            MemoryStream lStream = new MemoryStream();
            BinaryFormatter lFormatter = new BinaryFormatter();
            lFormatter.Serialize(lStream, _lastGaugeSelection);
            return clByteConversion.ToHexString(lStream.GetBuffer(), false);
        }

        // deserialize
        internal void DeSerialize(string pString)
        {
            int lLength = 0;
            byte[] lByteArray = clByteConversion.GetBytes(pString, out lLength);
            BinaryFormatter lFormatter = new BinaryFormatter();
            lFormatter.Binder = new clConfigSerializationBinder();
            MemoryStream lStream = new MemoryStream(lByteArray);
            // The list is taken as stored, so its length is not cut to HISTORY_LENGTH here.
            _lastGaugeSelection = (ArrayList)lFormatter.Deserialize(lStream);
        }

        // add a gauge serial number in history
        internal void AddElement(string pElementToAdd)
        {
            // A gauge already at the front returns early, which also skips the clConfig update.
            if (_lastGaugeSelection.Count > 0 && _lastGaugeSelection.IndexOf(pElementToAdd) == 0)
                return;   // if this gauge is already in first position, no need to add it again.

            // Removing an existing entry before inserting at the front moves the gauge instead of
            // duplicating it; with [A, B, C], adding C gives [C, A, B].
            if (_lastGaugeSelection.IndexOf(pElementToAdd) >= 0)
                _lastGaugeSelection.Remove(pElementToAdd);

            _lastGaugeSelection.Insert(0, pElementToAdd);

            // Only one element is dropped, which is enough when the list held at most ten before
            // this call: ten entries plus a new one give 11, and the oldest is removed.
            if (_lastGaugeSelection.Count > HISTORY_LENGTH) // si trop d'elements, on supprime le dernier
            {
                _lastGaugeSelection.RemoveAt(_lastGaugeSelection.Count - 1);
            }

            clConfig.GetInstance().SetLastSelection(this);

        } // AddElement


        // is equal
        public int CompareTo(object obj)
        {
            // Serves as an equality test rather than an ordering. A null, a different type, a
            // different count or any unequal element gives -1, and only an element-by-element
            // match gives 0.
            clGaugeHistory lOtherHistory = obj as clGaugeHistory;
            if (lOtherHistory == null)
                return -1;

            if (lOtherHistory._lastGaugeSelection.Count != _lastGaugeSelection.Count)
                return -1;

            for (int lCount = 0; lCount < _lastGaugeSelection.Count; lCount++)
            {
                if (!object.Equals(lOtherHistory._lastGaugeSelection[lCount], _lastGaugeSelection[lCount]))
                    return -1;
            }

            return 0;
        }
    } // clGaugeHistory

    // definition d'une unité de mesure
    internal class clUnitRecord : IComparable
    {
        private const int NAME_LENGTH = 16;
        private teMainUnit _mainUnit;
        /// <summary>
        /// Fixed-length character buffer; the Name property converts it to and from a string
        /// through clMisc.
        /// </summary>
        private char[] _name;
        private double _ca;
        private double _cb;

        // accessor

        internal string Name
        {
            get
            {
                return clMisc.ArrayOfCharToString(_name);
            }
            set
            {
                clMisc.StringToArrayOfChar(ref _name, value);
            }
        }

        internal teMainUnit MainUnit
        {
            get
            {
                return _mainUnit;
            }
            set
            {
                _mainUnit = value;
            }
        }

        internal double Ca
        {
            get
            {
                return _ca;
            }
            set
            {
                _ca = value;
            }
        }
        internal double Cb
        {
            get
            {
                return _cb;
            }
            set
            {
                _cb = value;
            }
        }

        // constructor

        internal clUnitRecord()
        {
            // Both constructors size the buffer to NAME_LENGTH, and Read later reads exactly
            // _name.Length characters.
            _name = new char[NAME_LENGTH];
        }

        internal clUnitRecord(teMainUnit pMainUnit, double pCa, double pCb, string pName)
        {
            _name = new char[NAME_LENGTH];

            _mainUnit = pMainUnit;
            clMisc.StringToArrayOfChar(ref _name, pName);
            _ca = pCa;
            _cb = pCb;

        }



        // lecture data sur fichier
        internal bool Read(BinaryReader pBr)
        {
            bool lResult = true;
            try
            {
                // Enum.Parse of the number's decimal text accepts any integer, including one that
                // names no teMainUnit member.
                _mainUnit = (teMainUnit)Enum.Parse(typeof(teMainUnit), pBr.ReadInt32().ToString());
                _name = clMetroTrackUtils.ReadCharsFromReader(pBr, _name.Length);
                _ca = pBr.ReadDouble();
                // The field order must match Write: an int, the characters, then two doubles.
                _cb = pBr.ReadDouble();
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error reading unit block", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_BIG_ERROR);
                // Fields read before the failure keep their new values, so a partly read record
                // stays in place while false is returned.
                lResult = false;
            }
            return lResult;
        }

        // ecriture data sur fichier
        internal bool Write(BinaryWriter pBw)
        {
            bool lResult = true;
            try
            {
                pBw.Write((int)_mainUnit);
                // BinaryWriter.Write(char[]) writes the encoded characters with no length prefix,
                // which is why Read relies on the buffer length to know how many to take back.
                pBw.Write(_name);
                pBw.Write(_ca);
                pBw.Write(_cb);
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error writing unit block", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_BIG_ERROR);
                lResult = false;
            }
            return lResult;
        }

        internal string Serialize()
        {
            MemoryStream lStream = new MemoryStream();
            BinaryWriter lBw = new BinaryWriter(lStream);
            // Write's result is not checked, so on failure the string holds whatever was written
            // before the error.
            Write(lBw);
            return clByteConversion.ToHexString(lStream.GetBuffer(), false);
        }

        internal void DeSerialize(string pString)
        {
            int lLength = 0;
            byte[] lByteArray = clByteConversion.GetBytes(pString, out lLength);
            MemoryStream lStream = new MemoryStream(lByteArray);
            BinaryReader lBr = new BinaryReader(lStream);
            // Read's result is ignored here, so a bad string leaves the record partly updated with
            // no signal to the caller.
            Read(lBr);
        }


        // user to cal / cal to user

        internal double SystemToUser(double pValue)
        {
            // Linear mapping rounded to clConfig's NbDigits decimals; with Ca = 2 and Cb = 10, the
            // system value 3 gives 16.
            return Math.Round(pValue * _ca + _cb, clConfig.GetInstance().NbDigits);
        }
        internal double UserToSystem(double pValue)
        {
            // The inverse of SystemToUser, without rounding: 16 gives (16 - 10) / 2 = 3. With Ca =
            // 0 the double division yields infinity or NaN instead of throwing.
            return (pValue - _cb) / _ca;
        }

        // arithmetic methods

        public int CompareTo(object obj)
        {
            // Compares in the order Ca, Cb, MainUnit, then Name. Each step calls the other
            // record's CompareTo on this one, so when this.Ca = 1 and other.Ca = 2 the result is
            // positive; null or another type gives -1.
            clUnitRecord lOtherUnit = obj as clUnitRecord;
            if (lOtherUnit == null)
                return -1;

            if (lOtherUnit.Ca.CompareTo(Ca) != 0)
                return lOtherUnit.Ca.CompareTo(Ca);

            if (lOtherUnit.Cb.CompareTo(Cb) != 0)
                return lOtherUnit.Cb.CompareTo(Cb);

            if (lOtherUnit.MainUnit.CompareTo(MainUnit) != 0)
                return lOtherUnit.MainUnit.CompareTo(MainUnit);

            if (lOtherUnit.Name.CompareTo(Name) != 0)
                return lOtherUnit.Name.CompareTo(Name);

            return 0;
        }
    }
}
