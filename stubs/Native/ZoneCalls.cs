// Stand-in for the native recognition engine's zone calls: each page keeps an ordered zone list
// (with the cells of each zone) that is read and changed by index, and auto-zoning finds the text
// blocks and tables of the page image with tesseract's layout analysis and the ruling lines.
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;

// The ZONE type, fill method and recognition module values are those of the host enums.

namespace Leadtools.Forms.Ocr.Internal
{
   public static unsafe class ZoneCalls
   {
      /// <summary>
      /// True when the zone has an area and overlaps the page image; the engine refuses other
      /// zones.
      /// </summary>
      private static bool IsValidZone(RecPage page, ZONE* zone)
      {
         return zone->right > zone->left && zone->bottom > zone->top &&
            zone->left < page.Original.Width && zone->top < page.Original.Height && zone->right > 0 && zone->bottom > 0;
      }

      /// <summary>Inserts a zone at index 0 to Count (Count appends); it has no cells.</summary>
      public static RECERR RecInsertZone(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index, ZONE* zone)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (index < 0 || index > state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;
         if (!IsValidZone(state, zone))
            return RECERR.RCERR_INVALID_ZONE_OPERATION;

         state.Zones.Insert(index, *zone);
         state.ZoneCells.Insert(index, new CELL[0]);
         return RECERR.RCERR_OK;
      }

      /// <summary>Replaces the zone at index; the replaced zone's cells are dropped.</summary>
      public static RECERR RecUpdateZone(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index, ZONE* zone)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (index < 0 || index >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;
         if (!IsValidZone(state, zone))
            return RECERR.RCERR_INVALID_ZONE_OPERATION;

         state.Zones[index] = *zone;
         state.ZoneCells[index] = new CELL[0];
         return RECERR.RCERR_OK;
      }

      public static RECERR RecRemoveZone(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (state.Zones.Count == 0)
            return RECERR.RCERR_NO_ZONE;
         if (index < 0 || index >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;

         state.Zones.RemoveAt(index);
         state.ZoneCells.RemoveAt(index);
         return RECERR.RCERR_OK;
      }

      public static RECERR RecRemoveAllZones(ScanSoftHelper* engine, RECPAGESTRUCT* page)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         state.Zones.Clear();
         state.ZoneCells.Clear();
         return RECERR.RCERR_OK;
      }

      public static RECERR RecGetZoneCount(ScanSoftHelper* engine, RECPAGESTRUCT* page, out int count)
      {
         count = 0;
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         count = state.Zones.Count;
         return RECERR.RCERR_OK;
      }

      public static RECERR RecGetZone(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index, ZONE* zone)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (index < 0 || index >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;

         *zone = state.Zones[index];
         return RECERR.RCERR_OK;
      }

      /// <summary>Replaces the cells of the zone at index with a copy of cells.</summary>
      public static RECERR RecSetZoneCells(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index, CELL[] cells)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (index < 0 || index >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;
         if (cells == null)
            return RECERR.RCERR_INVALID_PARAMETERS;

         state.ZoneCells[index] = (CELL[])cells.Clone();
         return RECERR.RCERR_OK;
      }

      /// <summary>Returns a copy of the cells of the zone at index.</summary>
      public static RECERR RecGetZoneCells(ScanSoftHelper* engine, RECPAGESTRUCT* page, int index, out CELL[] cells)
      {
         cells = null;
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (index < 0 || index >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;

         cells = (CELL[])state.ZoneCells[index].Clone();
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Replaces the page's zones with one text zone per text block and one table zone per table
      /// that the layout analysis (TesseractLayout.FindZones) finds on the preprocessed image.
      /// The session's progress procedure hears process 1 from 0 to 100 percent; when it answers
      /// other than RCERR_OK the zones are left as they were and RCERR_BREAK is returned.
      /// </summary>
      public static RECERR RecAutoZone(ScanSoftHelper* engine, int sid, RECPAGESTRUCT* page, int parser, int fillMethod)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         RecSession session = state.Engine.GetSession(sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;
         // AutoLayout is the only parser.
         if (parser != 0)
            return RECERR.RCERR_INVALID_PARAMETERS;

         if (session.Report(1, 0) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         object languages;
         CoreMethods.GetValue(state.Engine, sid, "Languages", out languages);
         List<ZONE> zones = TesseractLayout.FindZones(state.Engine, state.Processed, languages as LANGUAGES[]);
         if (zones == null)
            return RECERR.RCERR_MODULE_NOT_PRESENT;

         if (session.Report(1, 100) != RECERR.RCERR_OK)
            return RECERR.RCERR_BREAK;

         state.Zones.Clear();
         state.ZoneCells.Clear();
         foreach (ZONE found in zones)
         {
            ZONE zone = found;
            zone.fillMethod = fillMethod;
            state.Zones.Add(zone);
            state.ZoneCells.Add(new CELL[0]);
         }
         return RECERR.RCERR_OK;
      }
   }
}
