/*
 * Tests two readers of the same INI-style Settings.ini, written by WriteSettings into a new temp
 * folder. Section headers are numeric tool ids, and keys hold plain values, indexed arrays such as
 * Temperatures[0] and indexed records with dotted fields such as clSensorEnv[0].af0.
 * clSettingsFileReader takes the folder on each call, while clToolSettingsFileReader needs
 * Initialize before GetToolSettings. Each test deletes its folder at the end.
 */
using System.Collections;
using System.IO;
using TordaVik.GaugeStructure;
using TordaVik.ToolSettingsFileReader;
using Xunit;

namespace Tests.TordaVik
{
    public class SettingsFileReaderTests
    {
        private static string WriteSettings()
        {
            string lDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lDir);
            // Section 52 carries every kind of key, and section 7 carries only Name and OD, so
            // lookups by id and the product list have two entries to tell apart.
            File.WriteAllText(Path.Combine(lDir, "Settings.ini"),
                "[52]\nName=QMB\nOD=38.1\nLength=500\nWeight=2.5\nSensor=PT\n" +
                "wDefaultWarmup=30\nbAutoControlOn=True\nMemorySize=1048576\n" +
                "Temperatures[0]=20\nTemperatures[1]=150.5\nStandbyArray[0]=0.25\nStandbyArray[1]=0.5\n" +
                "vAllowedProgrammingMode[0]=PG_CONVENTIONAL\nvAllowedProgrammingMode[1]=2\n" +
                "clSensorEnv[0].eSensorType=SS_PT_100\nclSensorEnv[0].zsName=Temp\nclSensorEnv[0].af0=1.5\n" +
                "[7]\nName=Seven\nOD=25\n");
            return lDir;
        }

        [Fact]
        public void SettingsFileReaderReadsToolSectionByToolId()
        {
            string lDir = WriteSettings();
            double lOD, lLength, lWeight;
            string lSensor, lName;
            clSettingsFileReader lReader = clSettingsFileReader.GetInstance();
            // The out values come from the matching keys of section [52]: OD, Length, Weight and
            // Sensor.
            Assert.True(lReader.SearchForToolSettings(lDir, 52, out lOD, out lLength, out lWeight, out lSensor));
            Assert.Equal(new object[] { 38.1, 500.0, 2.5, "PT" }, new object[] { lOD, lLength, lWeight, lSensor });
            Assert.True(lReader.GetToolNameFromID(lDir, 7, out lName));
            Assert.Equal("Seven", lName);
            // The product list holds each section's Name in file order.
            Assert.Equal(new ArrayList { "QMB", "Seven" }, lReader.GetDefinedProducts(lDir));
            Directory.Delete(lDir, true);
        }

        [Fact]
        public void ToolSettingsFileReaderReadsFieldsArraysAndRecords()
        {
            string lDir = WriteSettings();
            clToolSettingsFileReader.GetInstance().Initialize(lDir);
            // The id "52_1" resolves to section [52]; the part after the underscore does not stop
            // the match.
            clToolSettings lSettings = clToolSettingsFileReader.GetInstance().GetToolSettings("52_1");
            Assert.Equal("QMB", lSettings.szToolName);
            Assert.Equal(30, lSettings.wDefaultWarmup);
            Assert.True(lSettings.bAutoControlOn);
            Assert.Equal(1048576L, lSettings.MemorySize);
            Assert.Equal(new[] { 20f, 150.5f }, lSettings.Temperatures);
            Assert.Equal(new[] { 0.25f, 0.5f }, lSettings.StandbyArray);
            // AcquisitionArray has no keys in the file, yet it comes back empty rather than null.
            Assert.Empty(lSettings.AcquisitionArray);
            // One entry is written as an enum name and the other as the number 2; both parse, and
            // 2 gives PG_AUTOMATIC.
            Assert.Equal(new[] { eProgramMode.PG_CONVENTIONAL, eProgramMode.PG_AUTOMATIC }, lSettings.vAllowedProgrammingMode.ToArray());
            Assert.Single(lSettings.clSensorEnv);
            Assert.Equal(eSensor.SS_PT_100, lSettings.clSensorEnv[0].eSensorType);
            // The name is padded with NUL characters to 12 in all: "Temp" plus eight.
            Assert.Equal("Temp\0\0\0\0\0\0\0\0", lSettings.clSensorEnv[0].zsName);
            Assert.Equal(1.5f, lSettings.clSensorEnv[0].af0);
            // A tool id without a section gives null.
            Assert.Null(clToolSettingsFileReader.GetInstance().GetToolSettings("99"));
            Directory.Delete(lDir, true);
        }
    }
}
