/*
 * Checks the engine's life cycle: what Startup provides, when it refuses to start, how repeated
 * Startup and Shutdown calls are counted, what Dispose does, and how error codes become text.
 */
using System;
using System.IO;
using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Xunit;

namespace Ocr.Tests
{
   public class EngineTests
   {
      [Fact]
      public void StartupGivesWorkFolderAndManagers()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            Assert.True(engine.IsStarted);
            Assert.Equal(Path.GetTempPath(), engine.WorkDirectory);
            Assert.NotNull(engine.SettingManager.GetSettingNames());
            Assert.Contains("English", engine.LanguageManager.GetSupportedLanguages());
            Assert.NotNull(engine.SpellCheckManager.GetSupportedSpellLanguages());
            Assert.NotEmpty(engine.ZoneManager.GetSupportedZoneTypes());
            // A started engine's document manager defaults to the Pdf engine format.
            Assert.Equal("Pdf", engine.DocumentManager.EngineFormat);
            Assert.NotNull(engine.AutoRecognizeManager);
         }
      }

      [Fact]
      public void StartupRefusesMissingFolderAndLockedSupport()
      {
         RasterSupport.Unlock(RasterSupportType.OcrProfessional);
         OcrEngine engine = new OcrEngine(EngineFactory.Key, false);
         // A work folder that does not exist throws DirectoryNotFoundException.
         Assert.Throws<DirectoryNotFoundException>(() => engine.Startup(null, null, "/no/such/folder", null));

         // Support lock state is process wide, so the finally unlocks it again; the assembly
         // disables test parallelization, so no other test runs meanwhile.
         RasterSupport.Lock(RasterSupportType.OcrProfessional);
         try
         {
            Assert.Throws<OcrSupportLockedException>(() => engine.Startup(null, null, null, null));
            // A refused Startup leaves the engine stopped.
            Assert.False(engine.IsStarted);
         }
         finally
         {
            RasterSupport.Unlock(RasterSupportType.OcrProfessional);
         }
      }

      [Fact]
      public void StartupIsCountedAndDisposeStops()
      {
         OcrEngine engine = EngineFactory.Start();
         // Start plus this call make two starts; the first Shutdown only lowers the count, so the
         // engine stays started and its managers still answer.
         engine.Startup(null, null, null, null);
         engine.Shutdown();
         Assert.True(engine.IsStarted);
         Assert.NotEmpty(engine.SettingManager.GetSettingNames());
         engine.Shutdown();
         Assert.False(engine.IsStarted);

         engine.Startup(null, null, null, null);
         // Dispose stops the engine after a single start, and the stopped engine's document
         // manager throws.
         engine.Dispose();
         Assert.False(engine.IsStarted);
         Assert.Throws<InvalidOperationException>(() => engine.DocumentManager.CreateDocument());
      }

      [Fact]
      public void ErrorCodeStringComesFromTheCatalogue()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            // A code in the catalogue maps to its text; any other code gives the generic message.
            Assert.Equal("File not found.", engine.GetErrorCodeString(-2147172092));
            Assert.Equal("Unknown error.", engine.GetErrorCodeString(12345));
         }
      }
   }
}
