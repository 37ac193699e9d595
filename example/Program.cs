/*
 * Builds a selection from the command-line object names and adds one include-mask filter. It saves
 * both as a script, then reloads that script into a fresh settings object and prints the filter
 * back. The Text pair converts strings to and from the zero-padded UTF-16 arrays in the filter
 * fields.
 */
namespace BackupClientEngineControlLib.Example
{
    using System;
    using System.Linq;

    /// <summary>
    /// Selects objects, writes a filter and saves them as a script; then loads that script into a
    /// second settings object and prints the filter read back.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns a zero-filled array of size units with the string's UTF-16 code units placed
        /// first; "Documents" at 0x40 gives 9 units followed by 55 zeros. CopyTo throws if the text
        /// is longer than size.
        /// </summary>
        private static ushort[] Text(string text, int size)
        {
            var units = new ushort[size];
            text.Select(c => (ushort)c).ToArray().CopyTo(units, 0);
            return units;
        }

        /// <summary>
        /// Stops at the first zero, which drops the padding; an array with no zero converts whole.
        /// </summary>
        private static string Text(ushort[] units)
        {
            return new string(units.TakeWhile(u => u != 0).Select(u => (char)u).ToArray());
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example.exe <script> <object> [<object> ...]");
                return 1;
            }

            BSettings settings = new BSettings();
            foreach (string name in args.Skip(1))
            {
                settings.Settings_Select(name);
            }
            var filter = new NS_FILTER
            {
                name = Text("Documents", 0x40),
                Description = new ushort[0x100],
                path = new ushort[0x1000],
                IncludeMaskEnable = 1,
                IncludeMask = Text("*.doc;*.txt", 0x200),
                ExcludeMask = new ushort[0x200],
            };
            settings.Settings_WriteFilter(ref filter);
            settings.Settings_SaveScript(args[0]);

            BSettings loaded = new BSettings();
            loaded.Settings_LoadScript(args[0]);
            loaded.Settings_ReadFilter(out NS_FILTER read);
            Console.WriteLine("filter: " + Text(read.name));
            Console.WriteLine("include mask: " + Text(read.IncludeMask));
            Console.WriteLine("script: " + args[0]);
            return 0;
        }
    }
}
