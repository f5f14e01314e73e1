/*
 * Shared helpers for the OCR engine wrapper. They dispose objects and delete files when given
 * null, normalize rectangles, turn native point, size and rectangle structures into logical values
 * in a chosen unit, unpack packed RGB integers, and probe the registry for .NET Framework setup
 * keys. String2Ansi keeps an unmanaged ANSI copy of a string for native calls. The static methods
 * are independent and share no state; String2Ansi alone owns a resource, an HGLOBAL block that
 * Dispose frees.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Codecs;
using Microsoft.Win32;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   internal static class Helper
   {
      public static void Dispose(IDisposable disposable)
      {
         if (disposable != null)
         {
            disposable.Dispose();
         }
      }

      /// <summary>
      /// Swaps edges so that Left &lt;= Right and Top &lt;= Bottom, then returns the result. For
      /// example, LTRB (10, 5, 2, 20) becomes (2, 5, 10, 20), and an already ordered rectangle
      /// comes back unchanged.
      /// </summary>
      public static LeadRect FixRectangle(LeadRect rect)
      {
         if (rect.Left > rect.Right)
            rect = LeadRect.FromLTRB(rect.Right, rect.Top, rect.Left, rect.Bottom);

         if (rect.Top > rect.Bottom)
            rect = LeadRect.FromLTRB(rect.Left, rect.Bottom, rect.Right, rect.Top);

         return rect;
      }

      /// <summary>
      /// Native values are in pixels. When another unit is asked for, the same DPI pair is passed
      /// as both source and target resolution, so only the unit changes; the point and rectangle
      /// overloads follow the same rule.
      /// </summary>
      public static unsafe LogicalSize Convert(tagSIZE* size, int dpiX, int dpiY, LogicalUnit unit)
      {
         LeadSize sizeIn = new LeadSize(size->cx, size->cy);
         LogicalSize result = LogicalSize.FromSize(sizeIn);

         if (unit != LogicalUnit.Pixel)
            result.Convert(dpiX, dpiY, unit, dpiX, dpiY);

         return result;
      }

      public static tagPOINT Convert(LeadPoint point)
      {
         tagPOINT result;
         result.x = point.X;
         result.y = point.Y;
         return result;
      }

      public static unsafe LogicalPoint Convert(tagPOINT* point, int dpiX, int dpiY, LogicalUnit unit)
      {
         LeadPoint pointIn = new LeadPoint(point->x, point->y);
         LogicalPoint result = LogicalPoint.FromPoint(pointIn);

         if (unit != LogicalUnit.Pixel)
            result.Convert(dpiX, dpiY, unit, dpiX, dpiY);

         return result;
      }

      public static unsafe LogicalRectangle Convert(tagRECT* rect, int dpiX, int dpiY, LogicalUnit unit)
      {
         // Built directly in pixel units so that the conversion below starts from the native
         // values.
         LogicalRectangle result = LogicalRectangle.FromLTRB(rect->left, rect->top, rect->right, rect->bottom, LogicalUnit.Pixel);

         if (unit != LogicalUnit.Pixel)
            result.Convert(dpiX, dpiY, unit, dpiX, dpiY);

         return result;
      }

      public static void DeleteFile(string fileName)
      {
         if (fileName == null)
         {
            return;
         }
         // Only IOException is swallowed, so a file that is in use is silently left behind, while
         // other failures such as access denial still reach the caller.
         if (File.Exists(fileName))
         {
            try
            {
               File.Delete(fileName);
            }
            catch (IOException)
            {
            }
         }
      }

      public static RasterColor ConvertFromRgb(int rgb)
      {
         // The low byte goes to the first constructor argument, the next byte to the second and
         // the third byte to the last. For 0x00FF8040 that gives 0x40, 0x80 and 0xFF; the byte
         // casts drop bits above 23.
         return new RasterColor((byte)rgb, (byte)(rgb >> 8), (byte)(rgb >> 16));
      }


      public static bool IsDotNet3OrLaterInstalled()
      {
         var sVersions = new[] { "v3.0", "v3.5", "v4" }; //Now we have version 4
         var result = false;
         // Keys are tried in order and the loop stops at the first one that exists. An opened key
         // is closed at once because only its presence matters.
         for (var i = 0; i < sVersions.Length; i++)
         {
            var registryPath = String.Format("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\{0}", sVersions[i]);
            var key = Registry.LocalMachine.OpenSubKey(registryPath);
            if (key != null)
            {
               result = true;
               key.Close();
            }
            if (result)
            {
               break;
            }
         }
         return result;
      }
   }

   /// <summary>
   /// Owns an unmanaged ANSI copy of a string whose address can be handed to native code as sbyte*.
   /// </summary>
   internal unsafe class String2Ansi : IDisposable
   {
      private IntPtr _handle;

      public String2Ansi(string value)
      {
         _handle = Marshal.StringToHGlobalAnsi(value);
      }

      public static implicit operator sbyte*(String2Ansi value)
      {
         // Returns the raw address without copying. After Dispose the handle is zero, so this
         // yields a null pointer.
         return (sbyte*)value._handle.ToPointer();
      }

      // Dispose
      protected virtual void Dispose(bool disposing)
      {
         // With disposing false nothing is released, so the block is freed only through the public
         // Dispose.
         if (disposing)
         {
            DisposeAll();
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      private void DisposeAll()
      {
         // Zeroing the handle turns a second Dispose into a no-op.
         if (_handle != IntPtr.Zero)
         {
            Marshal.FreeHGlobal(_handle);
            _handle = IntPtr.Zero;
         }
      }
   }
}
