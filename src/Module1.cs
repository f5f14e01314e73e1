/*
 * Static helpers that work on raw pointers to native objects, in three groups. GDI+ wrapper
 * objects (Graphics, GraphicsPath, Font, FontFamily and others) keep their native handle in the
 * first slot and a last-error status at byte offset 4, and the helpers read or write those slots
 * directly. COM and ATL values (_bstr_t, _variant_t, CComBSTR, CComVariant, CHandle, CRegKey) are
 * copied, moved or freed, and a negative HRESULT is raised through _com_issue_error or ATLThrow.
 * The remaining methods pass memory, locale, resource-log and Win32 GDI calls to
 * Leadtools.Internal.LtSystemExports, carrying a source line and file name so each allocation can
 * be tracked. Ownership moves by nulling the source slot, so a handle stays with exactly one
 * holder until a Destruct, Detach or delete call releases it.
 */
using System.Runtime.InteropServices;
using System.Security;

using Leadtools;

 internal partial class Module1
 {
     /// <summary>
     /// Variant type tags written into the first 16-bit field of a CComVariant. 0 and 10 are the
     /// COM VARTYPE values VT_EMPTY and VT_ERROR.
     /// </summary>
     private const short VariantTypeEmpty = 0;
     private const short VariantTypeError = 10;
 
 
     /// <summary>
     /// Releases memory through GdipFree. This is the counterpart of GdiplusBase_New, and the
     /// deleting destructors below use the same call to free wrapper memory.
     /// </summary>
     internal unsafe static  void GdiplusBase_Delete(void* in_pVoid)
     {
         GdipFree(in_pVoid);
     }
 
 
     /// <summary>
     /// Allocates in_size bytes from the GDI+ allocator. Release the block with GdiplusBase_Delete,
     /// not with the L_ allocation helpers, because the two use different heaps.
     /// </summary>
     internal unsafe static  void* GdiplusBase_New(uint in_size)
     {
         return GdipAlloc(in_size);
     }
 
 
     /// <summary>
     /// Copies the whole struct by value and returns the destination, so the call can stand in for
     /// a copy constructor and be chained.
     /// </summary>
     internal unsafe static  Gdiplus.SizeF* SizeF_Copy(Gdiplus.SizeF* c, Gdiplus.SizeF* size)
     {
         *c = *size;
         return c;
     }
 
 
     internal unsafe static  Gdiplus.Size* Size_Copy(Gdiplus.Size* c, Gdiplus.Size* size)
     {
         *c = *size;
         return c;
     }
 
 
     /// <summary>
     /// Zeroes both coordinates. PointF_Construct(c, x, y) shows the layout: X is the float at
     /// offset 0 and Y the float at offset 4.
     /// </summary>
     internal unsafe static  Gdiplus.PointF* PointF_Construct(Gdiplus.PointF* c)
     {
         *(float*)((byte*)c + 4) = 0.0f;
         *(float*)c = 0.0f;
         return c;
     }
 
 
     /// <summary>
     /// Plain struct copy; the destination is returned for chaining, as in the other Construct and
     /// Copy helpers.
     /// </summary>
     internal unsafe static  Gdiplus.PointF* PointF_Construct(Gdiplus.PointF* c, Gdiplus.PointF* point)
     {
         *c = *point;
         return c;
     }
 
 
     /// <summary>
     /// Writes X at offset 0 and Y at offset 4. For example, (3.5f, -1f) leaves c reading as X=3.5,
     /// Y=-1.
     /// </summary>
     internal unsafe static  Gdiplus.PointF* PointF_Construct(Gdiplus.PointF* c, float x, float y)
     {
         *(float*)c = x;
         *(float*)((byte*)c + 4) = y;
         return c;
     }
 
 
     /// <summary>
     /// Bitwise copy of an integer point; no native resource is involved, so nothing is shared or
     /// reference-counted.
     /// </summary>
     internal unsafe static  Gdiplus.Point* Point_Copy(Gdiplus.Point* c, Gdiplus.Point* point)
     {
         *c = *point;
         return c;
     }
 
 
     /// <summary>
     /// Zeroes all four floats of the rectangle, giving a rectangle at the origin with zero size.
     /// </summary>
     internal unsafe static  Gdiplus.RectF* RectF_Construct(Gdiplus.RectF* c)
     {
         *(float*)((byte*)c + 12) = 0.0f;
         *(float*)((byte*)c + 8) = 0.0f;
         *(float*)((byte*)c + 4) = 0.0f;
         *(float*)c = 0.0f;
         return c;
     }
 
 
     /// <summary>
     /// Layout is X at 0, Y at 4, Width at 8, Height at 12. For example, (10, 20, 100, 50) covers x
     /// from 10 to 110 and y from 20 to 70.
     /// </summary>
     internal unsafe static  Gdiplus.RectF* RectF_Construct(Gdiplus.RectF* c, float x, float y, float width, float height)
     {
         *(float*)c = x;
         *(float*)((byte*)c + 4) = y;
         *(float*)((byte*)c + 8) = width;
         *(float*)((byte*)c + 12) = height;
         return c;
     }
 
 
     /// <summary>
     /// The handle slot is cleared before the clone, so it holds null if GdipCloneStringFormat
     /// leaves its output unwritten. The clone's status is stored at offset 4 whether it is Ok or
     /// not, unlike the SetStatus helpers, which keep only failures.
     /// </summary>
     internal unsafe static  Gdiplus.StringFormat* StringFormat_Copy(Gdiplus.StringFormat* c, Gdiplus.StringFormat* source)
     {
         *(int*)c = 0;
         *(Gdiplus.Status*)((byte*)c + 4) = GdipCloneStringFormat(*(Gdiplus.GpStringFormat**)source, (Gdiplus.GpStringFormat**)c);
         return c;
     }
 
 
     /// <summary>
     /// Same two-step pattern as StringFormat_Copy: clear the handle slot, then store the result of
     /// GdipCreatePath as the object's status. Callers should check that status before using the
     /// path.
     /// </summary>
     internal unsafe static  Gdiplus.GraphicsPath* GraphicsPath_Construct(Gdiplus.GraphicsPath* c, Gdiplus.FillMode fillMode)
     {
         *(int*)c = 0;
         *(Gdiplus.Status*)((byte*)c + 4) = GdipCreatePath(fillMode, (Gdiplus.GpPath**)c);
         return c;
     }
 
 
     /// <summary>
     /// Deletes only the native path held in the first slot. The wrapper's own memory is left for
     /// the caller to release.
     /// </summary>
     internal unsafe static  void GraphicsPath_Destruct(Gdiplus.GraphicsPath* c)
     {
         GdipDeletePath(*(Gdiplus.GpPath**)c);
     }
 
 
     /// <summary>
     /// Overwrites the handle without deleting the path it held, so the caller must first release
     /// or transfer the old path to avoid losing it.
     /// </summary>
     internal unsafe static  void GraphicsPath_SetNativePath(Gdiplus.GraphicsPath* c, Gdiplus.GpPath* nativePath)
     {
         *(Gdiplus.GpPath**)c = nativePath;
     }
 
 
     /// <summary>
     /// Records a status only when it is a failure, so an earlier error survives later successful
     /// calls. Example: after InvalidParameter is stored, passing Ok returns Ok but offset 4 still
     /// holds InvalidParameter.
     /// </summary>
     internal unsafe static  Gdiplus.Status GraphicsPath_SetStatus(Gdiplus.GraphicsPath* c, Gdiplus.Status status)
     {
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             return status;
         }
         else
         {
             return Gdiplus.Status.Ok;
         }
     }
 
 
     /// <summary>
     /// Deletes the native graphics handle but not the wrapper. Graphics_DeletingDestructor adds
     /// the optional free.
     /// </summary>
     internal unsafe static  void Graphics_Destruct(Gdiplus.Graphics* c)
     {
         GdipDeleteGraphics(*(Gdiplus.GpGraphics**)c);
     }
 
 
     /// <summary>
     /// On failure the status from GdipSetTextRenderingHint is recorded at offset 4, following the
     /// Graphics_SetStatus rule. Success returns Ok and leaves any earlier error in place.
     /// </summary>
     internal unsafe static  Gdiplus.Status Graphics_SetTextRenderingHint(Gdiplus.Graphics* c, Gdiplus.TextRenderingHint newMode)
     {
         Gdiplus.Status result;
         Gdiplus.Status status = GdipSetTextRenderingHint(*(Gdiplus.GpGraphics**)c, newMode);
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             result = status;
         }
         else
         {
             result = Gdiplus.Status.Ok;
         }
         return result;
     }
 
 
     /// <summary>
     /// Replaces the stored handle without deleting the previous one; ownership of the old handle
     /// stays with the caller.
     /// </summary>
     internal unsafe static  void Graphics_SetNativeGraphics(Gdiplus.Graphics* c, Gdiplus.GpGraphics* graphics)
     {
         *(Gdiplus.GpGraphics**)c = graphics;
     }
 
 
     /// <summary>
     /// Same rule as GraphicsPath_SetStatus: only non-Ok values are written, and the argument is
     /// always returned.
     /// </summary>
     internal unsafe static  Gdiplus.Status Graphics_SetStatus(Gdiplus.Graphics* c, Gdiplus.Status status)
     {
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             return status;
         }
         else
         {
             return Gdiplus.Status.Ok;
         }
     }
 
 
     /// <summary>
     /// Matrix and pen are optional. A null wrapper passes null to GDI+, and a non-null one passes
     /// the native handle read from its first slot. GDI+ writes the bounds into bounds, and a
     /// failure is also recorded on the path at offset 4.
     /// </summary>
     internal unsafe static  Gdiplus.Status GraphicsPath_GetBounds(Gdiplus.GraphicsPath* c, Gdiplus.RectF* bounds, Gdiplus.Matrix* matrix, Gdiplus.Pen* pen)
     {
         // Both start as null so that an omitted argument reaches GdipGetPathWorldBounds as null.
         Gdiplus.Matrix* nativeMatrix = null;
         Gdiplus.GpPen* nativePen = null;
         if (matrix != null)
         {
             nativeMatrix = *(Gdiplus.Matrix**)matrix;
         }
         if (pen != null)
         {
             nativePen = *(Gdiplus.GpPen**)pen;
         }
         Gdiplus.Status result;
         Gdiplus.Status status = GdipGetPathWorldBounds(*(Gdiplus.GpPath**)c, bounds, nativeMatrix, nativePen);
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             result = status;
         }
         else
         {
             result = Gdiplus.Status.Ok;
         }
         return result;
     }
 
 
     /// <summary>
     /// Leaves an empty family: null handle at offset 0 and status Ok, since the GDI+ Status value
     /// Ok is 0.
     /// </summary>
     internal unsafe static  Gdiplus.FontFamily* FontFamily_Construct(Gdiplus.FontFamily* c)
     {
         *(int*)c = 0;
         *(int*)((byte*)c + 4) = 0;
         return c;
     }
 
 
     /// <summary>
     /// The font collection's native handle is read from offset 4 of the FontCollection wrapper,
     /// not offset 0 as for the other wrappers here. With a null collection, null is passed through
     /// to GdipCreateFontFamilyFromName.
     /// </summary>
     internal unsafe static  Gdiplus.FontFamily* FontFamily_Construct(Gdiplus.FontFamily* c, char* name, Gdiplus.FontCollection* fontCollection)
     {
         *(int*)c = 0;
         Gdiplus.GpFontCollection* nativeCollection = null;
         if (fontCollection != null)
         {
             nativeCollection = *(Gdiplus.GpFontCollection**)((byte*)fontCollection + 4);
         }
         *(Gdiplus.Status*)((byte*)c + 4) = GdipCreateFontFamilyFromName(name, nativeCollection, (Gdiplus.GpFontFamily**)c);
         return c;
     }
 
 
     internal unsafe static  void FontFamily_Destruct(Gdiplus.FontFamily* c)
     {
         GdipDeleteFontFamily(*(Gdiplus.GpFontFamily**)c);
     }
 
 
     /// <summary>
     /// Read-and-reset: returns the stored status and then clears it to Ok. A second call returns
     /// Ok unless a new failure has been recorded in between.
     /// </summary>
     internal unsafe static  Gdiplus.Status FontFamily_GetLastStatus(Gdiplus.FontFamily* c)
     {
         Gdiplus.Status result = *(Gdiplus.Status*)((byte*)c + 4);
         *(Gdiplus.Status*)((byte*)c + 4) = Gdiplus.Status.Ok;
         return result;
     }
 
 
     /// <summary>
     /// Records failures only, the same as the other SetStatus helpers, so FontFamily_GetLastStatus
     /// still reports the first unreported error.
     /// </summary>
     internal unsafe static  Gdiplus.Status FontFamily_SetStatus(Gdiplus.FontFamily* c, Gdiplus.Status status)
     {
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             return status;
         }
         else
         {
             return Gdiplus.Status.Ok;
         }
     }
 
 
     /// <summary>
     /// Deletes the native font only; Font_DeletingDestructor also frees the wrapper.
     /// </summary>
     internal unsafe static  void Font_Destruct(Gdiplus.Font* c)
     {
         GdipDeleteFont(*(Gdiplus.GpFont**)c);
     }
 
 
     /// <summary>
     /// A null family is rejected before any native call and InvalidParameter is recorded on the
     /// font. Otherwise GdipGetFamily writes the native family handle into the family's first slot.
     /// On failure the status is stored on both the family and the font, so either object's last
     /// status reports it.
     /// </summary>
     internal unsafe static  Gdiplus.Status Font_GetFamily(Gdiplus.Font* c, Gdiplus.FontFamily* family)
     {
         Gdiplus.Status result;
         if (family == null)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = Gdiplus.Status.InvalidParameter;
             result = Gdiplus.Status.InvalidParameter;
         }
         else
         {
             Gdiplus.Status status = GdipGetFamily(*(Gdiplus.GpFont**)c, (Gdiplus.GpFontFamily**)family);
             if (status != Gdiplus.Status.Ok)
             {
                 *(Gdiplus.Status*)((byte*)family + 4) = status;
                 *(Gdiplus.Status*)((byte*)c + 4) = status;
             }
             result = status;
         }
         return result;
     }
 
 
     internal unsafe static  Gdiplus.Status Font_SetStatus(Gdiplus.Font* c, Gdiplus.Status status)
     {
         if (status != Gdiplus.Status.Ok)
         {
             *(Gdiplus.Status*)((byte*)c + 4) = status;
             return status;
         }
         else
         {
             return Gdiplus.Status.Ok;
         }
     }
 
 
     /// <summary>
     /// Image keeps its native handle at offset 4, not offset 0 as Graphics, Font and GraphicsPath
     /// do, so code using the shared status offset does not apply to Image.
     /// </summary>
     internal unsafe static  void Image_SetNativeImage(Gdiplus.Image* c, Gdiplus.GpImage* nativeImage)
     {
         *(Gdiplus.GpImage**)((byte*)c + 4) = nativeImage;
     }
 
 
     /// <summary>
     /// Always deletes the native graphics, then frees the wrapper memory only when bit 0 of e is
     /// set. For example, e = 1 releases both, while e = 0 releases only the native handle and
     /// leaves the memory to the caller.
     /// </summary>
     internal unsafe static  void* Graphics_DeletingDestructor(Gdiplus.Graphics* c, uint e)
     {
         GdipDeleteGraphics(*(Gdiplus.GpGraphics**)c);
         if ((e & 1u) != 0u)
         {
             GdipFree(c);
         }
         return c;
     }
 
 
     /// <summary>
     /// Same flag rule as Graphics_DeletingDestructor, applied to the native font: bit 0 of e
     /// decides whether GdipFree also releases the wrapper.
     /// </summary>
     internal unsafe static  void* Font_DeletingDestructor(Gdiplus.Font* c, uint e)
     {
         GdipDeleteFont(*(Gdiplus.GpFont**)c);
         if ((e & 1u) != 0u)
         {
             GdipFree(c);
         }
         return c;
     }


 
     /// <summary>
     /// Removes a handle from the Leadtools resource tracker, tagged with the caller's line and
     /// file. Pair it with L_ResourceAdd for the same type and handle.
     /// </summary>
     internal unsafe static  void L_ResourceRemove(RESOURCE_TYPE type, void* handle, int line, char* fileName)
     {
         Leadtools.Internal.LtSystemExports.L_ResourceRemove(type, handle, line, fileName);
     }
 
 
     /// <summary>
     /// Registers a handle with the resource tracker, recording the creation site so a leak report
     /// can point to it.
     /// </summary>
     internal unsafe static  void L_ResourceAdd(RESOURCE_TYPE type, void* handle, int line, char* fileName)
     {
         Leadtools.Internal.LtSystemExports.L_ResourceAdd(type, handle, line, fileName);
     }
 
 
     /// <summary>
     /// Only negative HRESULTs, those with the failure bit set, raise through _com_issue_error.
     /// Zero and positive success codes return silently.
     /// </summary>
     internal static  void ComCheckError(int hr)
     {
         if (hr < 0)
         {
             _com_issue_error(hr);
         }
     }
 
 
     /// <summary>
     /// Shares the source's data block instead of duplicating the string. The reference count at
     /// offset 8 of the block is raised atomically, and a null block leaves c null with no count
     /// change.
     /// </summary>
     internal unsafe static  _bstr_t* Bstr_Copy(_bstr_t* c, _bstr_t* s)
     {
         _bstr_t.Data_t* pData_ = *(_bstr_t.Data_t**)s;
         *(_bstr_t.Data_t**)c = pData_;
         if (pData_ != null)
         {
             InterlockedIncrement((int*)((byte*)pData_ + 8));
         }
         return c;
     }
 
 
     /// <summary>
     /// Adds a reference to the block the _bstr_t already holds; a null block is skipped.
     /// </summary>
     internal unsafe static  void Bstr_AddRef(_bstr_t* c)
     {
         _bstr_t.Data_t* pData_ = *(_bstr_t.Data_t**)c;
         if (pData_ != null)
         {
             InterlockedIncrement((int*)((byte*)pData_ + 8));
         }
     }
 
 
     /// <summary>
     /// Increments the count at offset 8 atomically and returns the value read back from that field
     /// afterwards. For example, a count of 1 becomes 2 and 2 is returned.
     /// </summary>
     internal unsafe static  uint BstrData_AddRef(_bstr_t.Data_t* c)
     {
         int* pInt_ = (int*)((byte*)c + 8);
         InterlockedIncrement(pInt_);
         return (uint)(*(int*)pInt_);
     }
 
 
     /// <summary>
     /// VariantInit runs first because VariantCopy clears the destination before copying, and
     /// uninitialised memory would be read as a live variant. A failing HRESULT is raised through
     /// _com_issue_error.
     /// </summary>
     internal unsafe static  _variant_t* Variant_Copy(_variant_t* c, _variant_t* varSrc)
     {
         VariantInit((tagVARIANT*)c);
         int hr = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
         if (hr < 0)
         {
             _com_issue_error(hr);
         }
         return c;
     }
 
 
     /// <summary>
     /// Stores the HRESULT as the exception's only initialised field, at offset 0.
     /// </summary>
     internal unsafe static  ATL.CAtlException* AtlException_Construct(ATL.CAtlException* c, int hr)
     {
         *(int*)c = hr;
         return c;
     }
 
 
     /// <summary>
     /// Deletes the Win32 critical section and always reports 0. It must not be in use by any
     /// thread when called.
     /// </summary>
     internal unsafe static  int CriticalSection_Term(ATL.CComCriticalSection* c)
     {
         DeleteCriticalSection((_RTL_CRITICAL_SECTION*)c);
         return 0;
     }
 
 
     /// <summary>
     /// Duplicates the BSTR by byte length, so embedded nulls and odd byte counts are kept. A null
     /// source gives a null copy. If the source is non-null but the allocation returned null,
     /// ATLThrow is raised with the failure code shown.
     /// </summary>
     internal unsafe static  ATL.CComBSTR* ComBstr_Copy(ATL.CComBSTR* c, ATL.CComBSTR* src)
     {
         char* pText_;
         char* source_ = *(char**)src;
         if (source_ == null)
         {
             pText_ = null;
         }
         else
         {
             pText_ = SysAllocStringByteLen((sbyte*)source_, SysStringByteLen(source_));
         }
         *(char**)c = pText_;
         // The source is checked again, so a null result only counts as a failure when there was
         // something to copy.
         if (*(char**)src != null)
         {
             if (pText_ == null)
             {
                 ATLThrow(-2147024882);
             }
         }
         return c;
     }
 
 
     /// <summary>
     /// Returns a newly allocated copy that the caller owns and must free with SysFreeString; the
     /// object's own string is unchanged. A null string gives null.
     /// </summary>
     internal unsafe static  char* ComBstr_CopyString(ATL.CComBSTR* c)
     {
         char* text_ = *(char**)c;
         if (text_ == null)
         {
             return null;
         }
         else
         {
             return SysAllocStringByteLen((sbyte*)text_, SysStringByteLen(text_));
         }
     }
 
 
     /// <summary>
     /// True only when no BSTR pointer is held; an allocated empty string counts as not null.
     /// </summary>
     [return: MarshalAs(UnmanagedType.U1)]
     internal unsafe static  bool ComBstr_IsNull(ATL.CComBSTR* c)
     {
         return *(char**)c == null;
     }
 
 
     /// <summary>
     /// Frees the held BSTR but does not clear the slot, so the object must not be used or
     /// destroyed again afterwards.
     /// </summary>
     internal unsafe static  void ComBstr_Destruct(ATL.CComBSTR* c)
     {
         SysFreeString(*(char**)c);
     }
 
 
     /// <summary>
     /// The type tag is set to empty before copying so VariantCopy does not try to release leftover
     /// bytes in the destination. On failure the variant becomes an error variant holding hr at
     /// offset 8, and ATLThrow raises it.
     /// </summary>
     internal unsafe static  ATL.CComVariant* ComVariant_Copy(ATL.CComVariant* c, ATL.CComVariant* varSrc)
     {
         *(short*)c = VariantTypeEmpty;
         int hr = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
         if (hr < 0)
         {
             *(short*)c = VariantTypeError;
             *(int*)((byte*)c + 8) = hr;
             ATLThrow(hr);
         }
         return c;
     }
 
 
     /// <summary>
     /// Returns the raw HRESULT without throwing and without marking the variant as an error; the
     /// caller decides what to do with a failure.
     /// </summary>
     internal unsafe static  int ComVariant_CopyFrom(ATL.CComVariant* c, tagVARIANT* pSrc)
     {
         return VariantCopy((tagVARIANT*)c, pSrc);
     }
 
 
     /// <summary>
     /// Throwing variant of ComVariant_CopyFrom. On failure the destination is set to an error
     /// variant carrying hr before ATLThrow raises it.
     /// </summary>
     internal unsafe static  void ComVariant_InternalCopy(ATL.CComVariant* c, tagVARIANT* pSrc)
     {
         int hr = VariantCopy((tagVARIANT*)c, pSrc);
         if (hr < 0)
         {
             *(short*)c = VariantTypeError;
             *(int*)((byte*)c + 8) = hr;
             ATLThrow(hr);
         }
     }
 
 
     /// <summary>
     /// Transfers ownership: the source slot is nulled so only c will close the handle. Whatever c
     /// held before is overwritten without being closed.
     /// </summary>
     internal unsafe static  ATL.CHandle* Handle_Move(ATL.CHandle* c, ATL.CHandle* h)
     {
         void* hDest_ = *(void**)h;
         *(void**)h = null;
         *(void**)c = hDest_;
         return c;
     }
 
 
     /// <summary>
     /// Takes ownership of h without closing any handle c already held.
     /// </summary>
     internal unsafe static  void Handle_Attach(ATL.CHandle* c, void* h)
     {
         *(void**)c = h;
     }
 
 
     /// <summary>
     /// Gives up ownership: the handle is returned and the slot cleared, so c will no longer close
     /// it and the caller must.
     /// </summary>
     internal unsafe static  void* Handle_Detach(ATL.CHandle* c)
     {
         void* h_ = *(void**)c;
         *(void**)c = null;
         return h_;
     }
 
 
     /// <summary>
     /// Nothing needs initialising; the pointer is returned unchanged for chaining.
     /// </summary>
     internal unsafe static  ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactories_Construct(ATL.CAtlReleaseManagedClassFactories* c)
     {
         return c;
     }
 
 
     /// <summary>
     /// Passes the address of bgw to _atexit_m, registering it to run at process exit.
     /// </summary>
     internal unsafe static  void RegisterAtExit()
     {
         _atexit_m(&bgw);
     }
 
 
     /// <summary>
     /// Moves the key handle and clears all three 4-byte slots of the source, so only c owns the
     /// key afterwards. The destination's slots at offsets 4 and 8 are zeroed rather than copied
     /// from the source.
     /// </summary>
     internal unsafe static  ATL.CRegKey* RegKey_Move(ATL.CRegKey* c, ATL.CRegKey* key)
     {
         HKEY__* hKey_ = *(HKEY__**)key;
         *(int*)key = 0;
         *(int*)((byte*)key + 4) = 0;
         *(int*)((byte*)key + 8) = 0;
         *(HKEY__**)c = hKey_;
         *(int*)((byte*)c + 4) = 0;
         *(int*)((byte*)c + 8) = 0;
         return c;
     }
 
 
     /// <summary>
     /// Returns the key handle and zeroes all three slots, leaving the caller responsible for
     /// closing the key.
     /// </summary>
     internal unsafe static  HKEY__* RegKey_Detach(ATL.CRegKey* c)
     {
         HKEY__* hKey_ = *(HKEY__**)c;
         *(int*)c = 0;
         *(int*)((byte*)c + 4) = 0;
         *(int*)((byte*)c + 8) = 0;
         return hKey_;
     }
 
 
     /// <summary>
     /// Stores the handle and zeroes the slots at offsets 4 and 8. Any key c held before is not
     /// closed.
     /// </summary>
     internal unsafe static  void RegKey_Attach(ATL.CRegKey* c, HKEY__* hKey)
     {
         *(HKEY__**)c = hKey;
         *(int*)((byte*)c + 4) = 0;
         *(int*)((byte*)c + 8) = 0;
     }
 
 
     /// <summary>
     /// Frees the BSTR held in the entry's first slot; no other field of the entry is released
     /// here.
     /// </summary>
     internal unsafe static  void StringDispId_Destruct(ATL.CComTypeInfoHolder.stringdispid* c)
     {
         SysFreeString(*(char**)c);
     }
 
 
     /// <summary>
     /// Returns the horizontal screen resolution as reported by the Leadtools system layer.
     /// </summary>
     internal static int L_GetScreenDpiX()
    {
        return Leadtools.Internal.LtSystemExports.L_GetScreenDpiX();
    }
  
 
     /// <summary>
     /// Vertical counterpart of L_GetScreenDpiX.
     /// </summary>
     internal static int L_GetScreenDpiY()
    {
        return Leadtools.Internal.LtSystemExports.L_GetScreenDpiY();
    }
  
 
     /// <summary>
     /// The memory helpers from here to L_MemoryChr pass their pointers and count straight to
     /// LtSystemExports; the pointer casts change nothing at run time.
     /// </summary>
     internal unsafe static void* L_MemoryCopy(void* dest ,void* src ,uint count)
    {
        return Leadtools.Internal.LtSystemExports.L_MemoryCopy((void*)dest ,(void*)src ,count);
    }
  
 
     /// <summary>
     /// Move forwarder, kept separate from L_MemoryCopy because the underlying call is a distinct
     /// export.
     /// </summary>
     internal unsafe static void L_MemoryMove(void* dest ,void* src ,uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemoryMove((void*)dest ,(void*)src ,count);
    }
  
 
     /// <summary>
     /// Returns the export's comparison result unchanged; the sign carries the ordering.
     /// </summary>
     internal unsafe static int L_MemoryCompare(void* dest ,void* src ,uint count)
    {
        return Leadtools.Internal.LtSystemExports.L_MemoryCompare((void*)dest ,(void*)src ,count);
    }
 
  
 
     /// <summary>
     /// Returns the result of the L_MemoryCompareI export unchanged.
     /// </summary>
     internal unsafe static int L_MemoryCompareI(void* dest ,void* src ,uint count)
    {
        return Leadtools.Internal.LtSystemExports.L_MemoryCompareI((void*)dest ,(void*)src ,count);
    }
 
  
 
     /// <summary>
     /// Fills count positions at dest with the value c, through the system export.
     /// </summary>
     internal unsafe static void L_MemorySet(void* dest ,int c ,uint count)
    {
        Leadtools.Internal.LtSystemExports.L_MemorySet((void*)dest ,c ,count);
    }
 
  
 
     /// <summary>
     /// Returns whatever pointer the export finds within count positions of buf, or its not-found
     /// result.
     /// </summary>
     internal unsafe static void* L_MemoryChr(void* buf ,int c ,uint count)
    {
        return Leadtools.Internal.LtSystemExports.L_MemoryChr((void*)buf ,c ,count);
    }
 
  
 
     /// <summary>
     /// Allocation forwarders pass the caller's line and file name so the tracker can report where
     /// an unfreed block came from. Free with the matching L_GlobalFree.
     /// </summary>
     internal unsafe static void* L_GlobalAlloc(uint num ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_GlobalAlloc(num ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Same as L_GlobalAlloc but calls the initialising export, L_GlobalAllocInit.
     /// </summary>
     internal unsafe static void* L_GlobalAllocInit(uint num ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_GlobalAllocInit(num ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Reallocates a block from the global allocator; use the returned pointer afterwards, since
     /// the block may move.
     /// </summary>
     internal unsafe static void* L_GlobalRealloc(void* ptr ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_GlobalRealloc((void*)ptr ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Releases a block from the L_Global allocators and returns the export's result code.
     /// </summary>
     internal unsafe static int L_GlobalFree(void* ptr ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_GlobalFree((void*)ptr ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Local-heap allocation; blocks from this family should be released with L_LocalFree, not
     /// L_GlobalFree.
     /// </summary>
     internal unsafe static void* L_LocalAlloc(uint num ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_LocalAlloc(num ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Initialising variant of L_LocalAlloc.
     /// </summary>
     internal unsafe static void* L_LocalAllocInit(uint num ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_LocalAllocInit(num ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Resizes a local block; keep the returned pointer because the block may move.
     /// </summary>
     internal unsafe static void* L_LocalRealloc(void* ptr ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_LocalRealloc((void*)ptr ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Initialising variant of L_LocalRealloc.
     /// </summary>
     internal unsafe static void* L_LocalReallocInit(void* ptr ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_LocalReallocInit((void*)ptr ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Frees a block from the L_Local family, tagged with the call site for tracking.
     /// </summary>
     internal unsafe static void L_LocalFree(void* ptr ,int line ,char* fileName)
    {
        Leadtools.Internal.LtSystemExports.L_LocalFree((void*)ptr ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Allocates an OS memory handle of the given type and size; its memory becomes usable through
     /// L_OsLockHandle.
     /// </summary>
     internal unsafe static void* L_OsAllocHandle(uint type ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_OsAllocHandle(type ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Same as L_OsAllocHandle but calls the initialising export, L_OsAllocHandleInit.
     /// </summary>
     internal unsafe static void* L_OsAllocHandleInit(uint flags ,uint size ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_OsAllocHandleInit(flags ,size ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Reallocates an OS handle with the given flags; the returned handle replaces the old one.
     /// </summary>
     internal unsafe static void* L_OsReallocHandle(void* handle ,uint size ,uint flags ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_OsReallocHandle((void*)handle ,size ,flags ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Returns a pointer to the handle's memory; pair each lock with L_OsUnlockHandle.
     /// </summary>
     internal unsafe static void* L_OsLockHandle(void* handle)
    {
        return Leadtools.Internal.LtSystemExports.L_OsLockHandle((void*)handle);
    }
 
  
 
     /// <summary>
     /// Unlocks a handle previously locked with L_OsLockHandle.
     /// </summary>
     internal unsafe static int L_OsUnlockHandle(void* handle)
    {
        return Leadtools.Internal.LtSystemExports.L_OsUnlockHandle((void*)handle);
    }
 
 
     /// <summary>
     /// Frees an OS handle and returns the export's result.
     /// </summary>
     internal unsafe static void* L_OsFreeHandle(void* handle ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_OsFreeHandle((void*)handle ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Starts resource logging with the given maximum allocation size; stop it with
     /// L_ResourceLogStop.
     /// </summary>
     internal  static void L_ResourceLogStart(uint maxAllocSize)
    {
        Leadtools.Internal.LtSystemExports.L_ResourceLogStart(maxAllocSize);
    }
 
  
 
     /// <summary>
     /// Stops logging and passes logFileName to the export as the log's target file.
     /// </summary>
     internal unsafe static void L_ResourceLogStop(char* logFileName)
    {
        Leadtools.Internal.LtSystemExports.L_ResourceLogStop(logFileName);
    }
 
  
 
     /// <summary>
     /// Logs one entry with its size, image dimensions and bits per pixel, tagged with the call
     /// site.
     /// </summary>
     internal unsafe static void L_ResourceLog(RESOURCE_LOG_TYPE type ,ulong size ,uint width ,uint height ,uint bitsPerPixel ,int line ,char* fileName)
    {
        Leadtools.Internal.LtSystemExports.L_ResourceLog(type ,size ,width ,height ,bitsPerPixel ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Switches leak detection by the enable flag; L_ResourceLeakReport writes the findings.
     /// </summary>
     internal  static void L_ResourceLeakDetect(int enable)
    {
        Leadtools.Internal.LtSystemExports.L_ResourceLeakDetect(enable);
    }
 
  
 
     /// <summary>
     /// Writes the tracked, unreleased resources to the named file.
     /// </summary>
     internal unsafe static void L_ResourceLeakReport(char* fileName)
    {
        Leadtools.Internal.LtSystemExports.L_ResourceLeakReport(fileName);
    }
 
  
 
     /// <summary>
     /// Forwards category and locale string and returns the export's narrow-string result.
     /// </summary>
     internal unsafe static sbyte* L_Setlocale(int category ,sbyte* locale)
    {
        return Leadtools.Internal.LtSystemExports.L_Setlocale(category ,locale);
    }
   
 
     /// <summary>
     /// The A forms take narrow strings (sbyte*) and the W forms UTF-16 (char*). The devmode
     /// pointer is passed as void*, and the untyped result is cast back to HDC__*.
     /// </summary>
     internal unsafe static HDC__* L_WinCreateDCA(sbyte* pwszDriver ,sbyte* pwszDevice ,sbyte* pszPort ,_devicemodeA* pdm ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateDCA((sbyte*)pwszDriver ,(sbyte*)pwszDevice ,(sbyte*)pszPort ,(void*)pdm,line ,fileName);
    }
   
 
     /// <summary>
     /// UTF-16 counterpart of L_WinCreateDCA; under Win32 rules a DC from CreateDC is released with
     /// L_WinDeleteDC.
     /// </summary>
     internal unsafe static HDC__* L_WinCreateDCW(char* pwszDriver ,char* pwszDevice ,char* pszPort ,_devicemodeW* pdm ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateDCW((char*)pwszDriver ,(char*)pwszDevice ,(char*)pszPort ,(void*)pdm,line ,fileName);
    }
 
 
     /// <summary>
     /// Creates a memory DC compatible with hdc; under Win32 rules it is released with
     /// L_WinDeleteDC.
     /// </summary>
     internal unsafe static HDC__* L_WinCreateCompatibleDC(HDC__* hdc ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateCompatibleDC((void*)hdc ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Deletes a created DC and removes its tracking entry at the given line and file.
     /// </summary>
     internal unsafe static int L_WinDeleteDC(HDC__* hdc ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_WinDeleteDC((void*)hdc ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Under Win32 rules a DC from GetDC is released with L_WinReleaseDC, not L_WinDeleteDC.
     /// </summary>
     internal unsafe static HDC__* L_WinGetDC(HWND__* hWnd ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetDC((void*)hWnd ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Extended form of L_WinGetDC taking a clip region and flags; release it the same way.
     /// </summary>
     internal unsafe static HDC__* L_WinGetDCEx(HWND__* hWnd ,HRGN__* hrgnClip ,uint flags ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetDCEx((void*)hWnd ,(void*)hrgnClip ,flags ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Returns a DC covering the whole window; release it with L_WinReleaseDC.
     /// </summary>
     internal unsafe static HDC__* L_WinGetWindowDC(HWND__* hWnd ,int line ,char* fileName)
    {
        return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetWindowDC((void*)hWnd ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Releases a DC obtained from the window helpers above; hWnd must be the window it came from.
     /// </summary>
     internal unsafe static int L_WinReleaseDC(HWND__* hWnd ,HDC__* hDC ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_WinReleaseDC((void*)hWnd ,(void*)hDC ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Deletes any GDI object created by the pen, brush, bitmap, palette, font and region helpers
     /// below.
     /// </summary>
     internal unsafe static int L_WinDeleteObject(void* ho ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_WinDeleteObject((void*)ho ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// GDI object creators pass the call site so the object can be traced; each result is an
     /// untyped handle cast to its GDI type.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinCreateBitmap(int nWidth ,int nHeight ,uint nPlanes ,uint nBitCount ,void* lpBits ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinCreateBitmap(nWidth ,nHeight ,nPlanes ,nBitCount ,(void*)lpBits ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a bitmap from a BITMAP structure passed as void*.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinCreateBitmapIndirect(tagBITMAP* pbm ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinCreateBitmapIndirect((void*)pbm ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a bitmap of cx by cy pixels compatible with hdc.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinCreateCompatibleBitmap(HDC__* hdc ,int cx ,int cy ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinCreateCompatibleBitmap((void*)hdc ,cx ,cy ,line ,fileName);
    }
 
 
     /// <summary>
     /// Both header and info pointers are passed as void*; flInit and iUsage are forwarded
     /// unchanged.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinCreateDIBitmap(HDC__* hdc ,tagBITMAPINFOHEADER* pbmih ,uint flInit ,void* pjBits ,tagBITMAPINFO* pbmi ,uint iUsage ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinCreateDIBitmap((void*)hdc ,(void*)pbmih ,flInit ,(void*)pjBits,(void*)pbmi ,iUsage ,line ,fileName);
    }
   
 
     /// <summary>
     /// ppvBits receives the pointer to the section's pixel memory, which belongs to the bitmap and
     /// is released with it.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinCreateDIBSection(HDC__* hdc ,tagBITMAPINFO* lpbmi ,uint usage ,void** ppvBits ,void* hSection ,uint offset ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinCreateDIBSection((void*)hdc ,(void*)lpbmi ,usage ,ppvBits,hSection ,offset ,line ,fileName);
    }
   
 
     /// <summary>
     /// Loads a bitmap resource by narrow name from hInstance.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinLoadBitmapA(HINSTANCE__* hInstance ,sbyte* lpBitmapName ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinLoadBitmapA((void*)hInstance ,(sbyte*)lpBitmapName ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// UTF-16 counterpart of L_WinLoadBitmapA.
     /// </summary>
     internal unsafe static HBITMAP__* L_WinLoadBitmapW(HINSTANCE__* hInstance ,char* lpBitmapName ,int line ,char* fileName)
    {
        return (HBITMAP__*)Leadtools.Internal.LtSystemExports.L_WinLoadBitmapW((void*)hInstance ,(char*)lpBitmapName ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Returns an untyped handle, because the kind of image depends on type.
     /// </summary>
     internal unsafe static void* L_WinLoadImageA(HINSTANCE__* hInstance ,sbyte* name ,uint type ,int cx ,int cy ,uint fuLoad ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_WinLoadImageA((void*)hInstance ,(sbyte*)name ,type ,cx ,cy ,fuLoad ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// UTF-16 counterpart of L_WinLoadImageA.
     /// </summary>
     internal unsafe static void* L_WinLoadImageW(HINSTANCE__* hInstance ,char* name ,uint type ,int cx ,int cy ,uint fuLoad ,int line ,char* fileName)
    {
        return Leadtools.Internal.LtSystemExports.L_WinLoadImageW((void*)hInstance ,(char*)name ,type ,cx ,cy ,fuLoad ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a pen from style, width and color; delete it with L_WinDeleteObject.
     /// </summary>
     internal unsafe static HPEN__* L_WinCreatePen(int iStyle ,int cWidth ,uint color ,int line ,char* fileName)
    {
        return (HPEN__*)Leadtools.Internal.LtSystemExports.L_WinCreatePen(iStyle ,cWidth ,color ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a pen from a LOGPEN structure passed as void*.
     /// </summary>
     internal unsafe static HPEN__* L_WinCreatePenIndirect(tagLOGPEN* plpen ,int line ,char* fileName)
    {
        return (HPEN__*)Leadtools.Internal.LtSystemExports.L_WinCreatePenIndirect((void*)plpen ,line ,fileName);
    }
   
 
     /// <summary>
     /// The pstyle array, with cStyle entries, is forwarded as is, together with the brush
     /// description.
     /// </summary>
     internal unsafe static HPEN__* L_WinExtCreatePen(uint iPenStyle ,uint cWidth ,tagLOGBRUSH* plbrush ,uint cStyle ,uint* pstyle ,int line ,char* fileName)
    {
        return (HPEN__*)Leadtools.Internal.LtSystemExports.L_WinExtCreatePen(iPenStyle ,cWidth ,(void*)plbrush,cStyle ,pstyle ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a brush from a LOGBRUSH structure.
     /// </summary>
     internal unsafe static HBRUSH__* L_WinCreateBrushIndirect(tagLOGBRUSH* plbrush ,int line ,char* fileName)
    {
        return (HBRUSH__*)Leadtools.Internal.LtSystemExports.L_WinCreateBrushIndirect((void*)plbrush ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a pattern brush from a packed DIB; iUsage is forwarded unchanged.
     /// </summary>
     internal unsafe static HBRUSH__* L_WinCreateDIBPatternBrushPt(void* lpPackedDIB ,uint iUsage ,int line ,char* fileName)
    {
        return (HBRUSH__*)Leadtools.Internal.LtSystemExports.L_WinCreateDIBPatternBrushPt((void*)lpPackedDIB ,iUsage ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a hatched brush from the hatch style and color.
     /// </summary>
     internal unsafe static HBRUSH__* L_WinCreateHatchBrush(int iHatch ,uint color ,int line ,char* fileName)
    {
        return (HBRUSH__*)Leadtools.Internal.LtSystemExports.L_WinCreateHatchBrush(iHatch ,color ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a brush that paints with the pattern of bitmap hbm.
     /// </summary>
     internal unsafe static HBRUSH__* L_WinCreatePatternBrush(HBITMAP__* hbm ,int line ,char* fileName)
    {
        return (HBRUSH__*)Leadtools.Internal.LtSystemExports.L_WinCreatePatternBrush((void*)hbm ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a solid brush of the given color.
     /// </summary>
     internal unsafe static HBRUSH__* L_WinCreateSolidBrush(uint color ,int line ,char* fileName)
    {
        return (HBRUSH__*)Leadtools.Internal.LtSystemExports.L_WinCreateSolidBrush(color ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a palette from a LOGPALETTE structure; delete it with L_WinDeleteObject.
     /// </summary>
     internal unsafe static HPALETTE__* L_WinCreatePalette(tagLOGPALETTE* plpal ,int line ,char* fileName)
    {
        return (HPALETTE__*)Leadtools.Internal.LtSystemExports.L_WinCreatePalette((void*)plpal ,line ,fileName);
    }
   
 
     /// <summary>
     /// Sixteen arguments map one to one onto the export; only the face name differs between A and
     /// W.
     /// </summary>
     internal unsafe static HFONT__* L_WinCreateFontA(int cHeight ,int cWidth ,int cEscapement ,int cOrientation ,int cWeight ,uint bItalic ,uint bUnderline ,uint bStrikeOut ,uint iCharSet ,uint iOutPrecision ,uint iClipPrecision ,uint iQuality ,uint iPitchAndFamily ,sbyte* pszFaceName ,int line ,char* fileName)
    {
        return (HFONT__*)Leadtools.Internal.LtSystemExports.L_WinCreateFontA(cHeight ,cWidth ,cEscapement ,cOrientation ,cWeight ,bItalic ,bUnderline ,bStrikeOut ,iCharSet ,iOutPrecision ,iClipPrecision ,iQuality ,iPitchAndFamily ,(sbyte*)pszFaceName,line ,fileName);
    }
 
  
 
     /// <summary>
     /// UTF-16 counterpart of L_WinCreateFontA.
     /// </summary>
     internal unsafe static HFONT__* L_WinCreateFontW(int cHeight ,int cWidth ,int cEscapement ,int cOrientation ,int cWeight ,uint bItalic ,uint bUnderline ,uint bStrikeOut ,uint iCharSet ,uint iOutPrecision ,uint iClipPrecision ,uint iQuality ,uint iPitchAndFamily ,char* pszFaceName ,int line ,char* fileName)
    {
        return (HFONT__*)Leadtools.Internal.LtSystemExports.L_WinCreateFontW(cHeight ,cWidth ,cEscapement ,cOrientation ,cWeight ,bItalic ,bUnderline ,bStrikeOut ,iCharSet ,iOutPrecision ,iClipPrecision ,iQuality ,iPitchAndFamily ,(char*)pszFaceName,line ,fileName);
    }
   
 
     /// <summary>
     /// Creates a font from a narrow LOGFONT structure.
     /// </summary>
     internal unsafe static HFONT__* L_WinCreateFontIndirectA(tagLOGFONTA* lplf ,int line ,char* fileName)
    {
        return (HFONT__*)Leadtools.Internal.LtSystemExports.L_WinCreateFontIndirectA((void*)lplf ,line ,fileName);
    }
  
 
     /// <summary>
     /// Creates a font from a wide LOGFONT structure.
     /// </summary>
     internal unsafe static HFONT__* L_WinCreateFontIndirectW(tagLOGFONTW* lplf ,int line ,char* fileName)
    {
        return (HFONT__*)Leadtools.Internal.LtSystemExports.L_WinCreateFontIndirectW((void*)lplf ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates an elliptic region bounded by the given corners; delete it with L_WinDeleteObject.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreateEllipticRgn(int x1 ,int y1 ,int x2 ,int y2 ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreateEllipticRgn(x1 ,y1 ,x2 ,y2 ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Same as L_WinCreateEllipticRgn, taking the bounds from a RECT.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreateEllipticRgnIndirect(tagRECT* lprect ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreateEllipticRgnIndirect((void*)lprect ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// Creates a region from cPoint points, using iMode as the fill mode.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreatePolygonRgn(tagPOINT* pptl ,int cPoint ,int iMode ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreatePolygonRgn((void*)pptl ,cPoint ,iMode ,line ,fileName);
    }
 
  
 
     /// <summary>
     /// pc holds the point count of each of the cPoly polygons stored one after another in pptl.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreatePolyPolygonRgn(tagPOINT* pptl ,int* pc ,int cPoly ,int iMode ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreatePolyPolygonRgn((void*)pptl ,pc ,cPoly ,iMode ,line ,fileName);
    }
   
 
     /// <summary>
     /// Creates a rectangular region from the given corners.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreateRectRgn(int x1 ,int y1 ,int x2 ,int y2 ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreateRectRgn(x1 ,y1 ,x2 ,y2 ,line ,fileName);
    }
 
 
     /// <summary>
     /// Same as L_WinCreateRectRgn, taking the corners from a RECT structure.
     /// </summary>
     internal unsafe static HRGN__* L_WinCreateRectRgnIndirect(tagRECT* lprect ,int line ,char* fileName)
    {
        return (HRGN__*)Leadtools.Internal.LtSystemExports.L_WinCreateRectRgnIndirect((void*)lprect ,line ,fileName);
    }
 }
