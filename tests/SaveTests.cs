/*
 * xUnit tests for writing recognized documents as plain text, PDF and engine-specific formats.
 * TwoRecognizedPages builds a two-page document with RecognitionTests.AddTwoLinePage and
 * recognizes each page; the caller owns the document and disposes it. Output goes either to unique
 * temporary files from Temp or to memory streams, and each test deletes its files. The PDF test
 * changes the global Document support lock and restores it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using UglyToad.PdfPig;
using Xunit;

namespace Ocr.Tests
{
   public class SaveTests
   {
      private static IOcrDocument TwoRecognizedPages(OcrEngine engine)
      {
         IOcrDocument document = engine.DocumentManager.CreateDocument();
         RecognitionTests.AddTwoLinePage(document).Recognize(null);
         // The second page gets different text so that the page break in the text output can be
         // checked.
         RecognitionTests.AddTwoLinePage(document, "SECOND PAGE", "LAST LINE").Recognize(null);
         return document;
      }

      private static string Temp(string extension)
      {
         // A Guid-based name gives each call its own file, so tests never read each other's
         // output.
         return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
      }

      [Fact]
      public void TextGoesToFileAndStream()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = TwoRecognizedPages(engine))
         {
            string file = Temp(".txt");
            // percentage keeps the last reported value; begun and ended count the callbacks that
            // report 0 and 100, and the two counts must be equal.
            int percentage = -1, begun = 0, ended = 0;
            document.Save(file, DocumentFormat.Text, data =>
            {
               percentage = data.Percentage;
               begun += percentage == 0 ? 1 : 0;
               ended += percentage == 100 ? 1 : 0;
            });
            string text = File.ReadAllText(file);
            File.Delete(file);
            // Pages are separated by a form feed and every line ends in a newline; removing
            // carriage returns lets either line ending pass.
            Assert.Equal("HELLO WORLD\nOCR 2026\n\fSECOND PAGE\nLAST LINE\n", text.Replace("\r", ""));
            Assert.Equal(100, percentage);
            Assert.Equal(begun, ended);

            using (MemoryStream stream = new MemoryStream())
            {
               document.Save(stream, DocumentFormat.Text, null);
               // The stream output, decoded as UTF-8, must equal the text read from the file,
               // character for character.
               Assert.Equal(text, Encoding.UTF8.GetString(stream.ToArray()));
            }
         }
      }

      [Fact]
      public void PdfNeedsDocumentSupport()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = TwoRecognizedPages(engine))
         {
            string file = Temp(".pdf");
            // While Document support is locked, saving as PDF throws OcrSupportLockedException;
            // after unlocking, the same call succeeds.
            Assert.Throws<OcrSupportLockedException>(() => document.Save(file, DocumentFormat.Pdf, null));
            RasterSupport.Unlock(RasterSupportType.Document);
            try
            {
               document.Save(file, DocumentFormat.Pdf, null);
               // PdfPig reads the file back: it must have two pages, with the first page's words
               // in reading order.
               using (PdfDocument pdf = PdfDocument.Open(file))
               {
                  Assert.Equal(2, pdf.NumberOfPages);
                  Assert.Equal(new[] { "HELLO", "WORLD", "OCR", "2026" }, pdf.GetPage(1).GetWords().Select(word => word.Text).ToArray());
               }
            }
            finally
            {
               // Relocking in finally restores the locked state that the first assertion depends
               // on, even when the PDF checks fail.
               RasterSupport.Lock(RasterSupportType.Document);
               File.Delete(file);
            }
         }
      }

      [Fact]
      public void EngineFormatsWriteTheirForms()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = TwoRecognizedPages(engine))
         {
            string file = Temp(".out");
            try
            {
               // DocumentFormat.User writes in whatever format EngineFormat currently names;
               // AsciiText is read back as ASCII.
               engine.DocumentManager.EngineFormat = "AsciiText";
               document.Save(file, DocumentFormat.User, null);
               Assert.StartsWith("HELLO WORLD", File.ReadAllText(file, Encoding.ASCII));

               engine.DocumentManager.EngineFormat = "Html40";
               document.Save(file, DocumentFormat.User, null);
               Assert.Contains("<p>SECOND PAGE</p>", File.ReadAllText(file));

               // Setting Word2007 as the engine format does not throw, but saving through User
               // then fails with OcrException, and Docx throws NotSupportedException.
               engine.DocumentManager.EngineFormat = "Word2007";
               Assert.Throws<OcrException>(() => document.Save(file, DocumentFormat.User, null));
               Assert.Throws<NotSupportedException>(() => document.Save(file, DocumentFormat.Docx, null));
            }
            finally
            {
               File.Delete(file);
            }
         }
      }

      [Fact]
      public void EmptyDocumentWritesNothingAndNullStreamThrows()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (MemoryStream stream = new MemoryStream())
         {
            // An empty document writes zero bytes to the stream, while a null stream throws
            // ArgumentNullException.
            document.Save(stream, DocumentFormat.Text, null);
            Assert.Equal(0, stream.Length);
            Assert.Throws<ArgumentNullException>(() => document.Save((Stream)null, DocumentFormat.Text, null));
         }
      }
   }
}
