// Stand-in for Microsoft.SmallBasic.Library (not served here), with only the members the compiled
// Small Basic program calls. A Primitive is text or a number: + adds two numbers and joins anything
// else; comparisons are numeric when both sides are numbers. An array is text of key=value; pairs
// (nested arrays escaped inside it), its keys case-insensitive; a missing key reads as empty text.
namespace Microsoft.SmallBasic.Library
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    public struct Primitive
    {
        private readonly string text;

        public Primitive(string text) { this.text = text; }

        private string Text { get { return text ?? ""; } }

        private decimal Number { get { decimal n; return IsNumber(out n) ? n : 0; } }

        private bool IsNumber(out decimal n)
        {
            return decimal.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out n);
        }

        public override string ToString() { return Text; }

        public static implicit operator Primitive(string text) { return new Primitive(text); }

        public static implicit operator Primitive(double number) { return FromNumber((decimal)number); }

        private static Primitive FromNumber(decimal n)
        {
            return n.ToString("0.############################", CultureInfo.InvariantCulture);
        }

        private static Primitive FromBoolean(bool b) { return b ? "True" : "False"; }

        public static bool ConvertToBoolean(Primitive p)
        {
            return string.Equals(p.Text, "true", StringComparison.OrdinalIgnoreCase);
        }

        // Numeric order when both sides are numbers, else text order ignoring case.
        private static int Compare(Primitive a, Primitive b)
        {
            decimal x, y;
            if (a.IsNumber(out x) && b.IsNumber(out y)) return x.CompareTo(y);
            return string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase);
        }

        public static Primitive operator +(Primitive a, Primitive b)
        {
            decimal x, y;
            return a.IsNumber(out x) && b.IsNumber(out y) ? FromNumber(x + y) : new Primitive(a.Text + b.Text);
        }

        public static Primitive operator -(Primitive a, Primitive b) { return FromNumber(a.Number - b.Number); }
        public static Primitive operator *(Primitive a, Primitive b) { return FromNumber(a.Number * b.Number); }
        public static Primitive operator -(Primitive a) { return FromNumber(-a.Number); }
        public static Primitive operator ==(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) == 0); }
        public static Primitive operator !=(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) != 0); }
        public static Primitive operator <(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) < 0); }
        public static Primitive operator >(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) > 0); }
        public static Primitive operator <=(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) <= 0); }
        public static Primitive operator >=(Primitive a, Primitive b) { return FromBoolean(Compare(a, b) >= 0); }

        public override bool Equals(object obj) { return obj is Primitive && ConvertToBoolean(this == (Primitive)obj); }

        public override int GetHashCode() { return Text.ToLowerInvariant().GetHashCode(); }

        // The pairs of an array's text; a backslash escapes the character after it.
        private static List<KeyValuePair<string, string>> Pairs(string array)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            var part = new StringBuilder();
            string key = null;
            for (int k = 0; k < array.Length; k++)
            {
                char ch = array[k];
                if (ch == '\\' && k + 1 < array.Length) part.Append(array[++k]);
                else if (ch == '=' && key == null) { key = part.ToString(); part.Clear(); }
                else if (ch == ';')
                {
                    if (key != null) pairs.Add(new KeyValuePair<string, string>(key, part.ToString()));
                    key = null;
                    part.Clear();
                }
                else part.Append(ch);
            }
            return pairs;
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("=", "\\=").Replace(";", "\\;"); }

        public static Primitive GetArrayValue(Primitive array, Primitive index)
        {
            var pair = Pairs(array.Text).FirstOrDefault(p => string.Equals(p.Key, index.Text, StringComparison.OrdinalIgnoreCase));
            return pair.Value ?? "";
        }

        // The array with index set to value (removed when value is empty).
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var pairs = Pairs(array.Text);
            pairs.RemoveAll(p => string.Equals(p.Key, index.Text, StringComparison.OrdinalIgnoreCase));
            if (value.Text != "") pairs.Add(new KeyValuePair<string, string>(index.Text, value.Text));
            return string.Concat(pairs.Select(p => Escape(p.Key) + "=" + Escape(p.Value) + ";"));
        }
    }

    public static class File
    {
        // A Windows path: '\' separates folders, and the drive C: is the folder the program started in.
        private static string LocalPath(Primitive path)
        {
            // Small Basic hands the path to Windows unchanged, while this stub rewrites it as
            // described above before reading.
            string p = path.ToString().Replace('\\', '/');
            return p.StartsWith("C:") ? Environment.CurrentDirectory + p.Substring(2) : p;
        }

        public static Primitive ReadContents(Primitive filePath)
        {
            try { return System.IO.File.ReadAllText(LocalPath(filePath)); }
            catch (IOException) { return ""; }
        }

        public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
        {
            try
            {
                string[] lines = System.IO.File.ReadAllLines(LocalPath(filePath));
                int n;
                return int.TryParse(lineNumber.ToString(), out n) && n >= 1 && n <= lines.Length ? lines[n - 1] : "";
            }
            catch (IOException) { return ""; }
        }
    }

    public static class TextWindow
    {
        public static void Write(Primitive data) { Console.Write(data.ToString()); }

        public static void WriteLine(Primitive data) { Console.WriteLine(data.ToString()); }

        public static Primitive Read() { return Console.ReadLine() ?? ""; }

        /// <summary>
        /// Small Basic waits here only when the text window is already showing; this stub always
        /// prints the prompt and waits for one key or, with redirected input, one character.
        /// </summary>
        public static void PauseIfVisible()
        {
            Console.WriteLine("Press any key to continue...");
            if (Console.IsInputRedirected) Console.In.Read();
            else Console.ReadKey(true);
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    // The console is the text window here: nothing to set up or tear down.
    public static class SmallBasicApplication
    {
        public static void BeginProgram() { }

        public static void EndProgram() { }
    }
}
