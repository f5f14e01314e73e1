/*
 * Binds a managed OCR document to an engine document and a settings session, tears both down, and
 * saves the recognized pages. The constructor registers the session with the document manager and
 * copies the setting manager's values into it; DisposeManaged clears the pages before it deletes
 * the session and the engine document. InternalSave uses the engine's own save for User and the
 * document writer for every other format; the writer pulls each page through GetWriterPage and the
 * Module1 callbacks, while a progress helper started for page indexes 0 to Count - 1 runs until
 * the finally block stops it.
 */
namespace Leadtools.Forms.Ocr.Professional
{
   using Leadtools.Codecs;
   using Leadtools.Forms.DocumentWriters;
   using Leadtools.Forms.Ocr.Professional.Internal;
   using Leadtools.Forms.Ocr.Professional.Recognition.Internal;
   using System;
   using System.Collections.Generic;

   public partial class OcrDocument
   {
      /// <summary>
      /// Creates the engine document with its own settings session, which starts from the
      /// engine's current settings.
      /// </summary>
      internal unsafe OcrDocument(OcrEngine engine)
      {
         _engine = engine;

         ExceptionHelper.Check(CoreMethods.RecCreateDocument(engine.RecHelper, out _hdoc));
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
         // Returns without releasing anything when _pages is not an OcrPageCollection or the
         // engine's RecHelper is null, as it is after the last Shutdown.
         if (pages == null || _engine.RecHelper == null)
            return;

         // The pages are released first, while the session and the engine document still exist.
         pages.Clear();
         pages.ResetOwner();

         ((OcrDocumentManager)_engine.DocumentManager).RemoveSid(_sid);
         ExceptionHelper.Check(CoreMethods.RecDeleteSettings(_engine.RecHelper, _sid));
         ExceptionHelper.Check(CoreMethods.RecDeleteDocument(_engine.RecHelper, _hdoc));
         _hdoc = null;

         Helper.Dispose(_rasterCodecs);
         _rasterCodecs = null;
      }

      /// <summary>
      /// Saves the pages: the engine's own formats (User) through the engine with the document
      /// manager's engine format, the others through the document writer, which reads the pages
      /// through the callbacks in Module1. Ltd appends the pages to the file.
      /// </summary>
      private unsafe void InternalSave(string fileName, DocumentFormat format, OcrProgressCallback callback)
      {
         if (fileName == null)
            throw new ArgumentNullException("fileName");

         CheckIfOk();
         SupportHelper.CheckIfFormatIsLocked(_engine, format);

         ProgressCallbackHelper callbackHelper = new ProgressCallbackHelper();
         // With an empty document the range is 0 to -1; the helper registers with the engine only
         // when callback is not null.
         callbackHelper.Start(_engine, this, callback, 0, _pages.Count - 1);
         try
         {
            if (format == DocumentFormat.User)
            {
               // The engine save takes the raw page handles in collection order, so three pages
               // fill hpages[0] to hpages[2].
               IntPtr[] hpages = new IntPtr[_pages.Count];
               for (int i = 0; i < hpages.Length; i++)
                  hpages[i] = (IntPtr)((OcrPage)_pages[i]).HPage;
               ExceptionHelper.Check(NativeMethods.RecSaveDocument(_engine.RecHelper, _sid, hpages, fileName, _engine.DocumentManager.EngineFormat));
            }
            else
            {
               DocumentWriterOcrSource source = new DocumentWriterOcrSource();
               source.Data = new OcrDocumentWriterHelper(this, callbackHelper);
               source.PageCount = _pages.Count;
               source.GetPage = GetWriterPage;
               source.Operation = Module1.OnDocumentWriterOperation;
               source.PageBitmap = Module1.GetPageBitmap;
               source.PageProperties = Module1.GetPageProperties;
               source.ZoneCount = Module1.GetZoneCount;
               source.ZoneProperties = Module1.GetZoneProperties;

               // The constructor sets _useEngineInstanceOptions to true, so the engine's shared
               // writer and its options are used unless it is changed, and this document's own
               // _docWriter is used otherwise.
               DocumentWriter writer = _useEngineInstanceOptions ? _engine.DocumentWriterInstance : _docWriter;
               writer.Save(fileName, format, source);
            }
         }
         finally
         {
            // Stop runs whether the save succeeds or throws.
            callbackHelper.Stop(_engine, this);
         }
      }

      /// <summary>
      /// The recognized words of a page for the document writer, line by line, zone by zone.
      /// </summary>
      private DocumentWriterPage GetWriterPage(int pageIndex)
      {
         OcrPage page = (OcrPage)_pages[pageIndex];
         DocumentWriterPage writerPage = new DocumentWriterPage();
         writerPage.Width = page.Width;
         writerPage.Height = page.Height;
         writerPage.DpiX = page.DpiX;
         writerPage.DpiY = page.DpiY;

         // The words of each zone are grouped into lines: a line is closed when the last character
         // of its last word is marked EndOfLine or EndOfZone.
         for (int zoneIndex = 0; zoneIndex < page.Zones.Count; zoneIndex++)
         {
            OcrZoneCharacters characters = page.GetZoneCharacters(zoneIndex);
            List<DocumentWriterWord> line = new List<DocumentWriterWord>();
            foreach (OcrWord word in characters.GetWords(page.DpiX, page.DpiY, LogicalUnit.Pixel))
            {
               DocumentWriterWord writerWord = new DocumentWriterWord();
               writerWord.Text = word.Value;
               // The word bounds are requested in pixels and converted with the page's own
               // resolution.
               writerWord.Bounds = word.Bounds.ToRectangle(page.DpiX, page.DpiY);
               line.Add(writerWord);
               // Testing against the combined mask means that either flag ends the line, and the
               // next word starts a new list.
               if ((characters[word.LastCharacterIndex].Position & (OcrCharacterPosition.EndOfLine | OcrCharacterPosition.EndOfZone)) != 0)
               {
                  writerPage.Lines.Add(line);
                  line = new List<DocumentWriterWord>();
               }
            }
         }
         return writerPage;
      }
   }
}
