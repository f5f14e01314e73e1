using System;
using System.IO;
using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ocr.Tests
{
   /// <summary>
   /// Creates the engine the way the host framework's factory does, behind an unlocked licence.
   /// </summary>
   public static class EngineFactory
   {
      public const string Key = "EBDBEE0B-EC5C-4017-AB97-02342FEBB3AB";

      public static OcrEngine Start()
      {
         RasterSupport.Unlock(RasterSupportType.OcrProfessional);
         OcrEngine engine = new OcrEngine(Key, false);
         engine.Startup(null, null, Path.GetTempPath(), null);
         return engine;
      }
   }
}
