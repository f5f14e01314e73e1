/*
 * Moves pages between RasterImage objects and the native recognition engine. CreateEnginePage
 * hands an image to the engine under the document's session id, then reads the page's bitmap
 * information and palette back into a PageProperties record. GetPageFromEngine later returns a
 * copy of a page image, and DeleteEnginePage releases the native page. Every native call goes
 * through engine.RecHelper, and each native status is passed to ExceptionHelper.Check.
 */
using Leadtools;
using Leadtools.Codecs;

using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Recognition.Internal;
using Leadtools.Forms.Ocr.Internal;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   static class PagesHelper
   {
      /// <summary>
      /// Snapshot of the native page handle, the original bitmap's size, depth, row length and
      /// resolution, its palette and its file format, taken when the page is created.
      /// </summary>
      public class PageProperties
      {
         public unsafe RECPAGESTRUCT* HPage;

         // Bitmap properties
         public int Width;
         public int Height;
         public int BitsPerPixel;
         public int BytesPerLine;
         public int DpiX;
         public int DpiY;

         public byte[] Palette;
         public RasterImageFormat OriginalFormat;

         public unsafe PageProperties(RECPAGESTRUCT* hpage, IMG_INFO* imgInfo, byte[] palette, RasterImageFormat originalFormat)
         {
            HPage = hpage;
            Width = imgInfo->Width;
            Height = imgInfo->Height;
            BitsPerPixel = imgInfo->BitsPerPixel;
            BytesPerLine = imgInfo->BytesPerLine;
            DpiX = imgInfo->xResolution;
            DpiY = imgInfo->yResolution;
            Palette = palette;
            OriginalFormat = originalFormat;
         }
      }

      public static unsafe void DeleteEnginePage(OcrEngine engine, OcrDocument document, OcrPage page)
      {
         // A recognized page is first passed to RemoveRECPage and only then deleted; an
         // unrecognized page skips that step.
         if (page.IsRecognized)
            ExceptionHelper.Check(NativeMethods.RemoveRECPage(engine.RecHelper, page.HPage));

         ExceptionHelper.Check(NativeMethods.DeleteRECPage(engine.RecHelper, page.HPage));
      }

      private static unsafe byte[] RgbQuadToByteArray(tagRGBQUAD* palette, int bitsPerPixel, int colors)
      {
         // Only 1 to 8 bits per pixel carry a palette; other depths or a null pointer give null.
         // The array holds 2^bpp RGB triples, so 8 bpp gives 768 bytes, and entries past colors
         // stay zero.
         if (palette != null && bitsPerPixel >= 1 && bitsPerPixel <= 8)
         {
            int numEntries = 1 << bitsPerPixel;
            byte[] paletteBytes = new byte[numEntries * 3];
            int i = 0;

            if (colors > 0)
            {
               // The pointer starts one byte into the first RGBQUAD, so offsets +1, 0 and -1 read
               // the red, green and blue bytes. Each entry is therefore written as R, G, B.
               tagRGBQUAD* paletteTemp = (tagRGBQUAD*)((byte*)palette + 1);
               for (int j = 0; j < colors; j++)
               {
                  paletteBytes[i++] = *((byte*)paletteTemp + 1);
                  paletteBytes[i++] = *(byte*)paletteTemp;
                  paletteBytes[i++] = *((byte*)paletteTemp - 1);
                  paletteTemp += 1;
               }
            }
            return paletteBytes;
         }
         return null;
      }
         /// <summary>
      /// Hands the image to the engine as a new page of the document's settings session and reads
      /// back its properties.
      /// </summary>
      public static unsafe PageProperties CreateEnginePage(OcrEngine engine, OcrDocument document, RasterImage image, int pageNumber, ProgressCallbackHelper callbackHelper)
      {
         RECPAGESTRUCT* hpage;
         ExceptionHelper.Check(NativeMethods.CreateRECPage(engine.RecHelper, document.Sid, image, out hpage));
         IMG_INFO imgInfo;
         // 256 entries cover the largest palette the conversion accepts (8 bits per pixel). The
         // buffer lives on the stack for this call only, which is why it is copied into a managed
         // array before returning.
         tagRGBQUAD* palette = stackalloc tagRGBQUAD[256];
         int colors;
         ExceptionHelper.Check(NativeMethods.GetRECPageInfo(engine.RecHelper, hpage, IMAGEINDEX.ORIGINAL_IMAGE, &imgInfo, palette, out colors));
         return new PageProperties(hpage, &imgInfo, RgbQuadToByteArray(palette, imgInfo.BitsPerPixel, colors), image.OriginalFormat);
      }

      /// <summary>
      /// Returns a new copy of the page's original or preprocessed image; the caller owns it.
      /// </summary>
      public static unsafe RasterImage GetPageFromEngine(OcrEngine engine, OcrDocument document, RECPAGESTRUCT* hpage, IMAGEINDEX index, RasterImageFormat originalFormat)
      {
         RasterImage image;
         ExceptionHelper.Check(NativeMethods.GetRECPageImage(engine.RecHelper, hpage, index, out image));
         // Stamps the format recorded when the page was created onto the returned image.
         image.OriginalFormat = originalFormat;
         return image;
      }
   }
}
