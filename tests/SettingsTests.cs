/*
 * These tests run the settings round trip inside a fresh temporary directory. The constructor
 * switches the current directory there and Dispose switches it back, so each test starts with no
 * settings file. They cover a save followed by a load, a missing or unparsable file yielding a
 * null name, a read-only file keeping its old content, and the path values.
 */
using System;
using System.IO;
using Xunit;

namespace FlashAutorun
{
    // One class, so that no two tests change the current directory at once.
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer before the constructor changes directory, so Dispose
        /// can return to it.
        /// </summary>
        private readonly string olddir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Read and written relative to the current directory, the same place SaveSettings writes.
        /// </summary>
        private const string file = "FlashAutorunSettings.xml";

        public SettingsTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(olddir);
        }

        private static void Save(string name)
        {
            Settings s = new Settings();
            s.aplicationName = name;
            Settings.SaveSettings(s);
        }

        [Fact]
        public void SaveThenLoadGivesTheNameBack()
        {
            Save("My Menu");
            Assert.Contains("<aplicationName>My Menu</aplicationName>", File.ReadAllText(file));
            Assert.Equal("My Menu", Settings.LoadSettings().aplicationName);
        }

        [Fact]
        public void NoFileGivesNullNameThenDefaults()
        {
            Assert.Null(Settings.LoadSettings().aplicationName);
            Assert.Equal("Flash Autorun v1.0.5", Settings.LoadDefaults().aplicationName);
        }

        [Fact]
        public void UnparsableFileGivesNullNameAndCanBeSavedOver()
        {
            File.WriteAllText(file, "not xml");
            Assert.Null(Settings.LoadSettings().aplicationName);
            Settings.SaveSettings(Settings.LoadDefaults());
            Assert.Equal("Flash Autorun v1.0.5", Settings.LoadSettings().aplicationName);
        }

        [Fact]
        public void ReadOnlyFileIsLeftAsItWas()
        {
            Save("Old");
            File.SetAttributes(file, FileAttributes.ReadOnly);
            // The save must not throw on a read-only file, and the old content stays.
            Save("New");
            Assert.Equal("Old", Settings.LoadSettings().aplicationName);
            // Once the file is writable again, saving works again (and no other test inherits the refusal).
            File.SetAttributes(file, FileAttributes.Normal);
            Save("New");
            Assert.Equal("New", Settings.LoadSettings().aplicationName);
        }

        [Fact]
        public void StartpathIsTheProgramsFolderAndDataPathsAreRelative()
        {
            Assert.True(Path.IsPathRooted(Settings.startpath) && Directory.Exists(Settings.startpath));
            // Literal relative paths with backslash separators, unlike the rooted startpath.
            Assert.Equal("data\\setups", Settings.setupspath);
            Assert.Equal("data\\icons", Settings.iconspath);
        }
    }
}
