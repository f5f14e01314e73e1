/*
 * Checks the auto-recognize manager end to end: tests build a fresh two-page TIFF from rendered
 * text pages, run a job on it and compare the written text with the expected lines. Run creates
 * and runs each job, checks its status and then deletes both the image and the output file, so a
 * TiffJob's paths serve one run only. Handlers on JobOperation and progress callbacks inject
 * aborts and failures at chosen steps to check error modes, the recorded errors and cancel
 * behaviour. Every test starts its own engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BitMiracle.LibTiff.Classic;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Xunit;

namespace Ocr.Tests
{
   public class AutoRecognizeTests
   {
      /// <summary>
      /// Expected text of both pages: every recognized line ends with a newline, and a form feed
      /// separates the first page from the second, with none after the last. Run strips carriage
      /// returns before comparing, so only \n appears here.
      /// </summary>
      private const string BothPages = "HELLO WORLD\nOCR 2026\n\fSECOND PAGE\nLAST LINE\n";

      /// <summary>
      /// Builds a GUID-named path with the given extension in the temp folder without creating the
      /// file, so the missing-file tests can use it as is.
      /// </summary>
      private static string Temp(string extension)
      {
         return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
      }

      /// <summary>The two-line pages of the recognition tests as an 8-bit gray two-page TIFF.</summary>
      private static string WriteTwoPageTiff(OcrEngine engine)
      {
         string file = Temp(".tif");
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         using (Tiff tiff = Tiff.Open(file, "w"))
         {
            // Both pages are built in an OCR document only to get their rendered images; the
            // document is disposed once the TIFF is written.
            RecognitionTests.AddTwoLinePage(document);
            RecognitionTests.AddTwoLinePage(document, "SECOND PAGE", "LAST LINE");
            foreach (IOcrPage page in document.Pages)
            {
               using (RasterImage image = page.GetRasterImage())
               {
                  // Tags are set again for each page because every TIFF directory carries its own:
                  // 8-bit min-is-black gray, one strip holding all rows, 300 dpi.
                  tiff.SetField(TiffTag.IMAGEWIDTH, image.Width);
                  tiff.SetField(TiffTag.IMAGELENGTH, image.Height);
                  tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                  tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                  tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                  tiff.SetField(TiffTag.ROWSPERSTRIP, image.Height);
                  tiff.SetField(TiffTag.XRESOLUTION, 300.0);
                  tiff.SetField(TiffTag.YRESOLUTION, 300.0);
                  tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                  // One byte per pixel, matching one sample of 8 bits, so a row is exactly Width
                  // bytes; the same buffer is reused for every row.
                  byte[] row = new byte[image.Width];
                  for (int y = 0; y < image.Height; y++)
                  {
                     for (int x = 0; x < image.Width; x++)
                        row[x] = (byte)image.GetGray(x, y);
                     tiff.WriteScanline(row, y);
                  }
                  // Closes this page's directory so the next pass of the loop starts a new page;
                  // two passes give a two-page file.
                  tiff.WriteDirectory();
               }
            }
         }
         // The path is returned after the Tiff is disposed, so the file is complete when a job
         // reads it.
         return file;
      }

      /// <summary>A job from a fresh two-page TIFF to a new file.</summary>
      private static OcrAutoRecognizeJobData TiffJob(OcrEngine engine, DocumentFormat format = DocumentFormat.Text)
      {
         // First page 1 and last page -1: with -1 the job runs to the image's last page, as the
         // tests expecting BothPages show. The output path gets a .txt name whatever the format.
         return new OcrAutoRecognizeJobData(WriteTwoPageTiff(engine), 1, -1, null, format, Temp(".txt"), "test");
      }

      /// <summary>Runs the job, deletes its files and returns the document's text, if written.</summary>
      private static string Run(OcrEngine engine, OcrAutoRecognizeJobData data, OcrAutoRecognizeManagerJobStatus expected, OcrProgressCallback callback = null)
      {
         IOcrAutoRecognizeManager manager = engine.AutoRecognizeManager;
         try
         {
            // The job runs synchronously; if its status differs from expected the test fails
            // before the output is read.
            Assert.Equal(expected, manager.RunJob(manager.CreateJob(data), callback));
            // Null when no document file was written, as after an abort; carriage returns are
            // removed so the comparison holds on any line ending.
            return File.Exists(data.DocumentFileName) ? File.ReadAllText(data.DocumentFileName).Replace("\r", "") : null;
         }
         finally
         {
            // The finally deletes both files even when the assertion fails; File.Delete does
            // nothing for a path that does not exist.
            File.Delete(data.ImageFileName);
            File.Delete(data.DocumentFileName);
         }
      }

      [Fact]
      public void TiffJobGivesBothPagesInOrder()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            // Both pages come back in file order.
            Assert.Equal(BothPages, Run(engine, TiffJob(engine), OcrAutoRecognizeManagerJobStatus.Success));
         }
      }

      [Fact]
      public void TwoThreadsGiveTheSameText()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            // Collects the managed thread ids that raise JobOperation events during the run.
            HashSet<int> threads = new HashSet<int>();
            engine.AutoRecognizeManager.MaximumThreadsPerJob = 2;
            engine.AutoRecognizeManager.JobOperation += (sender, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            Assert.Equal(BothPages, Run(engine, TiffJob(engine), OcrAutoRecognizeManagerJobStatus.Success));
            // Two distinct ids show both worker threads took part, while the text check above
            // shows page order survived the parallel run.
            Assert.Equal(2, threads.Count);
         }
      }

      [Fact]
      public void ZonesFileLimitsRecognitionToItsZones()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            string zones = Temp(".xml");
            IOcrPage page = RecognitionTests.AddTwoLinePage(document);
            // One text zone over the band from y 360 to 600 pixels, where the drawn page's second
            // line lies; the expected output holds only that line from each page.
            page.Zones.Add(new OcrZone { Bounds = new LogicalRectangle(50, 360, 1500, 240, LogicalUnit.Pixel), ZoneType = OcrZoneType.Text });
            // The same zone is saved for pages 1 and 2 of the zones file, so it applies to both
            // TIFF pages.
            page.SaveZones(zones, 1);
            page.SaveZones(zones, 2);

            OcrAutoRecognizeJobData data = TiffJob(engine);
            data.ZonesFileName = zones;
            // The form feed still separates the pages, each reduced to its zoned line.
            Assert.Equal("OCR 2026\n\fLAST LINE\n", Run(engine, data, OcrAutoRecognizeManagerJobStatus.Success));
            File.Delete(zones);
         }
      }

      [Fact]
      public void BrokenZonesFileFallsBackToAutoZoningThenToAGraphicZone()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            OcrAutoRecognizeJobData data = TiffJob(engine);
            data.ZonesFileName = Temp(".xml");
            // A zones file that cannot be read makes loading zones fail on each page; in Continue
            // mode the job records the error and auto-zones the page instead.
            File.WriteAllText(data.ZonesFileName, "no zones");
            engine.AutoRecognizeManager.JobErrorMode = OcrAutoRecognizeManagerJobErrorMode.Continue;
            OcrAutoRecognizeJob job = null;
            // Captures the job created inside Run, which does not return it, so its errors can be
            // read after the run.
            engine.AutoRecognizeManager.JobOperation += (sender, e) => job = e.Job;
            // Auto-zoning fails on the second page: the page is kept as one graphic zone.
            OcrProgressCallback callback = progress =>
            {
               // CurrentPageIndex is zero based, so 1 is the second page, which the errors report
               // as ImagePageNumber 2.
               if (progress.CurrentPageIndex == 1 && progress.Operation == OcrProgressOperation.AnalyzeZones)
                  throw new InvalidOperationException("zoning failed");
            };
            // Still Success in Continue mode; the second page, kept as a graphic zone, yields no
            // text but keeps its form feed.
            Assert.Equal("HELLO WORLD\nOCR 2026\n\f", Run(engine, data, OcrAutoRecognizeManagerJobStatus.Success, callback));
            File.Delete(data.ZonesFileName);
            // Errors in order: the zones-file failures on pages 1 and 2, then the thrown
            // auto-zoning failure on page 2, all recorded under ZonePage.
            Assert.Equal(new[] { 1, 2, 2 }, job.Errors.Select(error => error.ImagePageNumber));
            Assert.All(job.Errors, error => Assert.Equal(OcrAutoRecognizeManagerJobOperation.ZonePage, error.Operation));
            Assert.IsType<InvalidOperationException>(job.Errors[2].Exception);
         }
      }

      [Fact]
      public void EngineFormatJobSavesItsPageRangeThroughTheEngine()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            // With Format User the job saves through the engine's own format, here plain text,
            // rather than a DocumentFormat.
            engine.DocumentManager.EngineFormat = "AsciiText";
            OcrAutoRecognizeJobData data = TiffJob(engine, DocumentFormat.User);
            // Starting at page 2 drops the first page, so the output has no form feed.
            data.FirstPageNumber = 2;
            Assert.Equal("SECOND PAGE\nLAST LINE\n", Run(engine, data, OcrAutoRecognizeManagerJobStatus.Success));
         }
      }

      [Fact]
      public void EventsComeBeforeAndAfterEachStepAndACancelStops()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            List<string> steps = new List<string>();
            engine.AutoRecognizeManager.JobOperation += (sender, e) =>
            {
               // Records every event as the operation name plus before or after, taken from
               // PostOperation.
               steps.Add(e.Operation + (e.PostOperation ? " after" : " before"));
               // Setting Status to Abort in page 2's before-recognition event stops the job.
               if (e.ImagePageNumber == 2 && e.Operation == OcrAutoRecognizeManagerJobOperation.RecognizePage)
                  e.Status = OcrAutoRecognizeManagerJobStatus.Abort;
            };
            // Null because an aborted job writes no document file.
            Assert.Null(Run(engine, TiffJob(engine), OcrAutoRecognizeManagerJobStatus.Abort));

            string[] operations = { "PrepareDocument", "LoadPage", "PreprocessPage", "ZonePage", "RecognizePage", "SavePage" };
            string[] page = operations.SelectMany(operation => new[] { operation + " before", operation + " after" }).ToArray();
            // Twelve events for page 1, then nine for page 2 ending with RecognizePage before, the
            // event that aborted, so no after event follows it; PrepareDocument is expected again
            // for page 2.
            Assert.Equal(page.Concat(page.Take(9)), steps);
         }
      }

      [Fact]
      public void MissingImageGoesOnInContinueModeAndStopsInAbortMode()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrAutoRecognizeManager manager = engine.AutoRecognizeManager;
            // The image path is never created; pages 1 to 2 are requested.
            OcrAutoRecognizeJob job = manager.CreateJob(new OcrAutoRecognizeJobData(Temp(".tif"), 1, 2, null, DocumentFormat.Text, Temp(".txt"), "missing"));
            manager.JobErrorMode = OcrAutoRecognizeManagerJobErrorMode.Continue;
            // In Continue mode each page fails at LoadPage with FileNotFoundException, yet the job
            // succeeds and writes an empty document.
            Assert.Equal(OcrAutoRecognizeManagerJobStatus.Success, manager.RunJob(job, null));
            Assert.Equal(new[] { 1, 2 }, job.Errors.Select(error => error.ImagePageNumber));
            Assert.All(job.Errors, error => Assert.Equal(OcrAutoRecognizeManagerJobOperation.LoadPage, error.Operation));
            Assert.IsType<FileNotFoundException>(job.Errors[0].Exception);
            Assert.Equal("", File.ReadAllText(job.JobData.DocumentFileName));
            File.Delete(job.JobData.DocumentFileName);

            // Rerunning the same job in Abort mode stops at the first load failure with Failed
            // status and writes no document; Single shows the errors list holds only this run's
            // errors.
            manager.JobErrorMode = OcrAutoRecognizeManagerJobErrorMode.Abort;
            Assert.Equal(OcrAutoRecognizeManagerJobStatus.Failed, manager.RunJob(job, null));
            Assert.Single(job.Errors);
            Assert.False(File.Exists(job.JobData.DocumentFileName));
         }
      }

      [Fact]
      public void AsyncJobReportsProgressAndCompletion()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (ManualResetEventSlim done = new ManualResetEventSlim())
         {
            IOcrAutoRecognizeManager manager = engine.AutoRecognizeManager;
            OcrAutoRecognizeRunJobCompletedEventArgs completed = null;
            manager.RunJobCompleted += (sender, e) =>
            {
               completed = e;
               done.Set();
            };
            string image = WriteTwoPageTiff(engine), output = Temp(".txt");
            OcrAutoRecognizeJob job = manager.CreateJob(new OcrAutoRecognizeJobData(image, 1, -1, null, DocumentFormat.Text, output, "async"));
            List<string> recognized = new List<string>();
            // RunJobAsync returns before the job finishes; ExecuteZoned progress is gathered as
            // page index and percentage, and completion arrives through RunJobCompleted, which
            // sets done.
            manager.RunJobAsync(job, data =>
            {
               if (data.Operation == OcrProgressOperation.ExecuteZoned)
                  recognized.Add(data.CurrentPageIndex + ":" + data.Percentage);
            });
            // Waits up to 60 seconds for completion.
            Assert.True(done.Wait(60000));
            Assert.Same(job, completed.Job);
            Assert.Null(completed.Error);
            Assert.Equal(OcrAutoRecognizeManagerJobStatus.Success, job.JobStatus);
            Assert.Equal(BothPages, File.ReadAllText(output).Replace("\r", ""));
            // Each page reports 0, 50 and 100 percent during zoned recognition, pages in order.
            Assert.Equal(new[] { "0:0", "0:50", "0:100", "1:0", "1:50", "1:100" }, recognized);

            File.Delete(image);
            // Reset so the next Wait blocks until the second run completes instead of passing on
            // the first signal.
            done.Reset();
            manager.RunJobAsync(job, null);
            Assert.True(done.Wait(60000));
            // With the image deleted the async run does not throw; the FileNotFoundException comes
            // back as the completion's Error and the job ends Failed.
            Assert.IsType<FileNotFoundException>(completed.Error);
            Assert.Equal(OcrAutoRecognizeManagerJobStatus.Failed, job.JobStatus);
            File.Delete(output);
         }
      }

      [Fact]
      public void AbortAllJobsStopsTheRunningJobOnly()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrAutoRecognizeManager manager = engine.AutoRecognizeManager;
            // Calls AbortAllJobs from inside the running job's own ZonePage event.
            EventHandler<OcrAutoRecognizeJobOperationEventArgs> abort = (sender, e) =>
            {
               if (e.Operation == OcrAutoRecognizeManagerJobOperation.ZonePage)
                  manager.AbortAllJobs();
            };
            manager.JobOperation += abort;
            Assert.Null(Run(engine, TiffJob(engine), OcrAutoRecognizeManagerJobStatus.Abort));
            manager.JobOperation -= abort;
            // Aborting with no job running does not carry over: the next run still succeeds with
            // both pages.
            manager.AbortAllJobs();
            Assert.Equal(BothPages, Run(engine, TiffJob(engine), OcrAutoRecognizeManagerJobStatus.Success));
         }
      }

      [Fact]
      public void BadJobsThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrAutoRecognizeManager manager = engine.AutoRecognizeManager;
            Assert.Throws<ArgumentNullException>(() => manager.CreateJob(null));
            Assert.Throws<ArgumentOutOfRangeException>(() => manager.MaximumThreadsPerJob = 0);
            OcrAutoRecognizeJobData data = new OcrAutoRecognizeJobData(Temp(".tif"), 2, 1, null, DocumentFormat.Text, Temp(".txt"), "bad");
            // A job without a manager gives ArgumentException before the page range 2 to 1 is
            // checked; Throws needs the exact type, so the order matters.
            Assert.Throws<ArgumentException>(() => manager.RunJob(new OcrAutoRecognizeJob(null, data), null));
            Assert.Throws<ArgumentOutOfRangeException>(() => manager.RunJob(manager.CreateJob(data), null));
            data.LastPageNumber = -1;
            // With the range valid, the missing image throws from the synchronous RunJob.
            Assert.Throws<FileNotFoundException>(() => manager.RunJob(manager.CreateJob(data), null));
            data.Format = DocumentFormat.Pdf;
            // Pdf output raises OcrSupportLockedException although the image is still missing, so
            // the format is checked before the image is opened.
            Assert.Throws<OcrSupportLockedException>(() => manager.RunJob(manager.CreateJob(data), null));
         }
      }
   }
}
