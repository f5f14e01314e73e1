/*
 * Carries zones between managed OcrZone values and the engine's ZONE and CELL structs for one
 * engine page. Each ZoneCalls result goes through ExceptionHelper.Check, which turns an engine
 * error code into an exception. Toward the engine, ToEngine converts logical bounds to a pixel
 * rectangle with the page DPI and casts the enums to ints. Coming back, CopyFromEngine converts
 * the pixel rectangle to the caller's unit and casts the ints back to enums. GetZones reads the
 * engine's zone count and then each zone by index; FindZones, UpdateAllZonesFromEngine and
 * CheckZones all build on it.
 */
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Internal;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Moves zones between a page's zone collection and the engine page's zone list. The engine
   /// holds each zone in pixels of the page image; its type, fill method, recognition module and
   /// character filters go across as the enum values.
   /// </summary>
   internal static unsafe class ZonesHelper
   {
      /// <summary>
      /// The engine finds zones on its page by itself; no managed collection is touched here, so
      /// callers read the result back with FindZones or UpdateAllZonesFromEngine.
      /// </summary>
      public static void AutoZone(OcrEngine engine, int sid, RECPAGESTRUCT* hpage, OcrZoneParser parser, OcrZoneFillMethod fillMethod)
      {
         ExceptionHelper.Check(ZoneCalls.RecAutoZone(engine.RecHelper, sid, hpage, (int)parser, (int)fillMethod));
      }

      /// <summary>
      /// Appends the engine page's zones to the collection without sending them back to the
      /// engine, with bounds in unit.
      /// </summary>
      public static void FindZones(OcrEngine engine, RECPAGESTRUCT* hpage, IOcrZoneCollection zones, int dpiX, int dpiY, LogicalUnit unit)
      {
         // The engine zones are appended after any zones the collection already holds; nothing is
         // removed from it first.
         foreach (ZONE engineZone in GetZones(engine, hpage))
         {
            OcrZone zone = new OcrZone();
            CopyFromEngine(engineZone, ref zone, dpiX, dpiY, unit);
            (zones as OcrZoneCollection).AddZoneInternal(ref zone);
         }
      }

      /// <summary>
      /// The support check runs before anything is sent, so an unsupported zone throws while the
      /// engine page is still unchanged.
      /// </summary>
      public static void InsertZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index, ref OcrZone zone, int dpiX, int dpiY)
      {
         ((OcrZoneManager)engine.ZoneManager).CheckZoneIsSupported(zone);

         // The struct lives on the stack, and its address goes to the engine for the length of the
         // call.
         ZONE engineZone = ToEngine(zone, dpiX, dpiY);
         ExceptionHelper.Check(ZoneCalls.RecInsertZone(engine.RecHelper, hpage, index, &engineZone));
      }

      public static void UpdateZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index, ref OcrZone zone, int dpiX, int dpiY)
      {
         ((OcrZoneManager)engine.ZoneManager).CheckZoneIsSupported(zone);

         ZONE engineZone = ToEngine(zone, dpiX, dpiY);
         ExceptionHelper.Check(ZoneCalls.RecUpdateZone(engine.RecHelper, hpage, index, &engineZone));
      }

      /// <summary>
      /// The managed zone list is not changed here; callers keep it in step with the engine's
      /// indexes.
      /// </summary>
      public static void RemoveZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index)
      {
         ExceptionHelper.Check(ZoneCalls.RecRemoveZone(engine.RecHelper, hpage, index));
      }

      public static void RemoveAllZones(OcrEngine engine, RECPAGESTRUCT* hpage)
      {
         ExceptionHelper.Check(ZoneCalls.RecRemoveAllZones(engine.RecHelper, hpage));
      }

      /// <summary>
      /// Makes the list hold the engine page's zones: each zone's bounds (in unit) and engine
      /// values are taken from the engine, and the list is cut or grown to the engine's count.
      /// </summary>
      public static void UpdateAllZonesFromEngine(OcrEngine engine, RECPAGESTRUCT* hpage, List<OcrZone> zones, int dpiX, int dpiY, LogicalUnit unit)
      {
         ZONE[] engineZones = GetZones(engine, hpage);
         // Extra trailing entries are dropped. For example, a list of 5 zones against 3 engine
         // zones removes 2 entries starting at index 3.
         if (zones.Count > engineZones.Length)
            zones.RemoveRange(engineZones.Length, zones.Count - engineZones.Length);

         for (int i = 0; i < engineZones.Length; i++)
         {
            // An existing entry is reused so that fields CopyFromEngine does not set keep their
            // values; the result is stored back into the list afterwards.
            OcrZone zone = i < zones.Count ? zones[i] : new OcrZone();
            CopyFromEngine(engineZones[i], ref zone, dpiX, dpiY, unit);
            if (i < zones.Count)
               zones[i] = zone;
            else
               zones.Add(zone);
         }
      }

      /// <summary>
      /// Sends the cells of the zone at zoneIndex to the engine, which keeps them with the zone;
      /// null sends none.
      /// </summary>
      public static void UpdateCells(OcrPage page, int zoneIndex, OcrZoneCell[] cells, int dpiX, int dpiY)
      {
         OcrTableZoneManager tableZoneManager = (OcrTableZoneManager)page.TableZoneManager;
         CELL[] engineCells = new CELL[cells == null ? 0 : cells.Length];
         // Each cell is checked while its struct is filled and before the single engine call, so
         // one unsupported cell throws with nothing sent.
         for (int i = 0; i < engineCells.Length; i++)
         {
            OcrZoneCell cell = cells[i];
            tableZoneManager.CheckCellIsSupported(cell);

            // Cells take the same pixel conversion as zones in ToEngine, so a zone and its cells
            // are measured alike.
            LeadRect rect = Helper.FixRectangle(cell.Bounds.ToRectangle(dpiX, dpiY));
            engineCells[i].left = rect.Left;
            engineCells[i].top = rect.Top;
            engineCells[i].right = rect.Right;
            engineCells[i].bottom = rect.Bottom;
            engineCells[i].type = (int)cell.CellType;
            // The border line styles have the engine's RLSTYLE values.
            engineCells[i].leftStyle = (int)cell.LeftBorderStyle;
            engineCells[i].topStyle = (int)cell.TopBorderStyle;
            engineCells[i].rightStyle = (int)cell.RightBorderStyle;
            engineCells[i].bottomStyle = (int)cell.BottomBorderStyle;
            // Left and right widths are horizontal thicknesses and use dpiX; top and bottom widths
            // use dpiY.
            engineCells[i].leftWidth = ToPixels(cell.LeftBorderWidth, dpiX);
            engineCells[i].topWidth = ToPixels(cell.TopBorderWidth, dpiY);
            engineCells[i].rightWidth = ToPixels(cell.RightBorderWidth, dpiX);
            engineCells[i].bottomWidth = ToPixels(cell.BottomBorderWidth, dpiY);
            engineCells[i].backgroundColor = cell.BackgroundColor.ColorRef;
            engineCells[i].leftColor = cell.LeftBorderColor.ColorRef;
            engineCells[i].topColor = cell.TopBorderColor.ColorRef;
            engineCells[i].rightColor = cell.RightBorderColor.ColorRef;
            engineCells[i].bottomColor = cell.BottomBorderColor.ColorRef;
         }

         ExceptionHelper.Check(ZoneCalls.RecSetZoneCells(page.Owner.Owner.MyEngine.RecHelper, page.HPage, zoneIndex, engineCells));
      }

      /// <summary>
      /// Throws InvalidOperationException unless the engine page holds the same zones as the list:
      /// the same count and, zone by zone, the same pixel bounds, engine values and cell count.
      /// </summary>
      public static void CheckZones(OcrEngine engine, RECPAGESTRUCT* hpage, List<OcrZone> zones, int dpiX, int dpiY)
      {
         ZONE[] engineZones = GetZones(engine, hpage);
         if (engineZones.Length != zones.Count)
            throw new InvalidOperationException(string.Format("The page has {0} zones but the engine has {1}", zones.Count, engineZones.Length));

         for (int i = 0; i < engineZones.Length; i++)
         {
            // The list's zone goes through ToEngine before comparing, so the comparison is made in
            // whole pixels: logical bounds that convert to the same pixels count as equal.
            ZONE expected = ToEngine(zones[i], dpiX, dpiY);
            ZONE actual = engineZones[i];
            CELL[] cells;
            // Only the number of cells is compared, not their contents.
            ExceptionHelper.Check(ZoneCalls.RecGetZoneCells(engine.RecHelper, hpage, i, out cells));

            if (expected.left != actual.left || expected.top != actual.top || expected.right != actual.right || expected.bottom != actual.bottom ||
               expected.type != actual.type || expected.fillMethod != actual.fillMethod || expected.recognitionModule != actual.recognitionModule ||
               expected.characterFilter != actual.characterFilter || (zones[i].Cells == null ? 0 : zones[i].Cells.Length) != cells.Length)
            {
               throw new InvalidOperationException(string.Format("Zone {0} of the page differs from the engine's zone", i));
            }
         }
      }

      private static ZONE[] GetZones(OcrEngine engine, RECPAGESTRUCT* hpage)
      {
         int count;
         // The count is read first and then each zone by index; an error on any zone throws, and
         // no partial array is returned.
         ExceptionHelper.Check(ZoneCalls.RecGetZoneCount(engine.RecHelper, hpage, out count));

         ZONE[] zones = new ZONE[count];
         for (int i = 0; i < count; i++)
         {
            ZONE zone;
            ExceptionHelper.Check(ZoneCalls.RecGetZone(engine.RecHelper, hpage, i, &zone));
            zones[i] = zone;
         }
         return zones;
      }

      private static ZONE ToEngine(OcrZone zone, int dpiX, int dpiY)
      {
         // Bounds may be in any logical unit; the engine takes them in pixels of the page image.
         LeadRect rect = Helper.FixRectangle(zone.Bounds.ToRectangle(dpiX, dpiY));

         ZONE engineZone = new ZONE();
         engineZone.left = rect.Left;
         engineZone.top = rect.Top;
         engineZone.right = rect.Right;
         engineZone.bottom = rect.Bottom;
         engineZone.type = (int)zone.ZoneType;
         engineZone.fillMethod = (int)zone.FillMethod;
         engineZone.recognitionModule = (int)zone.RecognitionModule;
         engineZone.characterFilter = (int)zone.CharacterFilters;
         return engineZone;
      }

      private static void CopyFromEngine(ZONE engineZone, ref OcrZone zone, int dpiX, int dpiY, LogicalUnit unit)
      {
         tagRECT rect;
         rect.left = engineZone.left;
         rect.top = engineZone.top;
         rect.right = engineZone.right;
         rect.bottom = engineZone.bottom;

         // The engine's pixel rectangle is converted back to the requested unit with the same DPI
         // pair that ToEngine used.
         zone.Bounds = Helper.Convert(&rect, dpiX, dpiY, unit);
         zone.ZoneType = (OcrZoneType)engineZone.type;
         zone.FillMethod = (OcrZoneFillMethod)engineZone.fillMethod;
         zone.RecognitionModule = (OcrZoneRecognitionModule)engineZone.recognitionModule;
         zone.CharacterFilters = (OcrZoneCharacterFilters)engineZone.characterFilter;
      }

      private static int ToPixels(LogicalLength length, int dpi)
      {
         // A square size with the length on both sides is converted and its width taken, which
         // turns a single length into pixels at one DPI; for example, 1 inch at 300 dpi comes out
         // as 300 pixels.
         return new LogicalSize(length.Value, length.Value, length.Unit).ToSize(dpi, dpi).Width;
      }
   }
}
