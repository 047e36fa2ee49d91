using Microsoft.FSharp.Collections;
using System;
using System.Drawing;
using System.Windows.Forms;
using static ZoneGraphing.ZoneGraphs;

namespace GI
{
    public static class dmai
    {
        /// <summary>
        /// Draws a separator band with its top left at x, y, b wide and e high.
        /// </summary>
        public static void gSw_folderline(in Graphics key, in Label log, int x, int y, int b, int e)
        {
            key.FillRectangle(Brushes.LightGray, x, y, b, e);
        }

        /// <summary>
        /// Files a short record: rdfOutput[1] with the "." mark goes to the file that filenamer
        /// names for rdfOutput[0] in the folder named by rdfInput[0].
        /// </summary>
        public static void gSw_FILER(in Graphics key, in Label log, FSharpList<String> rdfInput, FSharpList<String> rdfOutput)
        {
            scribble_file(".", rdfOutput, filenamer(rdfOutput[0], rdfInput[0]));
        }

        /// <summary>
        /// Pages back the file that gSw_FILER writes for the same lists: its lines of at most 36
        /// characters are drawn one under another from the top left, and the label shows the text.
        /// </summary>
        public static void gSw_PAGER(in Graphics key, in Label log, FSharpList<String> rdfInput, FSharpList<String> rdfOutput)
        {
            string text = print_file(".", rdfOutput[0], filenamer(rdfOutput[0], rdfInput[0]));
            FSharpList<string> lines = worder(text);
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                for (int line = 0; line < lines.Length; line++)
                {
                    key.DrawString(lines[line], font, Brushes.Black, 0, line * font.Height);
                }
            }
            log.Text = text;
        }
    }
}
