namespace Leadtools.Forms.Ocr.Professional
{
   using Leadtools.Codecs;
   using Leadtools.Forms.DocumentWriters;
   using Leadtools.Forms.Ocr.Professional.Internal;
   using System;

   public partial class OcrDocument
   {
      /// <summary>
      /// Creates the engine document with its own settings session, which starts from the
      /// engine's current settings.
      /// </summary>
      internal unsafe OcrDocument(OcrEngine engine)
      {
         _engine = engine;

         RECDOCSTRUCT* hdoc;
         ExceptionHelper.Check(CoreMethods.RecCreateDocument(engine.RecHelper, out hdoc));
         _hdoc = hdoc;
         ExceptionHelper.Check(CoreMethods.RecCreateSettings(engine.RecHelper, engine.DefaultSid, out _sid));

         ((OcrDocumentManager)engine.DocumentManager).AddSid(_sid);
         ((OcrSettingManager)engine.SettingManager).SetAllSettingsToEngine(_sid);

         _pages = new OcrPageCollection(this);
         _rasterCodecs = new RasterCodecs();
         _docWriter = new DocumentWriter();
         _useEngineInstanceOptions = true;
      }

      /// <summary>
      /// Releases the pages, the settings session and the engine document; the document is
      /// unusable afterwards.
      /// </summary>
      private unsafe void DisposeManaged()
      {
         OcrPageCollection pages = _pages as OcrPageCollection;
         if (pages == null || _engine.RecHelper == null)
            return;

         pages.Clear();
         pages.ResetOwner();

         ((OcrDocumentManager)_engine.DocumentManager).RemoveSid(_sid);
         ExceptionHelper.Check(CoreMethods.RecDeleteSettings(_engine.RecHelper, _sid));
         ExceptionHelper.Check(CoreMethods.RecDeleteDocument(_engine.RecHelper, _hdoc));
         _hdoc = null;

         Helper.Dispose(_rasterCodecs);
         _rasterCodecs = null;
      }

      private void InternalSave(string fileName, DocumentFormat format, OcrProgressCallback callback)
      {
         throw new NotImplementedException();
      }
   }
}
