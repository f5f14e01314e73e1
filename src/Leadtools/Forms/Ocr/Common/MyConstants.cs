/*
 * Collects, as static read-only strings, the element and attribute names for an XML layout of OCR
 * zones. It covers a root name, names for zones, page numbers and zone properties, and the cells
 * of fixed forms with their border and color attributes.
 */
namespace Leadtools.Forms.Ocr.Common
{
   internal class MyConstants
   {
      /// <summary>
      /// The constructor does nothing; every member is static, so no instance is needed to read
      /// them.
      /// </summary>
      public MyConstants()
      {
      }
      /// <summary>
      /// Static readonly rather than const, so callers read the values from this class at run time
      /// instead of having them copied in at compile time.
      /// </summary>
      internal static readonly string _rootXmlName = "leadtools_ocr_zones";
      internal static readonly string _zonesXmlName = "zones";
      internal static readonly string _pageNumberXmlName = "PageNumber";
      internal static readonly string _zoneXmlName = "zone";
      internal static readonly string _valuesName = "Values";
      internal static readonly string _valueName = "Value";
      internal static readonly string _idName = "Id";
      internal static readonly string _nameName = "Name";
      internal static readonly string _selectedName = "Selected";
      internal static readonly string _boundsName = "Bounds";
      internal static readonly string _zoneTypeName = "ZoneType";
      internal static readonly string _fillMethodName = "FillMethod";
      internal static readonly string _recognitionModuleName = "RecognitionModule";
      internal static readonly string _characterFiltersName = "CharacterFilters";
      internal static readonly string _userDictionarySectionNameName = "UserDictionarySectionName";
      internal static readonly string _recognitionOptionsName = "RecognitionOptions";
      internal static readonly string _afterRecognitionNotesName = "AfterRecognitionNotes";
      internal static readonly string _omrStateName = "OmrState";
      internal static readonly string _omrConfidenceName = "OmrConfidence";
      internal static readonly string _language = "Language";

      // Fixed-form attributes names
      internal static readonly string _cellsXmlName = "cells";
      /// <summary>
      /// Same word as _cellsXmlName with a capital first letter; XML names are case-sensitive, so
      /// the two match different elements.
      /// </summary>
      internal static readonly string _cellsXmlNameOld = "Cells";
      internal static readonly string _cellXmlName = "cell";
      internal static readonly string _cellTypeName = "CellType";
      /// <summary>
      /// The border style, width and color groups each follow the order left, top, right, bottom.
      /// </summary>
      internal static readonly string _leftBorderStyleName = "LeftBorderStyle";
      internal static readonly string _topBorderStyleName = "TopBorderStyle";
      internal static readonly string _rightBorderStyleName = "RightBorderStyle";
      internal static readonly string _bottomBorderStyleName = "BottomBorderStyle";
      internal static readonly string _leftBorderWidthName = "LeftBorderWidth";
      internal static readonly string _topBorderWidthName = "TopBorderWidth";
      internal static readonly string _rightBorderWidthName = "RightBorderWidth";
      internal static readonly string _bottomBorderWidthName = "BottomBorderWidth";
      internal static readonly string _backgroundColorName = "BackgroundColor";
      internal static readonly string _leftBorderColorName = "LeftBorderColor";
      internal static readonly string _topBorderColorName = "TopBorderColor";
      internal static readonly string _rightBorderColorName = "RightBorderColor";
      internal static readonly string _bottomBorderColorName = "BottomBorderColor";
   }
}
