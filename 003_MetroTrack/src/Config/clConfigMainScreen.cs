/*
 * Holds the column layouts of the two main-screen lists, the job list and the gauge list, each an
 * ArrayList of clColumn objects. The constructor fills both from GetDefaultColumns. Each list can
 * be turned into a string with BinaryFormatter and clByteConversion, and that string can be passed
 * back to the matching DeSerialize method to rebuild the list. Reading goes through
 * clConfigSerializationBinder, which limits the types the formatter may create to those of the
 * application assembly, those of the assembly holding clByteConversion, and a fixed set of
 * core-library types; any other type ends the read with a SerializationException.
 */
using System;

using System.Text;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using MetroTrack.Reports;
using TordaVik.GaugeStructure;
using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.Config
{
    // DEFINITION DE L'AFFICHAGE DE L'ECRAN PRINCIPAL
    internal class clConfigMainDisplay
    {
        /// <summary>
        /// Each field is replaced as a whole by its DeSerialize method, so a reference obtained
        /// earlier from the property keeps pointing at the old list.
        /// </summary>
        private ArrayList _jobListColumns;
        private ArrayList _gaugeListColumns;

        // accessor

        internal ArrayList JobListColumns { get => _jobListColumns; set => _jobListColumns = value; }
        /// <summary>
        /// The setter stores the caller's list itself, so later changes made by the caller show up
        /// here and in the serialized form.
        /// </summary>
        internal ArrayList GaugeListColumns { get => _gaugeListColumns; set => _gaugeListColumns = value; }

        // constructor

        internal clConfigMainDisplay()
        {
            // Filling both lists here means a new instance has a usable layout before any stored
            // configuration is read.
            _jobListColumns = GetDefaultColumns(DISPLAY_CONTROL.DISPLAY_CONTROL_JOB_LIST);
            _gaugeListColumns = GetDefaultColumns(DISPLAY_CONTROL.DISPLAY_CONTROL_GAUGE_LIST);
        }

        // -->  // serialization

        internal string SerializeGaugeListColumns()
        {
            MemoryStream lStream = new MemoryStream();
            BinaryFormatter lFormatter = new BinaryFormatter();
            // No binder is needed for writing, but every object in the list must be of a type
            // clConfigSerializationBinder accepts, or the string cannot be read back.
            lFormatter.Serialize(lStream, _gaugeListColumns);
            return clByteConversion.ToHexString(lStream.GetBuffer(), false);
        }

        internal void DeSerializeGaugeListColumns(string pString)
        {
            int lLength = 0;
            byte[] lByteArray = clByteConversion.GetBytes(pString, out lLength);
            BinaryFormatter lFormatter = new BinaryFormatter();
            // The binder is set before Deserialize, so every type named in the stream is checked;
            // if one is refused, the exception leaves _gaugeListColumns unchanged because the
            // assignment runs only after Deserialize returns.
            lFormatter.Binder = new clConfigSerializationBinder();
            MemoryStream lStream = new MemoryStream(lByteArray);
            // If the stream's root object is not an ArrayList, the cast throws
            // InvalidCastException and the previous list is kept.
            _gaugeListColumns = (ArrayList)lFormatter.Deserialize(lStream);
        }

        internal string SerializeJobListColumns()
        {
            MemoryStream lStream = new MemoryStream();
            BinaryFormatter lFormatter = new BinaryFormatter();
            lFormatter.Serialize(lStream, _jobListColumns);
            return clByteConversion.ToHexString(lStream.GetBuffer(), false);
        }

        internal void DeSerializeJobListColumns(string pString)
        {
            int lLength = 0;
            byte[] lByteArray = clByteConversion.GetBytes(pString, out lLength);
            BinaryFormatter lFormatter = new BinaryFormatter();
            // The same binder applies here, so a refused type leaves _jobListColumns unchanged.
            lFormatter.Binder = new clConfigSerializationBinder();
            MemoryStream lStream = new MemoryStream(lByteArray);
            _jobListColumns = (ArrayList)lFormatter.Deserialize(lStream);
        }

        // <-- serialization



        // private

        private ArrayList GetDefaultColumns(DISPLAY_CONTROL pReportType)
        {
            ArrayList lColumns = new ArrayList();

            // Any DISPLAY_CONTROL value other than the two cases below returns an empty list.
            switch (pReportType)
            {
                case DISPLAY_CONTROL.DISPLAY_CONTROL_GAUGE_LIST:
                    // Passing lColumns.Count gives each column its position in the order of
                    // addition, so the gauge columns get positions 0 to 5 while their first
                    // arguments are 0, 14, 2, 3, 31 and 32.
                    lColumns.Add(new clColumn(0, clLanguageManager.GetInstance().GetString("TOOL_SN_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "SerialNumber", true));
                    lColumns.Add(new clColumn(14, clLanguageManager.GetInstance().GetString("TOOL_GAUGE_STATUS_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "GaugeStatus", true));
                    lColumns.Add(new clColumn(2, clLanguageManager.GetInstance().GetString("TOOL_PRESSURE_RANGE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE, "PressureRange", true));
                    lColumns.Add(new clColumn(3, clLanguageManager.GetInstance().GetString("TOOL_TEMPERATURE_RANGE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE, "TemperatureRange", true));
                    lColumns.Add(new clColumn(31, clLanguageManager.GetInstance().GetString("JOB_WELL_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CurrentWell", true));
                    lColumns.Add(new clColumn(32, clLanguageManager.GetInstance().GetString("JOB_OID_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "CurrentJobID", true));
                    break;
                case DISPLAY_CONTROL.DISPLAY_CONTROL_JOB_LIST:
                    // The job list gets nine columns at positions 0 to 8, and the first arguments
                    // run 2, 3, 8, 4, 6, 20, 27, 7, 26.
                    lColumns.Add(new clColumn(2, clLanguageManager.GetInstance().GetString("JOB_START_DATE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "StartDate", true));
                    lColumns.Add(new clColumn(3, clLanguageManager.GetInstance().GetString("JOB_END_DATE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "StopDate", true));
                    lColumns.Add(new clColumn(8, clLanguageManager.GetInstance().GetString("JOB_TYPE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "JobType", true));
                    lColumns.Add(new clColumn(4, clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Client", true));
                    lColumns.Add(new clColumn(6, clLanguageManager.GetInstance().GetString("JOB_WELL_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "WellRecord", true));
                    lColumns.Add(new clColumn(20, clLanguageManager.GetInstance().GetString("JOB_WELL_DURATION_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "TimeInHole", true));
                    lColumns.Add(new clColumn(27, clLanguageManager.GetInstance().GetString("JOB_MAX_TEMPERATURE_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE, "MaxTemperature", true));
                    lColumns.Add(new clColumn(7, clLanguageManager.GetInstance().GetString("JOB_OPERATOR_NAME_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "OperatorName", true));
                    lColumns.Add(new clColumn(26, clLanguageManager.GetInstance().GetString("COMMENTS_TEXT"), lColumns.Count, REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE, "Comments", true));
                    break;
            }

            return lColumns;

        } // GetDefaultColumns
    }

    // restricts the types accepted when reading stored configuration data
    internal sealed class clConfigSerializationBinder : SerializationBinder
    {
        /// <summary>
        /// Names are matched exactly by Array.IndexOf, so array or generic forms such as
        /// "System.Int32[]" are not in the list and are refused.
        /// </summary>
        private static readonly string[] _allowedSystemTypes =
        {
            "System.Collections.ArrayList",
            "System.Object",
            "System.String",
            "System.Boolean",
            "System.Byte",
            "System.SByte",
            "System.Char",
            "System.Int16",
            "System.Int32",
            "System.Int64",
            "System.UInt16",
            "System.UInt32",
            "System.UInt64",
            "System.Single",
            "System.Double",
            "System.Decimal",
            "System.DateTime",
            "System.TimeSpan"
        };

        /// <summary>
        /// Checks the assembly first and the type name second; a match returns the type, and
        /// anything else throws, which aborts the whole Deserialize call.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Assembly lAppAssembly = typeof(clColumn).Assembly;
            Assembly lFrameworkAssembly = typeof(clByteConversion).Assembly;
            Assembly lSystemAssembly = typeof(object).Assembly;
            // AssemblyName.Name drops version, culture and public key token, so only the simple
            // assembly name is compared.
            string lAssemblyShortName = new AssemblyName(assemblyName).Name;

            if (lAssemblyShortName == lAppAssembly.GetName().Name)
                return lAppAssembly.GetType(typeName, true);

            if (lAssemblyShortName == lFrameworkAssembly.GetName().Name)
                return lFrameworkAssembly.GetType(typeName, true);

            // From the core library, a type is accepted only when both the assembly and the exact
            // type name match.
            if (lAssemblyShortName == lSystemAssembly.GetName().Name && Array.IndexOf(_allowedSystemTypes, typeName) >= 0)
                return lSystemAssembly.GetType(typeName, true);

            throw new SerializationException("Type not allowed in configuration data: " + typeName);
        }
    }
}
