using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace ZoneGraphing
{
    public static partial class ZoneGraphs
    {
        /// <summary>
        /// Joins the veclength items from slider on with nothing between. A byte line gives its
        /// text through DefaultEncoding, any other item its ToString().
        /// </summary>
        public static string vectorstring<a>(a[] myvec, int slider, int veclength)
        {
            return string.Concat(ArrayModule.Map(FSharpFunc<a, string>.FromConverter(item => item is byte[] zone ? DefaultEncoding.GetString(zone) : item.ToString()), ArrayModule.GetSubArray(myvec, slider, veclength)));
        }

        // Each counter gives, for a statement name, the length of its file in one folder, counted
        // as linesinfax counts: a missing file counts 13.
        internal sealed class NoteLineCounter : FSharpFunc<string, int>
        {
            public override int Invoke(string x) => print_file("none", "none", filenamer(x, "NOTE")).Length;

            internal static readonly NoteLineCounter Instance = new NoteLineCounter();
        }

        internal sealed class FormLineCounter : FSharpFunc<string, int>
        {
            public override int Invoke(string x) => print_file("none", "none", filenamer(x, "FORM")).Length;

            internal static readonly FormLineCounter Instance = new FormLineCounter();
        }

        internal sealed class DrawLineCounter : FSharpFunc<string, int>
        {
            public override int Invoke(string x) => print_file("none", "none", filenamer(x, "DRAW")).Length;

            internal static readonly DrawLineCounter Instance = new DrawLineCounter();
        }

        internal sealed class WikiLineCounter : FSharpFunc<string, int>
        {
            public override int Invoke(string x) => print_file("none", "none", filenamer(x, "WIKI")).Length;

            internal static readonly WikiLineCounter Instance = new WikiLineCounter();
        }
    }
}
