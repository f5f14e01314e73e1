/*
 * xUnit tests that draw a synthetic two-line page with SkiaSharp, recognize it with the LEADTOOLS
 * OCR engine and check the result through the XML the document saves. AddTwoLinePage draws the
 * page and adds it to a document. RecognizeSecondLine adds one text zone over the lower line and
 * then recognizes. Words and Inside pull word lists and box containment out of the parsed XML.
 * Each test starts its own engine and document and disposes both, so no recognition state carries
 * over between tests. SaveTests and TableTests reuse AddTwoLinePage and Words, which is why those
 * two members are internal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using SkiaSharp;
using Xunit;

namespace Ocr.Tests
{
   public class RecognitionTests
   {
      /// <summary>
      /// Asks SaveXml for both word and character elements; the first test relies on characters
      /// nested in each word, while tests passing only Words expect no character elements.
      /// </summary>
      private const OcrXmlOutputOptions All = OcrXmlOutputOptions.Words | OcrXmlOutputOptions.Characters;

      /// <summary>Two printed lines at 300 DPI; the second one lies between y 400 and 560.</summary>
      internal static IOcrPage AddTwoLinePage(IOcrDocument document, string first = "HELLO WORLD", string second = "OCR 2026")
      {
         // Baselines at y 250 and 520 on a 1600 x 700 bitmap with size-120 glyphs put the first
         // line well above y 360, where SecondLine begins.
         using (SKBitmap bitmap = new SKBitmap(1600, 700))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKTypeface typeface = SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"))
         using (SKFont font = new SKFont(typeface, 120))
         using (SKPaint paint = new SKPaint { Color = SKColors.Black, IsAntialias = true })
         {
            canvas.Clear(SKColors.White);
            canvas.DrawText(first, 100, 250, font, paint);
            canvas.DrawText(second, 100, 520, font, paint);
            // The bitmap becomes a 24-bit image whose two 300 values give the resolution the
            // summary states; the using disposes this RasterImage as soon as Pages.Add returns the
            // new page.
            using (RasterImage image = RasterImage.FromSKBitmap(bitmap, 24, 300, 300))
               return document.Pages.Add(image, null);
         }
      }

      /// <summary>
      /// Pixel rectangle x 50..1550, y 360..600: it holds the second line, whose baseline is at
      /// 520, and stays below the first line's baseline at 250, so a zone with these bounds sees
      /// only the second line.
      /// </summary>
      private static readonly LogicalRectangle SecondLine = new LogicalRectangle(50, 360, 1500, 240, LogicalUnit.Pixel);

      /// <summary>A two-line page recognized in one zone over its second line.</summary>
      private static IOcrPage RecognizeSecondLine(IOcrDocument document)
      {
         IOcrPage page = AddTwoLinePage(document);
         // The zone is added before Recognize so that recognition is limited to it; with no zone,
         // the engine zones the whole page itself, as the first test shows.
         page.Zones.Add(new OcrZone { Bounds = SecondLine, ZoneType = OcrZoneType.Text });
         page.Recognize(null);
         return page;
      }

      internal static string[] Words(XElement root)
      {
         // Returns every word's value in document order across all pages and zones; a word element
         // without a value attribute yields a null entry, and XML with no words gives an empty
         // array.
         return root.Descendants("word").Select(word => (string)word.Attribute("value")).ToArray();
      }

      private static bool Inside(XElement inner, XElement outer)
      {
         // Edges count as inside: inner left 10 with width 20 ends at 30 and still fits an outer
         // box at left 0 with width 30. A missing coordinate attribute makes the int cast throw
         // instead of returning false.
         int left = (int)inner.Attribute("left"), top = (int)inner.Attribute("top");
         return left >= (int)outer.Attribute("left") && top >= (int)outer.Attribute("top") &&
            left + (int)inner.Attribute("width") <= (int)outer.Attribute("left") + (int)outer.Attribute("width") &&
            top + (int)inner.Attribute("height") <= (int)outer.Attribute("top") + (int)outer.Attribute("height");
      }

      [Fact]
      public void RecognizeZonesPageAndSaveXmlGivesWordsInOrder()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            // No zones are added, so the nonempty Zones check below shows that Recognize zoned the
            // page on its own.
            IOcrPage page = AddTwoLinePage(document);
            page.Recognize(null);
            Assert.True(page.IsRecognized);
            Assert.NotEmpty(page.Zones);

            XElement root = XElement.Parse(document.SaveXml(All));
            // Words must come in reading order, with the top line first.
            Assert.Equal(new[] { "HELLO", "WORLD", "OCR", "2026" }, Words(root));
            // In every zone, each word must lie within the zone's box and carry a confidence from
            // 1 to 100. It must also have exactly one character element per character of its
            // value, each lying within the word's box.
            foreach (XElement zone in root.Descendants("zone"))
            {
               foreach (XElement word in zone.Elements("word"))
               {
                  Assert.True(Inside(word, zone));
                  Assert.InRange((int)word.Attribute("confidence"), 1, 100);
                  Assert.Equal(((string)word.Attribute("value")).Length, word.Elements("character").Count());
                  Assert.All(word.Elements("character"), character => Assert.True(Inside(character, word)));
               }
            }
         }
      }

      [Fact]
      public void ZoneOverSecondLineGivesOnlyThatLine()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            IOcrPage page = RecognizeSecondLine(document);

            // With Words alone, no character elements are written; the single text element shows
            // that the zone covered only the second line.
            XElement root = XElement.Parse(document.SaveXml(OcrXmlOutputOptions.Words));
            Assert.Equal("OCR 2026", (string)root.Descendants("text").Single());
            Assert.Equal(new[] { "OCR", "2026" }, Words(root));
            Assert.Empty(root.Descendants("character"));
         }
      }

      [Fact]
      public void ZoneCharacterFilterLimitsItsCharacters()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            IOcrPage page = AddTwoLinePage(document, "RECOGNIZE THIS LINE", "AND 2026 NUMBERS");
            // The Digit filter leaves no word element for AND or NUMBERS, and the zone bounds keep
            // the first line out, so only 2026 remains.
            page.Zones.Add(new OcrZone { Bounds = SecondLine, ZoneType = OcrZoneType.Text, CharacterFilters = OcrZoneCharacterFilters.Digit });
            page.Recognize(null);
            Assert.Equal(new[] { "2026" }, Words(XElement.Parse(document.SaveXml(OcrXmlOutputOptions.Words))));
         }
      }

      [Fact]
      public void ProgressRisesToHundredAndAbortStops()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            // This first page exists only to put the zoned page at index 1, which the progress
            // callback must report.
            AddTwoLinePage(document);
            IOcrPage page = AddTwoLinePage(document);
            page.Zones.Add(new OcrZone { Bounds = new LogicalRectangle(50, 100, 1500, 200, LogicalUnit.Pixel), ZoneType = OcrZoneType.Text });
            page.Zones.Add(new OcrZone { Bounds = SecondLine, ZoneType = OcrZoneType.Text });

            List<int> percentages = new List<int>();
            // With two zones, progress is reported as 0, 50 and 100, one step of 100 / 2 per zone,
            // with ExecuteZoned as the operation each time.
            page.Recognize(data =>
            {
               Assert.Equal(1, data.CurrentPageIndex);
               Assert.Equal(OcrProgressOperation.ExecuteZoned, data.Operation);
               percentages.Add(data.Percentage);
            });
            Assert.Equal(new[] { 0, 50, 100 }, percentages);

            // Unrecognize clears the result, so the abort case starts from an unrecognized page.
            page.Unrecognize();
            Assert.False(page.IsRecognized);
            int calls = 0;
            // Setting Abort in the first callback stops recognition at once: there is no second
            // callback, the page stays unrecognized, and the saved XML holds no words from either
            // page.
            page.Recognize(data =>
            {
               calls++;
               data.Status = OcrProgressStatus.Abort;
            });
            Assert.Equal(1, calls);
            Assert.False(page.IsRecognized);
            Assert.Empty(Words(XElement.Parse(document.SaveXml(All))));
         }
      }

      [Fact]
      public void SaveXmlWritesFileAndStream()
      {
         // A unique temporary name keeps runs from sharing a file; the file is deleted after the
         // engine is disposed.
         string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            IOcrPage page = RecognizeSecondLine(document);

            // Only character elements are requested, and joining their code attributes gives
            // OCR2026, so the space between the words has no character element.
            string xml = document.SaveXml(OcrXmlOutputOptions.Characters);
            Assert.Equal("OCR2026", string.Concat(XElement.Parse(xml).Descendants("character").Select(character => (string)character.Attribute("code"))));
            document.SaveXml(file, OcrXmlOutputOptions.Characters);
            // File, string and stream output must all match. File.ReadAllText drops a leading byte
            // order mark, but the stream bytes are decoded as they are, so the stream form must
            // carry none.
            Assert.Equal(xml, File.ReadAllText(file));
            using (MemoryStream stream = new MemoryStream())
            {
               document.SaveXml(stream, OcrXmlOutputOptions.Characters);
               Assert.Equal(xml, System.Text.Encoding.UTF8.GetString(stream.ToArray()));
            }
         }
         File.Delete(file);
      }

      [Fact]
      public void NullTargetsAndRemovedPageThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            // The casts select the path and Stream overloads of SaveXml; each null target throws
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => document.SaveXml((string)null, All));
            Assert.Throws<ArgumentNullException>(() => document.SaveXml((Stream)null, All));

            IOcrPage page = AddTwoLinePage(document);
            // A page removed from its document can no longer be recognized: the old reference
            // throws InvalidOperationException.
            document.Pages.Remove(page);
            Assert.Throws<InvalidOperationException>(() => page.Recognize(null));
         }
      }
   }
}
