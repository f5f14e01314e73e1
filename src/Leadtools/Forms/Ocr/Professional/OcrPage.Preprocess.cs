using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrPage
   {
      /// <summary>
      /// Runs one preprocessing command on the engine page, which keeps the result as the page's
      /// Deskewed image; false when the callback aborted. With fireCallback the page is begun and
      /// ended in the helper around the command, so its progress counts as this page's.
      /// </summary>
      internal unsafe bool InternalAutoPreprocess(OcrAutoPreprocessPageCommand command, ProgressCallbackHelper callbackHelper, bool fireCallback)
      {
         // Check if we still exist
         CheckIfOk();

         OcrDocument document = _owner.Owner;
         if (fireCallback && callbackHelper != null)
            callbackHelper.BeginPage();

         try
         {
            // A break from the progress callback is no failure for Check; the image is then left
            // as it was.
            RECERR ret = Leadtools.Forms.Ocr.Internal.imports.RecPreprocessPage(document.MyEngine.RecHelper, document.Sid, _hpage, (int)command);
            ExceptionHelper.Check(ret);
            if (ret == RECERR.RCERR_BREAK || (callbackHelper != null && callbackHelper.IsCanceled))
               return false;

            // AutoZone does not deskew a deskewed page again.
            if (command == OcrAutoPreprocessPageCommand.Deskew)
               _isDeskewed = true;
         }
         finally
         {
            if (fireCallback && callbackHelper != null)
               callbackHelper.EndPage();
         }

         return true;
      }
   }
}
