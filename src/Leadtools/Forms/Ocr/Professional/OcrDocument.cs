/*
 * Wraps an OCR document bound to one engine, exposing its engine and pages, saving recognized
 * output to a file or stream, writing XML through OcrXmlOutputHelper and loading or saving zone
 * definitions through ZonesSerializer. Most public members first call CheckIfOk, which asks the
 * engine to confirm it has started. Stream saving goes through a temporary file: the file-based
 * Save writes it, its bytes are copied into the caller's stream, and it is deleted afterwards.
 */
namespace Leadtools.Forms.Ocr.Professional
{
   using Leadtools.Codecs;
   using Leadtools.Forms.DocumentWriters;
   using Leadtools.Forms.Ocr;
   using Leadtools.Forms.Ocr.Common;
   using Leadtools.Forms.Ocr.Professional.Internal;
   using System;
   using System.Collections.Generic;
   using System.IO;

   public partial class OcrDocument : MarshalByRefObject, IOcrDocument
   {
      #region Public Properties

      public virtual IOcrEngine Engine
      {
         get 
         {
            return _engine; 
         }
      }

      public virtual IOcrPageCollection Pages
      {
         get 
         {
            return _pages; 
         }
      }

      #endregion

      #region Public Methods

      public virtual void Save(string fileName, DocumentFormat format, OcrProgressCallback callback)
      {
         InternalSave(fileName, format, callback);
      }

      /// <summary>
      /// An empty document writes nothing to the stream and creates no temporary file.
      /// </summary>
      public virtual void Save(Stream stream, DocumentFormat format, OcrProgressCallback callback)
      {
         if (stream == null)
            throw new ArgumentNullException("stream");

         CheckIfOk();

         if (_pages.Count != 0)
         {
            string temporaryFileName = _engine.GetTemporaryFileName("tmp");
            try
            {
               // Calls the virtual file overload, so a subclass overriding Save(string, ...) also
               // controls what stream output contains.
               this.Save(temporaryFileName, format, callback);

               // Copies in 8192-byte chunks until Read returns 0; the target stream is written
               // from its current position and is neither rewound nor closed here.
               byte[] buffer = new byte[8192];
               using (FileStream fileStream = File.OpenRead(temporaryFileName))
               {
                  int bytesRead = 0;
                  while (true)
                  {
                     bytesRead = fileStream.Read(buffer, 0, 8192);
                     if (bytesRead <= 0)
                        break;

                     stream.Write(buffer, 0, bytesRead);
                  }
               }
            }
            finally
            {
               // Runs even when saving or copying throws, so the temporary file does not outlive
               // the call.
               Helper.DeleteFile(temporaryFileName);
            }
         }
      }

      /// <summary>
      /// Passes neither a file name nor a stream and returns whatever string the helper produces.
      /// </summary>
      public virtual string SaveXml(OcrXmlOutputOptions options)
      {
         return new OcrXmlOutputHelper().Save(this, null, null, options);
      }

      public virtual void SaveXml(string fileName, OcrXmlOutputOptions options)
      {
         if (fileName == null)
            throw new ArgumentNullException("fileName");

         new OcrXmlOutputHelper().Save(this, fileName, null, options);
      }

      public virtual void SaveXml(Stream stream, OcrXmlOutputOptions options)
      {
         if (stream == null)
            throw new ArgumentNullException("stream");

         new OcrXmlOutputHelper().Save(this, null, stream, options);
      }

      public virtual DocumentWriter DocumentWriterInstance
      {
         get 
         {
            CheckIfOk();
            return _docWriter; 
         }
      }

      public virtual RasterCodecs RasterCodecsInstance
      {
         get 
         {
            CheckIfOk();
            return _rasterCodecs; 
         }
      }

      public virtual bool UseEngineInstanceOptions
      {
         get 
         {
            CheckIfOk();
            return _useEngineInstanceOptions; 
         }

         set 
         {
            CheckIfOk();
            _useEngineInstanceOptions = value; 
         }
      }

      /// <summary>
      /// Zone files number pages from 1, so key 1 fills Pages[0]; keys outside 1..Pages.Count are
      /// skipped without error, for example pages 4 and 5 of a file loaded into a three-page
      /// document.
      /// </summary>
      private void LoadZones(string fileName, Stream stream)
      {
         foreach (KeyValuePair<int, IOcrZoneCollection> pair in ZonesSerializer.LoadPages(fileName, stream, this))
         {
            int key = pair.Key;
            if (key >= 1 && key <= Pages.Count)
            {
               (Pages[key - 1] as OcrPage).ClearAndCopyZones(pair.Value);
            }
         }
      }

      public virtual void LoadZones(Stream stream)
      {
         if (stream == null)
            throw new ArgumentNullException("stream");

         CheckIfOk();
         LoadZones(null, stream);
      }

      public virtual void LoadZones(string fileName)
      {
         if (fileName == null)
            throw new ArgumentNullException("fileName");

         CheckIfOk();
         LoadZones(fileName, null);
      }


      /// <summary>
      /// Writes zones for every page in Pages, passing null for the unused file name.
      /// </summary>
      public virtual void SaveZones(Stream stream)
      {
         if (stream == null)
            throw new ArgumentNullException("stream");

         CheckIfOk();
         ZonesSerializer.SavePages(null, stream, Pages);
      }

      public virtual void SaveZones(string fileName)
      {
         if (fileName == null)
            throw new ArgumentNullException("fileName");

         CheckIfOk();
         ZonesSerializer.SavePages(fileName, null, Pages);
      }

      #endregion

      internal unsafe RECDOCSTRUCT* HDoc
      {
         get { return _hdoc; }
      }

      private OcrDocument()
      {
      }

      internal OcrEngine MyEngine
      {
         get { return _engine; }
      }

      /// <summary>
      /// Guard shared by most document members before they touch engine state.
      /// </summary>
      internal void CheckIfOk()
      {
         _engine.CheckStarted(true);
      }

      internal int Sid
      {
         get { return _sid; }
      }

      /// <summary>
      /// Only when engine options are in use does the document's codecs object take a Clone of the
      /// engine's codec options; otherwise its own options stay as they are.
      /// </summary>
      internal void PrepareRasterCodecs()
      {
         if (this.UseEngineInstanceOptions)
            _rasterCodecs.Options = _engine.RasterCodecsInstance.Options.Clone();
      }

      private void DisposeUnmanaged()
      {
      }

      /// <summary>
      /// Managed cleanup runs only for disposing true; disposing false calls DisposeUnmanaged,
      /// which has no body here.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
            DisposeManaged();
         else
            DisposeUnmanaged();
      }

      /// <summary>
      /// Finalization is suppressed after managed cleanup has run.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      private OcrEngine _engine;
      private DocumentWriter _docWriter;
      private RasterCodecs _rasterCodecs;
      private bool _useEngineInstanceOptions;
      private IOcrPageCollection _pages;
      private string _opdFileName;
      private unsafe RECDOCSTRUCT* _hdoc;
      private int _sid;
   }
}
