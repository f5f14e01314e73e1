// Stand-in for the host codecs: loads and saves PNG, BMP and JPEG files (decoding with SkiaSharp)
// and loads the pages of TIFF files (with LibTiff.Net).
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using SkiaSharp;

namespace Leadtools.Codecs
{
   /// <summary>
   /// The options of a codecs object. The stand-in has no load or save option to set; the object
   /// exists so that options can be copied from one codecs object to another.
   /// </summary>
   public class CodecsOptions
   {
      public CodecsOptions Clone()
      {
         return new CodecsOptions();
      }
   }

   /// <summary>
   /// Loads images as 24 bits per pixel, as 8 bits (grayscale) when the file is grayscale, and as
   /// 1 bit when the file is a 1-bit PNG, BMP or TIFF page. The file's resolution is kept where
   /// the file gives one (PNG pHYs, BMP header, JPEG JFIF density, TIFF resolution tags),
   /// otherwise it is 96.
   /// </summary>
   public class RasterCodecs : IDisposable
   {
      internal const int DefaultResolution = 96;
      /// <summary>
      /// JPEG files are always written at this one fixed quality in this stub; the library takes
      /// the quality from the codecs' JPEG save options instead.
      /// </summary>
      private const int JpegQuality = 90;

      private CodecsOptions _options = new CodecsOptions();
      private bool _disposed;

      public CodecsOptions Options
      {
         get
         {
            return _options;
         }
         set
         {
            if (value == null)
               throw new ArgumentNullException(nameof(value));
            _options = value;
         }
      }

      public RasterImage Load(string fileName)
      {
         return Load(fileName, 1);
      }

      public RasterImage Load(string fileName, int pageNumber)
      {
         CheckDisposed();
         CheckFile(fileName);
         if (pageNumber < 1)
            throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "Page numbers start at 1.");
         return Decode(File.ReadAllBytes(fileName), pageNumber, "The file '" + fileName + "'");
      }

      public RasterImage Load(Stream stream)
      {
         CheckDisposed();
         if (stream == null)
            throw new ArgumentNullException(nameof(stream));
         using (MemoryStream memory = new MemoryStream())
         {
            stream.CopyTo(memory);
            return Decode(memory.ToArray(), 1, "The stream");
         }
      }

      public int GetTotalPages(string fileName)
      {
         CheckDisposed();
         CheckFile(fileName);
         byte[] header = new byte[16];
         int read;
         using (FileStream stream = File.OpenRead(fileName))
         {
            read = stream.ReadAtLeast(header, header.Length, false);
         }

         RasterImageFormat format = ImageFileFormats.Detect(header, read);
         switch (format)
         {
            case RasterImageFormat.Png:
            case RasterImageFormat.Bmp:
            case RasterImageFormat.Jpeg:
               return 1;
            case RasterImageFormat.Tif:
               return GetTiffPageCount(File.ReadAllBytes(fileName), "The file '" + fileName + "'");
            default:
               throw UnsupportedFormat("The file '" + fileName + "'", format);
         }
      }

      /// <summary>
      /// Saves the image; <paramref name="bitsPerPixel"/> 0 keeps the image's depth where the
      /// format can hold it. PNG holds 1, 8, 24 and 32 bits, BMP 1, 8 and 24 (32 bits are written
      /// as 24), JPEG 8 (gray) and 24.
      /// </summary>
      public void Save(RasterImage image, string fileName, RasterImageFormat format, int bitsPerPixel)
      {
         CheckDisposed();
         if (fileName == null)
            throw new ArgumentNullException(nameof(fileName));
         byte[] bytes = Encode(image, format, bitsPerPixel);
         File.WriteAllBytes(fileName, bytes);
      }

      public void Save(RasterImage image, Stream stream, RasterImageFormat format, int bitsPerPixel)
      {
         CheckDisposed();
         if (stream == null)
            throw new ArgumentNullException(nameof(stream));
         byte[] bytes = Encode(image, format, bitsPerPixel);
         stream.Write(bytes, 0, bytes.Length);
      }

      public void Dispose()
      {
         _disposed = true;
      }

      private RasterImage Decode(byte[] bytes, int pageNumber, string source)
      {
         RasterImageFormat format = ImageFileFormats.Detect(bytes, bytes.Length);
         RasterImage image;
         switch (format)
         {
            case RasterImageFormat.Png:
            case RasterImageFormat.Bmp:
            case RasterImageFormat.Jpeg:
               if (pageNumber != 1)
                  throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, source + " has only 1 page.");
               image = DecodeSinglePage(bytes, format, source);
               break;
            case RasterImageFormat.Tif:
               image = LoadTiffPage(bytes, pageNumber, source);
               break;
            // GIF, and any format other than PNG, BMP, JPEG and TIFF, throws here in this stub,
            // while the library's codecs load GIF and many other formats.
            default:
               throw UnsupportedFormat(source, format);
         }
         image.Page = pageNumber;
         image.OriginalFormat = format;
         return image;
      }

      private static RasterImage DecodeSinglePage(byte[] bytes, RasterImageFormat format, string source)
      {
         int xResolution, yResolution;
         if (!ImageFileFormats.TryReadResolution(bytes, format, out xResolution, out yResolution))
         {
            xResolution = DefaultResolution;
            yResolution = DefaultResolution;
         }

         using (SKData data = SKData.CreateCopy(bytes))
         using (SKCodec codec = SKCodec.Create(data))
         {
            if (codec == null)
               throw new InvalidDataException(source + " is a damaged or unsupported " + format + " image.");

            // A 32-bit image with alpha, or an 8-bit palette color image, comes out here as 24
            // bits, because this stub only gives 1, 8 (gray) or 24 bits; the library's default
            // load keeps the file's own bits per pixel.
            int bitsPerPixel = ImageFileFormats.LoadBitsPerPixel(bytes, format, codec.Info.ColorType);
            SKImageInfo info = new SKImageInfo(codec.Info.Width, codec.Info.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
            using (SKBitmap bitmap = new SKBitmap(info))
            {
               SKCodecResult result = codec.GetPixels(info, bitmap.GetPixels());
               if (result != SKCodecResult.Success && result != SKCodecResult.IncompleteInput)
                  throw new InvalidDataException(source + " could not be decoded as " + format + " (" + result + ").");
               bitmap.NotifyPixelsChanged();
               return RasterImage.FromSKBitmap(bitmap, bitsPerPixel, xResolution, yResolution);
            }
         }
      }

      /// <summary>
      /// The number of pages (image directories) of a TIFF file.
      /// </summary>
      private static int GetTiffPageCount(byte[] bytes, string source)
      {
         using (Tiff tiff = OpenTiff(bytes, source))
         {
            return tiff.NumberOfDirectories();
         }
      }

      /// <summary>
      /// Decodes one page of a TIFF file: 1 bit when the page is bilevel, 8 bits when it is gray,
      /// 24 otherwise. The resolution is the page's own (inches or centimetres), else 96.
      /// </summary>
      private static RasterImage LoadTiffPage(byte[] bytes, int pageNumber, string source)
      {
         using (Tiff tiff = OpenTiff(bytes, source))
         {
            int pageCount = tiff.NumberOfDirectories();
            if (pageNumber > pageCount)
               throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, source + " has only " + pageCount + " page(s).");
            if (!tiff.SetDirectory((short)(pageNumber - 1)))
               throw new InvalidDataException(source + " has a damaged page " + pageNumber + ".");

            int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            int[] raster = new int[width * height];
            if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
               throw new InvalidDataException(source + " page " + pageNumber + " could not be decoded as TIFF.");

            int samples = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
            int bitsPerSample = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
            FieldValue[] photometric = tiff.GetField(TiffTag.PHOTOMETRIC);
            bool gray = samples == 1 && (photometric == null || (Photometric)photometric[0].ToInt() != Photometric.PALETTE);
            int bitsPerPixel = gray && bitsPerSample == 1 ? 1 : gray ? 8 : 24;

            int xResolution = TiffResolution(tiff, TiffTag.XRESOLUTION);
            int yResolution = TiffResolution(tiff, TiffTag.YRESOLUTION);
            if (xResolution <= 0 || yResolution <= 0)
            {
               xResolution = DefaultResolution;
               yResolution = DefaultResolution;
            }

            SKImageInfo info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
            using (SKBitmap bitmap = new SKBitmap(info))
            {
               byte[] row = new byte[4 * width];
               IntPtr pixels = bitmap.GetPixels();
               for (int y = 0; y < height; y++)
               {
                  for (int x = 0, o = 0; x < width; x++, o += 4)
                  {
                     int abgr = raster[y * width + x];
                     row[o] = (byte)Tiff.GetB(abgr);
                     row[o + 1] = (byte)Tiff.GetG(abgr);
                     row[o + 2] = (byte)Tiff.GetR(abgr);
                     row[o + 3] = (byte)Tiff.GetA(abgr);
                  }
                  System.Runtime.InteropServices.Marshal.Copy(row, 0, pixels + y * bitmap.RowBytes, row.Length);
               }
               bitmap.NotifyPixelsChanged();
               return RasterImage.FromSKBitmap(bitmap, bitsPerPixel, xResolution, yResolution);
            }
         }
      }

      private static Tiff OpenTiff(byte[] bytes, string source)
      {
         Tiff tiff = Tiff.ClientOpen(source, "r", new MemoryStream(bytes, false), new TiffStream());
         if (tiff == null)
            throw new InvalidDataException(source + " is a damaged or unsupported TIFF image.");
         return tiff;
      }

      /// <summary>
      /// The page's resolution in dots per inch, or 0 when it states none.
      /// </summary>
      private static int TiffResolution(Tiff tiff, TiffTag tag)
      {
         FieldValue[] value = tiff.GetField(tag);
         if (value == null)
            return 0;
         FieldValue[] unit = tiff.GetFieldDefaulted(TiffTag.RESOLUTIONUNIT);
         ResUnit resolutionUnit = unit == null ? ResUnit.INCH : (ResUnit)unit[0].ToInt();
         if (resolutionUnit == ResUnit.NONE)
            return 0;
         double scale = resolutionUnit == ResUnit.CENTIMETER ? 2.54 : 1.0;
         return (int)Math.Round(value[0].ToFloat() * scale);
      }

      private static byte[] Encode(RasterImage image, RasterImageFormat format, int bitsPerPixel)
      {
         if (image == null)
            throw new ArgumentNullException(nameof(image));
         if (image.IsDisposed)
            throw new ObjectDisposedException(nameof(RasterImage));

         switch (format)
         {
            case RasterImageFormat.Png:
               if (bitsPerPixel == 0)
                  bitsPerPixel = image.BitsPerPixel;
               if (!RasterImage.IsSupportedBitsPerPixel(bitsPerPixel))
                  throw new ArgumentException("PNG files are saved with 1, 8, 24 or 32 bits per pixel, not " + bitsPerPixel + ".", nameof(bitsPerPixel));
               return EncodeAs(image, bitsPerPixel, false, ImageFileFormats.WritePng);
            case RasterImageFormat.Bmp:
               if (bitsPerPixel == 0)
                  bitsPerPixel = image.BitsPerPixel == 32 ? 24 : image.BitsPerPixel;
               if (bitsPerPixel != 1 && bitsPerPixel != 8 && bitsPerPixel != 24)
                  throw new ArgumentException("BMP files are saved with 1, 8 or 24 bits per pixel, not " + bitsPerPixel + ".", nameof(bitsPerPixel));
               return EncodeAs(image, bitsPerPixel, false, ImageFileFormats.WriteBmp);
            case RasterImageFormat.Jpeg:
               if (bitsPerPixel == 0)
                  bitsPerPixel = image.BitsPerPixel <= 8 ? 8 : 24;
               if (bitsPerPixel != 8 && bitsPerPixel != 24)
                  throw new ArgumentException("JPEG files are saved with 8 (gray) or 24 bits per pixel, not " + bitsPerPixel + ".", nameof(bitsPerPixel));
               return EncodeAs(image, bitsPerPixel, true, EncodeJpeg);
            // Saving as TIFF or GIF throws in this stub, while the library's codecs write both
            // formats.
            default:
               throw new NotSupportedException("Saving as " + format + " is not supported; PNG, BMP and JPEG files can be saved.");
         }
      }

      /// <summary>
      /// Converts the image to the asked depth when it differs, then writes it. With
      /// <paramref name="grayOnly"/> an 8-bit palette image that is not a gray ramp is turned to
      /// gray first (8-bit JPEG is grayscale).
      /// </summary>
      private static byte[] EncodeAs(RasterImage image, int bitsPerPixel, bool grayOnly, Func<RasterImage, byte[]> writer)
      {
         bool convert = image.BitsPerPixel != bitsPerPixel
            || (grayOnly && bitsPerPixel == 8 && !RasterImage.IsGrayRamp(image.Palette));
         if (!convert)
            return writer(image);
         using (RasterImage converted = image.ConvertTo(bitsPerPixel))
         {
            return writer(converted);
         }
      }

      private static byte[] EncodeJpeg(RasterImage image)
      {
         SKBitmap bitmap;
         if (image.BitsPerPixel == 8)
         {
            bitmap = new SKBitmap(new SKImageInfo(image.Width, image.Height, SKColorType.Gray8, SKAlphaType.Opaque));
            IntPtr pixels = bitmap.GetPixels();
            for (int y = 0; y < image.Height; y++)
               System.Runtime.InteropServices.Marshal.Copy(image.Data, y * image.BytesPerLine, pixels + y * bitmap.RowBytes, image.Width);
            bitmap.NotifyPixelsChanged();
         }
         else
         {
            bitmap = image.ToSKBitmap();
         }

         using (bitmap)
         using (SKData data = bitmap.Encode(SKEncodedImageFormat.Jpeg, JpegQuality))
         {
            if (data == null)
               throw new InvalidOperationException("The image could not be encoded as JPEG.");
            return ImageFileFormats.SetJpegDensity(data.ToArray(), image.XResolution, image.YResolution);
         }
      }

      private static Exception UnsupportedFormat(string source, RasterImageFormat format)
      {
         if (format == RasterImageFormat.Unknown)
            return new NotSupportedException(source + " is not in a known image format; PNG, BMP, JPEG and TIFF files can be loaded.");
         return new NotSupportedException(source + " is a " + format + " image, which is not supported; PNG, BMP, JPEG and TIFF files can be loaded.");
      }

      private static void CheckFile(string fileName)
      {
         if (fileName == null)
            throw new ArgumentNullException(nameof(fileName));
         if (!File.Exists(fileName))
            throw new FileNotFoundException("The file '" + fileName + "' was not found.", fileName);
      }

      private void CheckDisposed()
      {
         if (_disposed)
            throw new ObjectDisposedException(nameof(RasterCodecs));
      }
   }
}
