using System.Resources;
internal partial class Module1
{

#if WINDOWS_NATIVE
/// <summary>
/// These wrappers only cast typed pointers to void* and forward them to the native export. Return
/// codes and returned handles come back unchanged. Null checks and error handling are left to the
/// native side.
/// </summary>
internal static unsafe int L_WindowLevelFillLUT(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) {
	return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUT((void*) pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
}

internal static unsafe int L_WindowLevelFillLUT2(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) {
	return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUT2((void*) pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
}

internal static unsafe int L_WindowLevelFillLUTExt(tagL_RGBQUAD16* pLUT, uint ulLUTLen, tagL_RGBQUAD16 crStart, tagL_RGBQUAD16 crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) {
	return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUTExt((void*) pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
}

/// <summary>
/// The segment buffer and count pointer are passed straight through. The buffer must be sized by
/// the caller.
/// </summary>
internal static unsafe int L_GetBitmapClipSegments(_BITMAPHANDLE* pBitmap, int nRow, uint* pSegmentBuffer, uint* puSegmentCount) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapClipSegments((void*) pBitmap, nRow, pSegmentBuffer, puSegmentCount);
}

internal static unsafe int L_GetBitmapClipSegmentsMax(_BITMAPHANDLE* pBitmap, uint* puMaxSegments) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapClipSegmentsMax((void*) pBitmap, puMaxSegments);
}

/// <summary>
/// The returned device context comes from the native call and is cast back to the typed handle.
/// </summary>
internal static unsafe HDC__* L_PrintBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc) {
	return (HDC__*) Leadtools.Internal.LtDisExports.L_PrintBitmap((void*) hDC, (void*) pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
}

internal static unsafe HDC__* L_PrintBitmapFast(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc) {
	return (HDC__*) Leadtools.Internal.LtDisExports.L_PrintBitmapFast((void*) hDC, (void*) pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
}

internal static unsafe int L_ScreenCaptureBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, tagRECT* pRect) {
	return Leadtools.Internal.LtDisExports.L_ScreenCaptureBitmap((void*) hDC, (void*) pBitmap, uStructSize, (void*) pRect);
}

internal static unsafe int L_BitmapHasRgn(_BITMAPHANDLE* pBitmap) {
	return Leadtools.Internal.LtDisExports.L_BitmapHasRgn((void*) pBitmap);
}

internal static unsafe int L_CreateMaskFromBitmapRgn(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pMask, uint uStructSize) {
	return Leadtools.Internal.LtDisExports.L_CreateMaskFromBitmapRgn((void*) pBitmap, (void*) pMask, uStructSize);
}

internal static unsafe int L_CurveToBezier(_CURVE* pCurve, int* pOutPointCount, tagPOINT* OutPoint) {
	return Leadtools.Internal.LtDisExports.L_CurveToBezier((void*) pCurve, pOutPointCount, (void*) OutPoint);
}

internal static unsafe int L_FrameBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint uType) {
	return Leadtools.Internal.LtDisExports.L_FrameBitmapRgn((void*) hDC, (void*) pBitmap, (void*) pXForm, uType);
}

internal static unsafe int L_ColorBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint crRgnColor) {
	return Leadtools.Internal.LtDisExports.L_ColorBitmapRgn((void*) hDC, (void*) pBitmap, (void*) pXForm, crRgnColor);
}

internal static unsafe int L_FreeBitmapRgn(_BITMAPHANDLE* pBitmap) {
	return Leadtools.Internal.LtDisExports.L_FreeBitmapRgn((void*) pBitmap);
}

internal static unsafe int L_GetBitmapRgnArea(_BITMAPHANDLE* pBitmap, uint* puArea) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnArea((void*) pBitmap, puArea);
}

internal static unsafe int L_GetBitmapRgnBounds(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBounds((void*) pBitmap, (void*) pXForm, (void*) pRect);
}

/// <summary>
/// The region handle is written through phRgn by the native call.
/// </summary>
internal static unsafe int L_GetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnHandle((void*) pBitmap, (void*) pXForm, (void**) phRgn);
}

internal static unsafe int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol) {
	return Leadtools.Internal.LtDisExports.L_IsPtInBitmapRgn((void*) pBitmap, nRow, nCol);
}

internal static unsafe int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset) {
	return Leadtools.Internal.LtDisExports.L_OffsetBitmapRgn((void*) pBitmap, nRowOffset, nColOffset);
}

internal static unsafe int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) {
	return Leadtools.Internal.LtDisExports.L_PaintRgnDC((void*) hDC, (void*) pBitmap, (void*) pSrc, (void*) pClipSrc, (void*) pDst, (void*) pClipDst, uROP3);
}

internal static unsafe int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount) {
	return Leadtools.Internal.LtDisExports.L_PaintRgnDCBuffer((void*) hDC, (void*) pBitmap, (void*) pSrc, (void*) pClipSrc, (void*) pDst, (void*) pClipDst, uROP3, pBuffer, nRow, nCount);
}

internal static unsafe int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColor((void*) pBitmap, crColor, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColorRGBRange((void*) pBitmap, crLower, crUpper, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnMagicWand((void*) pBitmap, x, y, crLowerTolerance, crUpperTolerance, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnEllipse((void*) pBitmap, (void*) pXForm, (void*) pRect, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnFromMask((void*) pBitmap, (void*) pXForm, (void*) pMask, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnHandle((void*) pBitmap, (void*) pXForm, (void*) hRgn, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnPolygon((void*) pBitmap, (void*) pXForm, (void*) pPoints, uPoints, uFillMode, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRect((void*) pBitmap, (void*) pXForm, (void*) pRect, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRoundRect((void*) pBitmap, (void*) pXForm, (void*) pRect, nWidthEllipse, nHeightEllipse, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnCurve((void*) pBitmap, (void*) pXForm, (void*) pCurve, uCombineMode);
}

internal static unsafe int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnData((void*) pBitmap, (void*) pXForm, nDataSize, pData);
}

internal static unsafe int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnData((void*) pBitmap, (void*) pXForm, nDataSize, pData, uCombineMode);
}

internal static unsafe int L_SetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int bClip) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnClip((void*) pBitmap, bClip);
}

internal static unsafe int L_GetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int* pbClip) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnClip((void*) pBitmap, pbClip);
}

internal static unsafe int L_GetBitmapRgnBoundsClip(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect) {
	return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBoundsClip((void*) pBitmap, (void*) pXForm, (void*) pRect);
}

internal static unsafe int L_ConvertFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) {
	return Leadtools.Internal.LtDisExports.L_ConvertFromWMF((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight);
}

internal static unsafe int L_ConvertFromWMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground) {
	return Leadtools.Internal.LtDisExports.L_ConvertFromWMF2((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight, clrBackground);
}

internal static unsafe int L_ChangeFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) {
	return Leadtools.Internal.LtDisExports.L_ChangeFromWMF((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight);
}

internal static unsafe int L_ChangeFromWMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground) {
	return Leadtools.Internal.LtDisExports.L_ChangeFromWMF2((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight, clrBackground);
}

internal static unsafe HMETAFILE__* L_ConvertToWMF(_BITMAPHANDLE* pBitmap) {
	return (HMETAFILE__*) Leadtools.Internal.LtDisExports.L_ConvertToWMF((void*) pBitmap);
}

internal static unsafe HMETAFILE__* L_ChangeToWMF(_BITMAPHANDLE* pBitmap) {
	return (HMETAFILE__*) Leadtools.Internal.LtDisExports.L_ChangeToWMF((void*) pBitmap);
}

internal static unsafe int L_ConvertFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight) {
	return Leadtools.Internal.LtDisExports.L_ConvertFromEMF((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight);
}

internal static unsafe int L_ConvertFromEMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground) {
	return Leadtools.Internal.LtDisExports.L_ConvertFromEMF2((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight, clrBackground);
}

internal static unsafe int L_ChangeFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight) {
	return Leadtools.Internal.LtDisExports.L_ChangeFromEMF((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight);
}

internal static unsafe int L_ChangeFromEMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground) {
	return Leadtools.Internal.LtDisExports.L_ChangeFromEMF2((void*) pBitmap, uStructSize, (void*) hWmf, uWidth, uHeight, clrBackground);
}

internal static unsafe HENHMETAFILE__* L_ConvertToEMF(_BITMAPHANDLE* pBitmap) {
	return (HENHMETAFILE__*) Leadtools.Internal.LtDisExports.L_ConvertToEMF((void*) pBitmap);
}

internal static unsafe HENHMETAFILE__* L_ChangeToEMF(_BITMAPHANDLE* pBitmap) {
	return (HENHMETAFILE__*) Leadtools.Internal.LtDisExports.L_ChangeToEMF((void*) pBitmap);
}

internal static unsafe int L_PaintDCOverlay(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) {
	return Leadtools.Internal.LtDisExports.L_PaintDCOverlay((void*) hDC, (void*) pBitmap, nIndex, (void*) pSrc, (void*) pClipSrc, (void*) pDst, (void*) pClipDst, uROP3);
}

internal static unsafe int L_SetBitmapRgnBorder(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode) {
	return Leadtools.Internal.LtDisExports.L_SetBitmapRgnBorder((void*) pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode);
}

internal static unsafe int L_CalculatePaintModeRectangle(uint uSrcWidth, uint uSrcHeight, tagRECT* prcDestRect, uint uSizeMode, uint uHorzAlignMode, uint uVertAlignMode) {
	return Leadtools.Internal.LtDisExports.L_CalculatePaintModeRectangle(uSrcWidth, uSrcHeight, (void*) prcDestRect, uSizeMode, uHorzAlignMode, uVertAlignMode);
}

/// <summary>
/// The bitmap array is passed as a pointer array together with its element count, and the two must
/// agree.
/// </summary>
internal static unsafe int L_PaintDCCMYKArray(HDC__* hDC, _BITMAPHANDLE** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle) {
	return Leadtools.Internal.LtDisExports.L_PaintDCCMYKArray((void*) hDC, (void**) ppBitmapArray, uBitmapArrayCount, (void*) pSrc, (void*) pClipSrc, (void*) pDst, (void*) pClipDst, uROP3, hClrHandle);
}

internal static unsafe int L_DoubleBufferEnable(void* hDoubleBufferHandle, int bEnable) {
	return Leadtools.Internal.LtDisExports.L_DoubleBufferEnable(hDoubleBufferHandle, bEnable);
}

/// <summary>
/// The new handle is written through phDoubleBufferHandle. It is released through
/// L_DoubleBufferDestroyHandle.
/// </summary>
internal static unsafe int L_DoubleBufferCreateHandle(void** phDoubleBufferHandle) {
	return Leadtools.Internal.LtDisExports.L_DoubleBufferCreateHandle(phDoubleBufferHandle);
}

internal static unsafe int L_DoubleBufferDestroyHandle(void* hDoubleBufferHandle) {
	return Leadtools.Internal.LtDisExports.L_DoubleBufferDestroyHandle(hDoubleBufferHandle);
}

/// <summary>
/// The device context returned by the native call is the one to paint into between Begin and End.
/// </summary>
internal static unsafe HDC__* L_DoubleBufferBegin(void* hDoubleBufferHandle, HDC__* hDC, int cx, int cy) {
	return (HDC__*) Leadtools.Internal.LtDisExports.L_DoubleBufferBegin(hDoubleBufferHandle, (void*) hDC, cx, cy);
}

internal static unsafe int L_DoubleBufferEnd(void* hDoubleBufferHandle, HDC__* hDC) {
	return Leadtools.Internal.LtDisExports.L_DoubleBufferEnd(hDoubleBufferHandle, (void*) hDC);
}

internal static unsafe int L_StopMagGlass(HWND__* hWnd) {
	return Leadtools.Internal.LtDisExports.L_StopMagGlass((void*) hWnd);
}

internal static unsafe int L_UpdateMagGlassRect(HWND__* hWnd, tagRECT* prcDst) {
	return Leadtools.Internal.LtDisExports.L_UpdateMagGlassRect((void*) hWnd, (void*) prcDst);
}

internal static unsafe int L_UpdateMagGlassPaintFlags(HWND__* hWnd, uint uPaintFlags) {
	return Leadtools.Internal.LtDisExports.L_UpdateMagGlassPaintFlags((void*) hWnd, uPaintFlags);
}

internal static unsafe int L_UpdateMagGlass(HWND__* hWnd, uint* pColor, byte* pMaskPlane, int nMaskPlaneStart, int nMaskPlaneEnd, int bUpdateBitmap) {
	return Leadtools.Internal.LtDisExports.L_UpdateMagGlass((void*) hWnd, pColor, pMaskPlane, nMaskPlaneStart, nMaskPlaneEnd, bUpdateBitmap);
}

internal static unsafe int L_UpdateMagGlassBitmap(HWND__* hWnd, _BITMAPHANDLE* pBitmap, int bUpdateBitmap) {
	return Leadtools.Internal.LtDisExports.L_UpdateMagGlassBitmap((void*) hWnd, (void*) pBitmap, bUpdateBitmap);
}

internal static unsafe int L_WindowHasMagGlass(HWND__* hWnd) {
	return Leadtools.Internal.LtDisExports.L_WindowHasMagGlass((void*) hWnd);
}

internal static unsafe int L_SetMagGlassPaintOptions(HWND__* hWnd, _MAGGLASSPAINTOPTIONS* pMagGlassPaintOptions) {
	return Leadtools.Internal.LtDisExports.L_SetMagGlassPaintOptions((void*) hWnd, (void*) pMagGlassPaintOptions);
}

internal static unsafe int L_ShowMagGlass(HWND__* hWnd, int bShowMagGlass) {
	return Leadtools.Internal.LtDisExports.L_ShowMagGlass((void*) hWnd, bShowMagGlass);
}

internal static unsafe int L_SetMagGlassPos(HWND__* hWnd, int xPos, int yPos) {
	return Leadtools.Internal.LtDisExports.L_SetMagGlassPos((void*) hWnd, xPos, yPos);
}

internal static unsafe int L_UpdateMagGlassShape(HWND__* hWnd, uint uMagGlassShape, HRGN__* hMagGlassRgn) {
	return Leadtools.Internal.LtDisExports.L_UpdateMagGlassShape((void*) hWnd, uMagGlassShape, (void*) hMagGlassRgn);
}
#endif

/// <summary>
/// The memset and memcpy overloads differ only in pointer type. count is passed to the native call
/// unchanged, with no scaling by element size.
/// </summary>
internal static unsafe void memset(char* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
internal static unsafe void memset(STATISTIC* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
#if WINDOWS_NATIVE
/// <summary>
/// This follows the same pattern as BstrDataDelete. The destructor always runs, and bit 0 of flags
/// decides whether the memory is also freed.
/// </summary>
internal static unsafe void* DeleteScanSoftHelper(Leadtools.Forms.Ocr.Professional.Internal.ScanSoftHelper* helper, uint flags) {
	DestructScanSoftHelper(helper);
	if ((flags & 1u) != 0) {
		delete((void*) helper);
	}
	return (void*) helper;
}
/// <summary>
/// These file helpers always call the wide-character Win32 functions, so every path must be a
/// null-terminated UTF-16 string.
/// </summary>
internal static unsafe int DeleteFile(char* lpFileName) {
	return DeleteFileW(lpFileName);
}
internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists) {
	return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
}
internal static unsafe uint GetTempFileName(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName) {
	return GetTempFileNameW(lpPathName, lpPrefixString, uUnique, lpTempFileName);
}
#endif
internal static unsafe void memset(LETTER* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
internal static unsafe void memset(IMG_INFO* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
internal static unsafe void memset(tagRGBQUAD* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
internal static unsafe void memcpy(tagRGBQUAD* dest, tagRGBQUAD* src, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
}
internal static unsafe void memset(_BITMAPHANDLE* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
/// <summary>
/// This is exponentiation by squaring. Each set bit of |_Y| multiplies in the matching power
/// _X^(2^k). For example, with _X = 3 and _Y = 5 (binary 101): result = 3, _X becomes 9; the next
/// bit is clear and _X becomes 81; the last bit gives result = 3 * 81 = 243.
/// </summary>
internal static double powapp(double _X, int _Y)
    {
// The magnitude is kept unsigned. For int.MinValue, -_Y wraps back to int.MinValue in unchecked
// code, and the cast gives 2147483648, which is the correct magnitude.
uint nabs;

    // Drop _Y's sign without calling abs
    if (_Y >= 0)
        nabs = (uint)_Y;
    else
        nabs = (uint)-_Y;

    // When _Y is 0 the loop exits on its first pass, so the result is 1 even when _X is 0.
    double result = 1.0;

    // Repeatedly compute power of two
    for (;;)
    {
        // If lowest bit of _Y set, multiply in this power
        if ((nabs & 1) != 0)
            result *= _X;

        // Get next power of two
        nabs >>= 1;
        // The loop breaks before squaring, so no square is computed after the last bit. That extra
        // square would go unused and could overflow to infinity.
        if (nabs == 0)
            break;
        _X *= _X;
    }

    // Ensure correct sign and return
    if (_Y < 0)
        return 1.0 / result;
    else
        return result;
    
    }

/// <summary>
/// An integer exponent always goes through the squaring loop above.
/// </summary>
internal static double pow(double _X, int _Y) {
	return powapp(_X, _Y);
}

/// <summary>
/// Without a registered helper, progress is reported as OK so that recognition continues. Otherwise
/// the helper's answer, including any error it returns, is passed back unchanged.
/// </summary>
internal static unsafe RECERR ProgressCallback(PROGRESSMONITOR* pm, void* pContext) {
	if (Leadtools.Forms.Ocr.Professional.Internal.ProgressCallbackHelper.StaticInstance == null)
		return RECERR.RCERR_OK;
	return Leadtools.Forms.Ocr.Professional.Internal.ProgressCallbackHelper.StaticInstance.ProgressMonitor(pm, pContext);
}
internal static unsafe void memset(ZONE* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
internal static unsafe void memcpy(ZONE* dest, ZONE* src, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
}
internal static unsafe void memset(sbyte* dest, int c, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
}
/// <summary>
/// The destination and source differ only in signedness; the bytes are copied without conversion.
/// </summary>
internal static unsafe void memcpy(sbyte* dest, byte* src, uint count) {
	Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
}
#if WINDOWS_NATIVE
internal static unsafe void* operator_new(uint sz) {
	return @new(sz);
}
internal static unsafe _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* data, char* s) {
	// The data block holds three 32-bit ints: slot 0 is the wide string pointer, slot 1 the narrow
	// string pointer, slot 2 the reference count. Pointers are stored as int, so this layout
	// assumes 4-byte pointers.
	int* fields = (int*) data;
	// The narrow copy starts absent, and the count starts at 1 for the single owner that
	// constructs the block.
	fields[1] = 0;
	fields[2] = 1;
	char* wc = SysAllocString(s);
	fields[0] = (int) wc;
	// An error is raised only when a non-null source produced no string. A null source leaves slot
	// 0 zero and is accepted.
	if (wc == null && s != null)
		_com_issue_error(-2147024882);
	return data;
}
internal static unsafe _bstr_t* BstrConstruct(_bstr_t* bstr, char* s) {
	// The 12 bytes are the three int slots that BstrDataConstruct fills.
	_bstr_t.Data_t* allocated = (_bstr_t.Data_t*) @new(12u);
	_bstr_t.Data_t* newData = null;
	// This is set only after construction returns. If BstrDataConstruct raises, the finally block
	// frees the raw allocation, so a failed construction does not leak it.
	bool nested = false;
	try {
		if (allocated != null)
			newData = BstrDataConstruct(allocated, s);
		nested = true;
	} finally {
		if (!nested)
			delete((void*) allocated);
	}
	*(int*) bstr = (int) newData;
	if (newData == null)
		_com_issue_error(-2147024882);
	return bstr;
}
/// <summary>
/// Either string may be absent. A zero slot is skipped, so a block built from a null source can be
/// destroyed.
/// </summary>
internal static unsafe void BstrDataDestructor(_bstr_t.Data_t* data) {
	int* fields = (int*) data;
	uint wide = (uint) fields[0];
	if (wide != 0) {
		SysFreeString((char*) wide);
	}
	uint narrow = (uint) fields[1];
	if (narrow != 0) {
		delete((void*) narrow);
	}
}
/// <summary>
/// This frees both strings but not the data block, and it leaves the slot values as they were.
/// </summary>
internal static unsafe void BstrDataFreeStrings(_bstr_t.Data_t* data) {
	int* fields = (int*) data;
	uint wide = (uint) fields[0];
	if (wide != 0) {
		SysFreeString((char*) wide);
	}
	uint narrow = (uint) fields[1];
	if (narrow != 0) {
		delete((void*) narrow);
	}
}
/// <summary>
/// Bit 0 of fDelete selects whether the block itself is freed after its strings. Without it, only
/// the strings are released. The pointer is returned either way.
/// </summary>
internal static unsafe void* BstrDataDelete(_bstr_t.Data_t* data, uint fDelete) {
	BstrDataDestructor(data);
	if ((fDelete & 1) != 0) {
		delete((void*) data);
	}
	return (void*) data;
}
internal static unsafe uint BstrDataRelease(_bstr_t.Data_t* data) {
	int* fields = (int*) data;
	// The decrement is interlocked, so wrappers on different threads can share one block. Only the
	// caller that brings the count to zero destroys and frees it. For example, a block shared by
	// two wrappers is freed on the second release.
	uint refcount = unchecked((uint) InterlockedDecrement(fields + 2));
	if (refcount == 0 && data != null) {
		BstrDataDestructor(data);
		delete((void*) data);
	}
	return refcount;
}
internal static unsafe void BstrFree(_bstr_t* bstr) {
	// The data pointer is zeroed after release, so a second call on the same wrapper is a no-op
	// rather than a second decrement.
	uint data = (uint) (*(int*) bstr);
	if (data != 0) {
		BstrDataRelease((_bstr_t.Data_t*) data);
		*(int*) bstr = 0;
	}
}
internal static unsafe void BstrClear(_bstr_t* bstr) {
	// This has the same behaviour as BstrFree: release one reference, then clear the pointer.
	uint data = (uint) (*(int*) bstr);
	if (data != 0) {
		BstrDataRelease((_bstr_t.Data_t*) data);
		*(int*) bstr = 0;
	}
}
/// <summary>
/// The wide string pointer sits at offset 0, so the block's own address is the address of that
/// slot.
/// </summary>
internal static unsafe char** BstrDataGetAddress(_bstr_t.Data_t* data) {
	return (char**) data;
}
/// <summary>
/// The GUIDs are compared byte by byte over all 16 bytes, with the first mismatch returning 0. The
/// result is an int 1 or 0 in BOOL style.
/// </summary>
internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
byte* p = (byte*) rguid1;
    byte* s = (byte*) rguid2;
    for (long cb = 16; cb > 0; cb -= 1, p += 1, s += 1) {
        byte c1 = *p;
        byte c2 = *s;
        if (c1 != c2) {
                return 0;
            }
    }
    return 1;
    
    }

/// <summary>
/// Every IDispatch entry of the sink returns the same fixed negative HRESULT, which is a COM
/// failure code. Callers never get type information or dispatch through it.
/// </summary>
internal static unsafe int EventSinkInvoke(ATL.ev* sink, _GUID* iid, int lcid, uint flags, ATL._ATL_FUNC_INFO* pFuncInfo) {
	return -2147467263;
}
/// <summary>
/// The variant memory is initialised in place. No allocation happens here.
/// </summary>
internal static unsafe ATL.CComVariant* CComVariantConstruct(ATL.CComVariant* variant) {
	VariantInit((tagVARIANT*) variant);
	return variant;
}
internal static unsafe int CComVariantClear(ATL.CComVariant* variant) {
	return VariantClear((tagVARIANT*) variant);
}
/// <summary>
/// The result of VariantClear is dropped here. Use CComVariantClear when the HRESULT matters.
/// </summary>
internal static unsafe void CComVariantDestruct(ATL.CComVariant* variant) {
	VariantClear((tagVARIANT*) variant);
}
internal static unsafe int EventSinkGetIDsOfNames(ATL.ev* sink, _GUID* iid, char** rgszNames, uint cNames, uint lcid, int* rgDispId) {
	return -2147467263;
}
internal static unsafe int EventSinkGetTypeInfo(ATL.ev* sink, uint itinfo, uint lcid, ITypeInfo** pptinfo) {
	return -2147467263;
}
internal static unsafe int EventSinkGetTypeInfoCount(ATL.ev* sink, uint* pcTypeInfo) {
	return -2147467263;
}
/// <summary>
/// Reference counting is not done. AddRef and Release always return 1, and the sink's lifetime is
/// never ended through them.
/// </summary>
internal static unsafe uint EventSinkAddRef(ATL.ev* sink) {
	return 1u;
}
internal static unsafe uint EventSinkRelease(ATL.ev* sink) {
	return 1u;
}
internal static unsafe int DispEventUnadvise(ATL._IDispEvent* dispEvent, IUnknown* pUnk, _GUID* piid) {
	// The advise cookie is read from byte offset 40 of the event object. This offset must match
	// the object's layout.
	int* cookie = (int*) ((byte*) dispEvent + 40);
	int hr = AtlUnadvise(pUnk, piid, (uint) *cookie);
	*cookie = unchecked((int) 0xFEFEFEFE);
	return hr;
}
internal static unsafe ATL.eg* EventGroupConstruct(ATL.eg* group) {
	*(int*) group = 0;
	return group;
}
#endif
}
