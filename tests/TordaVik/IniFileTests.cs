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
            File.Delete(lPath);
        }
    }
}
