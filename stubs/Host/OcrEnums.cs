// Stands in for the host framework's OCR enumerations.
using System;

namespace Leadtools.Forms.Ocr
{
   /// <summary>
   /// This stub declares only Professional, while the LEADTOOLS enumeration also names other
   /// engines, such as Advantage.
   /// </summary>
   public enum OcrEngineType
   {
      Professional = 0,
   }

   public enum OcrZoneType
   {
      Text = 0,
      Table,
      Graphic,
      Picture,
      Ignore,
      PeformanceSheet,
      Metadata,
      Tabular,
      LineSegmentCell,
      ParallelogramCell,
      QuadrilateralCell,
      ImageText,
      Barcode,
      AdvancedText,
      AdvancedTable,
   }

   public enum OcrZoneFillMethod
   {
      Default = 0,
      Color,
      Window,
      SweepBlack,
      SweepWhite,
      AddBlack,
      AddWhite,
      BoundaryBlack,
      BoundaryWhite,
      Local,
      Dropout,
      Grid,
      Despeckle,
      Forms,
      Advanced,
      AutoFormattedText,
      DecideSourceAuto,
      DecideSourceUserAuto,
      DecideSourceUserDefined,
      DecideSrcUserACRAuto,
      Zonal,
   }

   /// <summary>
   /// Basic is 0 so that a new zone's module is one the engine always supports.
   /// </summary>
   public enum OcrZoneRecognitionModule
   {
      Basic = 0,
      Scanning,
      Bubble,
      Omr,
      Metadata,
      PariScript,
      DotMatrix,
      Forms1,
      Forms2,
      Forms3,
      Forms4,
      Traditional,
      Automatic,
      Forced,
      BarcodeReader,
      BarcodeReaderWithSubtype,
      CheckBoxRecognition,
      CheckBoxRecognitionWithSubtype,
      LineRemovalGraphics,
      Picture,
      Graphics,
      GraphicsWithText,
      MicrEWriting,
   }

   public enum OcrZoneParser
   {
      AutoLayout = 0,
   }

   [Flags]
   public enum OcrZoneCharacterFilters
   {
      None = 0,
      Digit = 0x01,
      Uppercase = 0x02,
      Lowercase = 0x04,
      Punctuation = 0x08,
      Miscellaneous = 0x10,
      Plus = 0x20,
      All = Digit | Uppercase | Lowercase | Punctuation | Miscellaneous | Plus,
   }

   [Flags]
   public enum OcrZoneRecognitionOptions
   {
      None = 0,
   }

   [Flags]
   public enum OcrZoneAfterRecognitionNotes
   {
      None = 0,
   }

   public enum OcrOmrZoneState
   {
      Unfilled = 0,
      Filled,
   }

   public enum OcrCellBorder
   {
      None = 0,
      Left,
      Top,
      Right,
      Bottom,
   }

   public enum OcrCellBorderLineStyle
   {
      None = 0,
      Solid,
      Dash,
      Dot,
      DashDot,
   }

   [Flags]
   public enum OcrCharacterPosition
   {
      None = 0,
      EndOfWord = 1,
      EndOfLine = 2,
      EndOfZone = 4,
   }

   [Flags]
   public enum OcrXmlOutputOptions
   {
      None = 0,
      Characters = 1,
      Words = 2,
   }

   public enum OcrPageType
   {
      Current = 0,
      Original,
      Deskewed,
      Thumbnail,
   }

   public enum OcrAutoPreprocessPageCommand
   {
      Deskew = 0,
      Rotate,
      Invert,
   }

   public enum OcrProgressOperation
   {
      Preprocess = 0,
      AnalyzeZones,
      ExecuteZoned,
      ExecuteZonedOutputMode,
      ExportDocument,
      ExportPage,
   }

   public enum OcrProgressStatus
   {
      Continue = 0,
      Abort,
   }

   public enum OcrSettingValueType
   {
      Integer = 0,
      Enum,
      Double,
      Boolean,
      Character,
      String,
      Rectangle,
      BeginCategory,
      EndCategory,
   }

   public enum OcrSpellCheckEngine
   {
      Default = 0,
      Win32,
   }

   [Flags]
   public enum OcrUserDictionaryItemStyles
   {
      None = 0,
      Reject = 1,
   }

   public enum OcrSupportLockedExceptionType
   {
      General = 0,
      Complex,
      FieldMicrE13B,
      FieldOmr,
      Document,
   }

   public enum OcrAutoRecognizeManagerJobStatus
   {
      Success = 0,
      Failed,
      Abort,
   }

   public enum OcrAutoRecognizeManagerJobErrorMode
   {
      Abort = 0,
      Continue,
   }

   public enum OcrAutoRecognizeManagerJobOperation
   {
      PrepareDocument = 0,
      LoadPage,
      PreprocessPage,
      ZonePage,
      RecognizePage,
      SavePage,
   }
}
