using System.Collections.Generic;
using Leadtools.Forms;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrZoneCharacters
   {
      private OcrEngine _engine;

      internal OcrZoneCharacters(OcrEngine engine, int zoneIndex) : this(zoneIndex)
      {
         _engine = engine;
      }

      /// <summary>
      /// Returns the characters grouped as words, with the word bounds in unit at the given
      /// resolution.
      /// </summary>
      public virtual IList<OcrWord> GetWords(double dpiX, double dpiY, LogicalUnit unit)
      {
         return _engine.GetWordUpdater().GetWords(_list, dpiX, dpiY, unit);
      }
   }
}
