using System.IO;
using TordaVik.Utils;
using Xunit;

namespace Tests.TordaVik
{
    public class IniFileTests
    {
        [Fact]
        public void WritesReadsBackAndListsSections()
        {
            string lPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            clIniFile.GetInstance().Initialize(lPath);
            clIniFile.GetInstance().IniWriteValue("Tools", "Count", "3");
            clIniFile.GetInstance().IniWriteValue("MetroWin", "Language", "en-US");
            Assert.Equal("3", clIniFile.GetInstance().IniReadValue("Tools", "Count"));
            Assert.Equal(new[] { "Tools", "MetroWin" }, clIniFile.GetInstance().GetIniSections());
            // The current measurement program section is the one with a version; one without is passed over.
            clIniFile.GetInstance().IniWriteValue("MetroWin1.5", "Language", "fr-FR");
            Assert.Equal("MetroWin1.5", clIniFile.GetInstance().GetCurrentMetrowinSection());
            File.Delete(lPath);
        }
    }
}
