using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GC
{
    /// <summary>
    /// Zone drawing for dmaafp.gSw_ANALYZER. The style list is "sf", the caption, the pen width,
    /// the caption's font size, the zone's colour, the caption's colour, "ffs", "fs". The eight
    /// coordinates are the zone's box (x, y, width, height), then the caption's box.
    /// </summary>
    public static class gcp
    {
        public static void cdl_rdf_zone(ref Graphics key, ref Label log, FSharpList<string> sf, FSharpList<string> xy)
        {
            rdf_zone(key, log, sf, xy, "cdl");
        }

        public static void crc_rdf_zone(ref Graphics key, ref Label log, FSharpList<string> sf, FSharpList<string> xy)
        {
            rdf_zone(key, log, sf, xy, "crc");
        }

        public static void sqr_rdf_zone(ref Graphics key, ref Label log, FSharpList<string> sf, FSharpList<string> xy)
        {
            rdf_zone(key, log, sf, xy, "sqr");
        }

        private static void rdf_zone(Graphics key, Label log, FSharpList<string> sf, FSharpList<string> xy, string shape)
        {
            // Numbers are read as xyz_rdf_pPlaces reads its region: underscores dropped, '.' as
            // the decimal separator.
            FSharpFunc<string, float> number = FSharpFunc<string, float>.FromConverter(x => float.Parse(x?.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture));
            FSharpList<float> n = ListModule.Map<string, float>(number, xy);
            float width = number.Invoke(sf[2]);
            float size = number.Invoke(sf[3]);
            using (Pen pen = new Pen(Color.FromName(sf[4]), width))
            using (Brush fill = new SolidBrush(Color.FromName(sf[4])))
            using (Brush ink = new SolidBrush(Color.FromName(sf[5])))
            using (Font font = new Font(FontFamily.GenericSansSerif, size))
            {
                if (String.Equals(shape, "sqr"))
                {
                    key.DrawRectangle(pen, n[0], n[1], n[2], n[3]);
                }
                else if (String.Equals(shape, "crc"))
                {
                    key.DrawEllipse(pen, n[0], n[1], n[2], n[3]);
                }
                else
                {
                    key.FillRectangle(fill, n[0], n[1], n[2], n[3]);
                }
                key.DrawString(sf[1], font, ink, new RectangleF(n[4], n[5], n[6], n[7]));
            }
            log.Text = sf[1];
        }
    }
}
