// Stand-in for the host codecs: file signatures, resolution headers and the PNG/BMP writers.
using System;
using System.IO;
using System.IO.Compression;
using SkiaSharp;

namespace Leadtools.Codecs
{
   internal static class ImageFileFormats
   {
      private const double MetersPerInch = 0.0254;
      private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
      private static uint[] _crcTable;

      /// <summary>
      /// The format of a file from its first bytes.
      /// </summary>
      internal static RasterImageFormat Detect(byte[] bytes, int length)
      {
         // Only PNG, JPEG, BMP, TIFF and GIF signatures are recognized here, and any other file
         // gives Unknown. The LEADTOOLS codecs identify many more formats.
         if (length >= 8 && StartsWith(bytes, PngSignature))
            return RasterImageFormat.Png;
         if (length >= 3 && bytes[0] == 0xFF && bytes[1] == 0xD8 && bytes[2] == 0xFF)
            return RasterImageFormat.Jpeg;
         if (length >= 14 && bytes[0] == (byte)'B' && bytes[1] == (byte)'M')
            return RasterImageFormat.Bmp;
         if (length >= 4 && ((bytes[0] == (byte)'I' && bytes[1] == (byte)'I' && bytes[2] == 42 && bytes[3] == 0)
            || (bytes[0] == (byte)'M' && bytes[1] == (byte)'M' && bytes[2] == 0 && bytes[3] == 42)))
            return RasterImageFormat.Tif;
         if (length >= 4 && bytes[0] == (byte)'G' && bytes[1] == (byte)'I' && bytes[2] == (byte)'F' && bytes[3] == (byte)'8')
            return RasterImageFormat.Gif;
         return RasterImageFormat.Unknown;
      }

      /// <summary>
      /// The resolution in dots per inch that the file states, if it states one.
      /// </summary>
      internal static bool TryReadResolution(byte[] bytes, RasterImageFormat format, out int xResolution, out int yResolution)
      {
         xResolution = 0;
         yResolution = 0;
         double x = 0, y = 0;
         // Only PNG pHYs, BMP and JFIF headers are read here, so a TIFF or GIF file never yields a
         // resolution. The LEADTOOLS codecs read TIFF resolution from its tags.
         switch (format)
         {
            case RasterImageFormat.Png:
            {
               int offset = FindPngChunk(bytes, "pHYs");
               if (offset >= 0 && ReadInt32BE(bytes, offset) >= 9 && bytes[offset + 16] == 1)
               {
                  x = (uint)ReadInt32BE(bytes, offset + 8) * MetersPerInch;
                  y = (uint)ReadInt32BE(bytes, offset + 12) * MetersPerInch;
               }
               break;
            }
            case RasterImageFormat.Bmp:
               if (bytes.Length >= 46 && BitConverter.ToInt32(bytes, 14) >= 40)
               {
                  x = BitConverter.ToInt32(bytes, 38) * MetersPerInch;
                  y = BitConverter.ToInt32(bytes, 42) * MetersPerInch;
               }
               break;
            case RasterImageFormat.Jpeg:
            {
               int offset = FindJfifSegment(bytes);
               if (offset >= 0)
               {
                  int units = bytes[offset + 11];
                  double scale = units == 1 ? 1.0 : units == 2 ? 2.54 : 0.0;
                  x = ReadUInt16BE(bytes, offset + 12) * scale;
                  y = ReadUInt16BE(bytes, offset + 14) * scale;
               }
               break;
            }
         }

         xResolution = (int)Math.Round(x);
         yResolution = (int)Math.Round(y);
         return xResolution > 0 && yResolution > 0;
      }

      /// <summary>
      /// The depth a loaded file gets: 1 for 1-bit PNG and BMP files, 8 for grayscale files, 24
      /// otherwise.
      /// </summary>
      internal static int LoadBitsPerPixel(byte[] bytes, RasterImageFormat format, SKColorType decodedColorType)
      {
         // This stub only gives 1, 8 or 24, so a 4-bit palette file loads as 24 bits. The
         // LEADTOOLS codecs keep the file's own depth when asked for 0 bits per pixel.
         switch (format)
         {
            case RasterImageFormat.Png:
            {
               int offset = FindPngChunk(bytes, "IHDR");
               if (offset < 0)
                  break;
               int bitDepth = bytes[offset + 16];
               int colorType = bytes[offset + 17];
               if (bitDepth == 1 && (colorType == 0 || colorType == 3))
                  return 1;
               if (colorType == 0 || colorType == 4)
                  return 8;
               break;
            }
            case RasterImageFormat.Bmp:
            {
               if (bytes.Length < 54)
                  break;
               int headerSize = BitConverter.ToInt32(bytes, 14);
               if (headerSize < 40)
                  break;
               int bitCount = BitConverter.ToUInt16(bytes, 28);
               if (bitCount == 1)
                  return 1;
               if (bitCount == 8 && BmpColorTableIsGray(bytes, headerSize))
                  return 8;
               break;
            }
            case RasterImageFormat.Jpeg:
               if (decodedColorType == SKColorType.Gray8)
                  return 8;
               break;
         }
         return 24;
      }

      /// <summary>
      /// A PNG of the image as it is: 1 and 8 bits as gray when the palette is the black-to-white
      /// ramp, else with a palette; 24 bits as RGB; 32 bits as RGBA. The resolution goes in pHYs.
      /// </summary>
      internal static byte[] WritePng(RasterImage image)
      {
         int bitsPerPixel = image.BitsPerPixel;
         byte[] palette = image.Palette;
         bool gray = palette != null && RasterImage.IsGrayRamp(palette);
         int colorType = bitsPerPixel == 24 ? 2 : bitsPerPixel == 32 ? 6 : gray ? 0 : 3;
         int bitDepth = bitsPerPixel == 1 ? 1 : 8;

         using (MemoryStream output = new MemoryStream())
         {
            output.Write(PngSignature, 0, PngSignature.Length);

            byte[] header = new byte[13];
            WriteInt32BE(header, 0, image.Width);
            WriteInt32BE(header, 4, image.Height);
            header[8] = (byte)bitDepth;
            header[9] = (byte)colorType;
            WritePngChunk(output, "IHDR", header);

            if (colorType == 3)
               WritePngChunk(output, "PLTE", palette);

            byte[] physical = new byte[9];
            WriteInt32BE(physical, 0, (int)Math.Round(image.XResolution / MetersPerInch));
            WriteInt32BE(physical, 4, (int)Math.Round(image.YResolution / MetersPerInch));
            physical[8] = 1;
            WritePngChunk(output, "pHYs", physical);

            WritePngChunk(output, "IDAT", CompressPngRows(image));
            WritePngChunk(output, "IEND", Array.Empty<byte>());
            return output.ToArray();
         }
      }

      /// <summary>
      /// A plain bottom-up BMP (BITMAPINFOHEADER, no compression) of a 1, 8 or 24-bit image; the
      /// rows of those depths are laid out as BMP rows already.
      /// </summary>
      internal static byte[] WriteBmp(RasterImage image)
      {
         int bitsPerPixel = image.BitsPerPixel;
         if (bitsPerPixel != 1 && bitsPerPixel != 8 && bitsPerPixel != 24)
            throw new ArgumentException("BMP files are written with 1, 8 or 24 bits per pixel.", nameof(image));

         byte[] palette = image.Palette;
         int colors = palette != null ? palette.Length / 3 : 0;
         int pixelOffset = 14 + 40 + 4 * colors;
         long imageSize = (long)image.BytesPerLine * image.Height;
         long fileSize = pixelOffset + imageSize;
         if (fileSize > int.MaxValue)
            throw new InvalidOperationException("The image is too large for a BMP file.");

         byte[] bytes = new byte[fileSize];
         bytes[0] = (byte)'B';
         bytes[1] = (byte)'M';
         WriteInt32LE(bytes, 2, (int)fileSize);
         WriteInt32LE(bytes, 10, pixelOffset);

         WriteInt32LE(bytes, 14, 40);
         WriteInt32LE(bytes, 18, image.Width);
         WriteInt32LE(bytes, 22, image.Height);
         bytes[26] = 1;
         bytes[28] = (byte)bitsPerPixel;
         WriteInt32LE(bytes, 34, (int)imageSize);
         WriteInt32LE(bytes, 38, (int)Math.Round(image.XResolution / MetersPerInch));
         WriteInt32LE(bytes, 42, (int)Math.Round(image.YResolution / MetersPerInch));
         WriteInt32LE(bytes, 46, colors);

         for (int i = 0; i < colors; i++)
         {
            bytes[54 + 4 * i] = palette[3 * i + 2];
            bytes[54 + 4 * i + 1] = palette[3 * i + 1];
            bytes[54 + 4 * i + 2] = palette[3 * i];
         }

         byte[] data = image.Data;
         for (int y = 0; y < image.Height; y++)
            Buffer.BlockCopy(data, y * image.BytesPerLine, bytes, pixelOffset + (image.Height - 1 - y) * image.BytesPerLine, image.BytesPerLine);
         return bytes;
      }

      /// <summary>
      /// Sets the JFIF density of a JPEG file to the resolution in dots per inch, adding a JFIF
      /// segment after the start marker when the file has none.
      /// </summary>
      internal static byte[] SetJpegDensity(byte[] jpeg, int xResolution, int yResolution)
      {
         int x = Math.Min(xResolution, 65535);
         int y = Math.Min(yResolution, 65535);
         int offset = FindJfifSegment(jpeg);
         if (offset >= 0)
         {
            jpeg[offset + 11] = 1;
            WriteUInt16BE(jpeg, offset + 12, x);
            WriteUInt16BE(jpeg, offset + 14, y);
            return jpeg;
         }

         byte[] segment = { 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 1, 0, 0, 0, 0, 0, 0 };
         WriteUInt16BE(segment, 12, x);
         WriteUInt16BE(segment, 14, y);
         byte[] result = new byte[jpeg.Length + segment.Length];
         Buffer.BlockCopy(jpeg, 0, result, 0, 2);
         Buffer.BlockCopy(segment, 0, result, 2, segment.Length);
         Buffer.BlockCopy(jpeg, 2, result, 2 + segment.Length, jpeg.Length - 2);
         return result;
      }

      private static byte[] CompressPngRows(RasterImage image)
      {
         int bitsPerPixel = image.BitsPerPixel;
         int rowLength = (image.Width * bitsPerPixel + 7) / 8;
         byte[] data = image.Data;
         byte[] row = new byte[rowLength + 1];
         using (MemoryStream compressed = new MemoryStream())
         {
            using (ZLibStream zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
               for (int y = 0; y < image.Height; y++)
               {
                  int src = y * image.BytesPerLine;
                  // Filter type 0 (none), then the row with PNG's R, G, B(, A) order.
                  row[0] = 0;
                  Buffer.BlockCopy(data, src, row, 1, rowLength);
                  if (bitsPerPixel >= 24)
                  {
                     int step = bitsPerPixel / 8;
                     for (int o = 1; o < row.Length; o += step)
                     {
                        byte blue = row[o];
                        row[o] = row[o + 2];
                        row[o + 2] = blue;
                     }
                  }
                  zlib.Write(row, 0, row.Length);
               }
            }
            return compressed.ToArray();
         }
      }

      private static void WritePngChunk(Stream output, string type, byte[] data)
      {
         byte[] head = new byte[8];
         WriteInt32BE(head, 0, data.Length);
         for (int i = 0; i < 4; i++)
            head[4 + i] = (byte)type[i];
         output.Write(head, 0, 8);
         output.Write(data, 0, data.Length);

         uint crc = UpdateCrc(0xFFFFFFFFu, head, 4, 4);
         crc = UpdateCrc(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
         byte[] tail = new byte[4];
         WriteInt32BE(tail, 0, (int)crc);
         output.Write(tail, 0, 4);
      }

      private static uint UpdateCrc(uint crc, byte[] bytes, int offset, int count)
      {
         uint[] table = _crcTable;
         if (table == null)
         {
            table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
               uint c = n;
               for (int k = 0; k < 8; k++)
                  c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
               table[n] = c;
            }
            _crcTable = table;
         }
         for (int i = offset; i < offset + count; i++)
            crc = table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
         return crc;
      }

      /// <summary>
      /// The offset of the first chunk of that type (at its length field), or -1. The search stops
      /// at the image data.
      /// </summary>
      private static int FindPngChunk(byte[] bytes, string type)
      {
         int offset = 8;
         while (offset + 12 <= bytes.Length)
         {
            int length = ReadInt32BE(bytes, offset);
            if (length < 0 || offset + 12L + length > bytes.Length)
               return -1;
            bool match = true;
            for (int i = 0; i < 4; i++)
               match &= bytes[offset + 4 + i] == (byte)type[i];
            if (match)
               return offset;
            if (bytes[offset + 4] == (byte)'I' && bytes[offset + 5] == (byte)'D' && bytes[offset + 6] == (byte)'A' && bytes[offset + 7] == (byte)'T')
               return -1;
            offset += 12 + length;
         }
         return -1;
      }

      /// <summary>
      /// The offset of the JFIF APP0 marker (at its 0xFF), or -1. Only the segments before the
      /// image data are searched.
      /// </summary>
      private static int FindJfifSegment(byte[] bytes)
      {
         int offset = 2;
         while (offset + 4 <= bytes.Length && bytes[offset] == 0xFF)
         {
            int marker = bytes[offset + 1];
            if (marker == 0xDA || marker == 0xD9)
               return -1;
            int length = ReadUInt16BE(bytes, offset + 2);
            if (marker == 0xE0 && length >= 16 && offset + 2 + length <= bytes.Length
               && bytes[offset + 4] == (byte)'J' && bytes[offset + 5] == (byte)'F' && bytes[offset + 6] == (byte)'I'
               && bytes[offset + 7] == (byte)'F' && bytes[offset + 8] == 0)
               return offset;
            offset += 2 + length;
         }
         return -1;
      }

      private static bool BmpColorTableIsGray(byte[] bytes, int headerSize)
      {
         int colors = BitConverter.ToInt32(bytes, 46);
         if (colors <= 0 || colors > 256)
            colors = 256;
         int table = 14 + headerSize;
         if (table + 4 * colors > bytes.Length)
            return false;
         for (int i = 0; i < colors; i++)
         {
            int o = table + 4 * i;
            if (bytes[o] != bytes[o + 1] || bytes[o + 1] != bytes[o + 2])
               return false;
         }
         return true;
      }

      private static bool StartsWith(byte[] bytes, byte[] prefix)
      {
         if (bytes.Length < prefix.Length)
            return false;
         for (int i = 0; i < prefix.Length; i++)
         {
            if (bytes[i] != prefix[i])
               return false;
         }
         return true;
      }

      private static int ReadInt32BE(byte[] bytes, int offset)
      {
         return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
      }

      private static int ReadUInt16BE(byte[] bytes, int offset)
      {
         return (bytes[offset] << 8) | bytes[offset + 1];
      }

      private static void WriteInt32BE(byte[] bytes, int offset, int value)
      {
         bytes[offset] = (byte)(value >> 24);
         bytes[offset + 1] = (byte)(value >> 16);
         bytes[offset + 2] = (byte)(value >> 8);
         bytes[offset + 3] = (byte)value;
      }

      private static void WriteUInt16BE(byte[] bytes, int offset, int value)
      {
         bytes[offset] = (byte)(value >> 8);
         bytes[offset + 1] = (byte)value;
      }

      private static void WriteInt32LE(byte[] bytes, int offset, int value)
      {
         bytes[offset] = (byte)value;
         bytes[offset + 1] = (byte)(value >> 8);
         bytes[offset + 2] = (byte)(value >> 16);
         bytes[offset + 3] = (byte)(value >> 24);
      }
   }
}
