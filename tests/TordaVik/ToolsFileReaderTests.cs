/*
 * Writes a Tools.ini with two sections, each named after a tool, into a new temp folder and loads
 * it through the shared clToolsFileReader. The test then checks the product list, a lookup by
 * numeric id with the parsed fields, and a lookup by name. The folder is deleted at the end.
 */
using System.Linq;
using System.IO;
using TordaVik.ToolsFileReader;
using Xunit;

namespace Tests.TordaVik
{
    public class ToolsFileReaderTests
    {
        [Fact]
        public void ReadsToolsAndFindsThemByIdAndName()
        {
            string lDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lDir);
            File.WriteAllText(Path.Combine(lDir, "Tools.ini"),
                "[QMB]\nToolID=52_1\nDisplayName=QMB\nMinTemp=-10\nMaxTemp=150\nDefaultWarmup=30\n" +
                "HighSamplingCapable=True\nHighResolutionCapable=False\nGateTimeCapable=True\nSubMemories=4\n" +
                "Battery[0]=QMB-V5\nBattery[1]=OLD1\n" +
                "[Seven]\nToolID=7_0\nDisplayName=Seven\nHighSamplingCapable=False\nHighResolutionCapable=False\nGateTimeCapable=False\n");

            clToolsFileReader lReader = clToolsFileReader.GetInstance();
            Assert.True(lReader.Initialize(lDir));
            // The reader is shared: other files loaded before stay listed ahead of these.
            string[] lProducts = lReader.GetDefinedProducts();
            Assert.Equal(new[] { "QMB", "Seven" }, lProducts.Skip(lProducts.Length - 2));
            // The number 52 finds the tool whose ToolID is "52_1".
            clTool lTool = lReader.GetToolByID(52);
            Assert.Equal("QMB", lTool.DisplayName);
            // The MinTemp key fills MinTemperature, and the negative value parses as -10.
            Assert.Equal(-10, lTool.MinTemperature);
            Assert.Equal(150, lTool.MaxTemperature);
            Assert.True(lTool.HighSamplingCapable);
            Assert.Equal(4, lTool.NumberOfSubMemories);
            // Battery[0] and Battery[1] become the Batteries array in index order.
            Assert.Equal(new[] { "QMB-V5", "OLD1" }, lTool.Batteries);
            // The lowercase "seven" finds section [Seven], so the name lookup ignores case.
            Assert.Equal("7_0", lReader.GetToolByName("seven").Id);
            Directory.Delete(lDir, true);
        }
    }
}
