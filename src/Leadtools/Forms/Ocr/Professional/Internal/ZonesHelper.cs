using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Internal;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Moves zones between a page's zone collection and the engine page's zone list.
   /// </summary>
   internal static unsafe class ZonesHelper
   {
      public static void AutoZone(OcrEngine engine, int sid, RECPAGESTRUCT* hpage, OcrZoneParser parser, OcrZoneFillMethod fillMethod)
      {
         throw new NotImplementedException();
      }

      public static void FindZones(OcrEngine engine, RECPAGESTRUCT* hpage, IOcrZoneCollection zones, int dpiX, int dpiY, LogicalUnit unit)
      {
         throw new NotImplementedException();
      }

      public static void InsertZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index, ref OcrZone zone, int dpiX, int dpiY)
      {
         throw new NotImplementedException();
      }

      public static void UpdateZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index, ref OcrZone zone, int dpiX, int dpiY)
      {
         throw new NotImplementedException();
      }

      public static void RemoveZone(OcrEngine engine, RECPAGESTRUCT* hpage, int index)
      {
         throw new NotImplementedException();
      }

      public static void RemoveAllZones(OcrEngine engine, RECPAGESTRUCT* hpage)
      {
         throw new NotImplementedException();
      }

      public static void UpdateAllZonesFromEngine(OcrEngine engine, RECPAGESTRUCT* hpage, List<OcrZone> zones, int dpiX, int dpiY, LogicalUnit unit)
      {
         throw new NotImplementedException();
      }

      public static void UpdateCells(OcrPage page, int zoneIndex, OcrZoneCell[] cells, int dpiX, int dpiY)
      {
         throw new NotImplementedException();
      }
   }
}
