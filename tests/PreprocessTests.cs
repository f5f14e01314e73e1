/*
 * Checks automatic page preprocessing: deskewing, rotating and inverting rendered text pages, and
 * what an aborted or unknown command does. Text draws the same seven lines at any angle and
 * colours, and the checks compare the processed image, fetched as OcrPageType.Deskewed, with a
 * level upright page by counting blank rows or differing pixels. The page's original image stays
 * as it was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using SkiaSharp;
using Xunit;

namespace Ocr.Tests
{
   public class PreprocessTests
   {
      /// <summary>A 1200 x 800 page of seven text lines, turned clockwise by degrees about its centre.</summary>
      private static RasterImage Text(float degrees, SKColor paper, SKColor ink)
      {
         using (SKBitmap bitmap = new SKBitmap(1200, 800))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKTypeface typeface = SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"))
         using (SKFont font = new SKFont(typeface, 40))
         using (SKPaint paint = new SKPaint { Color = ink })
         {
            canvas.Clear(paper);
            // Turning about the centre 600, 400 keeps the text on the page; baselines fall at y
            // 200 to 620, 70 apart.
            canvas.RotateDegrees(degrees, 600, 400);
            for (int line = 0; line < 7; line++)
               canvas.DrawText("The quick brown fox jumps over the dog " + line, 130, 200 + 70 * line, font, paint);
            return RasterImage.FromSKBitmap(bitmap, 24, 300, 300);
         }
      }

      /// <summary>Rows of the page without a dark pixel: level lines leave blank rows between them.</summary>
      private static int BlankRows(RasterImage image)
      {
         // Scans rows 150 to 649, which span all seven lines; a skewed line darkens rows that a
         // level page leaves blank between its lines.
         return Enumerable.Range(150, 500).Count(y => !Enumerable.Range(0, image.Width).Any(x => image.IsDark(x, y)));
      }

      /// <summary>Pixels of an image for which test holds.</summary>
      private static int Count(RasterImage image, Func<int, int, bool> test)
      {
         // Sums the test over every pixel, row by row.
         return Enumerable.Range(0, image.Height).Sum(y => Enumerable.Range(0, image.Width).Count(x => test(x, y)));
      }

      [Fact]
      public void DeskewLevelsTextLines()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage level = Text(0, SKColors.White, SKColors.Black))
         using (RasterImage skewed = Text(3, SKColors.White, SKColors.Black))
         {
            IOcrPage page = document.Pages.Add(skewed, null);
            List<OcrProgressOperation> operations = new List<OcrProgressOperation>();
            // Deskew reports a Preprocess step through the callback.
            page.AutoPreprocess(OcrAutoPreprocessPageCommand.Deskew, data => operations.Add(data.Operation));
            Assert.Contains(OcrProgressOperation.Preprocess, operations);

            using (RasterImage deskewed = page.GetRasterImage(OcrPageType.Deskewed))
            using (RasterImage original = page.GetRasterImage())
            {
               // The skewed original has fewer than a quarter of the level page's blank rows, and
               // the deskewed image more than four fifths of them.
               Assert.True(BlankRows(original) < BlankRows(level) / 4);
               Assert.True(BlankRows(deskewed) > BlankRows(level) * 4 / 5);
            }

            // AutoZone does not deskew the page again.
            operations.Clear();
            page.AutoZone(data => operations.Add(data.Operation));
            Assert.DoesNotContain(OcrProgressOperation.Preprocess, operations);
            Assert.Contains(OcrProgressOperation.AnalyzeZones, operations);
         }
      }

      [Fact]
      public void RotateUprightsTurnedPages()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage upright = Text(0, SKColors.White, SKColors.Black))
         using (RasterImage upsideDown = Text(180, SKColors.White, SKColors.Black))
         {
            IOcrPage page = document.Pages.Add(upsideDown, null);
            // Rotate leaves its result in the Deskewed image.
            page.AutoPreprocess(OcrAutoPreprocessPageCommand.Rotate, null);
            using (RasterImage rotated = page.GetRasterImage(OcrPageType.Deskewed))
               Assert.True(Count(upright, (x, y) => upright.IsDark(x, y) != rotated.IsDark(x, y)) < upright.Width * upright.Height / 100);
            using (RasterImage original = page.GetRasterImage())
               Assert.Equal(upsideDown.Data, original.Data);
         }

         // Capitals alone, a quarter turned clockwise, which tesseract's osd takes for the opposite turn.
         string[] lines = { "LINE NUMBER ONE", "LINE NUMBER TWO", "LINE NUMBER THREE", "LINE NUMBER FOUR" };
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (SKBitmap bitmap = new SKBitmap(1000, 1400))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKTypeface typeface = SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"))
         using (SKFont font = new SKFont(typeface, 90))
         using (SKPaint paint = new SKPaint { Color = SKColors.Black })
         {
            canvas.Clear(SKColors.White);
            // Translating by the width and turning 90 degrees makes the lines run down the 1000 x
            // 1400 bitmap, a quarter turn clockwise.
            canvas.Translate(1000, 0);
            canvas.RotateDegrees(90);
            for (int line = 0; line < lines.Length; line++)
               canvas.DrawText(lines[line], 100, 200 + 200 * line, font, paint);
            using (RasterImage turned = RasterImage.FromSKBitmap(bitmap, 24, 300, 300))
            {
               IOcrPage page = document.Pages.Add(turned, null);
               page.AutoPreprocess(OcrAutoPreprocessPageCommand.Rotate, null);
               page.Recognize(null);
               // The recognized words, joined by spaces, must equal the lines in order, which
               // needs the page upright before Recognize.
               string words = string.Join(" ", RecognitionTests.Words(System.Xml.Linq.XElement.Parse(document.SaveXml(OcrXmlOutputOptions.Words))));
               Assert.Equal(string.Join(" ", lines), words);
            }
         }
      }

      [Fact]
      public void InvertedPageIsFoundAndInverted()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage inverted = Text(0, SKColors.Black, SKColors.White))
         using (RasterImage plain = Text(0, SKColors.White, SKColors.Black))
         {
            IOcrPage page = document.Pages.Add(inverted, null), plainPage = document.Pages.Add(plain, null);
            // White text on black is reported as inverted, the plain page not.
            Assert.True(page.IsInverted());
            Assert.False(plainPage.IsInverted());

            page.AutoPreprocess(OcrAutoPreprocessPageCommand.Invert, null);
            Assert.False(page.IsInverted());
            using (RasterImage result = page.GetRasterImage(OcrPageType.Deskewed))
               Assert.Equal(0, Count(result, (x, y) => Math.Abs(result.GetGray(x, y) + inverted.GetGray(x, y) - 255) > 1));

            plainPage.AutoPreprocess(OcrAutoPreprocessPageCommand.Invert, null);
            using (RasterImage result = plainPage.GetRasterImage(OcrPageType.Deskewed))
               Assert.Equal(plain.Data, result.Data);
         }
      }

      [Fact]
      public void AbortedOrBadPreprocessingLeavesPage()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage skewed = Text(3, SKColors.White, SKColors.Black))
         {
            IOcrPage page = document.Pages.Add(skewed, null);
            // Setting Abort in each progress report stops deskewing, so the Deskewed image equals
            // the skewed input.
            page.AutoPreprocess(OcrAutoPreprocessPageCommand.Deskew, data => data.Status = OcrProgressStatus.Abort);
            using (RasterImage result = page.GetRasterImage(OcrPageType.Deskewed))
               Assert.Equal(skewed.Data, result.Data);

            // Not deskewed, so AutoZone deskews first.
            List<OcrProgressOperation> operations = new List<OcrProgressOperation>();
            page.AutoZone(data => operations.Add(data.Operation));
            Assert.Equal(OcrProgressOperation.Preprocess, operations[0]);
            Assert.Contains(OcrProgressOperation.AnalyzeZones, operations);

            // A command value outside the known ones throws OcrException.
            Assert.Throws<OcrException>(() => page.AutoPreprocess((OcrAutoPreprocessPageCommand)7, null));
            document.Pages.Remove(page);
            // Once removed from its document, a page refuses preprocessing.
            Assert.Throws<InvalidOperationException>(() => page.AutoPreprocess(OcrAutoPreprocessPageCommand.Invert, null));
         }
      }
   }
}
