/*
 * Renders the two-line test page to a PNG with the engine's codecs, then runs the example program
 * on that image and an output path, expecting exit code 0 and both lines of text.
 */
using System;
using System.IO;
using Leadtools;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Xunit;

namespace Ocr.Tests
{
   public class ExampleTests
   {
      [Fact]
      public void StartRecognizesImagesBehindTheLicence()
      {
         string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
         string output = Path.ChangeExtension(image, ".txt");
         // The test's engine, document and image are disposed before the program runs, so it works
         // from the file paths alone.
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (RasterImage page = RecognitionTests.AddTwoLinePage(document).GetRasterImage())
            engine.RasterCodecsInstance.Save(page, image, RasterImageFormat.Png, 0);

         try
         {
            Assert.Equal(0, Ocr.Example.Program.Run(new[] { image, output }));
            Assert.Equal("HELLO WORLD\nOCR 2026\n", File.ReadAllText(output).Replace("\r", ""));
         }
         finally
         {
            File.Delete(image);
            File.Delete(output);
         }
      }
   }
}
