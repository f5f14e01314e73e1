// Stand-in recognizer: each text zone of an engine page, and each text cell of a table zone, is
// cut from the page's processed image, handed on to tesseract, and its words become the engine's
// letters, in pixels of the page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Leadtools;
using Leadtools.Forms.Ocr;
using SkiaSharp;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class TesseractRecognition
   {
      /// <summary>The process number recognition reports to the progress procedure.</summary>
      private const int RecognitionProcess = 2;

      /// <summary>Pixels left out inside a cell's borders, where a ruling line's edge may still lie.</summary>
      private const int CellMargin = 2;

      /// <summary>
      /// Recognizes the page's zones in order. Progress goes from 0 to 100 as the zones are done;
      /// zones that hold no text (graphic, picture, ignore) count but give no letters.
      /// </summary>
      internal static unsafe RECERR Recognize(RecPage page, RecSession session, out List<LETTER> letters)
      {
         letters = new List<LETTER>();
         ZONE[] zones;
         CELL[][] cells;
         object languages, plus;
         lock (RecEngine.Sync)
         {
            zones = page.Zones.ToArray();
            cells = page.ZoneCells.ToArray();
            session.Values.TryGetValue("Languages", out languages);
            session.Values.TryGetValue("Language.FilterPlusCharacters", out plus);
         }

         if (session.Report(RecognitionProcess, 0) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         using (SKBitmap bitmap = page.Processed.ToSKBitmap())
         {
            for (int index = 0; index < zones.Length; index++)
            {
               foreach (ZONE part in TextParts(bitmap, zones[index], cells[index]))
               {
                  RECERR ret = RecognizeZone(page, bitmap, index, part, languages as LANGUAGES[], plus as string, letters);
                  if (ret != RECERR.RCERR_OK)
                     return ret;
               }

               if (session.Report(RecognitionProcess, (index + 1) * 100 / zones.Length) != RECERR.RCERR_OK)
                  return RECERR.RCERR_BREAK;
            }
         }

         if (zones.Length == 0 && session.Report(RecognitionProcess, 100) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         return RECERR.RCERR_OK;
      }

      private static bool HoldsText(int zoneType)
      {
         OcrZoneType type = (OcrZoneType)zoneType;
         return type != OcrZoneType.Graphic && type != OcrZoneType.Picture && type != OcrZoneType.Ignore;
      }

      /// <summary>
      /// The parts of a zone that are read, each as a zone with the zone's settings: a zone that
      /// holds text itself, or for a table zone the insides of its text cells, within their
      /// borders, row by row; a table zone without cells is read through the cells its ruling
      /// lines make.
      /// </summary>
      private static IEnumerable<ZONE> TextParts(SKBitmap bitmap, ZONE zone, CELL[] cells)
      {
         if (zone.type != (int)OcrZoneType.Table)
         {
            if (HoldsText(zone.type))
               yield return zone;
            yield break;
         }

         tagRECT table;
         foreach (CELL cell in cells.Length > 0 ? cells : TableLine.Cells(bitmap, zone, out table) ?? cells)
         {
            if (!HoldsText(cell.type))
               continue;
            ZONE part = zone;
            part.left = cell.left + cell.leftWidth - cell.leftWidth / 2 + CellMargin;
            part.top = cell.top + cell.topWidth - cell.topWidth / 2 + CellMargin;
            part.right = cell.right - cell.rightWidth / 2 - CellMargin;
            part.bottom = cell.bottom - cell.bottomWidth / 2 - CellMargin;
            yield return part;
         }
      }

      /// <summary>
      /// The characters that a zone's filter lets tesseract return, with the space between words:
      /// Digit, Uppercase, Lowercase, Punctuation and Miscellaneous (symbols) as the characters of
      /// those classes up to the end of Cyrillic, and Plus the plus characters; null for None and
      /// All, which leave the zone unlimited.
      /// </summary>
      private static string AllowedCharacters(OcrZoneCharacterFilters filters, string plus)
      {
         if (filters == OcrZoneCharacterFilters.None || filters == OcrZoneCharacterFilters.All)
            return null;

         StringBuilder allowed = new StringBuilder(" ");
         for (char c = '!'; c <= '\u04FF'; c++)
         {
            if (((filters & OcrZoneCharacterFilters.Digit) != 0 && char.IsDigit(c)) ||
               ((filters & OcrZoneCharacterFilters.Uppercase) != 0 && char.IsUpper(c)) ||
               ((filters & OcrZoneCharacterFilters.Lowercase) != 0 && char.IsLower(c)) ||
               ((filters & OcrZoneCharacterFilters.Punctuation) != 0 && char.IsPunctuation(c)) ||
               ((filters & OcrZoneCharacterFilters.Miscellaneous) != 0 && char.IsSymbol(c)))
               allowed.Append(c);
         }
         if ((filters & OcrZoneCharacterFilters.Plus) != 0)
            allowed.Append(plus);
         return allowed.ToString();
      }

      /// <summary>
      /// Runs tesseract on the zone's part of the page, limited to the characters its filter
      /// allows, and adds its words, each word's box split evenly among its characters.
      /// </summary>
      private static RECERR RecognizeZone(RecPage page, SKBitmap bitmap, int zoneIndex, ZONE zone, LANGUAGES[] languages, string plus, List<LETTER> letters)
      {
         int left = Math.Max(0, zone.left);
         int top = Math.Max(0, zone.top);
         int right = Math.Min(bitmap.Width, zone.right);
         int bottom = Math.Min(bitmap.Height, zone.bottom);
         if (right <= left || bottom <= top)
            return RECERR.RCERR_OK;

         string output;
         using (SKBitmap part = new SKBitmap())
         {
            if (!bitmap.ExtractSubset(part, SKRectI.Create(left, top, right - left, bottom - top)))
               return RECERR.RCERR_GENERAL;

            List<string> options = new List<string> { "--psm", "6", "--dpi", Math.Max(70, page.Processed.XResolution).ToString(CultureInfo.InvariantCulture) };
            string allowed = AllowedCharacters((OcrZoneCharacterFilters)zone.characterFilter, plus);
            if (allowed != null)
               options.AddRange(new[] { "-c", "tessedit_char_whitelist=" + allowed });
            using (RasterImage image = RasterImage.FromSKBitmap(part, 24, page.Processed.XResolution, page.Processed.YResolution))
               output = Tesseract.RunTsv(page.Engine, image, languages, options.ToArray());
         }

         if (output == null)
            return RECERR.RCERR_GENERAL;

         AddWords(output, zoneIndex, left, top, letters);
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Reads the word rows (level 5) of tesseract's tsv output. The last word of each line gets
      /// the end-of-line bit as well.
      /// </summary>
      private static void AddWords(string tsv, int zoneIndex, int offsetX, int offsetY, List<LETTER> letters)
      {
         string lastLine = null;
         int lastWordEnd = -1;
         foreach (string[] columns in Tesseract.WordRows(tsv))
         {
            string text = columns[11].Trim();

            // Block, paragraph and line numbers together name the line.
            string line = columns[2] + "." + columns[3] + "." + columns[4];
            if (lastWordEnd >= 0 && line != lastLine)
               MarkEndOfLine(letters, lastWordEnd);

            int left = offsetX + int.Parse(columns[6], CultureInfo.InvariantCulture);
            int top = offsetY + int.Parse(columns[7], CultureInfo.InvariantCulture);
            int width = int.Parse(columns[8], CultureInfo.InvariantCulture);
            int height = int.Parse(columns[9], CultureInfo.InvariantCulture);
            int confidence = Math.Max(0, Math.Min(100, (int)Math.Round(double.Parse(columns[10], CultureInfo.InvariantCulture))));
            for (int i = 0; i < text.Length; i++)
            {
               LETTER letter = new LETTER();
               letter.code = text[i];
               letter.left = left + i * width / text.Length;
               letter.top = top;
               letter.width = left + (i + 1) * width / text.Length - letter.left;
               letter.height = height;
               letter.confidence = confidence;
               letter.wordConfidence = confidence;
               letter.info = i == text.Length - 1 ? LETTER.END_OF_WORD : 0;
               letter.zone = zoneIndex;
               letters.Add(letter);
            }

            lastLine = line;
            lastWordEnd = letters.Count - 1;
         }

         if (lastWordEnd >= 0)
            MarkEndOfLine(letters, lastWordEnd);
      }

      private static void MarkEndOfLine(List<LETTER> letters, int index)
      {
         LETTER letter = letters[index];
         letter.info |= LETTER.END_OF_LINE;
         letters[index] = letter;
      }
   }
}
