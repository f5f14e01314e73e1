/*
 * Turns engine return codes into exceptions and checks license locks before features are used.
 * Check lets through RECERR_OK and four other non-failure codes, and throws an OcrException
 * carrying the ErrorHelper text and number for any other code. SupportHelper asks RasterSupport
 * whether a support type is locked and throws an OcrSupportLockedException naming that type.
 */
using System.Text;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class ExceptionHelper
   {
      /// <summary>
      /// if the code is error, the OcrException is thrown
      /// </summary>
      /// <param name="code">The return code that was called</param>
      public static void Check(RECERR code)
      {
         // Only these five values pass; every other RECERR value throws.
         if (code != RECERR.RCERR_OK && 
            code != RECERR.RCERR_BREAK &&
            code != RECERR.RCERR_AUTOZONING_COMPLETE &&
            code != RECERR.RCERR_NOTHING_FOUND_NOISE &&
            code != RECERR.RCERR_WORKAROUND)
         {
            // Cast to int, then widened to long, so that it matches ErrorHelper's int-valued case
            // labels.
            long errorCode = (int)code;
            throw new OcrException(ErrorHelper.GetString(errorCode), errorCode);
         }
      }
   }

   internal static class SupportHelper
   {
      public static void CheckIfFormatIsLocked(IOcrEngine ocrEngine, DocumentFormat format)
      {
         // User format depends on the engine's format name. Only the four PDF names need Document
         // support; every other name passes.
         if (format == DocumentFormat.User)
         {
            string engineFormat = ocrEngine.DocumentManager.EngineFormat;
            if (engineFormat == "Pdf" || engineFormat == "PdfText" || engineFormat == "PdfEdited" || engineFormat == "PdfWithImageSubstitutes")
            {
               CheckIfSupportIsUnlocked(RasterSupportType.Document);
            }
         }
         else
         {
            if (format == DocumentFormat.Pdf)
            {
               CheckIfSupportIsUnlocked(RasterSupportType.Document);
            }
         }
      }

      public static void CheckIfSupportIsUnlocked(RasterSupportType type)
      {
         if(RasterSupport.IsLocked(type))
         {
            // A locked type other than the five listed falls through without throwing.
            switch(type)
            {
               case RasterSupportType.Ocr:
                  throw new OcrSupportLockedException(OcrSupportLockedExceptionType.General);

               case RasterSupportType.OcrComplex:
                  throw new OcrSupportLockedException(OcrSupportLockedExceptionType.Complex);

               case RasterSupportType.OcrFieldMicrE13B:
                  throw new OcrSupportLockedException(OcrSupportLockedExceptionType.FieldMicrE13B);
               case RasterSupportType.OcrFieldOmr:
                  throw new OcrSupportLockedException(OcrSupportLockedExceptionType.FieldOmr);

               case RasterSupportType.Document:
                  throw new OcrSupportLockedException(OcrSupportLockedExceptionType.Document);
            }
         }
      }
   }
}
