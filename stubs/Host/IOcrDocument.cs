// Stands in for the host framework's OCR document and page collection interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms.DocumentWriters;

namespace Leadtools.Forms.Ocr
{
   public interface IOcrDocument : IDisposable
   {
      IOcrEngine Engine { get; }
      IOcrPageCollection Pages { get; }
      void Save(string fileName, DocumentFormat format, OcrProgressCallback callback);
      void Save(Stream stream, DocumentFormat format, OcrProgressCallback callback);
      string SaveXml(OcrXmlOutputOptions options);
      void SaveXml(string fileName, OcrXmlOutputOptions options);
      void SaveXml(Stream stream, OcrXmlOutputOptions options);
      DocumentWriter DocumentWriterInstance { get; }
      RasterCodecs RasterCodecsInstance { get; }
      bool UseEngineInstanceOptions { get; set; }
      void LoadZones(Stream stream);
      void LoadZones(string fileName);
      void SaveZones(Stream stream);
      void SaveZones(string fileName);
   }

   public interface IOcrPageCollection : IEnumerable<IOcrPage>
   {
      int Count { get; }
      IOcrPage this[int index] { get; }
      int IndexOf(IOcrPage page);
      IOcrPage Add(RasterImage image, OcrProgressCallback callback);
      void Insert(int index, RasterImage image, OcrProgressCallback callback);
      void Remove(IOcrPage page);
      void RemoveAt(int index);
      void Clear();
   }
}
