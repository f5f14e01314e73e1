// Stand-in for the native engine's page layout analysis: hands the page image on to tesseract's
// automatic page segmentation and reads the text blocks from its TSV output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Leadtools;
using Leadtools.Codecs;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class TesseractLayout
   {
      /// <summary>Pixels added on each side of a block, as tesseract's block boxes touch the glyphs.</summary>
      private const int Margin = 10;

      /// <summary>
      /// The bounds, in pixels, of each block of the image that holds at least one word, grown by
      /// Margin within the image; null when tesseract cannot be run. Languages the engine does not
      /// have are left out.
      /// </summary>
      internal static List<tagRECT> FindTextBlocks(RecEngine engine, RasterImage image, LANGUAGES[] languages)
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

         return blocks.Where(pair => blocksWithWords.Contains(pair.Key)).OrderBy(pair => pair.Key).Select(pair => pair.Value).ToList();
      }
   }
}
