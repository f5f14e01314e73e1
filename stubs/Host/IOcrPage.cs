// Stands in for the host framework's OCR page, zone collection, zone characters and table zone interfaces.
using System.Collections.Generic;
using System.IO;
using Leadtools;

namespace Leadtools.Forms.Ocr
{
   public interface IOcrPage
   {
      IOcrDocument Document { get; }
      int Width { get; }
      int Height { get; }
      int BitsPerPixel { get; }
      int BytesPerLine { get; }
      int DpiX { get; }
      int DpiY { get; }
      byte[] GetPalette();
      RasterImageFormat OriginalFormat { get; }
      bool IsRecognized { get; }
      RasterImage GetRasterImage(OcrPageType pageType);
      RasterImage GetRasterImage();
      void SetRasterImage(RasterImage image);
      RasterImage CreateThumbnail(int thumbnailWidth, int thumbnailHeight);
      void AutoPreprocess(OcrAutoPreprocessPageCommand command, OcrProgressCallback callback);
      bool IsInverted();
      IOcrZoneCollection Zones { get; }
      IOcrTableZoneManager TableZoneManager { get; }
      LeadRect GetZoneBoundsInPixels(int zoneIndex);
      int HitTestZone(LogicalPoint point);
      void AutoZone(OcrZoneParser zoneParser, OcrZoneFillMethod fillMethod, LogicalUnit zonesUnit, OcrProgressCallback callback);
      void AutoZone(OcrProgressCallback callback);
      void UpdateFillMethod();
      void LoadZones(Stream stream, int pageNumber);
      void LoadZones(string fileName, int pageNumber);
      void LoadZones(Stream stream);
      void LoadZones(string fileName);
      void SaveZones(Stream stream, int pageNumber);
      void SaveZones(string fileName, int pageNumber);
      void SaveZones(Stream stream);
      void SaveZones(string fileName);
      void Recognize(OcrProgressCallback callback);
      void Unrecognize();
   }

   public interface IOcrZoneCollection : IList<OcrZone>
   {
   }

   public interface IOcrZoneCharacters : IList<OcrCharacter>
   {
      int ZoneIndex { get; }
      IList<OcrWord> GetWords();
   }

   public interface IOcrTableZoneManager
   {
      OcrZoneType[] GetSupportedCellTypes();
      bool IsCellTypeSupported(OcrZoneType cellType);
      void AutoDetectCells(int zoneIndex);
      void MoveCellBorder(int zoneIndex, int cellIndex, OcrCellBorder border, LogicalPoint newPosition);
      void UpdateCells(int zoneIndex);
      void SetCellBackgroundColor(int zoneIndex, int cellIndex, RasterColor color);
   }
}
