// Stands in for the host framework's OCR engine interface that the engine plug-in implements.
using System;
using Leadtools.Codecs;
using Leadtools.Forms.DocumentWriters;

namespace Leadtools.Forms.Ocr
{
   public interface IOcrEngine : IDisposable
   {
      void Startup(RasterCodecs rasterCodecs, DocumentWriter documentWriter, string workDirectory, string startupParameters);
      bool IsStarted { get; }
      OcrEngineType EngineType { get; }
      string WorkDirectory { get; }
      RasterCodecs RasterCodecsInstance { get; }
      DocumentWriter DocumentWriterInstance { get; }
      IOcrSettingManager SettingManager { get; }
      IOcrLanguageManager LanguageManager { get; }
      IOcrSpellCheckManager SpellCheckManager { get; }
      IOcrZoneManager ZoneManager { get; }
      IOcrDocumentManager DocumentManager { get; }
      IOcrAutoRecognizeManager AutoRecognizeManager { get; }
      string GetErrorCodeString(long code);
      void Shutdown();
   }
}
