/*
 * Turns a tool record into a display row in its constructor: measurements are converted from
 * system to user units and rounded, durations are wrapped so they sort by seconds, status, delete
 * cause and sensor type become text through clMetroTrackUtils, and custom fields are copied into a
 * fresh array. Formats, units and digit counts are read from clConfig.GetInstance() while the row
 * is built, except that the CustomFields_N properties consult the tool custom field config on
 * every read. A failure part way through leaves the later properties at their defaults.
 */
using System;
using System.Text;
using System.Reflection;

using MetroTrack.Config;
using TordaVik.Utils;
using TordaVik.Managers;
using MetroTrack.Utils;

namespace MetroTrack.Data
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clDisplayedToolRecord
    {
        public long SerialNumber { get; set; }
        public string Type { get; set; }
        public int PressureRange { get; set; }
        public int TemperatureRange { get; set; }
        public long MemorySize { get; set; }
        public clExtendedSecondsString TotalRecordingTime { get; set; }
        public string RedundantMemories { get; set; }
        public string CalibrationDate { get; set; }
        public double Od { get; set; }
        public string GaugeOwner { get; set; }
        public string PoNumber { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public string Comments { get; set; }
        public string GaugeStatus { get; set; }
        public double Etirh { get; set; }
        public string AssociatedJobs { get; set; }
        public string GaugeDeleteCause { get; set; }
        public string GaugeDeleteOtherReason { get; set; }

        // Custom fields
        public string[] CustomFields { get; set; }

        /// <summary>
        /// The slot properties mirror the job row's but check the tool custom field config; the
        /// array is a settable property here, so these setters write into whatever array is
        /// current, and a replacement array shorter than ten makes the higher slots throw.
        /// </summary>
        public string CustomFields_0
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[0]) as clCustomField).Defined == true ? CustomFields[0] : string.Empty);
            }
            set
            {
                CustomFields[0] = value;
            }
        }

        public string CustomFields_1
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[1]) as clCustomField).Defined == true ? CustomFields[1] : string.Empty);
            }
            set
            {
                CustomFields[1] = value;
            }
        }

        public string CustomFields_2
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[2]) as clCustomField).Defined == true ? CustomFields[2] : string.Empty);
            }
            set
            {
                CustomFields[2] = value;
            }
        }

        public string CustomFields_3
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[3]) as clCustomField).Defined == true ? CustomFields[3] : string.Empty);
            }
            set
            {
                CustomFields[3] = value;
            }
        }

        public string CustomFields_4
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[4]) as clCustomField).Defined == true ? CustomFields[4] : string.Empty);
            }
            set
            {
                CustomFields[4] = value;
            }
        }

        public string CustomFields_5
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[5]) as clCustomField).Defined == true ? CustomFields[5] : string.Empty);
            }
            set
            {
                CustomFields[5] = value;
            }
        }

        public string CustomFields_6
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[6]) as clCustomField).Defined == true ? CustomFields[6] : string.Empty);
            }
            set
            {
                CustomFields[6] = value;
            }
        }

        public string CustomFields_7
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[7]) as clCustomField).Defined == true ? CustomFields[7] : string.Empty);
            }
            set
            {
                CustomFields[7] = value;
            }
        }

        public string CustomFields_8
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[8]) as clCustomField).Defined == true ? CustomFields[8] : string.Empty);
            }
            set
            {
                CustomFields[8] = value;
            }
        }

        public string CustomFields_9
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsTool.CustomFields[9]) as clCustomField).Defined == true ? CustomFields[9] : string.Empty);
            }
            set
            {
                CustomFields[9] = value;
            }
        }

        public string SensorType { get; set; }
        public double TimeToMaintenance { get; set; }

        private string _currentJobID;
        public string CurrentJobID
        {
            get
            {
                return _currentJobID;
            }
            set
            {
                _currentJobID = value;
            }
        }

        private string _currentWell;
        public string CurrentWell
        {
            get
            {
                return _currentWell;
            }
            set
            {
                _currentWell = value;
            }
        }

        /// <summary>
        /// Errors are traced and swallowed, so a partly built row can be returned, and CustomFields
        /// may hold no values.
        /// </summary>
        public clDisplayedToolRecord(clToolRecord pRecord)
        {
            try
            {
                SerialNumber = pRecord.SerialNumber;
                Type = pRecord.Type;

                // The pressure range is converted to user units, passed through clMisc.AutoRoundUp
                // with 1, rounded to NbDigits, then cast to int, which drops any fraction the
                // rounding kept: 12.7 becomes 12.
                PressureRange =
                    (int)Math.Round(clMisc.AutoRoundUp(clConfig.GetInstance().GetPressureUnits().SystemToUser(pRecord.PressureRange), 1),
                    clConfig.GetInstance().NbDigits);

                // Same steps as the pressure range, but with the temperature units and 2 as the
                // AutoRoundUp argument.
                TemperatureRange =
                    (int)Math.Round(clMisc.AutoRoundUp(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.TemperatureRange), 2),
                    clConfig.GetInstance().NbDigits);

                MemorySize = pRecord.MemorySize;
                // Total recording time is wrapped so it sorts by its seconds and shows in the time
                // format.
                TotalRecordingTime = new clExtendedSecondsString(pRecord.TotalRecordingTime,
                    clConfig.GetInstance().TimeFormat);

                // The flag becomes the localized yes or no text.
                RedundantMemories = pRecord.RedundantMemories ? clLanguageManager.GetInstance().GetString("YES_TEXT") :
                    clLanguageManager.GetInstance().GetString("NO_TEXT");

                // Date only, stored as plain text, so unlike the job dates it carries no DateTime
                // for ordering.
                CalibrationDate = pRecord.CalibrationDate.ToString(clConfig.GetInstance().DateFormat);

                // The length units serve both Od and Length, each rounded to NbDigits.
                Od =
                    Math.Round(clConfig.GetInstance().GetLengthUnits().SystemToUser(pRecord.Od),
                    clConfig.GetInstance().NbDigits);

                // Owner and PO number are copied as text.
                GaugeOwner = pRecord.GaugeOwner;
                PoNumber = pRecord.PoNumber;

                Length =
                    Math.Round(clConfig.GetInstance().GetLengthUnits().SystemToUser(pRecord.Length),
                    clConfig.GetInstance().NbDigits);

                // Weight uses the weight units with the same rounding.
                Weight =
                    Math.Round(clConfig.GetInstance().GetWeightUnits().SystemToUser(pRecord.Weight),
                    clConfig.GetInstance().NbDigits);

                Comments = pRecord.Comments.GetString(clConfig.GetInstance().DateFormat + " " +
                    clConfig.GetInstance().TimeFormat);

                // Status, delete cause and sensor type are turned into display text by
                // clMetroTrackUtils.
                GaugeStatus = clMetroTrackUtils.ConvertGaugeStatusToString(pRecord.GaugeStatus);

                // Rounded to NbDigits with no unit conversion.
                Etirh = Math.Round(pRecord.Etirh, clConfig.GetInstance().NbDigits);

                AssociatedJobs = pRecord.AssociatedJobs;

                GaugeDeleteCause = clMetroTrackUtils.ConvertGaugeDeleteCauseToString(pRecord.GaugeDeleteCause);
                GaugeDeleteOtherReason = pRecord.GaugeDeleteOtherReason;

                // Custom fields
                CustomFields = new string[pRecord.CustomFields.Length];
                // Copied into a new array, so edits through the row's slots leave the tool
                // record's array unchanged.
                for (int i = 0; i < CustomFields.Length; i++)
                {
                    CustomFields[i] = pRecord.CustomFields[i];
                }

                SensorType = clMetroTrackUtils.ConvertSensorTypeToString(pRecord.SensorType);
                // TimeToMaintenance is copied as is.
                TimeToMaintenance = pRecord.TimeToMaintenance;

                CurrentJobID = "To be done";
                CurrentWell = "To be done";
            }
            catch (Exception)
            {
                clExtendedTrace.GetInstance().TraceMessage("Error building clDisplayedToolRecord",
                    EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);
                // After a failure the array is non-null, sized from the tool config count with
                // null entries, unless the copy had already built one.
                if (CustomFields == null)
                    CustomFields = new string[clConfig.GetInstance().CustomFieldsTool.NumberOfCustomFields];
            }
        }
    }
}
