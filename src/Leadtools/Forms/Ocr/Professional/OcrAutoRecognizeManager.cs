using System;
using System.Threading;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Runs auto-recognize jobs: each image page is loaded, preprocessed, zoned, recognized and
   /// saved through AutoRecognizeManager_Recognize.
   /// </summary>
   public partial class OcrAutoRecognizeManager : MarshalByRefObject, IOcrAutoRecognizeManager
   {
      private OcrEngine _engine;
      private volatile bool _abortAllJobs;

      internal OcrAutoRecognizeManager(OcrEngine engine)
      {
         _engine = engine;
      }

      internal void Initialize()
      {
         _abortAllJobs = false;
      }

      internal void DeInitialize()
      {
         _abortAllJobs = false;
      }

      internal bool IsAllJobsAborted()
      {
         return _abortAllJobs;
      }

      internal OcrAutoRecognizeManagerJobStatus DoJobOperation(OcrAutoRecognizeJobOperationEventArgs e, OcrAutoRecognizeManagerJobStatus status)
      {
         throw new NotImplementedException();
      }

      internal static RasterImage MyLoadImage(RasterCodecs codecs, string fileName, int pageNumber, RasterImageFormat format)
      {
         return codecs.Load(fileName, pageNumber);
      }

      internal static void Dispose(RasterImage image)
      {
         Helper.Dispose(image);
      }

      internal static void DeleteFile(string fileName)
      {
         Helper.DeleteFile(fileName);
      }
   }
}
