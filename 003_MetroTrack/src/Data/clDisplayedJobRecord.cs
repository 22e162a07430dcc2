/*
 * Builds a display row from a job record: it copies text, wraps dates and durations in objects
 * that show formatted text but sort by value, converts measurements into the user's configured
 * units rounded to the configured digit count, and renders three-state flags and battery readings
 * as text. Everything happens once in the constructor, reading formats and units from
 * clConfig.GetInstance() at that moment, so a later config change does not reformat an existing
 * row. The custom field properties are the exception: they check the job config each time they are
 * read. If any step throws, the row keeps only what was set before it.
 */
using System;
using System.Text;
using System.Reflection;

using MetroTrack.Utils;
using MetroTrack.Data;
using TordaVik.Managers;
using MetroTrack.Config;

namespace MetroTrack.Data
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class clDisplayedJobRecord
    {
        // Repeated properties
        public string Idr { get; set; }
        public string Oid { get; set; }

        public clExtendedDateTimeString StartDate { get; set; }
        public clExtendedDateTimeString StopDate { get; set; }

        public int TestNumber { get; set; }
        public string OperatorName { get; set; }

        public string JobType { get; set; }
        public string NumberOfGaugesInHoleExpected { get; set; }
        public string NumberOfGaugesInHoleFound { get; set; }

        public string SuccessfulRun { get; set; }
        public string SuccessfullGauge { get; set; }
        public string DataToCustomer { get; set; }

        public string ProgrammingType { get; set; }

        public clExtendedSecondsString MinScanningRate { get; set; }
        public clExtendedSecondsString MaxScanningRate { get; set; }

        public string BatteryRecordStart { get; set; }
        public string BatteryRecordStop { get; set; }

        public clExtendedSecondsString AcquisitionTime { get; set; }
        public clExtendedSecondsString TimeInHole { get; set; }

        public double MaxTemperature { get; set; }
        public double MinTemperature { get; set; }
        public double MaxPressure { get; set; }
        public double NumberOfPresurePoints { get; set; }
        public double NumberOfTemperaturePoints { get; set; }

        public double MaxRunningSpeed { get; set; }

        public string Comments { get; set; }

        public double Etirh { get; set; }

        public string WellRecord { get; set; }
        public string Client { get; set; }

        public string FileName { get; set; }

        // Custom fields
        public string[] CustomFields;

        /// <summary>
        /// Each numbered CustomFields_N property maps one array slot to its own named property;
        /// since Defined is checked on every read rather than at construction, changing a field's
        /// definition changes what an existing row shows. A config entry that is not a
        /// clCustomField makes the as-cast yield null and the getter throw.
        /// </summary>
        public string CustomFields_0
        {
            get
            {
                // Returns empty while custom field 0 is not defined in the job config, whatever
                // is stored. Indexes both the config list and CustomFields, so both must hold at
                // least ten entries or the getter throws.
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[0]) as clCustomField).Defined == true ? CustomFields[0] : string.Empty);
            }
            set
            {
                // Writes into the array built by the constructor.
                CustomFields[0] = value;
            }
        }

        /// <summary>
        /// Same pattern for slot 1; the indexes 0 to 9 are fixed in code, so slots past 9 in either
        /// list have no named property.
        /// </summary>
        public string CustomFields_1
        {
            get
            {
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[1]) as clCustomField).Defined == true ? CustomFields[1] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[2]) as clCustomField).Defined == true ? CustomFields[2] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[3]) as clCustomField).Defined == true ? CustomFields[3] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[4]) as clCustomField).Defined == true ? CustomFields[4] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[5]) as clCustomField).Defined == true ? CustomFields[5] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[6]) as clCustomField).Defined == true ? CustomFields[6] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[7]) as clCustomField).Defined == true ? CustomFields[7] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[8]) as clCustomField).Defined == true ? CustomFields[8] : string.Empty);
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
                return (((clConfig.GetInstance().CustomFieldsJob.CustomFields[9]) as clCustomField).Defined == true ? CustomFields[9] : string.Empty);
            }
            set
            {
                CustomFields[9] = value;
            }
        }

        // Special Oilfield fields
        public string Field { get; set; }
        public string JobNumber { get; set; }
        public string P_T { get; set; }
        public string Result { get; set; }

        /// <summary>
        /// Any exception is traced and swallowed, so a row can come back partly filled: fields
        /// after the failing step keep their defaults, and CustomFields may hold no values.
        /// </summary>
        public clDisplayedJobRecord(clJobRecord pRecord)
        {
            try
            {
                Idr = pRecord.Idr;
                Oid = pRecord.Oid;

                // Start and stop use the configured date format, a space, then the time format;
                // the wrapper keeps the DateTime so ordering follows time, not text. A temporary
                // job's stop date is replaced by DateTime.MaxValue whatever it holds, which the
                // wrapper shows as empty text.
                StartDate = new clExtendedDateTimeString(pRecord.StartDate,
                    clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);

                // Do not display the max datetime for a temporary job
                if (pRecord.IsTemporaryJob || pRecord.StopDate == DateTime.MaxValue)
                    StopDate = new clExtendedDateTimeString(DateTime.MaxValue,
                        clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);
                else
                    StopDate = new clExtendedDateTimeString(pRecord.StopDate,
                        clConfig.GetInstance().DateFormat + " " + clConfig.GetInstance().TimeFormat);

                TestNumber = pRecord.TestNumber;
                OperatorName = pRecord.OperatorName;

                JobType = pRecord.JobType;
                // Gauge counts become strings, so they compare as text: "10" comes before "9".
                NumberOfGaugesInHoleExpected = pRecord.NumberOfGaugesInHoleExpected.ToString();

                NumberOfGaugesInHoleFound = pRecord.NumberOfGaugesInHoleFound.ToString();

                // Three-state flags are turned into display text by clMetroTrackUtils.
                SuccessfulRun = clMetroTrackUtils.ConvertThreeStateToString(pRecord.SuccessfulRun);
                SuccessfullGauge = clMetroTrackUtils.ConvertThreeStateToString(pRecord.SuccessfullGauge);
                DataToCustomer = clMetroTrackUtils.ConvertThreeStateToString(pRecord.DataToCustomer);

                ProgrammingType = pRecord.ProgrammingType;

                // Durations go through clExtendedSecondsString, which keeps the seconds for
                // numeric ordering and formats them with the time format only.
                MinScanningRate = new clExtendedSecondsString(pRecord.MinScanningRate,
                    clConfig.GetInstance().TimeFormat);

                MaxScanningRate = new clExtendedSecondsString(pRecord.MaxScanningRate,
                    clConfig.GetInstance().TimeFormat);

                // A null battery reading throws here and lands in the catch, leaving this and
                // every later field at its default.
                BatteryRecordStart = pRecord.BatteryRecordStart.Clone().ToString();
                BatteryRecordStop = pRecord.BatteryRecordStop.Clone().ToString();

                AcquisitionTime = new clExtendedSecondsString(pRecord.AcquisitionTime,
                   clConfig.GetInstance().TimeFormat);

                TimeInHole = new clExtendedSecondsString(pRecord.TimeInHole,
                    clConfig.GetInstance().TimeFormat);

                // Temperatures go from system to user units and are then rounded with Math.Round's
                // default to-even rule: with NbDigits 1, 36.25 becomes 36.2.
                MaxTemperature =
                    Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.MaxTemperature),
                    clConfig.GetInstance().NbDigits);


                MinTemperature =
                    Math.Round(clConfig.GetInstance().GetTemperatureUnits().SystemToUser(pRecord.MinTemperature),
                    clConfig.GetInstance().NbDigits);

                // Pressure follows the same convert-then-round path with the pressure units.
                MaxPressure =
                    Math.Round(clConfig.GetInstance().GetPressureUnits().SystemToUser(pRecord.MaxPressure),
                    clConfig.GetInstance().NbDigits);

                // Point counts and running speed are copied without unit conversion or rounding.
                NumberOfPresurePoints = pRecord.NumberOfPresurePoints;
                NumberOfTemperaturePoints = pRecord.NumberOfTemperaturePoints;

                MaxRunningSpeed = pRecord.MaxRunningSpeed;

                // Comments are rendered to one string with the same combined date and time format
                // as the dates.
                Comments = pRecord.Comments.GetString(clConfig.GetInstance().DateFormat + " " +
                    clConfig.GetInstance().TimeFormat);

                // Etirh is rounded to NbDigits but not passed through any unit conversion.
                Etirh = Math.Round(pRecord.Etirh, clConfig.GetInstance().NbDigits);

                WellRecord = pRecord.WellRecord;
                Client = pRecord.Client;

                FileName = pRecord.FileName;

                // Custom fields
                CustomFields = new string[pRecord.CustomFields.Length];
                // Copies element by element into a new array sized from the job, so setting the
                // row's slots leaves the job's array unchanged; a job with fewer than ten entries
                // makes the higher CustomFields_N properties throw.
                for (int i = 0; i < CustomFields.Length; i++)
                {
                    CustomFields[i] = pRecord.CustomFields[i];
                }

                // Field is always blank; it is not taken from the job.
                Field = string.Empty;
                JobNumber = pRecord.JobNumber;
                P_T = pRecord.P_T;
                Result = pRecord.Result;
            }
            catch (Exception)
            {
                TordaVik.Utils.clExtendedTrace.GetInstance().TraceMessage("Error building clDisplayedJobRecord",
                    TordaVik.Utils.EXTENDED_TRACE_LEVEL.TRACE_ERROR, 0);
                // Leaves a non-null array after a failure, sized from the configured count with
                // every slot null; a failure after the copy above keeps the copied array.
                if (CustomFields == null)
                    CustomFields = new string[clConfig.GetInstance().CustomFieldsJob.NumberOfCustomFields];
            }
        }
    }
}
