/*
 * Builds a tool through clSystemFactory from minimal ini files in a temporary folder and checks
 * its expected battery life and memory life.
 */
using System.IO;
using MetroToolBox;
using MetroToolBox.Products;
using TordaVik.BatteryDataFileReader;
using TordaVik.ToolSettingsFileReader;
using TordaVik.ToolsFileReader;
using Xunit;

namespace Tests.MetroToolBox
{
    public class ProductsTests
    {
        [Fact]
        public void ComputesBatteryAndMemoryLife()
        {
            string lDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lDir);
            // The three reader singletons are initialized from this folder before the factory
            // runs, since CreateProduct resolves "ToolBoxTool" and battery "1-C_150" through them.
            File.WriteAllText(Path.Combine(lDir, "Tools.ini"),
                "[ToolBoxTool]\nToolID=201_1\nDisplayName=ToolBoxTool\nConsoAnaOn=0.2\nConsoAnaOff=0.01\nDefaultWarmup=0.5\n" +
                "MaxTemp=150\nHighSamplingCapable=False\nHighResolutionCapable=False\nGateTimeCapable=False\nBattery[0]=1-C_150\n");
            File.WriteAllText(Path.Combine(lDir, "Settings.ini"), "[201]\nName=ToolBoxTool\nMemorySize=8640000\n");
            File.WriteAllText(Path.Combine(lDir, "Battery.ini"), "[BatteryTypeDatabase]\nCount=0\n");
            File.WriteAllBytes(Path.Combine(lDir, "battery.dat"), new byte[0]);
            Assert.True(clToolsFileReader.GetInstance().Initialize(lDir), "tools");
            Assert.True(clBatteryDataFileReader.GetInstance().Initialize(lDir), "battery");
            clToolSettingsFileReader.GetInstance().Initialize(lDir);

            // The tool name must match the Tools.ini section and DisplayName, and the battery must
            // be one listed under Battery[].
            clAnyTool lTool = clSystemFactory.GetUniqueInstance().CreateProduct("ToolBoxTool", "1-C_150");

            // Every 10 s: on 0.5 s at 20, off 9.5 s at 1, so 1.95 on average: 1e6 / (1.95 * 360 * 24) = 59.
            Assert.Equal(59, lTool.GetBatteryExpectedLife(1000000, 10000, 0, 20));
            // 8640000 bytes, 3 bytes a second: 33.3 days.
            Assert.Equal(33.3, lTool.GetMemoryExpectedLife(1000, SAMPLING_TYPE.SINGLE_SHOT, RESOLUTION.RESOLUTION_LOW));
            // The folder is removed only after every reader has been initialized from it and both
            // values have been checked.
            Directory.Delete(lDir, true);
        }
    }
}
