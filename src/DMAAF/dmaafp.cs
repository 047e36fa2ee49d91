/*
 * Sends a record, held as an F# list of strings, either to a file write or to drawing calls on a
 * shared Graphics surface. gSw_FILING builds a file name from the record's kind and reference
 * fields and passes the record to scribble_file. gSw_ANALYZER picks a drawing from the first
 * element of a second list by testing fixed keywords in order. It gives each zone helper two
 * eight-element string lists built with FSharpList.Cons. gSw_APPLIANCE builds two three-element
 * sample lists and runs the filer, the pager and the analyzer, in that order, against one Graphics
 * and one fresh Label.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Drawing;
using static GI.dmai;
using static GC.gcp;
using static ZoneGraphing.ZoneGraphs;
using System.Windows.Forms;


namespace DMAAF
{
    public static partial class dmaafp
    {

        /// <summary>
        /// Writes the record to a file named from its kind and reference. rdfInput must hold at
        /// least eight elements, because indices 5, 6 and 7 are read and indexing past the end of
        /// an F# list throws an exception.
        /// </summary>
        public static void gSw_FILING(in Graphics key, in Label log, FSharpList<String> rdfInput, FSharpList<String> rdfOutput)
        {

            // Element 7 is the reference and element 6 is the kind, and filenamer takes the kind
            // first.
            string fileref = rdfInput[7];
            string filekind = rdfInput[6];
            string filenameComposite = filenamer(filekind, fileref);

            // String.Equals compares ordinally and is case-sensitive, so a kind such as "ID" or
            // "Text" goes to the else branch. Both branches pass element 5, the whole record and
            // the composed name to scribble_file.
            if (
                String.Equals(filekind, "id")
                || String.Equals(filekind, "master")
                || String.Equals(filekind, "user")
                || String.Equals(filekind, "text")
                )
            {

                scribble_file(rdfInput[5], rdfInput, filenameComposite);
            }
            else
            {
                scribble_file(rdfInput[5], rdfInput, filenameComposite);
            }

        }


        /// <summary>
        /// Draws one layout chosen by rdfOutput[0], and the first matching branch wins. The static
        /// String.Equals returns false for a null string, so a null key falls through every test to
        /// the default branch. An empty rdfOutput throws when it is indexed.
        /// </summary>
        public static void gSw_ANALYZER (in Graphics key, in Label log, FSharpList<string> rdfInput, FSharpList<string> rdfOutput)
    {

            // in parameters are read-only and cannot be passed by ref, so they are copied into
            // locals that the zone helpers take by reference.
            Graphics graph = key;
            Label label = log;

            if (
                String.Equals(rdfOutput[0], "NOTE")
                || String.Equals(rdfOutput[0], "MARK")
                || String.Equals(rdfOutput[0], "MARKing")
                )
            {

                // The first list is "sf", rdfInput[0], "3", "20", rdfInput[6] twice, then "ffs"
                // and "fs". This call and the FORM branch's call differ only in the second value
                // of the numeric list: 230 here, 430 there.
                cdl_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons(rdfInput[0], FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("230", FSharpList<string>
                 .Cons("550", FSharpList<string>
                 .Cons("170", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));

            }
            else
            if (
                String.Equals(rdfOutput[0], "FORM")
                || String.Equals(rdfOutput[0], "CALC")
                || String.Equals(rdfOutput[0], "CALCulation")
                )
            {

                // This is the same pair of lists as the NOTE branch, apart from "430" in the
                // second numeric slot.
                cdl_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons(rdfInput[0], FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("550", FSharpList<string>
                 .Cons("170", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));

            }
            else
            if (
                String.Equals(rdfOutput[0], "DRAW")
                || String.Equals(rdfOutput[0], "ANIM")
                || String.Equals(rdfOutput[0], "ANIMation")
                )
            {


                // rdfInput[6] fills the third to sixth slots of the first list and the fifth and
                // sixth of the numeric list. That one record value is therefore reused in six
                // places across the two lists.
                crc_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons(rdfInput[0], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons("75", FSharpList<string>
                 .Cons("50", FSharpList<string>
                 .Cons("30", FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));

                // A second zone is drawn on the same Graphics after the crc_rdf_zone call. Its
                // label is the fixed "drawing (///)" rather than rdfInput[0], and only its fifth
                // and sixth slots come from the record.
                sqr_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons("drawing (///)", FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("520", FSharpList<string>
                 .Cons("75", FSharpList<string>
                 .Cons("550", FSharpList<string>
                 .Cons("210", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));
            }
            else
            if (
                String.Equals(rdfOutput[0], "WIKI")
                || String.Equals(rdfOutput[0], "NAVI")
                || String.Equals(rdfOutput[0], "NAVIgation")
                )
            {

                // The first list matches the NOTE branch. The numeric list starts 20, 75, 50, 100
                // where NOTE starts 320, 230, 550, 170, and both end with the same four values.
                sqr_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons(rdfInput[0], FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons(rdfInput[6], FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons("75", FSharpList<string>
                 .Cons("50", FSharpList<string>
                 .Cons("100", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));
            }
            else
            if (
                String.Equals(rdfOutput[0], "ACTION")
                || String.Equals(rdfOutput[0], "SCRIBBLE")
                )
            {


                // The four folderline branches differ only in y (100, 200, 300 and 500), with x 0,
                // b 1200 and e 41 each time. The original in arguments go straight through because
                // gSw_folderline takes them by in.
                gSw_folderline(
                    in key,
                    in log,
                    x: 0,
                    y: 100,
                    b: 1200,
                    e: 41);

            }
            else
            if (
                String.Equals(rdfOutput[0], "CONTENT")
                || String.Equals(rdfOutput[0], "PRINT")
                )
            {

                gSw_folderline(
                    in key,
                    in log,
                    x: 0,
                    y: 200,
                    b: 1200,
                    e: 41);

            }
            else
            if (
                String.Equals(rdfOutput[0], "CONTEXT")
                || String.Equals(rdfOutput[0], "DRAW")
                )
            {

                // "DRAW" is already matched by the third branch, which is tested first, so only
                // "CONTEXT" reaches this call.
                gSw_folderline(
                    in key,
                    in log,
                    x: 0,
                    y: 300,
                    b: 1200,
                    e: 41);

            }
            else
            if (
                String.Equals(rdfOutput[0], "AUTOGRAPH")
                || String.Equals(rdfOutput[0], "MENU")
                )
            {

                // AUTOGRAPH and MENU use y 500, which leaves a step of 200 after the CONTEXT row
                // rather than the 100 between the earlier rows.
                gSw_folderline(
                    in key,
                    in log,
                    x: 0,
                    y: 500,
                    b: 1200,
                    e: 41);

            }
            else
            {

                // Reached for any other key, including null. Neither call here reads rdfInput, so
                // this branch works with records shorter than the seven elements the other zone
                // branches index.
                sqr_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons("drawing (///)", FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons("Cyan", FSharpList<string>
                 .Cons("Gold", FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("820", FSharpList<string>
                 .Cons("75", FSharpList<string>
                 .Cons("350", FSharpList<string>
                 .Cons("250", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));


                // Labels and colours here are fixed literals, and this call's third numeric value
                // is 916 where the NOTE branch uses 550.
                cdl_rdf_zone(ref graph, ref label,
                 FSharpList<string>
                 .Cons("sf", FSharpList<string>
                 .Cons("DRAW (/)", FSharpList<string>
                 .Cons("3", FSharpList<string>
                 .Cons("20", FSharpList<string>
                 .Cons("White", FSharpList<string>
                 .Cons("White", FSharpList<string>
                 .Cons("ffs", FSharpList<string>
                 .Cons("fs", FSharpList<string>.Empty)))))))),
                 FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("916", FSharpList<string>
                 .Cons("170", FSharpList<string>
                 .Cons("320", FSharpList<string>
                 .Cons("430", FSharpList<string>
                 .Cons("566", FSharpList<string>
                 .Cons("170", FSharpList<string>.Empty)))))))));


            }

        }


        /// <summary>
        /// Runs a fixed sample through three stages on one Graphics. The Label is created here and
        /// is not placed on any form in this method.
        /// </summary>
        public static void gSw_APPLIANCE(in Graphics mygraphdiary)
        {

            Label thislog = new Label();

            // The numeric sample has three elements, so any stage that indexes it beyond position
            // 2 would throw.
            FSharpList<string> axis_n = FSharpList<string>
                .Cons("1", FSharpList<string>
                .Cons("2", FSharpList<string>
                .Cons("3", FSharpList<string>.Empty)));

            FSharpList<string> axis_w = FSharpList<string>
               .Cons("one", FSharpList<string>
               .Cons("two", FSharpList<string>
               .Cons("three", FSharpList<string>.Empty)));

            // The same Label instance is shared by all three calls, so text any stage writes to it
            // is visible to the stages after it.
            gSw_FILER(in mygraphdiary, in thislog, axis_n, axis_w);

            gSw_PAGER(in mygraphdiary, in thislog, axis_n, axis_w);

            // axis_w[0] is "one", which matches no keyword, so gSw_ANALYZER takes its default
            // branch. That branch reads nothing from axis_n, so three elements are enough there.
            gSw_ANALYZER(in mygraphdiary, in thislog, axis_n, axis_w);
        }
    }
}
