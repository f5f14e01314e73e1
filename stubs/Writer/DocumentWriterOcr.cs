// Stand-in for the document writer's OCR page source types: the operations it reports and the
// page and zone properties it asks the OCR engine for.
using System.Runtime.InteropServices;

public enum DOCWRTOCR_OPERATION
{
   DOCWRTOCR_BEFORE_DOCUMENT,
   DOCWRTOCR_AFTER_DOCUMENT,
   DOCWRTOCR_BEFORE_PAGE,
   DOCWRTOCR_AFTER_PAGE,
   DOCWRTOCR_BEFORE_PAGE_EXPORT,
   DOCWRTOCR_AFTER_PAGE_EXPORT,
}

[StructLayout(LayoutKind.Sequential)]
public struct _DOCWRTOCR_PAGE_PROPS
{
   public int isRecognized;
}

/// <summary>One table cell, in pixels, with its background colour (0x00BBGGRR).</summary>
[StructLayout(LayoutKind.Sequential)]
public struct _DOCWRTOCR_CELL_PROPS
{
   public int left;
   public int top;
   public int right;
   public int bottom;
   public int backgroundColor;
}

/// <summary>
/// A zone: type code and bounds in pixels, then the cells of a table zone, written into the
/// writer's cells buffer of cellCapacity entries.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _DOCWRTOCR_ZONE_PROPS
{
   public int type;
   public int left;
   public int top;
   public int right;
   public int bottom;
   public int cellCount;
   public int cellCapacity;
   public _DOCWRTOCR_CELL_PROPS* cells;
}
