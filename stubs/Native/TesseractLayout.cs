// Stand-in for the native engine's page layout analysis: hands the page image on to tesseract's
// automatic page segmentation and reads the text blocks from its TSV output; a block that ruling
// lines divide into rows and columns is a table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Leadtools;
using Leadtools.Codecs;
using SkiaSharp;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class TesseractLayout
   {
      /// <summary>Pixels added on each side of a block, as tesseract's block boxes touch the glyphs.</summary>
      private const int Margin = 10;

      /// <summary>
      /// A zone for each block of the image, in pixels, grown by Margin within the image: a Table
      /// zone for a block whose ruling lines (TableLine.Find) make at least two rows and two
      /// columns, a Text zone for a block outside the tables that holds at least one word; null
      /// when tesseract cannot be run. Languages the engine does not have are left out.
      /// </summary>
      internal static List<ZONE> FindZones(RecEngine engine, RasterImage image, LANGUAGES[] languages)
      {
         string output = Tesseract.RunTsv(engine, image, languages, "--psm", "3");
         if (output == null)
            return null;

         // Rows: level, page, block, paragraph, line, word, left, top, width, height, confidence,
         // text. Level 2 rows are blocks, level 5 rows words.
         Dictionary<int, tagRECT> blocks = new Dictionary<int, tagRECT>();
         HashSet<int> blocksWithWords = new HashSet<int>();
         foreach (string line in output.Split('\n'))
         {
            string[] fields = line.TrimEnd('\r').Split('\t');
            int[] values = new int[10];
            bool numbers = fields.Length >= 12;
            for (int i = 0; numbers && i < 10; i++)
               numbers = int.TryParse(fields[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]);
            if (!numbers)
               continue;

            if (values[0] == 2)
            {
               tagRECT rect;
               rect.left = Math.Max(0, values[6] - Margin);
               rect.top = Math.Max(0, values[7] - Margin);
               rect.right = Math.Min(image.Width, values[6] + values[8] + Margin);
               rect.bottom = Math.Min(image.Height, values[7] + values[9] + Margin);
               blocks[values[2]] = rect;
            }
            else if (values[0] == 5 && fields[11].Trim().Length > 0)
            {
               blocksWithWords.Add(values[2]);
            }
         }

         // Blocks that overlap, such as a table's ruling lines and the words between them, make
         // one region; a region is a table when its ruling lines make at least two rows and two
         // columns.
         List<tagRECT> regions = new List<tagRECT>();
         foreach (tagRECT block in blocks.Values)
         {
            tagRECT region = block;
            for (int i = 0; i < regions.Count; i++)
            {
               tagRECT other = regions[i];
               if (other.left < region.right && region.left < other.right && other.top < region.bottom && region.top < other.bottom)
               {
                  region.left = Math.Min(region.left, other.left);
                  region.top = Math.Min(region.top, other.top);
                  region.right = Math.Max(region.right, other.right);
                  region.bottom = Math.Max(region.bottom, other.bottom);
                  regions.RemoveAt(i);
                  i = -1;
               }
            }
            regions.Add(region);
         }

         List<tagRECT> tables;
         using (SKBitmap bitmap = image.ToSKBitmap())
         {
            tables = regions.Where(rect =>
               TableLine.Find(bitmap, rect.left, rect.top, rect.right, rect.bottom, true).Count >= 3 &&
               TableLine.Find(bitmap, rect.left, rect.top, rect.right, rect.bottom, false).Count >= 3).ToList();
         }

         // A table takes the place of its first block; the other blocks inside it are left out.
         List<ZONE> zones = new List<ZONE>();
         HashSet<int> placed = new HashSet<int>();
         foreach (KeyValuePair<int, tagRECT> block in blocks.OrderBy(pair => pair.Key))
         {
            tagRECT rect = block.Value;
            int table = tables.FindIndex(t => t.left <= rect.left && t.top <= rect.top && rect.right <= t.right && rect.bottom <= t.bottom);
            if (table >= 0 ? placed.Add(table) : blocksWithWords.Contains(block.Key))
            {
               if (table >= 0)
                  rect = tables[table];
               ZONE zone = new ZONE();
               zone.left = rect.left;
               zone.top = rect.top;
               zone.right = rect.right;
               zone.bottom = rect.bottom;
               zone.type = (int)(table >= 0 ? OcrZoneType.Table : OcrZoneType.Text);
               zones.Add(zone);
            }
         }
         return zones;
      }
   }
}
