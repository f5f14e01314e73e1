// Stand-in for the native recognition engine's page, zone and table calls: pages keep their
// images, zone lists and recognition results in RecPage.
using System;
using System.Collections.Generic;
using Leadtools;
using Leadtools.Forms.Ocr.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Internal
{
   /// <summary>Opaque page handle.</summary>
   public struct RECPAGESTRUCT { }

   public enum IMAGEINDEX { ORIGINAL_IMAGE = 0, PREPROCESSED_IMAGE = 1 }
   public enum RLSTYLE { UNDEF = 0, SOLID, DASH, DOT, DASHDOT }
   public enum BORDERINDEX { NONE = -1, LEFT = 0, TOP, RIGHT, BOTTOM }

   public static unsafe partial class imports
   {
      internal static RecPage Page(ScanSoftHelper* engine, RECPAGESTRUCT* page)
      {
         RecPage state = RecEngine.Find<RecPage>((long)page);
         return state != null && state.Engine == CoreMethods.Engine(engine) ? state : null;
      }

      public static RECERR RemoveRecognitionResults(ScanSoftHelper* engine, RECPAGESTRUCT* page)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         state.Letters.Clear();
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Gives each zone whose fill method is Default the one its pixels on the original image
      /// call for: Color when at least 1% of them are coloured, else Local. Other zones keep
      /// theirs; flags is not used.
      /// </summary>
      public static RECERR UpdateZoneFillMethods(ScanSoftHelper* engine, int sid, RECPAGESTRUCT* page, int flags)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (state.Engine.GetSession(sid) == null)
            return RECERR.RCERR_INVALID_HANDLE;

         using (SkiaSharp.SKBitmap bitmap = state.Original.ToSKBitmap())
         {
            for (int i = 0; i < state.Zones.Count; i++)
            {
               ZONE zone = state.Zones[i];
               if (zone.fillMethod != (int)OcrZoneFillMethod.Default)
                  continue;

               int pixels = 0, colored = 0;
               for (int y = Math.Max(zone.top, 0); y < Math.Min(zone.bottom, bitmap.Height); y++)
               {
                  for (int x = Math.Max(zone.left, 0); x < Math.Min(zone.right, bitmap.Width); x++)
                  {
                     SkiaSharp.SKColor color = bitmap.GetPixel(x, y);
                     pixels++;
                     if (Math.Max(color.Red, Math.Max(color.Green, color.Blue)) - Math.Min(color.Red, Math.Min(color.Green, color.Blue)) > 64)
                        colored++;
                  }
               }

               zone.fillMethod = (int)(colored * 100 >= pixels && colored > 0 ? OcrZoneFillMethod.Color : OcrZoneFillMethod.Local);
               state.Zones[i] = zone;
            }
         }
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Moves one border of a cell to the point's x (left and right) or y (top and bottom), in
      /// pixels of the page image: the border is the line the cell shares with the cells beside it
      /// along that side, so their facing borders move with it. A bad cell index, no border, or a
      /// move that leaves the zone or empties a cell is refused.
      /// </summary>
      public static RECERR MoveCellBorder(ScanSoftHelper* engine, RECPAGESTRUCT* page, IMAGEINDEX image, int zoneIndex, int cellIndex, BORDERINDEX border, tagPOINT point)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (zoneIndex < 0 || zoneIndex >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;
         CELL[] cells = (CELL[])state.ZoneCells[zoneIndex].Clone();
         if (cellIndex < 0 || cellIndex >= cells.Length || border == BORDERINDEX.NONE || (image != IMAGEINDEX.ORIGINAL_IMAGE && image != IMAGEINDEX.PREPROCESSED_IMAGE))
            return RECERR.RCERR_INVALID_PARAMETERS;

         ZONE zone = state.Zones[zoneIndex];
         bool vertical = border == BORDERINDEX.LEFT || border == BORDERINDEX.RIGHT;
         int position = vertical ? point.x : point.y;
         if (position < (vertical ? zone.left : zone.top) || position > (vertical ? zone.right : zone.bottom))
            return RECERR.RCERR_INVALID_PARAMETERS;

         CELL cell = cells[cellIndex];
         int old = border == BORDERINDEX.LEFT ? cell.left : border == BORDERINDEX.TOP ? cell.top : border == BORDERINDEX.RIGHT ? cell.right : cell.bottom;
         for (int i = 0; i < cells.Length; i++)
         {
            // A cell shares the border when it overlaps the moved cell along the border's length.
            bool along = vertical ? cells[i].top < cell.bottom && cells[i].bottom > cell.top : cells[i].left < cell.right && cells[i].right > cell.left;
            if (!along)
               continue;

            if (vertical)
            {
               if (cells[i].left == old)
                  cells[i].left = position;
               if (cells[i].right == old)
                  cells[i].right = position;
            }
            else
            {
               if (cells[i].top == old)
                  cells[i].top = position;
               if (cells[i].bottom == old)
                  cells[i].bottom = position;
            }
            if (cells[i].right <= cells[i].left || cells[i].bottom <= cells[i].top)
               return RECERR.RCERR_INVALID_PARAMETERS;
         }

         state.ZoneCells[zoneIndex] = cells;
         return RECERR.RCERR_OK;
      }

      /// <summary>Sets the background colour (0x00BBGGRR) of one cell of a zone.</summary>
      public static RECERR SetCellColor(ScanSoftHelper* engine, RECPAGESTRUCT* page, int zoneIndex, int cellIndex, int color)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
         if (zoneIndex < 0 || zoneIndex >= state.Zones.Count)
            return RECERR.RCERR_INVALID_ZONE_INDEX;
         if (cellIndex < 0 || cellIndex >= state.ZoneCells[zoneIndex].Length)
            return RECERR.RCERR_INVALID_PARAMETERS;

         state.ZoneCells[zoneIndex][cellIndex].backgroundColor = color & 0xFFFFFF;
         return RECERR.RCERR_OK;
      }
   }
}

namespace Leadtools.Forms.Ocr.Professional.Recognition.Internal
{
   public static unsafe partial class NativeMethods
   {
      /// <summary>Creates an engine page holding a copy of the image, for the settings session sid.</summary>
      public static RECERR CreateRECPage(ScanSoftHelper* engine, int sid, RasterImage image, out RECPAGESTRUCT* page)
      {
         page = null;
         RecEngine state = CoreMethods.Engine(engine);
         if (state == null || state.GetSession(sid) == null)
            return RECERR.RCERR_INVALID_HANDLE;
         if (image.BitsPerPixel != 1 && image.BitsPerPixel != 8 && image.BitsPerPixel != 24 && image.BitsPerPixel != 32)
            return RECERR.RCERR_UNSUPPORTED_BPP;

         RecPage recPage = new RecPage();
         recPage.Engine = state;
         recPage.Original = image.Clone();
         recPage.Processed = image.Clone();
         page = (RECPAGESTRUCT*)RecEngine.Add(recPage);
         return RECERR.RCERR_OK;
      }

      /// <summary>Fills the image information and up to 256 palette entries of one of the page's images.</summary>
      public static RECERR GetRECPageInfo(ScanSoftHelper* engine, RECPAGESTRUCT* page, IMAGEINDEX index, IMG_INFO* info, tagRGBQUAD* palette, out int colors)
      {
         colors = 0;
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         RasterImage image = index == IMAGEINDEX.PREPROCESSED_IMAGE ? state.Processed : state.Original;
         info->Width = image.Width;
         info->Height = image.Height;
         info->BitsPerPixel = image.BitsPerPixel;
         info->BytesPerLine = image.BytesPerLine;
         info->xResolution = image.XResolution;
         info->yResolution = image.YResolution;
         if (image.Palette != null)
         {
            colors = image.Palette.Length / 3;
            for (int i = 0; i < colors && i < 256; i++)
            {
               palette[i].rgbRed = image.Palette[3 * i];
               palette[i].rgbGreen = image.Palette[3 * i + 1];
               palette[i].rgbBlue = image.Palette[3 * i + 2];
               palette[i].rgbReserved = 0;
            }
         }
         return RECERR.RCERR_OK;
      }

      /// <summary>Returns a new copy of one of the page's images; the caller owns it.</summary>
      public static RECERR GetRECPageImage(ScanSoftHelper* engine, RECPAGESTRUCT* page, IMAGEINDEX index, out RasterImage image)
      {
         image = null;
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         image = (index == IMAGEINDEX.PREPROCESSED_IMAGE ? state.Processed : state.Original).Clone();
         return RECERR.RCERR_OK;
      }

      /// <summary>Drops the page's recognition results before the page is deleted.</summary>
      public static RECERR RemoveRECPage(ScanSoftHelper* engine, RECPAGESTRUCT* page)
      {
         return imports.RemoveRecognitionResults(engine, page);
      }

      public static RECERR DeleteRECPage(ScanSoftHelper* engine, RECPAGESTRUCT* page)
      {
         RecPage state = imports.Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         state.Original.Dispose();
         state.Processed.Dispose();
         RecEngine.Remove((long)page);
         return RECERR.RCERR_OK;
      }
   }
}
