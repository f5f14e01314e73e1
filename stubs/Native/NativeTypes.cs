// Stand-in for the native recognition engine's C types: result codes, setting enums and the plain
// structs that cross the engine boundary. Values follow the engine code's own error catalogue.
using System.Runtime.InteropServices;

public enum RECERR
{
   RCERR_OK = 0,
   RCERR_BREAK = -2147171322,
   RCERR_ABORT = -2147171323,
   RCERR_AUTOZONING_COMPLETE = 313101,
   RCERR_NOTHING_FOUND_NOISE = 313602,
   RCERR_WORKAROUND = 317957,
   RCERR_NO_ZONE_WARNING = 313605,
   RCERR_FILE_NOT_FOUND = -2147172092,
   RCERR_FILE_WRITE = -2147172090,
   RCERR_INVALID_HANDLE = -2147172076,
   RCERR_MODULE_NOT_PRESENT = -2147171321,
   RCERR_FUNCTION_UNAVAILABLE = -2147171316,
   RCERR_GENERAL = -2147171315,
   RCERR_INVALID_SETTING = -2147171311,
   RCERR_INVALID_PARAMETERS = -2147171308,
   RCERR_UNSUPPORTED_FORMAT = -2147170808,
   RCERR_UNSUPPORTED_BPP = -2147170552,
   RCERR_INVALID_ZONE_OPERATION = -2147170544,
   RCERR_PAGE_HANDLE_NOT_FOUND = -2147170302,
   RCERR_NO_ZONE = -2147170044,
   RCERR_INVALID_ZONE_INDEX = -2147170042,
   RCERR_SPELL_NOT_INITIALIZED = -2147168254,
   RCERR_DICTIONARY_WRITE = -2147168251,
   RCERR_DICTIONARY_CLOSE = -2147168248,
   RCERR_ILLEGAL_LANGUAGE = -2147168247,
   RCERR_SECTION_EXISTS = 315410,
}

/// <summary>Language ids: 0 and up are Latin-script languages, 119 to 124 the Asian ones.</summary>
public enum LANGUAGES
{
   UNKNOWN_RECLANGUAGE = -1,
   CURRENT_RECLANGUAGE = -2,
   ENGLISH_RECLANGUAGE = 0,
   GERMAN_RECLANGUAGE = 1,
   FRENCH_RECLANGUAGE = 2,
   DUTCH_RECLANGUAGE = 3,
   NORWEGIAN_RECLANGUAGE = 4,
   SWEDISH_RECLANGUAGE = 5,
   FINNISH_RECLANGUAGE = 6,
   DANISH_RECLANGUAGE = 7,
   PORTUGUESE_RECLANGUAGE = 8,
   SPANISH_RECLANGUAGE = 9,
   ITALIAN_RECLANGUAGE = 10,
   POLISH_RECLANGUAGE = 11,
   CZECH_RECLANGUAGE = 12,
   HUNGARIAN_RECLANGUAGE = 13,
   RUSSIAN_RECLANGUAGE = 14,
   TURKISH_RECLANGUAGE = 15,
   GREEK_RECLANGUAGE = 16,
   JAPANESE_RECLANGUAGE = 119,
   CHINESE_SIMPLIFIED_RECLANGUAGE = 120,
   CHINESE_TRADITIONAL_RECLANGUAGE = 121,
   KOREAN_RECLANGUAGE = 122,
   CHINESE_TIPITAKA_RECLANGUAGE = 123,
   CHINESE_VARIANT_RECLANGUAGE = 124,
}

[System.Flags]
public enum CHR_FILTER { None = 0, Digit = 1, Uppercase = 2, Lowercase = 4, Punctuation = 8, Miscellaneous = 16, Plus = 32 }
public enum RMTRADEOFF { Accurate = 0, Balanced = 1, Fast = 2 }
public enum IMG_CONVERSION { Auto = 0, Set = 1, No = 2, Global = 3, Gray = 4 }
public enum IMG_INVERT { No = 0, Yes = 1, Auto = 2 }
public enum IMG_ROTATE { Auto = 0, No = 1, Right = 2, Down = 3, Left = 4 }
public enum OUTPUTLEVEL { TEXTCHARACTER = 0, TEXTWORD = 1 }

[StructLayout(LayoutKind.Sequential)]
public struct IMG_INFO
{
   public int Width;
   public int Height;
   public int BitsPerPixel;
   public int BytesPerLine;
   public int xResolution;
   public int yResolution;
}

[StructLayout(LayoutKind.Sequential)]
public struct tagRGBQUAD
{
   public byte rgbBlue;
   public byte rgbGreen;
   public byte rgbRed;
   public byte rgbReserved;
}

public struct tagPOINT { public int x; public int y; }
public struct tagRECT { public int left; public int top; public int right; public int bottom; }
public struct tagSIZE { public int cx; public int cy; }

/// <summary>What the engine reports to a registered progress procedure.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct PROGRESSMONITOR
{
   public int process;
   public int percent;
}

/// <summary>One zone of a page, in pixels of the page image.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct ZONE
{
   public int left;
   public int top;
   public int right;
   public int bottom;
   public int type;
   public int fillMethod;
   public int recognitionModule;
   public int characterFilter;
}

/// <summary>
/// One cell of a table zone, in pixels of the page image: its type, bounds, border line styles
/// (RLSTYLE values), border widths in pixels and colours as 0x00BBGGRR.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct CELL
{
   public int left;
   public int top;
   public int right;
   public int bottom;
   public int type;
   public int leftStyle;
   public int topStyle;
   public int rightStyle;
   public int bottomStyle;
   public int leftWidth;
   public int topWidth;
   public int rightWidth;
   public int bottomWidth;
   public int backgroundColor;
   public int leftColor;
   public int topColor;
   public int rightColor;
   public int bottomColor;
}

/// <summary>One recognized character, in pixels of the page image.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct LETTER
{
   /// <summary>Bit of info: the letter ends a word.</summary>
   public const int END_OF_WORD = 1;
   /// <summary>Bit of info: the letter ends a line.</summary>
   public const int END_OF_LINE = 2;

   public char code;
   public int left;
   public int top;
   public int width;
   public int height;
   public int confidence;
   public int wordConfidence;
   public int info;
   public int zone;
}

public struct STATISTIC { public int letters; }

[StructLayout(LayoutKind.Sequential, Size = 216)]
public struct _BITMAPHANDLE { public int size; }
