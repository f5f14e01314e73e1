/*
 * Loads each image named on the command line into one OCR document, auto-zones and recognizes it,
 * then saves the document as text to the last argument and prints that file. Run does all the work
 * and returns the exit code: 2 for too few arguments, 1 when any exception is caught, 0 on
 * success. The engine is started before the document is created, and each image is disposed once
 * its page is added and recognized.
 */
using System;
using System.IO;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;

namespace Ocr.Example
{
   /// <summary>
   /// Does the host's part: creates the engine as the host framework's factory does, adds each
   /// image as a page, zones and recognizes it, and saves the document as text.
   /// </summary>
   public static class Program
   {
      public static int Main(string[] args)
      {
         return Run(args);
      }

      public static int Run(string[] args)
      {
         if (args.Length < 2)
         {
            Console.Error.WriteLine("usage: <image> [<image>...] <output.txt>");
            return 2;
         }

         try
         {
            using (OcrEngine engine = new OcrEngine("EBDBEE0B-EC5C-4017-AB97-02342FEBB3AB", false))
            {
               engine.Startup(null, null, null, null);
               using (IOcrDocument document = engine.DocumentManager.CreateDocument())
               {
                  // The last argument is the output path, so the loop stops one short: with a.png
                  // b.tif out.txt, pages come from a.png and b.tif.
                  for (int i = 0; i < args.Length - 1; i++)
                  {
                     using (RasterImage image = engine.RasterCodecsInstance.Load(args[i]))
                     {
                        IOcrPage page = document.Pages.Add(image, null);
                        page.AutoZone(null);
                        page.Recognize(null);
                     }
                  }

                  string output = args[args.Length - 1];
                  document.Save(output, DocumentFormat.Text, null);
                  Console.WriteLine(File.ReadAllText(output));
               }
            }
            return 0;
         }
         catch (Exception ex)
         {
            Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message);
            return 1;
         }
      }
   }
}
