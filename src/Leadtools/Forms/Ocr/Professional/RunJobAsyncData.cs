/*
 * Holds a recognition job and its progress callback together as one object, with a public field
 * for each.
 */
using Leadtools;
using Leadtools.Forms.Ocr;
namespace Leadtools.Forms.Ocr.Professional
{
   internal class RunJobAsyncData
   {
      public OcrAutoRecognizeJob Job;
      public OcrProgressCallback Callback;

      public RunJobAsyncData()
      {
      }
   }
}
