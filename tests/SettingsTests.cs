/*
 * Runs SettingsManager against a copy of the shipped Settings.xml in a new temp folder made the
 * current directory, so saving here leaves the build output's copy unchanged. It checks the
 * shipped values, the empty answer for an unknown option, and that a saved change survives a
 * reload.
 */
using System;
using System.IO;
using Generic.Settings;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ReadsShippedSettingsAndSavesAChange()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml"), Path.Combine(folder, "Settings.xml"));
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                SettingsManager.Refresh();
                Assert.Equal("English", SettingsManager.GetOption("Language"));
                Assert.Equal("False", SettingsManager.GetOption("ConvertBalance"));
                Assert.Equal(1, SettingsManager.RedDays);
                Assert.Equal(2, SettingsManager.YellowDays);
                // An option the file does not hold reads as an empty string, not null.
                Assert.Equal("", SettingsManager.GetOption("NoSuchOption"));

                // A bool value is stored as its text, so it reads back as "True".
                SettingsManager.SetOption("ConvertBalance", true);
                SettingsManager.SetOption("NoSuchOption", "x");
                SettingsManager.Save();
                SettingsManager.Refresh();

                Assert.Equal("True", SettingsManager.GetOption("ConvertBalance"));
                // An unknown option is not kept: even after Save and Refresh it still reads as
                // empty.
                Assert.Equal("", SettingsManager.GetOption("NoSuchOption"));
            }
            finally
            {
                // The directory is restored before Refresh, so settings are reloaded from the
                // original folder before the temp folder is deleted.
                Environment.CurrentDirectory = current;
                SettingsManager.Refresh();
                Directory.Delete(folder, true);
            }
        }
    }
}
