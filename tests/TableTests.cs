/*
 * xUnit tests for table zones: finding cells from ruled lines, reading them in order, moving
 * borders, and pushing cell changes into the engine. Grid draws a white page with black grid lines
 * and one word per cell. TablePage adds that image, places one Table zone around the grid and runs
 * AutoDetectCells on it. CellBounds reads a cell in pixels through the public zone, and EngineCell
 * reads the engine's internal copy of the same cell, so a test can check that a change reached
 * both sides. Cells are numbered row by row, left to right.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Internal;
using SkiaSharp;
using Xunit;

namespace Ocr.Tests
{
   public class TableTests
   {
      /// <summary>
      /// Line centres in pixels: four vertical and three horizontal lines give 3 columns by 2 rows,
      /// six cells. Cell i spans Columns[i % 3]..Columns[i % 3 + 1] and Rows[i / 3]..Rows[i / 3 +
      /// 1]; cell 4, for example, is x 400..650, y 300..420.
      /// </summary>
      private static readonly int[] Columns = { 100, 400, 650, 1000 }, Rows = { 150, 300, 420 };

      /// <summary>A 1200 x 600 page with a 2 x 3 grid of 3-pixel lines centred on Columns and Rows, a word in each cell.</summary>
      private static RasterImage Grid()
      {
         return Grid(1200, 600, Columns, Rows, 3, Enumerable.Range(0, 6).Select(i => "cell" + i).ToArray(), 40);
      }

      /// <summary>A white page with a grid of lines of the given width centred on columns and rows, a word in each cell, row by row.</summary>
      private static RasterImage Grid(int width, int height, int[] columns, int[] rows, int line, string[] words, int size)
      {
         using (SKBitmap bitmap = new SKBitmap(width, height))
         using (SKCanvas canvas = new SKCanvas(bitmap))
         using (SKTypeface typeface = SKTypeface.FromFile("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"))
         using (SKFont font = new SKFont(typeface, size))
         using (SKPaint ink = new SKPaint { Color = SKColors.Black })
         {
            canvas.Clear(SKColors.White);
            foreach (int x in columns)
               canvas.DrawRect(x - line / 2, rows[0] - line / 2, line, rows[rows.Length - 1] - rows[0] + line, ink);
            foreach (int y in rows)
               canvas.DrawRect(columns[0] - line / 2, y - line / 2, columns[columns.Length - 1] - columns[0] + line, line, ink);
            // Word i goes to column i % (columns - 1) and row i / (columns - 1). It starts size /
            // 2 right of the cell's left line, with its baseline size * 7 / 4 below the top line;
            // at size 40, word 4 starts at (420, 370). More words than cells would index past
            // rows.
            for (int i = 0; i < words.Length; i++)
               canvas.DrawText(words[i], columns[i % (columns.Length - 1)] + size / 2, rows[i / (columns.Length - 1)] + size * 7 / 4, font, ink);
            return RasterImage.FromSKBitmap(bitmap, 24, 300, 300);
         }
      }

      private static IOcrPage TablePage(IOcrDocument document, RasterImage image)
      {
         IOcrPage page = document.Pages.Add(image, null);
         OcrZone zone = new OcrZone();
         // The zone x 60..1060, y 110..470 encloses the grid (100..1000, 150..420) with a margin;
         // AutoDetectCells(0) then works on this zone, which has index 0.
         zone.Bounds = new LogicalRectangle(60, 110, 1000, 360, LogicalUnit.Pixel);
         zone.ZoneType = OcrZoneType.Table;
         page.Zones.Add(zone);
         page.TableZoneManager.AutoDetectCells(0);
         return page;
      }

      private static LeadRect CellBounds(IOcrPage page, int cell)
      {
         // Converts the cell's logical bounds to pixels at the page's resolution, so bounds set in
         // inches or pixels compare alike.
         return page.Zones[0].Cells[cell].Bounds.ToRectangle(page.DpiX, page.DpiY);
      }

      private static unsafe CELL EngineCell(IOcrPage page, int cell)
      {
         // Looks up the engine's page by the page handle and returns the given cell of zone 0 as
         // the engine stores it.
         return RecEngine.Find<RecPage>((long)((OcrPage)page).HPage).ZoneCells[0][cell];
      }

      [Fact]
      public void AutoDetectCellsFindsGrid()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = Grid())
         {
            IOcrPage page = TablePage(document, image);
            Assert.True(page.TableZoneManager.IsCellTypeSupported(OcrZoneType.Text));
            Assert.Contains(OcrZoneType.LineSegmentCell, page.TableZoneManager.GetSupportedCellTypes());

            // Six cells, with bounds exactly on the line centres, solid borders 3 pixels wide like
            // the drawn lines, and a white background.
            Assert.Equal(6, page.Zones[0].Cells.Length);
            for (int i = 0; i < 6; i++)
            {
               Assert.Equal(LeadRect.FromLTRB(Columns[i % 3], Rows[i / 3], Columns[i % 3 + 1], Rows[i / 3 + 1]), CellBounds(page, i));
               OcrZoneCell cell = page.Zones[0].Cells[i];
               Assert.Equal(OcrCellBorderLineStyle.Solid, cell.LeftBorderStyle);
               Assert.Equal(new LogicalLength(3, LogicalUnit.Pixel), cell.BottomBorderWidth);
               Assert.Equal(new RasterColor(255, 255, 255), cell.BackgroundColor);
            }
            Assert.Equal(LeadRect.FromLTRB(Columns[0], Rows[0], Columns[3], Rows[2]), page.GetZoneBoundsInPixels(0));

            // The cells are read in order, each inside its borders (tesseract may take 0 and 1 for O and l).
            page.Recognize(null);
            string[] words = RecognitionTests.Words(XElement.Parse(document.SaveXml(OcrXmlOutputOptions.Words)));
            // Skip(2) leaves out the two words that may be misread; the rest must match exactly,
            // and every word must still start with cell.
            Assert.Equal(new[] { "cell2", "cell3", "cell4", "cell5" }, words.Skip(2));
            Assert.All(words, word => Assert.StartsWith("cell", word));
         }
      }

      [Fact]
      public void RuledTableIsZonedAndReadCellByCell()
      {
         // Nine words fill a 3 x 3 grid row by row: a header row followed by two data rows.
         string[] words = { "NAME", "CITY", "AGE", "ANNA", "BONN", "31", "BERT", "KIEL", "47" };
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = Grid(1800, 1000, new[] { 100, 700, 1300, 1700 }, new[] { 100, 350, 600, 850 }, 5, words, 70))
         {
            // No zone is added, so the Table zone at index 0 comes from Recognize finding the
            // ruled table on its own.
            document.Pages.Add(image, null).Recognize(null);
            Assert.Equal(OcrZoneType.Table, document.Pages[0].Zones[0].ZoneType);
            using (MemoryStream stream = new MemoryStream())
            {
               document.Save(stream, DocumentFormat.Text, null);
               // Splitting the text output on spaces and line breaks must give the words in the
               // same row-by-row order.
               Assert.Equal(words, Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            }
         }
      }

      [Fact]
      public void BordersAndColoursAreReadBack()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = Grid())
         {
            IOcrPage page = TablePage(document, image);
            IOcrTableZoneManager tables = page.TableZoneManager;
            // Moving cell 1's right border to x 700 also moves cell 2's left edge there, while
            // cell 4 in the next row keeps 400..650: only the row of the moved cell changes.
            tables.MoveCellBorder(0, 1, OcrCellBorder.Right, new LogicalPoint(700, 0, LogicalUnit.Pixel));
            Assert.Equal(LeadRect.FromLTRB(400, 150, 700, 300), CellBounds(page, 1));
            Assert.Equal(LeadRect.FromLTRB(700, 150, 1000, 300), CellBounds(page, 2));
            Assert.Equal(LeadRect.FromLTRB(400, 300, 650, 420), CellBounds(page, 4));
            // 1.2 inch at 300 DPI is 360 pixels; cell 3's top moves from 300 to 360, cell 0 above
            // it grows down to 360, and cell 4 beside it is left unchanged.
            tables.MoveCellBorder(0, 3, OcrCellBorder.Top, new LogicalPoint(0, 1.2, LogicalUnit.Inch));
            Assert.Equal(LeadRect.FromLTRB(100, 360, 400, 420), CellBounds(page, 3));
            Assert.Equal(LeadRect.FromLTRB(100, 150, 400, 360), CellBounds(page, 0));
            Assert.Equal(LeadRect.FromLTRB(400, 300, 650, 420), CellBounds(page, 4));

            tables.SetCellBackgroundColor(0, 4, new RasterColor(255, 255, 0));
            Assert.Equal(new RasterColor(255, 255, 0), page.Zones[0].Cells[4].BackgroundColor);
            // The manager also writes the colour into the engine's cell, as the value of
            // RasterColor.ColorRef.
            Assert.Equal(new RasterColor(255, 255, 0).ColorRef, EngineCell(page, 4).backgroundColor);

            // A cell changed in place reaches the engine through UpdateCells.
            page.Zones[0].Cells[5].Bounds = new LogicalRectangle(650, 300, 200, 100, LogicalUnit.Pixel);
            tables.UpdateCells(0);
            // Left 650 plus width 200 gives the right edge 850 that is checked in the engine cell.
            Assert.Equal(850, EngineCell(page, 5).right);
         }
      }

      [Fact]
      public void BadCellsZonesAndPagesThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage image = Grid())
         {
            IOcrPage page = TablePage(document, image);
            IOcrTableZoneManager tables = page.TableZoneManager;
            // Index 6 is one past the last of the six cells.
            Assert.Throws<OcrException>(() => tables.SetCellBackgroundColor(0, 6, new RasterColor(0, 0, 0)));
            Assert.Throws<OcrException>(() => tables.MoveCellBorder(0, -1, OcrCellBorder.Left, new LogicalPoint(120, 0, LogicalUnit.Pixel)));
            // Moving cell 0's right border to x 100 would put it on the cell's own left edge; None
            // names no border at all.
            Assert.Throws<OcrException>(() => tables.MoveCellBorder(0, 0, OcrCellBorder.Right, new LogicalPoint(100, 0, LogicalUnit.Pixel)));
            Assert.Throws<OcrException>(() => tables.MoveCellBorder(0, 0, OcrCellBorder.None, new LogicalPoint(120, 0, LogicalUnit.Pixel)));
            // Zone index 1 does not exist yet, so this is out of range. Once a second zone is
            // added, the same call throws InvalidOperationException instead, for a zone whose type
            // the test never sets to Table.
            Assert.Throws<ArgumentOutOfRangeException>(() => tables.AutoDetectCells(1));

            OcrZone text = new OcrZone();
            text.Bounds = new LogicalRectangle(10, 10, 50, 50, LogicalUnit.Pixel);
            page.Zones.Add(text);
            Assert.Throws<InvalidOperationException>(() => tables.AutoDetectCells(1));
            Assert.Throws<InvalidOperationException>(() => tables.UpdateCells(1));

            // A manager taken from a page before that page is removed throws
            // InvalidOperationException when used afterwards.
            document.Pages.Remove(page);
            Assert.Throws<InvalidOperationException>(() => tables.SetCellBackgroundColor(0, 0, new RasterColor(0, 0, 0)));
         }
      }
   }
}
