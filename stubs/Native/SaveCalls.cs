// Stand-in for the native recognition engine's own document formats: the text, HTML, RTF and PDF
// families are written plainly from the recognized letters; the other formats are refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Leadtools;
using Leadtools.Forms.DocumentWriters;
using Leadtools.Forms.Ocr.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional.Recognition.Internal
{
   public static unsafe partial class NativeMethods
   {
      /// <summary>
      /// Writes the pages in one of the engine's formats, with the SaveDocument settings of
      /// session sid (the text formats honour their Append setting).
      /// </summary>
      public static RECERR RecSaveDocument(ScanSoftHelper* engine, int sid, IntPtr[] pages, string fileName, string format)
      {
         RecEngine state = CoreMethods.Engine(engine);
         if (state == null || state.GetSession(sid) == null)
            return RECERR.RCERR_INVALID_HANDLE;

         List<DocumentWriterPage> writerPages = new List<DocumentWriterPage>();
         foreach (IntPtr page in pages)
         {
            RecPage recPage = imports.Page(engine, (RECPAGESTRUCT*)page);
            if (recPage == null)
               return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;
            writerPages.Add(ToWriterPage(recPage));
         }

         object append;
         bool isAppend = CoreMethods.GetValue(state, sid, "SaveDocument.DocumentFormat." + format + ".Append", out append) == RECERR.RCERR_OK && Convert.ToBoolean(append);
         try
         {
            switch (format)
            {
               case "AsciiText":
               // AsciiTextFormatted and UnicodeTextFormatted are written the same as their plain
               // variants in this stub, as bare lines of words, whereas the real engine's
               // formatted text keeps the page layout with spaces and blank lines.
               case "AsciiTextFormatted":
                  WriteText(fileName, DocumentWriter.ToText(writerPages), Encoding.ASCII, isAppend);
                  break;
               case "UnicodeText":
               case "UnicodeTextFormatted":
                  WriteText(fileName, DocumentWriter.ToText(writerPages), Encoding.Unicode, isAppend);
                  break;
               // Both HTML formats are written the same way in this stub: one bare paragraph per
               // line, with no fonts, positions or images, unlike the real engine's HTML output.
               case "Html32":
               case "Html40":
                  File.WriteAllText(fileName, ToHtml(writerPages), Encoding.UTF8);
                  break;
               // The RTF here holds only escaped text, with one paragraph per line and a page
               // break between pages; the real engine's RTF keeps fonts and layout.
               case "Rtf":
               case "RtfWordPad":
                  File.WriteAllText(fileName, ToRtf(writerPages), Encoding.ASCII);
                  break;
               case "Pdf":
               case "PdfText":
               case "PdfEdited":
               case "PdfWithImageSubstitutes":
                  DocumentWriter.WritePdf(fileName, writerPages, null);
                  break;
               default:
                  return RECERR.RCERR_UNSUPPORTED_FORMAT;
            }
         }
         catch (IOException)
         {
            return RECERR.RCERR_FILE_WRITE;
         }
         catch (UnauthorizedAccessException)
         {
            return RECERR.RCERR_FILE_WRITE;
         }
         return RECERR.RCERR_OK;
      }

      /// <summary>The page's letters as words and lines: a zone always starts a new line.</summary>
      private static DocumentWriterPage ToWriterPage(RecPage page)
      {
         DocumentWriterPage writerPage = new DocumentWriterPage { Width = page.Original.Width, Height = page.Original.Height, DpiX = page.Original.XResolution, DpiY = page.Original.YResolution };
         List<DocumentWriterWord> line = new List<DocumentWriterWord>();
         StringBuilder word = new StringBuilder();
         int left = 0, top = 0, right = 0, bottom = 0;
         lock (RecEngine.Sync)
         {
            for (int i = 0; i < page.Letters.Count; i++)
            {
               LETTER letter = page.Letters[i];
               if (word.Length == 0)
               {
                  left = letter.left;
                  top = letter.top;
                  right = letter.left + letter.width;
                  bottom = letter.top + letter.height;
               }
               word.Append(letter.code);
               left = Math.Min(left, letter.left);
               top = Math.Min(top, letter.top);
               right = Math.Max(right, letter.left + letter.width);
               bottom = Math.Max(bottom, letter.top + letter.height);

               bool lastOfZone = i == page.Letters.Count - 1 || page.Letters[i + 1].zone != letter.zone;
               if ((letter.info & (LETTER.END_OF_WORD | LETTER.END_OF_LINE)) != 0 || lastOfZone)
               {
                  line.Add(new DocumentWriterWord { Text = word.ToString(), Bounds = LeadRect.FromLTRB(left, top, right, bottom) });
                  word.Clear();
               }
               if ((letter.info & LETTER.END_OF_LINE) != 0 || lastOfZone)
               {
                  writerPage.Lines.Add(line);
                  line = new List<DocumentWriterWord>();
               }
            }
         }
         return writerPage;
      }

      private static void WriteText(string fileName, string text, Encoding encoding, bool append)
      {
         if (append)
            File.AppendAllText(fileName, text, encoding);
         else
            File.WriteAllText(fileName, text, encoding);
      }

      private static string ToHtml(List<DocumentWriterPage> pages)
      {
         StringBuilder html = new StringBuilder("<html>\n<body>\n");
         for (int i = 0; i < pages.Count; i++)
         {
            if (i > 0)
               html.Append("<hr>\n");
            foreach (List<DocumentWriterWord> line in pages[i].Lines)
               html.Append("<p>").Append(WebUtility.HtmlEncode(string.Join(" ", line.ConvertAll(word => word.Text)))).Append("</p>\n");
         }
         return html.Append("</body>\n</html>\n").ToString();
      }

      private static string ToRtf(List<DocumentWriterPage> pages)
      {
         StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\n");
         for (int i = 0; i < pages.Count; i++)
         {
            if (i > 0)
               rtf.Append("\\page\n");
            foreach (List<DocumentWriterWord> line in pages[i].Lines)
            {
               foreach (char c in string.Join(" ", line.ConvertAll(word => word.Text)))
               {
                  if (c == '\\' || c == '{' || c == '}')
                     rtf.Append('\\').Append(c);
                  else if (c > 127)
                     rtf.Append("\\u").Append((int)(short)c).Append('?');
                  else
                     rtf.Append(c);
               }
               rtf.Append("\\par\n");
            }
         }
         return rtf.Append("}\n").ToString();
      }
   }
}
