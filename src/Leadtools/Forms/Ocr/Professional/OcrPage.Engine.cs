using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrPage
   {
      /// <summary>
      /// Runs one preprocessing command on the engine page; false when the callback aborted.
      /// </summary>
      internal bool InternalAutoPreprocess(OcrAutoPreprocessPageCommand command, ProgressCallbackHelper callbackHelper, bool fireCallback)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Recognizes the page's zones; false when the callback aborted.
      /// </summary>
      internal bool InternalRecognize(ProgressCallbackHelper callbackHelper)
      {
         throw new NotImplementedException();
      }
   }
}
