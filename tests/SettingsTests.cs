/*
 * xUnit tests that drive settings objects through filter writing, selection, and script save and
 * load, keeping script files in a temporary folder for each test. They compare two saved scripts
 * byte for byte, read a saved filter back field by field, and check the error for a missing
 * script.
 */
namespace BackupClientEngineControlLib.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Xunit;

    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder,
        /// created in the constructor and removed with its scripts in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Same zero-padded conversions as in the example program.
        /// </summary>
        private static ushort[] Text(string text, int size)
        {
            var units = new ushort[size];
            text.Select(c => (ushort)c).ToArray().CopyTo(units, 0);
            return units;
        }

        private static string Text(ushort[] units)
        {
            return new string(units.TakeWhile(u => u != 0).Select(u => (char)u).ToArray());
        }

        /// <summary>
        /// Every enable flag is 1 so the round-trip test can check each paired value; MaximumSize,
        /// 5 shifted left 32, is 21474836480, which does not fit in 32 bits.
        /// </summary>
        private static NS_FILTER Filter()
        {
            return new NS_FILTER
            {
                name = Text("Documents", 0x40),
                Description = new ushort[0x100],
                path = new ushort[0x1000],
                IncludeMaskEnable = 1,
                IncludeMask = Text("*.doc;*.txt", 0x200),
                ExcludeMask = new ushort[0x200],
                MaximumSizeEnable = 1,
                MaximumSize = 5L << 32,
                ExcludeAttributesEnable = 1,
                ExcludeAttributes = 0x80000002,
            };
        }

        [Fact]
        public void DeselectedNameIsLeftOutOfTheScript()
        {
            var filter = Filter();
            BSettings both = new BSettings();
            both.Settings_WriteFilter(ref filter);
            both.Settings_Select("/home/ann/docs");
            both.Settings_Select("/home/ann/photos");
            both.Settings_Deselect("/home/ann/docs");
            both.Settings_SaveScript(Path.Combine(folder, "both.bks"));
            BSettings kept = new BSettings();
            kept.Settings_WriteFilter(ref filter);
            kept.Settings_Select("/home/ann/photos");
            kept.Settings_SaveScript(Path.Combine(folder, "kept.bks"));

            // Both scripts share the same filter, so equal bytes show that a deselected name
            // leaves no trace in the saved script; this relies on saving being repeatable for
            // equal state.
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "kept.bks")), File.ReadAllBytes(Path.Combine(folder, "both.bks")));
        }

        [Fact]
        public void FilterComesBackFromALoadedScript()
        {
            var filter = Filter();
            string script = Path.Combine(folder, "filter.bks");
            BSettings saved = new BSettings();
            saved.Settings_WriteFilter(ref filter);
            saved.Settings_SaveScript(script);

            // A separate object loads the file, so the asserted values can only come from the
            // script.
            BSettings loaded = new BSettings();
            loaded.Settings_LoadScript(script);
            loaded.Settings_ReadFilter(out NS_FILTER read);

            Assert.Equal("Documents", Text(read.name));
            Assert.Equal(1, read.IncludeMaskEnable);
            Assert.Equal("*.doc;*.txt", Text(read.IncludeMask));
            Assert.Equal(1, read.MaximumSizeEnable);
            Assert.Equal(5L << 32, read.MaximumSize);
            Assert.Equal(1, read.ExcludeAttributesEnable);
            Assert.Equal(0x80000002, read.ExcludeAttributes);
        }

        [Fact]
        public void LoadingAMissingScriptThrows()
        {
            BSettings settings = new BSettings();

            Assert.Throws<FileNotFoundException>(() => settings.Settings_LoadScript(Path.Combine(folder, "missing.bks")));
        }
    }
}
