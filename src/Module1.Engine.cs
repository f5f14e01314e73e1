/*
 * Thin wrappers over the native engine. Each Set method passes one value under one fixed engine
 * key to CoreMethods.RecSetValue for session sid and returns the engine's code unchanged. Enum
 * values are cast to int, and int flags pass through without checks. The zone XML methods delegate
 * to ZonesSerializer. CopyCellData copies the cells' pixel bounds and background colours into the
 * writer's zone property block.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional.Internal;

/// <summary>
/// The engine's thunks into the native recognition engine: each one pushes one setting of the
/// settings session sid. The zone XML members hand on to ZonesSerializer.
/// </summary>
internal partial class Module1
{
   /// <summary>
   /// The enum is cast to int because the engine setting takes an integer.
   /// </summary>
   internal static unsafe RECERR SetDefaultCharacterFilter(ScanSoftHelper* engine, int sid, CHR_FILTER value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.DefaultCharacterFilter", (int)value);
   }

   /// <summary>
   /// The value is passed through as given, with no check of its range.
   /// </summary>
   internal static unsafe RECERR SetForceSingleColumn(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.ForceSingleColumn", value);
   }

   internal static unsafe RECERR SetDetectNonGriddedTable(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.DetectNonGriddedTable", value);
   }

   internal static unsafe RECERR SetMorFaxMode(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.EnableMorFaxMode", value);
   }

   internal static unsafe RECERR SetRecognitionModuleTradeoff(ScanSoftHelper* engine, int sid, RMTRADEOFF value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.RecognitionModuleTradeoff", (int)value);
   }

   internal static unsafe RECERR SetBinarizationMode(ScanSoftHelper* engine, int sid, IMG_CONVERSION value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.BinarizationMode", (int)value);
   }

   internal static unsafe RECERR SetInvertMode(ScanSoftHelper* engine, int sid, IMG_INVERT value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.InvertMode", (int)value);
   }

   internal static unsafe RECERR SetRotationMode(ScanSoftHelper* engine, int sid, IMG_ROTATE value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.RotationMode", (int)value);
   }

   internal static unsafe RECERR SetDespeckleMode(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.EnableDespeckleMode", value);
   }

   internal static unsafe RECERR SetBrightness(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.Brightness", value);
   }

   internal static unsafe RECERR SetThreshold(ScanSoftHelper* engine, int sid, int value)
   {
      return CoreMethods.RecSetValue(engine, sid, "Recognition.PreProcessing.Threshold", value);
   }

   /// <summary>
   /// Only zone is written; the zones argument is not used.
   /// </summary>
   internal static void SaveZoneToXML(IOcrZoneCollection zones, OcrZone zone, XmlDocument doc, XmlElement element)
   {
      ZonesSerializer.WriteXml(zone, doc, element);
   }

   /// <summary>The zone's cells are also added to cells, which the callers attach to the zone.</summary>
   internal static OcrZone LoadZoneFromXML(XPathNavigator navigator, List<OcrZoneCell> cells)
   {
      OcrZone zone = ZonesSerializer.ReadXml(navigator);
      // Cells are appended rather than replacing the list's contents, so a list shared across
      // several zones collects the cells of all of them.
      if (zone.Cells != null)
         cells.AddRange(zone.Cells);
      return zone;
   }

   /// <summary>
   /// Fills the cells of a table zone into the writer's zone properties.
   /// </summary>
   internal static unsafe void CopyCellData(IOcrPage page, OcrZoneCell[] cells, _DOCWRTOCR_ZONE_PROPS* props)
   {
      // The copy is capped at the block's capacity and extra cells are dropped, e.g. 12 cells with
      // a capacity of 10 copy 10.
      int count = System.Math.Min(cells.Length, props->cellCapacity);
      for (int i = 0; i < count; i++)
      {
         // The bounds are converted to pixels at the page resolution. Right and bottom are X+Width
         // and Y+Height, so X=10 with Width=5 gives right=15.
         LeadRect rc = cells[i].Bounds.ToRectangle(page.DpiX, page.DpiY);
         props->cells[i].left = rc.X;
         props->cells[i].top = rc.Y;
         props->cells[i].right = rc.X + rc.Width;
         props->cells[i].bottom = rc.Y + rc.Height;
         props->cells[i].backgroundColor = cells[i].BackgroundColor.ColorRef;
      }
      // The count written is the number copied, never more than the capacity.
      props->cellCount = count;
   }
}
