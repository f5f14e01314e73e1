/*
 * Checks how pages enter and leave an OCR document: from a file or a memory image, with their
 * size, depth, resolution and palette, and whether each page held by the engine is released when
 * removed or when the document is disposed. Drawn makes the images, and EnginePages counts the
 * engine's live pages to compare before and after.
 */
using System;
using System.IO;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Internal;
using SkiaSharp;
using Xunit;

namespace Ocr.Tests
{
   public class PageTests
   {
      /// <summary>
      /// White image with a centred filled rectangle of half the width and height; for 200 x 100 it
      /// starts at 50, 25 and is 100 x 50. The bitmap is converted at the given depth and
      /// resolution.
      /// </summary>
      internal static RasterImage Drawn(int width, int height, int bitsPerPixel, int dpi, SKColor ink)
      {
         using (SKBitmap bitmap = new SKBitmap(width, height))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKPaint paint = new SKPaint { Color = ink })
         {
            canvas.Clear(SKColors.White);
            canvas.DrawRect(width / 4, height / 4, width / 2, height / 2, paint);
            return RasterImage.FromSKBitmap(bitmap, bitsPerPixel, dpi, dpi);
         }
      }

      private static int EnginePages()
      {
         // Counts every RecPage in the engine with a predicate that is always true.
         return RecEngine.Count<RecPage>(page => true);
      }

      [Fact]
      public void PagesComeFromFileAndMemory()
      {
         string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
         using (OcrEngine engine = EngineFactory.Start())
         {
            // Baseline taken before any page exists, since the counts below are relative to it.
            int before = EnginePages();
            IOcrDocument document = engine.DocumentManager.CreateDocument();
            using (RasterImage gray = Drawn(200, 100, 8, 150, SKColors.Black))
               engine.RasterCodecsInstance.Save(gray, file, RasterImageFormat.Png, 0);

            using (RasterImage loaded = engine.RasterCodecsInstance.Load(file))
            using (RasterImage memory = Drawn(300, 120, 24, 300, SKColors.Red))
            {
               IOcrPage first = document.Pages.Add(loaded, null);
               IOcrPage second = document.Pages.Add(memory, null);
               Assert.Equal(2, document.Pages.Count);
               Assert.Equal(1, document.Pages.IndexOf(second));

               Assert.Equal(new[] { 200, 100, 8, 150, 150 }, new[] { first.Width, first.Height, first.BitsPerPixel, first.DpiX, first.DpiY });
               // An 8-bit gray page carries a 768-byte palette: 256 entries of three bytes.
               Assert.Equal(768, first.GetPalette().Length);
               Assert.Equal(RasterImageFormat.Png, first.OriginalFormat);
               Assert.Equal(new[] { 300, 120, 24, 300 }, new[] { second.Width, second.Height, second.BitsPerPixel, second.DpiX });
               Assert.Equal(memory.BytesPerLine, second.BytesPerLine);

               // The page's image holds exactly the pixels of the memory image it was added from.
               using (RasterImage copy = second.GetRasterImage())
                  Assert.Equal(memory.Data, copy.Data);

               // The thumbnail takes the requested size and keeps the page's 24-bit depth.
               using (RasterImage thumbnail = second.CreateThumbnail(60, 24))
                  Assert.Equal(new[] { 60, 24, 24 }, new[] { thumbnail.Width, thumbnail.Height, thumbnail.BitsPerPixel });

               first.Zones.Add(new OcrZone { Bounds = new LogicalRectangle(0, 0, 50, 50, LogicalUnit.Pixel), ZoneType = OcrZoneType.Text });
               // Replacing the image takes the new width and clears the page's zones, while the
               // engine still holds the same two pages.
               first.SetRasterImage(memory);
               Assert.Equal(300, first.Width);
               Assert.Empty(first.Zones);
               Assert.Equal(before + 2, EnginePages());

               // Removing a page releases its engine page, and the removed page no longer gives an
               // image.
               document.Pages.RemoveAt(0);
               Assert.Equal(before + 1, EnginePages());
               Assert.Throws<InvalidOperationException>(() => first.GetRasterImage());
            }

            // The document is disposed by hand so the count can be checked while the engine is
            // still running: all its pages are released.
            document.Dispose();
            Assert.Equal(before, EnginePages());
         }
         File.Delete(file);
      }

      [Fact]
      public void NullImageAndBadIndexThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            Assert.Throws<ArgumentNullException>(() => document.Pages.Add(null, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => document.Pages[0]);
            using (RasterImage image = Drawn(50, 50, 1, 96, SKColors.Black))
            {
               IOcrPage page = document.Pages.Add(image, null);
               Assert.Throws<ArgumentNullException>(() => page.SetRasterImage(null));
               // Thumbnail is refused as a page type here; thumbnails come from CreateThumbnail.
               Assert.Throws<ArgumentException>(() => page.GetRasterImage(OcrPageType.Thumbnail));
               // Index 5 lies past the end of a one-page collection.
               Assert.Throws<ArgumentOutOfRangeException>(() => document.Pages.Insert(5, image, null));
            }
         }
      }
   }
}
