/*
 * Reads and writes one well database record whose layout grows with its stored version, and holds
 * the tubing, perforation, completion and deviation collections that belong to it. Read_p and
 * Write_p test _version at the same points in the same order, so a record is written back in the
 * layout it was read with: the clDbRecord header and identifier exist from 583, notes from 534,
 * datum from 535, the tubing and perforation collections from 570, and an injector byte from 584.
 * Before 570 a single top and bottom pair sits after the flange value and is mapped to and from
 * the first perforation record.
 */
using System;
using System.Text;

namespace TordaVik.DatabaseReader.Well
{
    public class clwellDbRecord : IdBRecord
    {
        #region Constructeurs
        #region Internal
        public clwellDbRecord()
        {
            _dbRecord = new clDbRecord();
            _name = new Char[10];
            _field = new Char[30];
            _reservoir = new Char[30];
            _notes = new Char[256];
            _identifier = new Char[20];
            _tubing = new clobjectCollection<clTubingCasingRecord>();
            _perforation = new clobjectCollection<clPerforationRecord>();
            _completion = new clobjectCollection<clCompletionRecord>();
            _deviation = new clobjectCollection<clDeviationRecord>();
        }
        #endregion
        #endregion

        #region Methodes Publiques

        #region Interaction avec le fichier
        //-------------------- read from file --------------------
        public bool Read(System.IO.BinaryReader pBr)
        {
            return Read_p(pBr);
        }
        //-------------------- write on file --------------------
        public bool Write(System.IO.BinaryWriter pBw)
        {
            return Write_p(pBw);
        }

        public int GetRecordLength()
        {
            return 0;
        }
        #endregion
        #endregion

        #region Methodes Privees

        //-------------------- read from file --------------------
        private bool Read_p(System.IO.BinaryReader pBr)
        {
            bool lbResult = true;
            float x = 0;
            float y = 0;

            try
            {
                _id = pBr.ReadUInt32();
                if (_id != ID) return false;

                _version = pBr.ReadUInt16();
                if (_version >= 583)
                {
                    if (!_dbRecord.Read(pBr)) return false;
                }

                _name = TordaVik.Utils.clMisc.GetChars((UInt16)_name.Length, pBr);
                _derrickFloor = pBr.ReadSingle();
                _topBottomFlange = pBr.ReadSingle();

                // Records before 570 hold one inline top and bottom pair; it becomes a single
                // clPerforationRecord so the perforation collection holds the interval for every
                // version.
                if (_version < 570)
                {
                    x = pBr.ReadSingle();
                    y = pBr.ReadSingle();
                    clPerforationRecord lPerforation = new clPerforationRecord();
                    lPerforation._fTop = x;
                    lPerforation._fBottom = y;
                    // Appended to the existing list, so reading twice into the same object leaves
                    // two entries.
                    _perforation._records.Add(lPerforation);
                }

                _field = TordaVik.Utils.clMisc.GetChars((UInt16)_field.Length, pBr);
                _reservoir = TordaVik.Utils.clMisc.GetChars((UInt16)_reservoir.Length, pBr);

                // Completion and deviation collections are present in every version, between the
                // reservoir name and the notes.
                if (!_completion.Read(pBr)) return false;

                if (!_deviation.Read(pBr)) return false;

                if (_version >= 534)
                    _notes = TordaVik.Utils.clMisc.GetChars((UInt16)_notes.Length, pBr);

                if (_version >= 535)
                    _datum = pBr.ReadSingle();

                if (_version >= 570)
                {
                    if (!_tubing.Read(pBr)) return false;
                    if (!_perforation.Read(pBr)) return false;
                }
                if (_version >= 583)
                {
                    _identifier = TordaVik.Utils.clMisc.GetChars((UInt16)_identifier.Length, pBr);
                }
                if (_version >= 584)
                    _injector = pBr.ReadByte() == 1;
            }
            catch (Exception e)
            {
                lbResult = false;
            }

            return lbResult;
        }
        //-------------------- write on file --------------------
        private bool Write_p(System.IO.BinaryWriter pBw)
        {
            bool lbResult = true;

            try
            {
                pBw.Write(ID);
                // Writes _version as read, so every later version test here has to match the one
                // in Read_p.
                pBw.Write(_version);
                if (_version >= 583)
                {
                    if (!_dbRecord.Write(pBw)) return false;
                }

                TordaVik.Utils.clMisc.WriteChars(_name, pBw);
                pBw.Write(_derrickFloor);
                pBw.Write(_topBottomFlange);

                if (_version < 570)
                {
                    float lTop = 0;
                    float lBottom = 0;
                    // With no perforation records, a pre-570 record stores 0 for both top and
                    // bottom; records after the first have no place in this layout.
                    if (_perforation._records.Count > 0)
                    {
                        lTop = _perforation._records[0]._fTop;
                        lBottom = _perforation._records[0]._fBottom;
                    }
                    pBw.Write(lTop);
                    pBw.Write(lBottom);
                }

                TordaVik.Utils.clMisc.WriteChars(_field, pBw);
                TordaVik.Utils.clMisc.WriteChars(_reservoir, pBw);

                if (!_completion.Write(pBw)) return false;

                if (!_deviation.Write(pBw)) return false;

                if (_version >= 534)
                    TordaVik.Utils.clMisc.WriteChars(_notes, pBw);

                if (_version >= 535)
                    pBw.Write(_datum);

                if (_version >= 570)
                {
                    if (!_tubing.Write(pBw)) return false;
                    if (!_perforation.Write(pBw)) return false;
                }
                if (_version >= 583)
                {
                    TordaVik.Utils.clMisc.WriteChars(_identifier, pBw);
                }
                if (_version >= 584)
                    pBw.Write((byte)(_injector ? 1 : 0));
            }
            catch (Exception e)
            {
                lbResult = false;
            }

            return lbResult;
        }


        #endregion

        #region Champs
        private const uint ID = 0x65C10B9D;

        public uint _id;
        public int _serialNumber;
        public UInt16 _version;

        internal clDbRecord _dbRecord;

        public Char[] _name;
        public float _derrickFloor;

        public Char[] _field;
        public Char[] _reservoir;
        public float _topBottomFlange;
        public float _datum;
        public bool _injector;

        public Char[] _notes;

        public Char[] _identifier;

        #region Prive
        private clobjectCollection<clTubingCasingRecord> _tubing;
        private clobjectCollection<clPerforationRecord> _perforation;
        private clobjectCollection<clCompletionRecord> _completion;
        private clobjectCollection<clDeviationRecord> _deviation;
        #endregion
        #endregion
    }
}
