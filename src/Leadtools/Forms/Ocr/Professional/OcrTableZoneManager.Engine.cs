using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrTableZoneManager
   {
      /// <summary>
      /// Lets the engine find the cells of a table zone from its ruling lines.
      /// </summary>
      internal void InternalAutoDetectCells(int zoneIndex, bool keepZone)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Reloads the zone's cells from the engine.
      /// </summary>
      private void UpdateCellsFromEngine(int zoneIndex)
      {
         throw new NotImplementedException();
      }
   }
}
