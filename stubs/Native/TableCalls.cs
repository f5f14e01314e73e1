// Stand-in for the native recognition engine's table analysis: the cells of a table zone are
// found from the ruling lines in the page's preprocessed image and kept with the zone.
using System;
using System.Collections.Generic;
using Leadtools;
using Leadtools.Forms.Ocr.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;
using SkiaSharp;

namespace Leadtools.Forms.Ocr.Internal
{
   public static unsafe partial class imports
   {
      /// <summary>
      /// Replaces the cells of the table zone at zoneIndex with those its ruling lines make (see
      /// TableLine.Cells). With fitZone the zone takes the bounds of the cells.
      /// </summary>
      public static RECERR RecDetectCells(ScanSoftHelper* engine, RECPAGESTRUCT* page, int zoneIndex, int fitZone)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (zoneIndex < 0 || zoneIndex >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;

         ZONE zone = state.Zones[zoneIndex];
         if (zone.type != (int)OcrZoneType.Table)
            return RECERR.RCERR_INVALID_ZONE_OPERATION;

         using (SKBitmap bitmap = state.Processed.ToSKBitmap())
         {
            tagRECT table;
            CELL[] cells = TableLine.Cells(bitmap, zone, out table);
            if (cells == null)
               return RECERR.RCERR_INVALID_ZONE_OPERATION;

            state.ZoneCells[zoneIndex] = cells;
            if (fitZone != 0)
            {
               zone.left = table.left;
               zone.top = table.top;
               zone.right = table.right;
               zone.bottom = table.bottom;
               state.Zones[zoneIndex] = zone;
            }
         }
         return RECERR.RCERR_OK;
      }
   }
}

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// A ruling line of a table: the rows (or columns) Start to End - 1 it covers and its colour as
   /// 0x00BBGGRR; a zone edge standing in for a line covers no pixels and has no style.
   /// </summary>
   internal sealed class TableLine
   {
      internal int Start;
      internal int End;
      internal int Color;

      internal TableLine(int edge)
      {
         Start = End = edge;
      }

      private TableLine(int start, int end, int color)
      {
         Start = start;
         End = end;
         Color = color;
      }

      /// <summary>
      /// The cells that the ruling lines of the zone's part of the image make: a horizontal
      /// (vertical) line is a run of rows (columns) dark over more than half of the part's width
      /// (height), and the cells are the rectangles between consecutive line centres, row by row.
      /// When fewer than two lines run one way, the part's edges bound the cells that way. table
      /// gets the bounds of the cells; null when the zone lies outside the image.
      /// </summary>
      internal static CELL[] Cells(SKBitmap bitmap, ZONE zone, out tagRECT table)
      {
         table = new tagRECT();
         int left = Math.Max(zone.left, 0), top = Math.Max(zone.top, 0);
         int right = Math.Min(zone.right, bitmap.Width), bottom = Math.Min(zone.bottom, bitmap.Height);
         if (right <= left || bottom <= top)
            return null;

         List<TableLine> rows = Find(bitmap, left, top, right, bottom, true);
         List<TableLine> columns = Find(bitmap, left, top, right, bottom, false);
         if (rows.Count < 2)
            rows = new List<TableLine> { new TableLine(top), new TableLine(bottom) };
         if (columns.Count < 2)
            columns = new List<TableLine> { new TableLine(left), new TableLine(right) };

         CELL[] cells = new CELL[(rows.Count - 1) * (columns.Count - 1)];
         for (int r = 0, i = 0; r + 1 < rows.Count; r++)
         {
            for (int c = 0; c + 1 < columns.Count; c++, i++)
            {
               cells[i].type = (int)OcrZoneType.Text;
               cells[i].left = columns[c].Centre;
               cells[i].top = rows[r].Centre;
               cells[i].right = columns[c + 1].Centre;
               cells[i].bottom = rows[r + 1].Centre;
               columns[c].Describe(out cells[i].leftStyle, out cells[i].leftWidth, out cells[i].leftColor);
               rows[r].Describe(out cells[i].topStyle, out cells[i].topWidth, out cells[i].topColor);
               columns[c + 1].Describe(out cells[i].rightStyle, out cells[i].rightWidth, out cells[i].rightColor);
               rows[r + 1].Describe(out cells[i].bottomStyle, out cells[i].bottomWidth, out cells[i].bottomColor);
               cells[i].backgroundColor = Background(bitmap, columns[c].End, rows[r].End, columns[c + 1].Start, rows[r + 1].Start);
            }
         }

         table.left = columns[0].Centre;
         table.top = rows[0].Centre;
         table.right = columns[columns.Count - 1].Centre;
         table.bottom = rows[rows.Count - 1].Centre;
         return cells;
      }

      internal int Centre
      {
         get { return End > Start ? (Start + End) / 2 : Start; }
      }

      internal void Describe(out int style, out int width, out int color)
      {
         style = (int)(End > Start ? RLSTYLE.SOLID : RLSTYLE.UNDEF);
         width = End - Start;
         color = Color;
      }

      /// <summary>
      /// The horizontal (or vertical) lines of the rectangle, top to bottom (left to right), each
      /// with the mean colour of its dark pixels.
      /// </summary>
      internal static List<TableLine> Find(SKBitmap bitmap, int left, int top, int right, int bottom, bool horizontal)
      {
         List<TableLine> lines = new List<TableLine>();
         int first = horizontal ? top : left, last = horizontal ? bottom : right;
         int length = horizontal ? right - left : bottom - top;
         int start = -1;
         long red = 0, green = 0, blue = 0, count = 0;
         // One step past the last row (column) closes a line that runs to the edge.
         for (int p = first; p <= last; p++)
         {
            int dark = 0;
            long lineRed = 0, lineGreen = 0, lineBlue = 0;
            for (int q = 0; p < last && q < length; q++)
            {
               SKColor color = horizontal ? bitmap.GetPixel(left + q, p) : bitmap.GetPixel(p, top + q);
               if (RasterImage.Luminance(color.Red, color.Green, color.Blue) < 128)
               {
                  dark++;
                  lineRed += color.Red;
                  lineGreen += color.Green;
                  lineBlue += color.Blue;
               }
            }

            if (2 * dark > length)
            {
               if (start < 0)
                  start = p;
               red += lineRed;
               green += lineGreen;
               blue += lineBlue;
               count += dark;
            }
            else if (start >= 0)
            {
               lines.Add(new TableLine(start, p, (int)(red / count) | (int)(green / count) << 8 | (int)(blue / count) << 16));
               start = -1;
               red = green = blue = count = 0;
            }
         }
         return lines;
      }

      /// <summary>
      /// The colour most pixels of the rectangle have, as 0x00BBGGRR; white for an empty
      /// rectangle.
      /// </summary>
      internal static int Background(SKBitmap bitmap, int left, int top, int right, int bottom)
      {
         Dictionary<int, int> counts = new Dictionary<int, int>();
         int best = 0xFFFFFF, bestCount = 0;
         for (int y = top; y < bottom; y++)
         {
            for (int x = left; x < right; x++)
            {
               SKColor color = bitmap.GetPixel(x, y);
               int colorRef = color.Red | color.Green << 8 | color.Blue << 16;
               int count;
               counts.TryGetValue(colorRef, out count);
               counts[colorRef] = ++count;
               if (count > bestCount)
               {
                  best = colorRef;
                  bestCount = count;
               }
            }
         }
         return best;
      }
   }
}
