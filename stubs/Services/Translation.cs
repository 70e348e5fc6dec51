// Stand-in for the translation and language detection behind the translator servers (MicrosoftTranslator.cs,
// GoogleAjax.cs): Debian's apertium translates, Debian's python3-langdetect detects.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Services
{
    internal static class Translation
    {
        /// <summary>The program's ISO codes → the names apertium's modes use (the 3-letter ones; some modes use the
        /// 2-letter code itself).</summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> Codes =
            new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"en", "eng"}, {"es", "spa"}, {"ca", "cat"}, {"gl", "glg"}, {"eu", "eus"}, {"pt", "por"},
                {"fr", "fra"}, {"it", "ita"}, {"af", "afr"}, {"nl", "nld"}, {"be", "bel"}, {"ru", "rus"},
                {"uk", "ukr"}, {"da", "dan"}, {"no", "nob"}, {"ro", "ron"}, {"id", "ind"}, {"ms", "zlm"},
                {"is", "isl"}, {"sv", "swe"}, {"mk", "mkd"}, {"bg", "bul"}
            };

        private static string[] _modes;

        /// <summary>The apertium mode that translates from → to, or null when apertium has no such pair.</summary>
        public static string Mode(string from, string to)
        {
            if (_modes == null)
                _modes = Run("apertium", "-l", string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return _modes.FirstOrDefault(mode => Names(from).Any(f => Names(to).Any(t => mode == f + "-" + t)));
        }

        private static string[] Names(string iso)
        {
            iso = (iso ?? string.Empty).ToLowerInvariant();
            return Codes.ContainsKey(iso) ? new[] { iso, Codes[iso] } : new[] { iso };
        }

        /// <summary>The text translated from → to (HTML keeps its markup), or null when apertium lacks the pair.</summary>
        public static string Translate(string text, string from, string to, bool html)
        {
            var mode = Mode(from, to);
            if (mode == null)
                return null;
            var result = Run("apertium", "-u -f " + (html ? "html" : "txt") + " " + mode, text ?? string.Empty);
            // apertium ends its output with a line break the text may not have had.
            return (text ?? string.Empty).EndsWith("\n") || !result.EndsWith("\n") ? result : result.Substring(0, result.Length - 1);
        }

        /// <summary>The text's language and its probability (0-1), or null when the text has nothing to tell it by.</summary>
        public static Tuple<string, double> Detect(string text)
        {
            const string script = "import sys; from langdetect import DetectorFactory, detect_langs; DetectorFactory.seed = 0; " +
                                  "l = detect_langs(sys.stdin.buffer.read().decode('utf-8'))[0]; print(l.lang, l.prob)";
            try
            {
                var answer = Run("/usr/bin/python3", "-c \"" + script + "\"", text ?? string.Empty).Trim().Split(' ');
                return Tuple.Create(answer[0], double.Parse(answer[1], CultureInfo.InvariantCulture));
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>Runs the program with the text on its input and returns its output; throws when it fails.</summary>
        private static string Run(string program, string arguments, string input)
        {
            var info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                var bytes = new UTF8Encoding(false).GetBytes(input);
                process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(program + ": " + error.Result);
                return output.Result;
            }
        }
    }
}
