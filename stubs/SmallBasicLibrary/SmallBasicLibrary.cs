// Stand-in for Small Basic's runtime library (SmallBasicLibrary.dll), which no package registry
// serves: only the members that src/ calls, written from how src/ calls them, working on the console.
namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        private readonly string text;
        private readonly System.Collections.Generic.Dictionary<string, Primitive> items;

        private Primitive(string text, System.Collections.Generic.Dictionary<string, Primitive> items)
        {
            this.text = text;
            this.items = items;
        }

        private string Text => text ?? "";

        private bool TryNumber(out double number) => double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) && !double.IsNaN(number);

        private bool IsNumber => TryNumber(out _);

        internal double Number => TryNumber(out double number) ? number : 0;

        public override string ToString() => Text;

        public static implicit operator Primitive(string text) => new Primitive(text, null);

        public static implicit operator Primitive(double number) => new Primitive(number.ToString(System.Globalization.CultureInfo.InvariantCulture), null);

        private static Primitive Truth(bool value) => value ? "True" : "False";

        public static Primitive operator +(Primitive a, Primitive b) => a.IsNumber && b.IsNumber ? a.Number + b.Number : a.Text + b.Text;

        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;

        public static Primitive operator /(Primitive a, Primitive b) => a.Number / b.Number;

        public static Primitive operator <(Primitive a, Primitive b) => Truth(a.Number < b.Number);

        public static Primitive operator >(Primitive a, Primitive b) => Truth(a.Number > b.Number);

        public static Primitive operator <=(Primitive a, Primitive b) => Truth(a.Number <= b.Number);

        public static Primitive operator >=(Primitive a, Primitive b) => Truth(a.Number >= b.Number);

        public static Primitive operator ==(Primitive a, Primitive b) => Truth(a.IsNumber && b.IsNumber ? a.Number == b.Number : a.Text == b.Text);

        public static Primitive operator !=(Primitive a, Primitive b) => Truth(!ConvertToBoolean(a == b));

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.Text, "True", System.StringComparison.OrdinalIgnoreCase);

        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var items = array.items == null ? new System.Collections.Generic.Dictionary<string, Primitive>() : new System.Collections.Generic.Dictionary<string, Primitive>(array.items);
            items[index.Text] = value;
            return new Primitive(null, items);
        }

        public static Primitive GetArrayValue(Primitive array, Primitive index) => array.items != null && array.items.TryGetValue(index.Text, out Primitive value) ? value : "";

        internal int Count => items?.Count ?? 0;
    }

    public static class Array
    {
        public static Primitive GetItemCount(Primitive array) => array.Count;
    }

    public static class Math
    {
        public static Primitive Round(Primitive number) => System.Math.Round(number.Number);
    }

    public static class TextWindow
    {
        /// <summary>
        /// This property can only be written here, while in Small Basic it can also be read; the
        /// stub parses the name as a ConsoleColor and ignores case.
        /// </summary>
        public static Primitive ForegroundColor
        {
            set => System.Console.ForegroundColor = System.Enum.Parse<System.ConsoleColor>(value.ToString(), true);
        }

        public static void Write(Primitive text) => System.Console.Write(text.ToString());

        public static void WriteLine(Primitive text) => System.Console.WriteLine(text.ToString());

        public static Primitive Read() => System.Console.ReadLine() ?? "";

        /// <summary>
        /// This stub always prints the prompt and waits, for one character when input is piped and
        /// otherwise for a key, whereas Small Basic waits only when the text window is open.
        /// </summary>
        public static void PauseIfVisible()
        {
            System.Console.WriteLine("Press any key to continue...");
            if (System.Console.IsInputRedirected)
            {
                System.Console.Read();
            }
            else
            {
                System.Console.ReadKey(true);
            }
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        public static void EndProgram()
        {
        }
    }
}
