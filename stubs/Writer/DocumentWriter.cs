// Stand-in for the host document writer: writes recognized pages as plain text, as PDF (PDFsharp
// with a DejaVu font) and as the intermediate Ltd file, whose plain layout is this stand-in's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Leadtools;
using Leadtools.Codecs;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Leadtools.Forms.DocumentWriters
{
   public unsafe delegate int DocumentWriterOperationCallback(object data, DOCWRTOCR_OPERATION operation, int pageIndex);
   public unsafe delegate void DocumentWriterPageBitmapCallback(object data, void* reserved, uint pageIndex, _BITMAPHANDLE* bitmap);
   public unsafe delegate void DocumentWriterPagePropertiesCallback(object data, void* reserved, uint pageIndex, _DOCWRTOCR_PAGE_PROPS* props);
   public unsafe delegate uint DocumentWriterZoneCountCallback(object data, void* reserved, uint pageIndex);
   public unsafe delegate void DocumentWriterZonePropertiesCallback(object data, void* reserved, uint pageIndex, uint zoneIndex, _DOCWRTOCR_ZONE_PROPS* props);

   /// <summary>One recognized word, in pixels of its page.</summary>
   public struct DocumentWriterWord
   {
      public string Text;
      public LeadRect Bounds;
   }

   /// <summary>One page: its size and resolution, and its recognized words line by line.</summary>
   public class DocumentWriterPage
   {
      public int Width;
      public int Height;
      public int DpiX;
      public int DpiY;
      public List<List<DocumentWriterWord>> Lines = new List<List<DocumentWriterWord>>();
      /// <summary>Cells of the page's table zones, with their background colours (0x00BBGGRR).</summary>
      public List<KeyValuePair<LeadRect, int>> Cells = new List<KeyValuePair<LeadRect, int>>();
   }

   /// <summary>
   /// Where the writer reads an OCR document from: the page count, each page's words, and the
   /// callbacks it calls before and after each step and for each page's image, state and zones.
   /// </summary>
   public class DocumentWriterOcrSource
   {
      public object Data;
      public int PageCount;
      public Func<int, DocumentWriterPage> GetPage;
      public DocumentWriterOperationCallback Operation;
      public DocumentWriterPageBitmapCallback PageBitmap;
      public DocumentWriterPagePropertiesCallback PageProperties;
      public DocumentWriterZoneCountCallback ZoneCount;
      public DocumentWriterZonePropertiesCallback ZoneProperties;
   }

   public class DocumentWriter
   {
      private const int Canceled = -100;
      private const int GraphicZone = 2;
      private const int MaximumCells = 256;

      public DocumentWriter()
      {
      }

      /// <summary>
      /// Writes the source's pages; false when an operation callback canceled. Ltd appends to an
      /// existing file.
      /// </summary>
      public unsafe bool Save(string fileName, DocumentFormat format, DocumentWriterOcrSource source)
      {
         CheckFormat(format);
         List<DocumentWriterPage> pages = new List<DocumentWriterPage>();
         List<RasterImage> images = new List<RasterImage>();
         _DOCWRTOCR_CELL_PROPS* cells = stackalloc _DOCWRTOCR_CELL_PROPS[MaximumCells];
         try
         {
            if (source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_DOCUMENT, -1) == Canceled)
               return false;

            for (int i = 0; i < source.PageCount; i++)
            {
               if (source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_PAGE, i) == Canceled)
                  return false;

               _DOCWRTOCR_PAGE_PROPS props;
               source.PageProperties(source.Data, null, (uint)i, &props);
               DocumentWriterPage page = source.GetPage(i);
               if (props.isRecognized == 0)
                  page.Lines.Clear();

               // Words inside graphic zones are pictures, not text.
               List<LeadRect> graphics = new List<LeadRect>();
               uint zoneCount = source.ZoneCount(source.Data, null, (uint)i);
               for (uint zone = 0; zone < zoneCount; zone++)
               {
                  _DOCWRTOCR_ZONE_PROPS zoneProps = new _DOCWRTOCR_ZONE_PROPS();
                  zoneProps.cells = cells;
                  zoneProps.cellCapacity = MaximumCells;
                  source.ZoneProperties(source.Data, null, (uint)i, zone, &zoneProps);
                  if (zoneProps.type == GraphicZone)
                     graphics.Add(LeadRect.FromLTRB(zoneProps.left, zoneProps.top, zoneProps.right, zoneProps.bottom));
                  for (int cell = 0; cell < zoneProps.cellCount; cell++)
                     page.Cells.Add(new KeyValuePair<LeadRect, int>(LeadRect.FromLTRB(cells[cell].left, cells[cell].top, cells[cell].right, cells[cell].bottom), cells[cell].backgroundColor));
               }
               foreach (List<DocumentWriterWord> line in page.Lines)
                  line.RemoveAll(word => graphics.Exists(rect => rect.Contains(new LeadPoint(word.Bounds.X + word.Bounds.Width / 2, word.Bounds.Y + word.Bounds.Height / 2))));
               page.Lines.RemoveAll(line => line.Count == 0);
               pages.Add(page);

               if (format == DocumentFormat.Pdf)
               {
                  IntPtr handle = Marshal.AllocHGlobal(RasterImage.BitmapHandleSize);
                  try
                  {
                     source.PageBitmap(source.Data, null, (uint)i, (_BITMAPHANDLE*)handle);
                     images.Add(RasterImage.FromBitmapHandle(handle));
                     RasterImage.FreeBitmapHandle(handle);
                  }
                  finally
                  {
                     Marshal.FreeHGlobal(handle);
                  }
               }

               if (source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_PAGE, i) == Canceled)
                  return false;
            }

            for (int i = 0; i < pages.Count; i++)
            {
               if (source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_PAGE_EXPORT, i) == Canceled)
                  return false;
               if (source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_PAGE_EXPORT, i) == Canceled)
                  return false;
            }

            Write(fileName, format, pages, images);
            return source.Operation(source.Data, DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_DOCUMENT, -1) != Canceled;
         }
         finally
         {
            foreach (RasterImage image in images)
               image.Dispose();
         }
      }

      /// <summary>
      /// Converts an Ltd file to another format.
      /// </summary>
      public void Convert(string ltdFileName, string outputFileName, DocumentFormat format)
      {
         CheckFormat(format);
         Write(outputFileName, format, ReadLtd(ltdFileName), null);
      }

      private static void CheckFormat(DocumentFormat format)
      {
         // Only Text, Pdf and Ltd are written here, and any other format throws
         // NotSupportedException, unlike the LEADTOOLS document writer, which also writes formats
         // such as DOCX, RTF and HTML.
         if (format != DocumentFormat.Text && format != DocumentFormat.Pdf && format != DocumentFormat.Ltd)
            throw new NotSupportedException("The document writer stand-in does not write " + format + " documents");
      }

      private static void Write(string fileName, DocumentFormat format, List<DocumentWriterPage> pages, List<RasterImage> images)
      {
         if (format == DocumentFormat.Ltd)
            WriteLtd(fileName, pages);
         else if (format == DocumentFormat.Text)
            File.WriteAllText(fileName, ToText(pages), new UTF8Encoding(false));
         else
            WritePdf(fileName, pages, images);
      }

      /// <summary>The words of each line joined by spaces, pages apart by a form feed.</summary>
      internal static string ToText(List<DocumentWriterPage> pages)
      {
         StringBuilder text = new StringBuilder();
         for (int i = 0; i < pages.Count; i++)
         {
            if (i > 0)
               text.Append('\f');
            foreach (List<DocumentWriterWord> line in pages[i].Lines)
               text.AppendLine(string.Join(" ", line.ConvertAll(word => word.Text)));
         }
         return text.ToString();
      }

      /// <summary>
      /// Ltd layout: a "page width height dpiX dpiY" row per page, a "line" row per line and a
      /// "word x y width height text" row per word.
      /// </summary>
      private static void WriteLtd(string fileName, List<DocumentWriterPage> pages)
      {
         StringBuilder ltd = new StringBuilder();
         foreach (DocumentWriterPage page in pages)
         {
            ltd.AppendLine(string.Format(CultureInfo.InvariantCulture, "page {0} {1} {2} {3}", page.Width, page.Height, page.DpiX, page.DpiY));
            foreach (List<DocumentWriterWord> line in page.Lines)
            {
               ltd.AppendLine("line");
               foreach (DocumentWriterWord word in line)
                  ltd.AppendLine(string.Format(CultureInfo.InvariantCulture, "word {0} {1} {2} {3} {4}", word.Bounds.X, word.Bounds.Y, word.Bounds.Width, word.Bounds.Height, word.Text));
            }
         }
         File.AppendAllText(fileName, ltd.ToString(), Encoding.UTF8);
      }

      private static List<DocumentWriterPage> ReadLtd(string fileName)
      {
         List<DocumentWriterPage> pages = new List<DocumentWriterPage>();
         foreach (string row in File.ReadAllLines(fileName, Encoding.UTF8))
         {
            string[] parts = row.Split(new[] { ' ' }, 6);
            if (parts[0] == "page")
               pages.Add(new DocumentWriterPage { Width = Int(parts[1]), Height = Int(parts[2]), DpiX = Int(parts[3]), DpiY = Int(parts[4]) });
            else if (parts[0] == "line")
               pages[pages.Count - 1].Lines.Add(new List<DocumentWriterWord>());
            else if (parts[0] == "word")
            {
               List<List<DocumentWriterWord>> lines = pages[pages.Count - 1].Lines;
               lines[lines.Count - 1].Add(new DocumentWriterWord { Bounds = new LeadRect(Int(parts[1]), Int(parts[2]), Int(parts[3]), Int(parts[4])), Text = parts[5] });
            }
         }
         return pages;
      }

      private static int Int(string value)
      {
         return int.Parse(value, CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// One PDF page per page, in points; the page image (when there is one) and the table cells
      /// under the words, each word drawn at its place in a size that fits its box.
      /// </summary>
      internal static void WritePdf(string fileName, List<DocumentWriterPage> pages, List<RasterImage> images)
      {
         if (GlobalFontSettings.FontResolver == null)
            GlobalFontSettings.FontResolver = new DejaVuFontResolver();

         using (PdfDocument document = new PdfDocument())
         {
            for (int i = 0; i < pages.Count; i++)
            {
               DocumentWriterPage page = pages[i];
               double scaleX = 72.0 / Math.Max(1, page.DpiX), scaleY = 72.0 / Math.Max(1, page.DpiY);
               PdfPage pdfPage = document.AddPage();
               pdfPage.Width = XUnit.FromPoint(page.Width * scaleX);
               pdfPage.Height = XUnit.FromPoint(page.Height * scaleY);
               using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
               {
                  if (images != null && images[i] != null)
                  {
                     using (MemoryStream png = new MemoryStream())
                     using (RasterCodecs codecs = new RasterCodecs())
                     {
                        codecs.Save(images[i], png, RasterImageFormat.Png, 0);
                        png.Position = 0;
                        using (XImage image = XImage.FromStream(png))
                           graphics.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                     }
                  }

                  foreach (KeyValuePair<LeadRect, int> cell in page.Cells)
                  {
                     XRect rect = new XRect(cell.Key.X * scaleX, cell.Key.Y * scaleY, cell.Key.Width * scaleX, cell.Key.Height * scaleY);
                     XColor color = XColor.FromArgb(cell.Value & 0xFF, (cell.Value >> 8) & 0xFF, (cell.Value >> 16) & 0xFF);
                     graphics.DrawRectangle(XPens.Black, new XSolidBrush(color), rect);
                  }

                  foreach (List<DocumentWriterWord> line in page.Lines)
                  {
                     foreach (DocumentWriterWord word in line)
                     {
                        XFont font = new XFont(DejaVuFontResolver.FamilyName, Math.Max(1, word.Bounds.Height * scaleY * 0.8));
                        graphics.DrawString(word.Text, font, XBrushes.Black, new XRect(word.Bounds.X * scaleX, word.Bounds.Y * scaleY, word.Bounds.Width * scaleX, word.Bounds.Height * scaleY), XStringFormats.BottomLeft);
                     }
                  }
               }
            }
            document.Save(fileName);
         }
      }

      /// <summary>Hands PDFsharp Debian's DejaVu Sans for every face.</summary>
      private class DejaVuFontResolver : IFontResolver
      {
         internal const string FamilyName = "DejaVu Sans";
         private const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

         public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
         {
            return new FontResolverInfo(FamilyName);
         }

         public byte[] GetFont(string faceName)
         {
            return File.ReadAllBytes(FontFile);
         }
      }
   }
}
