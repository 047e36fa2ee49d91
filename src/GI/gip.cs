using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GI
{
    public static class gip
    {
        /// <summary>
        /// x to the power y in int arithmetic; a y below 1 gives 1.
        /// </summary>
        public static int ipw(int x, int y)
        {
            var result = 1;
            for (var counter = 0; counter < y; counter++)
            {
                result = result * x;
            }
            return result;
        }

        /// <summary>
        /// The statement names that filenamer turns into .line files.
        /// </summary>
        public static FSharpList<string> statements { get; } = ListModule.OfArray(new[] { "why", "where", "price", "how", "who", "when", "which", "what" });

        /// <summary>
        /// True when the text is not empty and every character is a hex digit.
        /// </summary>
        public static bool membernumberstr(string number)
        {
            return !string.IsNullOrEmpty(number) && StringModule.ForAll(FSharpFunc<char, bool>.FromConverter(Uri.IsHexDigit), number);
        }

        /// <summary>
        /// The English weekday name as DayOfWeek counts it, Sunday 0 to Saturday 6; -1 for any
        /// other text.
        /// </summary>
        public static int memberdays(string day)
        {
            return Array.IndexOf(Enum.GetNames(typeof(DayOfWeek)), day);
        }

        /// <summary>
        /// Item1 is the primary screen's width and Item2 its height.
        /// </summary>
        public static Tuple<int, int> screenSize => new Tuple<int, int>(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
    }
}
