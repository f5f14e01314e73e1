// Stand-in for the host imaging core: an image held in managed memory (1, 8, 24 or 32 bits per pixel).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Leadtools
{
   /// <summary>
   /// Pixels are kept in managed memory, rows top-down, each row DWORD aligned. 1 and 8 bits per
   /// pixel use a palette (RGB triplets); 24 bits are B, G, R; 32 bits are B, G, R, A (not
   /// premultiplied).
   /// </summary>
   public class RasterImage : IDisposable
   {
      // Layout of the unmanaged block behind CurrentBitmapHandle (all ints unless said otherwise).
      internal const int BitmapHandleSize = 216;
      internal const int HandleStructSizeOffset = 0;
      internal const int HandleWidthOffset = 4;
      internal const int HandleHeightOffset = 8;
      internal const int HandleBitsPerPixelOffset = 12;
      internal const int HandleBytesPerLineOffset = 16;
      internal const int HandleXResolutionOffset = 20;
      internal const int HandleYResolutionOffset = 24;
      internal const int HandleViewPerspectiveOffset = 28; // always 0: top-left, rows top-down
      internal const int HandleDataOffset = 32;            // pointer to the pinned rows
      internal const int HandlePaletteOffset = 40;         // pointer to the pinned RGB triplets, or zero
      internal const int HandlePaletteColorsOffset = 48;

      private readonly int _width;
      private readonly int _height;
      private readonly int _bitsPerPixel;
      private readonly int _bytesPerLine;
      private int _xResolution;
      private int _yResolution;
      private byte[] _data;
      private byte[] _palette;
      private IntPtr _handle;
      private bool _noFreeDataOnDispose;
      private static readonly Dictionary<IntPtr, RasterImage> _handedOver = new Dictionary<IntPtr, RasterImage>();
      private GCHandle _dataPin;
      private GCHandle _palettePin;
      private bool _disposed;

      /// <summary>
      /// Makes an image. <paramref name="palette"/> holds RGB triplets (null gives black/white for
      /// 1 bit and a gray ramp for 8 bits); <paramref name="data"/> is used as is (not copied) and
      /// null gives a white image.
      /// </summary>
      internal RasterImage(int width, int height, int bitsPerPixel, int xResolution, int yResolution, byte[] palette, byte[] data)
      {
         if (width <= 0)
            throw new ArgumentOutOfRangeException(nameof(width), width, "The width must be positive.");
         if (height <= 0)
            throw new ArgumentOutOfRangeException(nameof(height), height, "The height must be positive.");
         if (!IsSupportedBitsPerPixel(bitsPerPixel))
            throw new ArgumentException("Bits per pixel must be 1, 8, 24 or 32, not " + bitsPerPixel + ".", nameof(bitsPerPixel));
         if (xResolution <= 0)
            throw new ArgumentOutOfRangeException(nameof(xResolution), xResolution, "The resolution must be positive.");
         if (yResolution <= 0)
            throw new ArgumentOutOfRangeException(nameof(yResolution), yResolution, "The resolution must be positive.");

         long bytesPerLine = (((long)width * bitsPerPixel + 31) / 32) * 4;
         long size = bytesPerLine * height;
         if (size > Array.MaxLength)
            throw new ArgumentException("The image is too large: " + width + " x " + height + " at " + bitsPerPixel + " bits per pixel.");

         _width = width;
         _height = height;
         _bitsPerPixel = bitsPerPixel;
         _bytesPerLine = (int)bytesPerLine;
         _xResolution = xResolution;
         _yResolution = yResolution;

         if (bitsPerPixel <= 8)
         {
            int colors = 1 << bitsPerPixel;
            _palette = new byte[3 * colors];
            if (palette == null)
            {
               for (int i = 0; i < colors; i++)
               {
                  byte level = (byte)(i * 255 / (colors - 1));
                  _palette[3 * i] = level;
                  _palette[3 * i + 1] = level;
                  _palette[3 * i + 2] = level;
               }
            }
            else
            {
               if (palette.Length % 3 != 0 || palette.Length > _palette.Length)
                  throw new ArgumentException("The palette must hold at most " + colors + " RGB triplets.", nameof(palette));
               Buffer.BlockCopy(palette, 0, _palette, 0, palette.Length);
            }
         }
         else if (palette != null)
         {
            throw new ArgumentException("Images of more than 8 bits per pixel have no palette.", nameof(palette));
         }

         if (data == null)
         {
            _data = new byte[size];
            FillWhite();
         }
         else
         {
            if (data.Length < size)
               throw new ArgumentException("The pixel data must hold at least " + size + " bytes.", nameof(data));
            _data = data;
         }

         Page = 1;
         OriginalFormat = RasterImageFormat.Unknown;
      }

      ~RasterImage()
      {
         Dispose(false);
      }

      public int Width
      {
         get { return _width; }
      }

      public int Height
      {
         get { return _height; }
      }

      public int BitsPerPixel
      {
         get { return _bitsPerPixel; }
      }

      public int BytesPerLine
      {
         get { return _bytesPerLine; }
      }

      public int XResolution
      {
         get { return _xResolution; }
         set
         {
            if (value <= 0)
               throw new ArgumentOutOfRangeException(nameof(value), value, "The resolution must be positive.");
            _xResolution = value;
         }
      }

      public int YResolution
      {
         get { return _yResolution; }
         set
         {
            if (value <= 0)
               throw new ArgumentOutOfRangeException(nameof(value), value, "The resolution must be positive.");
            _yResolution = value;
         }
      }

      /// <summary>
      /// The 1-based page of the file the image was loaded from; 1 for images made in memory.
      /// </summary>
      public int Page { get; internal set; }

      public int PageCount
      {
         get { return 1; }
      }

      public RasterImageFormat OriginalFormat { get; set; }

      public bool IsDisposed
      {
         get { return _disposed; }
      }

      /// <summary>
      /// Set once the bitmap handle has been handed to another owner: disposing the image then
      /// leaves its pixels and handle to that owner, which frees them with FreeBitmapHandle.
      /// </summary>
      public bool NoFreeDataOnDispose
      {
         get { return _noFreeDataOnDispose; }
         set
         {
            _noFreeDataOnDispose = value;
            lock (_handedOver)
            {
               if (value && _handle != IntPtr.Zero)
                  _handedOver[Marshal.ReadIntPtr(_handle, HandleDataOffset)] = this;
            }
         }
      }

      /// <summary>
      /// Frees the pixels and handle of the image a copied bitmap handle describes, once its new
      /// owner is done with them.
      /// </summary>
      internal static void FreeBitmapHandle(IntPtr handle)
      {
         RasterImage image;
         lock (_handedOver)
         {
            IntPtr data = Marshal.ReadIntPtr(handle, HandleDataOffset);
            if (!_handedOver.TryGetValue(data, out image))
               return;
            _handedOver.Remove(data);
         }
         image._noFreeDataOnDispose = false;
         image._disposed = false;
         image.Dispose();
      }

      /// <summary>
      /// The raw rows, top-down, BytesPerLine bytes each.
      /// </summary>
      internal byte[] Data
      {
         get
         {
            CheckDisposed();
            return _data;
         }
      }

      /// <summary>
      /// RGB triplets, 3 * 2^BitsPerPixel bytes, for 1 and 8 bits per pixel; otherwise null.
      /// </summary>
      internal byte[] Palette
      {
         get
         {
            CheckDisposed();
            return _palette;
         }
      }

      /// <summary>
      /// An unmanaged block of 216 bytes describing the image (see the Handle*Offset constants),
      /// whose data pointer points at the image's own pinned rows. It is made once and refreshed on
      /// every read.
      /// </summary>
      public IntPtr CurrentBitmapHandle
      {
         get
         {
            CheckDisposed();
            if (_handle == IntPtr.Zero)
            {
               _dataPin = GCHandle.Alloc(_data, GCHandleType.Pinned);
               if (_palette != null)
                  _palettePin = GCHandle.Alloc(_palette, GCHandleType.Pinned);
               _handle = Marshal.AllocHGlobal(BitmapHandleSize);
               Marshal.Copy(new byte[BitmapHandleSize], 0, _handle, BitmapHandleSize);
            }

            Marshal.WriteInt32(_handle, HandleStructSizeOffset, BitmapHandleSize);
            Marshal.WriteInt32(_handle, HandleWidthOffset, _width);
            Marshal.WriteInt32(_handle, HandleHeightOffset, _height);
            Marshal.WriteInt32(_handle, HandleBitsPerPixelOffset, _bitsPerPixel);
            Marshal.WriteInt32(_handle, HandleBytesPerLineOffset, _bytesPerLine);
            Marshal.WriteInt32(_handle, HandleXResolutionOffset, _xResolution);
            Marshal.WriteInt32(_handle, HandleYResolutionOffset, _yResolution);
            Marshal.WriteInt32(_handle, HandleViewPerspectiveOffset, (int)RasterViewPerspective.TopLeft);
            Marshal.WriteIntPtr(_handle, HandleDataOffset, _dataPin.AddrOfPinnedObject());
            Marshal.WriteIntPtr(_handle, HandlePaletteOffset, _palette != null ? _palettePin.AddrOfPinnedObject() : IntPtr.Zero);
            Marshal.WriteInt32(_handle, HandlePaletteColorsOffset, _palette != null ? _palette.Length / 3 : 0);
            return _handle;
         }
      }

      /// <summary>
      /// A new image with a copy of the pixels a bitmap handle describes.
      /// </summary>
      internal static RasterImage FromBitmapHandle(IntPtr handle)
      {
         int height = Marshal.ReadInt32(handle, HandleHeightOffset);
         int bytesPerLine = Marshal.ReadInt32(handle, HandleBytesPerLineOffset);
         byte[] data = new byte[bytesPerLine * height];
         Marshal.Copy(Marshal.ReadIntPtr(handle, HandleDataOffset), data, 0, data.Length);

         byte[] palette = null;
         int colors = Marshal.ReadInt32(handle, HandlePaletteColorsOffset);
         if (colors > 0)
         {
            palette = new byte[colors * 3];
            Marshal.Copy(Marshal.ReadIntPtr(handle, HandlePaletteOffset), palette, 0, palette.Length);
         }

         return new RasterImage(Marshal.ReadInt32(handle, HandleWidthOffset), height, Marshal.ReadInt32(handle, HandleBitsPerPixelOffset), Marshal.ReadInt32(handle, HandleXResolutionOffset), Marshal.ReadInt32(handle, HandleYResolutionOffset), palette, data);
      }

      /// <summary>
      /// The luminance (0 = black, 255 = white) of a pixel; transparent pixels count as white.
      /// </summary>
      internal int GetGray(int x, int y)
      {
         CheckDisposed();
         if ((uint)x >= (uint)_width)
            throw new ArgumentOutOfRangeException(nameof(x));
         if ((uint)y >= (uint)_height)
            throw new ArgumentOutOfRangeException(nameof(y));

         int row = y * _bytesPerLine;
         switch (_bitsPerPixel)
         {
            case 1:
               return PaletteGray((_data[row + (x >> 3)] >> (7 - (x & 7))) & 1);
            case 8:
               return PaletteGray(_data[row + x]);
            case 24:
            {
               int o = row + 3 * x;
               return Luminance(_data[o + 2], _data[o + 1], _data[o]);
            }
            default:
            {
               int o = row + 4 * x;
               return OverWhite(Luminance(_data[o + 2], _data[o + 1], _data[o]), _data[o + 3]);
            }
         }
      }

      internal bool IsDark(int x, int y)
      {
         return GetGray(x, y) < 128;
      }

      public RasterImage Clone()
      {
         CheckDisposed();
         RasterImage clone = new RasterImage(_width, _height, _bitsPerPixel, _xResolution, _yResolution,
            _palette != null ? (byte[])_palette.Clone() : null, (byte[])_data.Clone());
         clone.Page = Page;
         clone.OriginalFormat = OriginalFormat;
         return clone;
      }

      /// <summary>
      /// Returns a new image of exactly <paramref name="width"/> x <paramref name="height"/>
      /// scaled from this one. The resolution is scaled with the size, so the new image covers the
      /// same physical page. Rows stay top-down whatever the view perspective.
      /// </summary>
      public RasterImage CreateThumbnail(int width, int height, int bitsPerPixel, RasterViewPerspective viewPerspective, RasterSizeFlags flags)
      {
         CheckDisposed();
         if (width <= 0)
            throw new ArgumentOutOfRangeException(nameof(width), width, "The width must be positive.");
         if (height <= 0)
            throw new ArgumentOutOfRangeException(nameof(height), height, "The height must be positive.");
         if (bitsPerPixel == 0)
            bitsPerPixel = _bitsPerPixel;
         if (!IsSupportedBitsPerPixel(bitsPerPixel))
            throw new ArgumentException("Bits per pixel must be 1, 8, 24 or 32, not " + bitsPerPixel + ".", nameof(bitsPerPixel));

         SKSamplingOptions sampling;
         if ((flags & RasterSizeFlags.Bicubic) != 0)
            sampling = new SKSamplingOptions(SKCubicResampler.Mitchell);
         else if ((flags & RasterSizeFlags.Resample) != 0)
            sampling = new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear);
         else
            sampling = new SKSamplingOptions(SKFilterMode.Nearest, SKMipmapMode.None);

         int xResolution = Math.Max(1, (int)Math.Round((double)_xResolution * width / _width));
         int yResolution = Math.Max(1, (int)Math.Round((double)_yResolution * height / _height));

         using (SKBitmap source = ToSKBitmap())
         using (SKBitmap scaled = source.Resize(new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul), sampling))
         {
            if (scaled == null)
               throw new InvalidOperationException("The image could not be scaled to " + width + " x " + height + ".");
            RasterImage result = FromSKBitmap(scaled, bitsPerPixel, xResolution, yResolution);
            result.Page = Page;
            result.OriginalFormat = OriginalFormat;
            return result;
         }
      }

      /// <summary>
      /// A new image with the same pixels in another depth (1 bit: threshold at 128; 8 bits:
      /// grayscale).
      /// </summary>
      internal RasterImage ConvertTo(int bitsPerPixel)
      {
         CheckDisposed();
         using (SKBitmap bitmap = ToSKBitmap())
         {
            RasterImage result = FromSKBitmap(bitmap, bitsPerPixel, _xResolution, _yResolution);
            result.Page = Page;
            result.OriginalFormat = OriginalFormat;
            return result;
         }
      }

      /// <summary>
      /// A new 32-bit BGRA bitmap (not premultiplied) of the pixels. The caller disposes it.
      /// </summary>
      internal SKBitmap ToSKBitmap()
      {
         CheckDisposed();
         SKAlphaType alphaType = _bitsPerPixel == 32 ? SKAlphaType.Unpremul : SKAlphaType.Opaque;
         SKBitmap bitmap = new SKBitmap(new SKImageInfo(_width, _height, SKColorType.Bgra8888, alphaType));
         IntPtr pixels = bitmap.GetPixels();
         int rowBytes = bitmap.RowBytes;
         byte[] row = new byte[4 * _width];
         for (int y = 0; y < _height; y++)
         {
            int src = y * _bytesPerLine;
            switch (_bitsPerPixel)
            {
               case 32:
                  Buffer.BlockCopy(_data, src, row, 0, row.Length);
                  break;
               case 24:
                  for (int x = 0, o = 0; x < _width; x++, o += 4)
                  {
                     row[o] = _data[src + 3 * x];
                     row[o + 1] = _data[src + 3 * x + 1];
                     row[o + 2] = _data[src + 3 * x + 2];
                     row[o + 3] = 255;
                  }
                  break;
               default:
                  for (int x = 0, o = 0; x < _width; x++, o += 4)
                  {
                     int index = _bitsPerPixel == 8 ? _data[src + x] : (_data[src + (x >> 3)] >> (7 - (x & 7))) & 1;
                     row[o] = _palette[3 * index + 2];
                     row[o + 1] = _palette[3 * index + 1];
                     row[o + 2] = _palette[3 * index];
                     row[o + 3] = 255;
                  }
                  break;
            }
            Marshal.Copy(row, 0, pixels + y * rowBytes, row.Length);
         }
         bitmap.NotifyPixelsChanged();
         return bitmap;
      }

      /// <summary>
      /// Makes an image of the given depth from any bitmap. Transparent pixels are laid over white
      /// for 1, 8 and 24 bits. 8 bits gives grayscale; 1 bit thresholds the gray at 128 with
      /// palette index 0 = black and 1 = white.
      /// </summary>
      internal static RasterImage FromSKBitmap(SKBitmap bitmap, int bitsPerPixel, int xResolution, int yResolution)
      {
         if (bitmap == null)
            throw new ArgumentNullException(nameof(bitmap));
         if (!IsSupportedBitsPerPixel(bitsPerPixel))
            throw new ArgumentException("Bits per pixel must be 1, 8, 24 or 32, not " + bitsPerPixel + ".", nameof(bitsPerPixel));

         int width = bitmap.Width;
         int height = bitmap.Height;
         RasterImage image = new RasterImage(width, height, bitsPerPixel, xResolution, yResolution, null, null);
         byte[] data = image._data;
         int bytesPerLine = image._bytesPerLine;
         if (bitsPerPixel == 1)
            Array.Clear(data);

         SKImageInfo rowInfo = new SKImageInfo(width, 1, SKColorType.Bgra8888, SKAlphaType.Unpremul);
         byte[] row = new byte[4 * width];
         GCHandle rowPin = GCHandle.Alloc(row, GCHandleType.Pinned);
         try
         {
            using (SKPixmap pixmap = bitmap.PeekPixels())
            {
               if (pixmap == null)
                  throw new ArgumentException("The bitmap has no readable pixels.", nameof(bitmap));

               for (int y = 0; y < height; y++)
               {
                  if (!pixmap.ReadPixels(rowInfo, rowPin.AddrOfPinnedObject(), row.Length, 0, y))
                     throw new InvalidOperationException("The pixels of a " + bitmap.ColorType + " bitmap could not be read.");

                  int dst = y * bytesPerLine;
                  if (bitsPerPixel == 32)
                  {
                     Buffer.BlockCopy(row, 0, data, dst, row.Length);
                     continue;
                  }
                  for (int x = 0, o = 0; x < width; x++, o += 4)
                  {
                     int a = row[o + 3];
                     int b = OverWhite(row[o], a);
                     int g = OverWhite(row[o + 1], a);
                     int r = OverWhite(row[o + 2], a);
                     switch (bitsPerPixel)
                     {
                        case 24:
                           data[dst + 3 * x] = (byte)b;
                           data[dst + 3 * x + 1] = (byte)g;
                           data[dst + 3 * x + 2] = (byte)r;
                           break;
                        case 8:
                           data[dst + x] = (byte)Luminance(r, g, b);
                           break;
                        default:
                           if (Luminance(r, g, b) >= 128)
                              data[dst + (x >> 3)] |= (byte)(0x80 >> (x & 7));
                           break;
                     }
                  }
               }
            }
         }
         finally
         {
            rowPin.Free();
         }
         return image;
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (_disposed)
            return;
         _disposed = true;

         if (NoFreeDataOnDispose)
            return;

         if (_handle != IntPtr.Zero)
         {
            Marshal.FreeHGlobal(_handle);
            _handle = IntPtr.Zero;
         }
         if (_dataPin.IsAllocated)
            _dataPin.Free();
         if (_palettePin.IsAllocated)
            _palettePin.Free();
         _data = null;
         _palette = null;
      }

      internal static bool IsSupportedBitsPerPixel(int bitsPerPixel)
      {
         return bitsPerPixel == 1 || bitsPerPixel == 8 || bitsPerPixel == 24 || bitsPerPixel == 32;
      }

      internal static int Luminance(int r, int g, int b)
      {
         return (r * 299 + g * 587 + b * 114 + 500) / 1000;
      }

      /// <summary>
      /// Inverts the pixels in place (used by the inverted-page command). Black-and-white and
      /// gray-ramp images flip their indices so their palette stays as it is; other palette images
      /// invert their palette; 24/32-bit images invert B, G and R but keep alpha.
      /// </summary>
      internal void InvertPixels()
      {
         CheckDisposed();
         if (_palette != null)
         {
            if (IsGrayRamp(_palette))
            {
               for (int i = 0; i < _data.Length; i++)
                  _data[i] = (byte)~_data[i];
            }
            else
            {
               for (int i = 0; i < _palette.Length; i++)
                  _palette[i] = (byte)(255 - _palette[i]);
            }
            return;
         }

         int bytesPerPixel = _bitsPerPixel / 8;
         for (int y = 0; y < _height; y++)
         {
            int row = y * _bytesPerLine;
            for (int x = 0; x < _width; x++)
            {
               int o = row + x * bytesPerPixel;
               _data[o] = (byte)(255 - _data[o]);
               _data[o + 1] = (byte)(255 - _data[o + 1]);
               _data[o + 2] = (byte)(255 - _data[o + 2]);
            }
         }
      }

      /// <summary>
      /// True for a palette whose entries run evenly from black to white (the black-and-white
      /// palette of 1-bit images and the gray ramp of 8-bit images).
      /// </summary>
      internal static bool IsGrayRamp(byte[] palette)
      {
         if (palette == null || palette.Length < 6 || palette.Length % 3 != 0)
            return false;
         int colors = palette.Length / 3;
         for (int i = 0; i < colors; i++)
         {
            int level = i * 255 / (colors - 1);
            if (palette[3 * i] != level || palette[3 * i + 1] != level || palette[3 * i + 2] != level)
               return false;
         }
         return true;
      }

      private int PaletteGray(int index)
      {
         return Luminance(_palette[3 * index], _palette[3 * index + 1], _palette[3 * index + 2]);
      }

      private static int OverWhite(int value, int alpha)
      {
         return (value * alpha + 255 * (255 - alpha) + 127) / 255;
      }

      private void FillWhite()
      {
         if (_palette == null)
         {
            Array.Fill(_data, (byte)255);
            return;
         }

         int white = 0;
         for (int i = 1; i < _palette.Length / 3; i++)
         {
            if (PaletteGray(i) > PaletteGray(white))
               white = i;
         }
         if (_bitsPerPixel == 8)
            Array.Fill(_data, (byte)white);
         else
            Array.Fill(_data, white == 1 ? (byte)0xFF : (byte)0);
      }

      private void CheckDisposed()
      {
         if (_disposed)
            throw new ObjectDisposedException(nameof(RasterImage));
      }
   }
}
