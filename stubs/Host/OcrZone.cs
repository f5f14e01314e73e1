// Stands in for the host framework's zone and table cell value types.
using Leadtools;

namespace Leadtools.Forms.Ocr
{
   /// <summary>
   /// A value type: copies are independent, and equality is field by field (Cells by reference).
   /// </summary>
   public struct OcrZone
   {
      public int Id { get; set; }
      public string Name { get; set; }
      public bool Selected { get; set; }
      public LogicalRectangle Bounds { get; set; }
      public OcrZoneType ZoneType { get; set; }
      public OcrZoneFillMethod FillMethod { get; set; }
      public OcrZoneRecognitionModule RecognitionModule { get; set; }
      public OcrZoneCharacterFilters CharacterFilters { get; set; }
      public string UserDictionarySectionName { get; set; }
      public OcrZoneRecognitionOptions RecognitionOptions { get; set; }
      public OcrZoneAfterRecognitionNotes AfterRecognitionNotes { get; set; }
      public OcrOmrZoneState OmrState { get; set; }
      public int OmrConfidence { get; set; }
      public OcrZoneCell[] Cells { get; set; }
   }

   public struct OcrZoneCell
   {
      public OcrZoneType CellType { get; set; }
      public LogicalRectangle Bounds { get; set; }
      public OcrCellBorderLineStyle LeftBorderStyle { get; set; }
      public OcrCellBorderLineStyle TopBorderStyle { get; set; }
      public OcrCellBorderLineStyle RightBorderStyle { get; set; }
      public OcrCellBorderLineStyle BottomBorderStyle { get; set; }
      public LogicalLength LeftBorderWidth { get; set; }
      public LogicalLength TopBorderWidth { get; set; }
      public LogicalLength RightBorderWidth { get; set; }
      public LogicalLength BottomBorderWidth { get; set; }
      public RasterColor BackgroundColor { get; set; }
      public RasterColor LeftBorderColor { get; set; }
      public RasterColor TopBorderColor { get; set; }
      public RasterColor RightBorderColor { get; set; }
      public RasterColor BottomBorderColor { get; set; }
   }
}
