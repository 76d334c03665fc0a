using System;
using System.IO;
using System.Text;
using WorkWithOptions;
using Xunit;

namespace Tests
{
    // Options.ini is read from the current folder, so each test works in a temp folder of its own.
    public class OptionsINITests : IDisposable
    {
        // The bytes of "Город" in code page 1251, one char a byte through Latin1; no encoding is
        // registered here, the library must do it.
        private static string City = Encoding.Latin1.GetString(new byte[] { 0xC3, 0xEE, 0xF0, 0xEE, 0xE4 });
        private string oldFolder = Directory.GetCurrentDirectory();

        public OptionsINITests()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        }

        public void Dispose()
        {
            string folder = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(oldFolder);
            Directory.Delete(folder, true);
        }

        private static void Write(string text)
        {
            File.WriteAllText("Options.ini", text, Encoding.Latin1);
        }

        [Fact]
        public void GetOptionsReadsACodePage1251Value()
        {
            Write("a = 1\r\ncity = " + City);
            Assert.Equal("Город", OptionsINI.GetOptions("city"));
        }

        [Fact]
        public void GetOptionsGivesEmptyForAnAbsentKeyAndSplitsOnTheFirstEquals()
        {
            Write("a=b=c\r\n");
            Assert.Equal("b=c", OptionsINI.GetOptions("a"));
            Assert.Equal("", OptionsINI.GetOptions("b"));
        }

        [Fact]
        public void SetOptionsAddsAnAbsentKeyInCodePage1251()
        {
            Write("a = 1\r\n");
            OptionsINI.SetOptions("city", "Город");
            Assert.Contains("city = " + City, File.ReadAllText("Options.ini", Encoding.Latin1));
            Assert.Equal("1", OptionsINI.GetOptions("a"));
        }

        [Fact]
        public void SetOptionsReplacesAnExistingKeyAndKeepsTheOthers()
        {
            Write("a = 1\r\ncity = " + City);
            OptionsINI.SetOptions("a", "2");
            Assert.Equal("2", OptionsINI.GetOptions("a"));
            Assert.Equal("Город", OptionsINI.GetOptions("city"));
        }
    }
}
