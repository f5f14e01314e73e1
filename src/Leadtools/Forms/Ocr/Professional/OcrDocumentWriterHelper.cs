using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// What the document writer hands back to the OCR page callbacks in Module1: the document
   /// being saved and its progress helper.
   /// </summary>
   internal class OcrDocumentWriterHelper
   {
      internal IOcrDocument _ocrDocument;
      internal ProgressCallbackHelper _callbackHelper;

      internal OcrDocumentWriterHelper(IOcrDocument ocrDocument, ProgressCallbackHelper callbackHelper)
      {
         _ocrDocument = ocrDocument;
         _callbackHelper = callbackHelper;
      }
   }
}
