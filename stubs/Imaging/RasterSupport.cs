// Stand-in for the host imaging core: the licence check (support types and their locked state).
using System.Collections.Generic;

namespace Leadtools
{
   /// <summary>
   /// The features whose licence the engine checks before using them.
   /// </summary>
   public enum RasterSupportType
   {
      Ocr,
      OcrComplex,
      OcrFieldMicrE13B,
      OcrFieldOmr,
      Document,
      OcrProfessional,
      OcrProfessionalAsian,
      OcrIcr2,
      OcrForms4,
      OcrAsian,
      LeadtoolsOcrForms,
      LeadtoolsOcrAdvanced,
      LeadtoolsFormattedOcr
   }

   /// <summary>
   /// Every support type is locked. There is no key and no public way to unlock one; only the
   /// test assembly may unlock a type, through the internal members below.
   /// </summary>
   public static class RasterSupport
   {
      private static readonly object _sync = new object();
      private static readonly HashSet<RasterSupportType> _unlocked = new HashSet<RasterSupportType>();

      public static bool IsLocked(RasterSupportType type)
      {
         lock (_sync)
         {
            return !_unlocked.Contains(type);
         }
      }

      internal static void Unlock(RasterSupportType type)
      {
         lock (_sync)
         {
            _unlocked.Add(type);
         }
      }

      internal static void Lock(RasterSupportType type)
      {
         lock (_sync)
         {
            _unlocked.Remove(type);
         }
      }
   }
}
