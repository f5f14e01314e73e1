using System;
using System.IO;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Writes the recognition results of a document as XML.
   /// </summary>
   internal class OcrXmlOutputHelper
   {
      public string Save(OcrDocument document, string fileName, Stream stream, OcrXmlOutputOptions options)
      {
         throw new NotImplementedException();
      }
   }
}
