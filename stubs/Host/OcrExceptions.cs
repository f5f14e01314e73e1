// Stands in for the host framework's OCR exception types.
using System;
using System.Globalization;

namespace Leadtools.Forms.Ocr
{
   /// <summary>
   /// An error reported by the recognition engine; Code is the engine's error code.
   /// </summary>
   public class OcrException : Exception
   {
      public OcrException(string message, long code)
         : base(message)
      {
         Code = code;
      }

      public long Code { get; private set; }
   }

   /// <summary>
   /// Thrown when a feature is used whose support is locked.
   /// </summary>
   public class OcrSupportLockedException : Exception
   {
      public OcrSupportLockedException(string message)
         : base(message)
      {
         SupportType = OcrSupportLockedExceptionType.General;
      }

      public OcrSupportLockedException(OcrSupportLockedExceptionType supportType)
         : base(string.Format(CultureInfo.InvariantCulture, "OCR support of type '{0}' is locked", supportType))
      {
         SupportType = supportType;
      }

      public OcrSupportLockedExceptionType SupportType { get; private set; }
   }

   /// <summary>
   /// Thrown when a component the engine needs (a module, dictionary or format) is not installed.
   /// </summary>
   public class OcrComponentMissingException : Exception
   {
      public OcrComponentMissingException(string message)
         : base(message)
      {
      }
   }
}
