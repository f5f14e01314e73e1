/*
 * xUnit tests for zones on a page: the engine's capability lists and keeping the page's zone list
 * in step with the engine's internal zones. They also cover automatic zoning, fill methods, and
 * saving and loading zone files for one page or a whole document. TwoBlocks draws a page with two
 * text blocks and a red box, Zone builds a zone in pixels, and EnginePage finds the engine's own
 * page by its handle. AssertEngineHoldsZones checks each zone's pixel bounds, type and fill method
 * against the engine's list, in order. AssertSameZones compares two zone collections, cells
 * included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Internal;
using SkiaSharp;
using Xunit;

namespace Ocr.Tests
{
   public class ZoneTests
   {
      /// <summary>
      /// Text areas in pixels; each block's lines start at its left edge with baselines 40 and 100
      /// below its top, and AutoZone must find a zone around each block.
      /// </summary>
      private static readonly SKRect FirstBlock = new SKRect(80, 80, 560, 220);
      private static readonly SKRect SecondBlock = new SKRect(620, 520, 1120, 660);

      /// <summary>A 1200 x 800 page at 300 dpi with two text blocks and a red box.</summary>
      private static RasterImage TwoBlocks()
      {
         using (SKBitmap bitmap = new SKBitmap(1200, 800))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKTypeface typeface = SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"))
         using (SKFont font = new SKFont(typeface, 40))
         using (SKPaint ink = new SKPaint { Color = SKColors.Black })
         using (SKPaint red = new SKPaint { Color = SKColors.Red })
         {
            canvas.Clear(SKColors.White);
            canvas.DrawText("Quarterly report", FirstBlock.Left, FirstBlock.Top + 40, font, ink);
            canvas.DrawText("shows more sales", FirstBlock.Left, FirstBlock.Top + 100, font, ink);
            canvas.DrawText("Signed by the board", SecondBlock.Left, SecondBlock.Top + 40, font, ink);
            canvas.DrawText("at the spring meeting", SecondBlock.Left, SecondBlock.Top + 100, font, ink);
            // The red box covers x 700..1000, y 100..300, clear of both text blocks; a picture
            // zone around it is later expected to get the Color fill method.
            canvas.DrawRect(700, 100, 300, 200, red);
            return RasterImage.FromSKBitmap(bitmap, 24, 300, 300);
         }
      }

      private static OcrZone Zone(double left, double top, double width, double height, OcrZoneType type)
      {
         OcrZone zone = new OcrZone();
         zone.Bounds = new LogicalRectangle(left, top, width, height, LogicalUnit.Pixel);
         zone.ZoneType = type;
         return zone;
      }

      private static unsafe RecPage EnginePage(IOcrPage page)
      {
         // Finds the engine's internal page by the page handle, so tests can read the zones and
         // cells the engine holds.
         return RecEngine.Find<RecPage>((long)((OcrPage)page).HPage);
      }

      /// <summary>Each zone as "left,top,right,bottom,type,fill" in pixels, from the page and from the engine.</summary>
      private static void AssertEngineHoldsZones(IOcrPage page)
      {
         // Each zone becomes left,top,right,bottom,type,fill, with bounds in pixels and the enums
         // as ints, whatever unit the zone was set in. The engine's zones are formatted the same
         // way, so count, order and every field must agree.
         IEnumerable<string> managed = page.Zones.Select((zone, i) =>
         {
            LeadRect rect = page.GetZoneBoundsInPixels(i);
            return string.Join(",", rect.Left, rect.Top, rect.Right, rect.Bottom, (int)zone.ZoneType, (int)zone.FillMethod);
         });
         List<ZONE> engineZones = EnginePage(page).Zones;
         Assert.Equal(managed, engineZones.Select(zone => string.Join(",", zone.left, zone.top, zone.right, zone.bottom, zone.type, zone.fillMethod)));
      }

      private static void AssertSameZones(IOcrZoneCollection expected, IOcrZoneCollection actual)
      {
         Assert.Equal(expected.Count, actual.Count);
         for (int i = 0; i < expected.Count; i++)
         {
            OcrZone expectedZone = expected[i], actualZone = actual[i];
            // Cells are compared on their own, with null treated like no cells. They are then
            // cleared on both local zones, so the zone comparison covers the remaining fields.
            Assert.Equal(expectedZone.Cells ?? new OcrZoneCell[0], actualZone.Cells ?? new OcrZoneCell[0]);
            expectedZone.Cells = actualZone.Cells = null;
            Assert.Equal(expectedZone, actualZone);
         }
      }

      [Fact]
      public void ZoneManagerListsCapabilities()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrZoneManager zones = engine.ZoneManager;
            // Text and Table are supported but AdvancedTable is not. Dropout is offered only as an
            // additional fill method, and a Dropout zone fails with a missing component in the
            // last test.
            Assert.Contains(OcrZoneType.Text, zones.GetSupportedZoneTypes());
            Assert.True(zones.IsZoneTypeSupported(OcrZoneType.Table));
            Assert.False(zones.IsZoneTypeSupported(OcrZoneType.AdvancedTable));
            Assert.Contains(OcrZoneRecognitionModule.Omr, zones.GetSupportedRecognitionModules());
            Assert.Contains(OcrZoneRecognitionModule.PariScript, zones.GetAdditionalRecognitionModules());
            Assert.True(zones.IsFillMethodSupported(OcrZoneFillMethod.Despeckle));
            Assert.False(zones.IsFillMethodSupported(OcrZoneFillMethod.Forms));
            Assert.Contains(OcrZoneFillMethod.Dropout, zones.GetAdditionalFillMethods());
            Assert.NotNull(zones.OmrOptions);
         }
      }

      [Fact]
      public void ZonesOnPageAreTheEnginesZones()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = TwoBlocks())
         {
            IOcrPage page = document.Pages.Add(image, null);
            page.Zones.Add(Zone(10, 10, 100, 50, OcrZoneType.Text));
            page.Zones.Add(Zone(20, 300, 100, 100, OcrZoneType.Picture));
            // The zone is read, changed and written back by index, with new bounds in inches: at
            // 300 DPI, 0.5, 1, 1, 0.5 inch become left 150, top 300, width 300, height 150.
            OcrZone inches = page.Zones[1];
            inches.Bounds = new LogicalRectangle(0.5, 1, 1, 0.5, LogicalUnit.Inch);
            page.Zones[1] = inches;
            // Insert moves the picture zone to index 2, giving the order text, ignore, picture,
            // text; the engine must follow every change.
            page.Zones.Insert(1, Zone(400, 400, 200, 100, OcrZoneType.Ignore));
            page.Zones.Add(Zone(900, 600, 100, 100, OcrZoneType.Text));
            AssertEngineHoldsZones(page);
            Assert.Equal(LeadRect.FromLTRB(150, 300, 450, 450), page.GetZoneBoundsInPixels(2));

            // Removing the first zone and then the last leaves only ignore (400..600, 400..500) at
            // 0 and picture (150..450, 300..450) at 1.
            page.Zones.RemoveAt(0);
            page.Zones.Remove(page.Zones[2]);
            Assert.Equal(2, page.Zones.Count);
            AssertEngineHoldsZones(page);
            // 1 by 1.2 inch is pixel (300, 360), which lies only in the picture zone. (450, 450)
            // lies in the ignore zone and on the picture zone's corner, and index 0 is expected.
            // (5, 5) hits nothing.
            Assert.Equal(1, page.HitTestZone(new LogicalPoint(1, 1.2, LogicalUnit.Inch)));
            Assert.Equal(0, page.HitTestZone(new LogicalPoint(450, 450, LogicalUnit.Pixel)));
            Assert.Equal(-1, page.HitTestZone(new LogicalPoint(5, 5, LogicalUnit.Pixel)));

            // Clearing the zones must empty the engine's list too.
            page.Zones.Clear();
            AssertEngineHoldsZones(page);
         }
      }

      [Fact]
      public void AutoZoneFindsTextBlocksAndFillMethodsFollowPixels()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = TwoBlocks())
         {
            IOcrPage page = document.Pages.Add(image, null);
            // This picture zone exists before AutoZone and is gone afterwards, since every zone
            // left must be Text.
            page.Zones.Add(Zone(10, 10, 100, 50, OcrZoneType.Picture));
            List<OcrProgressOperation> operations = new List<OcrProgressOperation>();
            page.AutoZone(data => operations.Add(data.Operation));

            Assert.Contains(OcrProgressOperation.AnalyzeZones, operations);
            Assert.True(page.Zones.Count >= 2);
            Assert.All(page.Zones, zone => Assert.Equal(OcrZoneType.Text, zone.ZoneType));
            foreach (SKRect block in new[] { FirstBlock, SecondBlock })
            {
               // For each block, two points inside its text, such as (90, 95) and (380, 170) for
               // the first block, must both lie in one zone.
               LeadPoint corner1 = new LeadPoint((int)block.Left + 10, (int)block.Top + 15), corner2 = new LeadPoint((int)block.Left + 300, (int)block.Top + 90);
               Assert.Contains(Enumerable.Range(0, page.Zones.Count), i => page.GetZoneBoundsInPixels(i).Contains(corner1) && page.GetZoneBoundsInPixels(i).Contains(corner2));
            }
            AssertEngineHoldsZones(page);

            // Zone 0 is given SweepBlack by hand before UpdateFillMethod runs over all the zones.
            OcrZone swept = page.Zones[0];
            swept.FillMethod = OcrZoneFillMethod.SweepBlack;
            page.Zones[0] = swept;
            page.Zones.Add(Zone(690, 90, 320, 220, OcrZoneType.Picture));
            page.UpdateFillMethod();
            // Exactly three zones are expected here, so AutoZone must have found just the two
            // blocks. The hand-set SweepBlack stays, the other text zone gets Local, and the
            // picture zone over the red box gets Color.
            Assert.Equal(new[] { OcrZoneFillMethod.SweepBlack, OcrZoneFillMethod.Local, OcrZoneFillMethod.Color }, page.Zones.Select(zone => zone.FillMethod));
            AssertEngineHoldsZones(page);

            // Aborting AutoZone from its progress callback leaves the page with no zones at all,
            // not the three it had before.
            page.AutoZone(data => data.Status = OcrProgressStatus.Abort);
            Assert.Empty(page.Zones);
         }
      }

      [Fact]
      public void ZoneFilesLoadBackForPagesAndDocument()
      {
         string pageFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
         string documentFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = TwoBlocks())
         {
            // Two pages share the same image; page numbers in zone files start at 1.
            IOcrPage first = document.Pages.Add(image, null), second = document.Pages.Add(image, null);
            first.Zones.Add(Zone(10, 10, 100, 50, OcrZoneType.Text));
            OcrZone table = Zone(200, 300, 400, 200, OcrZoneType.Table);
            OcrZoneCell cell = new OcrZoneCell();
            cell.Bounds = new LogicalRectangle(200, 300, 200, 100, LogicalUnit.Pixel);
            cell.BackgroundColor = new RasterColor(255, 255, 0);
            // The same cell is used twice: the duplicate must survive the round trip, and the
            // engine must hold the yellow background for zone 1, cell 1.
            table.Cells = new[] { cell, cell };
            first.Zones.Add(table);
            second.Zones.Add(Zone(600, 500, 300, 100, OcrZoneType.Picture));

            using (IOcrDocument other = engine.DocumentManager.CreateDocument())
            using (MemoryStream stream = new MemoryStream())
            {
               IOcrPage copy = other.Pages.Add(image, null);
               // Saving pages 1 and 2 to one file keeps both, since each can be loaded back from
               // it by number. The stream gets page 1 twice, and both copies are identical.
               first.SaveZones(pageFile, 1);
               second.SaveZones(pageFile, 2);
               first.SaveZones(stream, 1);
               second.SaveZones(stream, 2);
               first.SaveZones(stream, 1);
               copy.LoadZones(pageFile, 2);
               AssertSameZones(second.Zones, copy.Zones);
               // Loading replaces the copy's zones: after loading page 2 and then page 1, it holds
               // exactly page 1's two zones.
               copy.LoadZones(pageFile, 1);
               AssertSameZones(first.Zones, copy.Zones);
               Assert.Equal(new RasterColor(255, 255, 0).ColorRef, EnginePage(copy).ZoneCells[1][1].backgroundColor);
               // Each load reads from the stream's current position, so the stream is rewound
               // first.
               stream.Position = 0;
               copy.LoadZones(stream, 2);
               AssertSameZones(second.Zones, copy.Zones);
               stream.Position = 0;
               copy.LoadZones(stream, 1);
               AssertSameZones(first.Zones, copy.Zones);
               AssertEngineHoldsZones(copy);
            }

            using (IOcrDocument other = engine.DocumentManager.CreateDocument())
            using (MemoryStream stream = new MemoryStream())
            {
               other.Pages.Add(image, null);
               other.Pages.Add(image, null);
               // A document zone file holds every page and loads page by page into another
               // document with the same number of pages.
               document.SaveZones(documentFile);
               other.LoadZones(documentFile);
               AssertSameZones(first.Zones, other.Pages[0].Zones);
               AssertSameZones(second.Zones, other.Pages[1].Zones);
               other.Pages[0].Zones.Clear();
               document.SaveZones(stream);
               stream.Position = 0;
               other.LoadZones(stream);
               AssertSameZones(first.Zones, other.Pages[0].Zones);
               // A zones element without a page number goes to the first page.
               other.Pages[0].Zones.Clear();
               // Truncating leaves only the next save in the stream, so an older page 1 entry
               // cannot be what gets loaded.
               stream.SetLength(0);
               first.SaveZones(stream);
               stream.Position = 0;
               other.LoadZones(stream);
               AssertSameZones(first.Zones, other.Pages[0].Zones);
            }
         }
         File.Delete(pageFile);
         File.Delete(documentFile);
      }

      [Fact]
      public void UnsupportedZonesAndBadArgumentsThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = TwoBlocks())
         {
            IOcrPage page = document.Pages.Add(image, null);
            // Unsupported zone types and fill methods are refused with InvalidOperationException,
            // while a supported one that needs a missing component throws
            // OcrComponentMissingException.
            Assert.Throws<InvalidOperationException>(() => page.Zones.Add(Zone(10, 10, 100, 50, OcrZoneType.AdvancedText)));
            OcrZone zone = Zone(10, 10, 100, 50, OcrZoneType.Text);
            zone.FillMethod = OcrZoneFillMethod.Forms;
            Assert.Throws<InvalidOperationException>(() => page.Zones.Add(zone));
            zone.FillMethod = OcrZoneFillMethod.Dropout;
            Assert.Throws<OcrComponentMissingException>(() => page.Zones.Add(zone));
            // Left 2000 lies beyond the 1200-pixel page width.
            Assert.Throws<OcrException>(() => page.Zones.Add(Zone(2000, 10, 100, 50, OcrZoneType.Text)));
            // Removing from an empty zone list throws OcrException.
            Assert.Throws<OcrException>(() => page.Zones.RemoveAt(0));
            Assert.Throws<InvalidOperationException>(() => page.AutoZone(OcrZoneParser.AutoLayout, OcrZoneFillMethod.Advanced, LogicalUnit.Pixel, null));
            // None of the failed calls left a zone behind.
            Assert.Empty(page.Zones);

            // Page number 0 is out of range, since numbering starts at 1.
            Assert.Throws<ArgumentOutOfRangeException>(() => page.SaveZones(new MemoryStream(), 0));
            Assert.Throws<FileNotFoundException>(() => page.LoadZones(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            string root;
            using (MemoryStream saved = new MemoryStream())
            {
               document.SaveZones(saved);
               saved.Position = 0;
               // The root name from a real document save is reused, so the hand-built XML differs
               // only in its zones elements.
               root = System.Xml.Linq.XDocument.Load(saved).Root.Name.LocalName;
            }
            // The input has PageNumber 0 with one zone, an empty page 1 and two empty unnumbered
            // elements. Loading throws nothing and page 1 stays empty, so the zone under page 0
            // lands on no page of this document.
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
               string.Format("<{0}><zones PageNumber=\"0\"><zone/></zones><zones PageNumber=\"1\"/><zones/><zones/></{0}>", root))))
            {
               document.LoadZones(stream);
            }
            Assert.Empty(page.Zones);
         }
      }
   }
}
