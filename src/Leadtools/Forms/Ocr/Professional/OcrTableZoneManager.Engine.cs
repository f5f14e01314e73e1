using System;
using Leadtools.Forms.Ocr.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrTableZoneManager
   {
      /// <summary>
      /// Lets the engine find the cells of a table zone from its ruling lines. Unless keepZone is
      /// set, the zone takes the bounds of the table the engine found, in the zone's own unit.
      /// </summary>
      internal unsafe void InternalAutoDetectCells(int zoneIndex, bool keepZone)
      {
         CheckIfZoneTypeIsTable(zoneIndex);

         OcrPage page = _owner;
         OcrEngine engine = page.Owner.Owner.MyEngine;
         ExceptionHelper.Check(imports.RecDetectCells(engine.RecHelper, page.HPage, zoneIndex, keepZone ? 0 : 1));

         if (!keepZone)
         {
            ZONE engineZone;
            ExceptionHelper.Check(ZoneCalls.RecGetZone(engine.RecHelper, page.HPage, zoneIndex, &engineZone));

            tagRECT rect;
            rect.left = engineZone.left;
            rect.top = engineZone.top;
            rect.right = engineZone.right;
            rect.bottom = engineZone.bottom;
            OcrZone zone = page.Zones[zoneIndex];
            zone.Bounds = Helper.Convert(&rect, page.DpiX, page.DpiY, zone.Bounds.Unit);
            (page.Zones as OcrZoneCollection).UpdateZoneInternal(zoneIndex, zone);
         }

         UpdateCellsFromEngine(zoneIndex);
      }

      /// <summary>
      /// Reloads the zone's cells from the engine, with bounds and border widths in pixels.
      /// </summary>
      private unsafe void UpdateCellsFromEngine(int zoneIndex)
      {
         OcrPage page = _owner;
         CELL[] engineCells;
         ExceptionHelper.Check(ZoneCalls.RecGetZoneCells(page.Owner.Owner.MyEngine.RecHelper, page.HPage, zoneIndex, out engineCells));

         OcrZoneCell[] cells = new OcrZoneCell[engineCells.Length];
         for (int i = 0; i < cells.Length; i++)
         {
            CELL cell = engineCells[i];
            cells[i].CellType = (OcrZoneType)cell.type;
            cells[i].Bounds = LogicalRectangle.FromLTRB(cell.left, cell.top, cell.right, cell.bottom, LogicalUnit.Pixel);
            cells[i].LeftBorderStyle = Convert((RLSTYLE)cell.leftStyle);
            cells[i].TopBorderStyle = Convert((RLSTYLE)cell.topStyle);
            cells[i].RightBorderStyle = Convert((RLSTYLE)cell.rightStyle);
            cells[i].BottomBorderStyle = Convert((RLSTYLE)cell.bottomStyle);
            cells[i].LeftBorderWidth = new LogicalLength(cell.leftWidth, LogicalUnit.Pixel);
            cells[i].TopBorderWidth = new LogicalLength(cell.topWidth, LogicalUnit.Pixel);
            cells[i].RightBorderWidth = new LogicalLength(cell.rightWidth, LogicalUnit.Pixel);
            cells[i].BottomBorderWidth = new LogicalLength(cell.bottomWidth, LogicalUnit.Pixel);
            cells[i].BackgroundColor = Helper.ConvertFromRgb(cell.backgroundColor);
            cells[i].LeftBorderColor = Helper.ConvertFromRgb(cell.leftColor);
            cells[i].TopBorderColor = Helper.ConvertFromRgb(cell.topColor);
            cells[i].RightBorderColor = Helper.ConvertFromRgb(cell.rightColor);
            cells[i].BottomBorderColor = Helper.ConvertFromRgb(cell.bottomColor);
         }

         // The engine already holds these cells, so the zone is changed in the list only.
         OcrZone zone = page.Zones[zoneIndex];
         zone.Cells = cells;
         (page.Zones as OcrZoneCollection).UpdateZoneInternal(zoneIndex, zone);
      }
   }
}
