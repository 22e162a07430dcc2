/*
 * Checks that the shared option manager loads nothing and accepts no option, first when the named
 * file is missing from a new temp folder and then when it holds plain text. Initialize is called
 * again after writing the file, before the second load.
 */
using System.IO;
using TordaVik.Security;
using Xunit;

namespace Tests.TordaVik
{
    public class OptionManagerTests
    {
        [Fact]
        public void RefusesWithoutOptionFileAndWithInvalidFile()
        {
            string lDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(lDir);
            clOptionManager lManager = clOptionManager.GetInstance();

            lManager.Initialize(lDir, "MetroTrack.opt");
            Assert.False(lManager.LoadOptions());
            Assert.False(lManager.IsValidOption("2000"));

            File.WriteAllText(Path.Combine(lDir, "MetroTrack.opt"), "this is not an option file, only plain text.");
            lManager.Initialize(lDir, "MetroTrack.opt");
            Assert.False(lManager.LoadOptions());
            Assert.False(lManager.IsValidOption("2000"));
            Directory.Delete(lDir, true);
        }
    }
}
