/*
 * Holds the settings of one tool model: identity, temperature range, two consumption values,
 * warmup and flash timing, sub-memory count, three capability flags and the battery names it
 * accepts. The constructor gives defaults to most fields, but the battery array and the
 * high-resolution and gate-time flags keep their language defaults (null and false).
 * IsToolCompatibleWithBattery checks a battery name against that array, so the array must be
 * assigned first.
 */
using System;
using System.Xml.Serialization;

namespace TordaVik.ToolsFileReader
{
    public class clTool
    {
        private String _ID;
        private String _displayName;
        private Int32 _minTemperature;
        private Int32 _maxTemperature;
        private Double _consoAnaOn;
        private Double _consoAnaOff;
        private Double _defaultWarmup;
        private Double _flashDuration;

        private Int32 _numberOfSubMemories;
        private String[] _batteries;

        //is the tool capable of displaying the value at a very high sampling rate
        private bool _highSamplingCapable;
        public bool HighSamplingCapable
        {
            get { return _highSamplingCapable; }
            set { _highSamplingCapable = value; }
        }

        public String Id
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public String DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public Int32 NumberOfSubMemories
        {
            get { return _numberOfSubMemories; }
            set { _numberOfSubMemories = value; }
        }

        public Int32 MinTemperature
        {
            get { return _minTemperature; }
            set { _minTemperature = value; }
        }

        public Int32 MaxTemperature
        {
            get { return _maxTemperature; }
            set { _maxTemperature = value; }
        }

        public Double ConsoAnaOn
        {
            // The getter multiplies by 100 but the setter stores the value unchanged, so a round
            // trip changes it: set 1.0 and the getter returns 100; writing that 100 back makes it
            // return 10000.
            get { return _consoAnaOn * 100; }
            set { _consoAnaOn = value; }
        }

        public Double ConsoAnaOff
        {
            // Same scaling as ConsoAnaOn: the default 0.1 reads back as 10.
            get { return _consoAnaOff * 100; }
            set { _consoAnaOff = value; }
        }

        public Double DefaultWarmup
        {
            get { return _defaultWarmup; }
            set { _defaultWarmup = value; }
        }

        public Double FlashDuration
        {
            get { return _flashDuration; }
            set { _flashDuration = value; }
        }

        public String[] Batteries
        {
            get { return _batteries; }
            set { _batteries = value; }
        }

        //can the tool be a high resolution tool
        private bool _highResolutionCapable;
        public bool HighResolutionCapable
        {
            get { return _highResolutionCapable; }
            set { _highResolutionCapable = value; }
        }

        private bool _gateTimeCapable;

        public bool GateTimeCapable
        {
            get { return _gateTimeCapable; }
            set { _gateTimeCapable = value; }
        }

        public clTool()
        {
            // Defaults: one sub-memory, flash duration 50, warmup 2, consumption 1.0 and 0.1
            // stored (read back as 100 and 10), temperatures 5 to 150. Batteries is left null.
            _numberOfSubMemories = 1;
            _highSamplingCapable = false;
            _flashDuration = 50;
            _defaultWarmup = 2;
            _consoAnaOn = 1.0;
            _consoAnaOff = 0.1;
            _minTemperature = 5;
            _maxTemperature = 150;
            _displayName = String.Empty;
            _ID = String.Empty;
        }

        /// <summary>
        /// An empty battery list rejects every name. An empty name matches any non-empty list.
        /// Otherwise the name must equal one entry exactly, using case-sensitive ordinal string
        /// equality. With Batteries still null, reading Length throws NullReferenceException.
        /// </summary>
        public bool IsToolCompatibleWithBattery(string pBatteryName)
        {
            if (_batteries.Length == 0)
                return false;
            else
            {
                if (pBatteryName == String.Empty)
                    return true;
                else
                {
                    foreach (String currentBatteryName in _batteries)
                    {
                        if (currentBatteryName == pBatteryName)
                            return true;
                    }
                    return false;
                }
            }
        }
    }    
}
