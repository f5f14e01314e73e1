/*
 * Runs one image page through a fixed OCR pipeline: prepare the document, load the page,
 * preprocess it, zone it, recognize it and save it to an LTD file when one is named. The static
 * Recognize method receives an instance of this class as its state argument. That instance carries
 * the inputs in public fields and collects the page's results in OcrPage, IsPageZoned,
 * IsPageSaved, Errors and IsAborted. Each step wraps its work between two DoJobOperation calls on
 * the job's manager, one built with false before the work and one with true after it. The chain
 * stops at the first step that returns false or once every job is aborted. Nothing in Recognize
 * resets the per-page fields, so Prepare clears them between pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Leadtools.Forms;
using Leadtools.Forms.DocumentWriters;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Common
{
   internal class AutoRecognizeManager_Recognize
   {
      #region Public Constructors

      /// <summary>
      /// Only Job is set here. Every other input field, including Errors and the two events, must
      /// be assigned by the owner before Prepare or Recognize runs.
      /// </summary>
      public AutoRecognizeManager_Recognize(OcrAutoRecognizeJob job)
      {
         Job = job;
      }
      #endregion

      #region Private Constructors

      private AutoRecognizeManager_Recognize()
      {
      }
      #endregion

      #region Public Methods

      public void Prepare()
      {
         // Errors is never created in this class, so it must already be assigned; clearing it
         // leaves only errors from the page about to run.
         Errors.Clear();
         // Recognize sets IsAborted to true but never back to false, so without this reset a
         // failure on one page would still show on the next.
         IsAborted = false;
         IsPageZoned = false;
         IsPageSaved = false;
         // LoadPage assigns OcrPage only after the image loads, so clearing it here keeps an early
         // failure from leaving the previous page's object in place.
         OcrPage = null;
      }

      /// <summary>
      /// State must be an AutoRecognizeManager_Recognize. In threaded mode the loop waits for
      /// BeginWorkEvent, handles the page in ImagePageNumber and signals WorkFinishedEvent,
      /// repeating until ImagePageNumber is -1. Without threading it handles one page, or none if
      /// the number is -1, and returns.
      /// </summary>
      public static void Recognize(object state)
      {
         AutoRecognizeManager_Recognize recognizeData = state as AutoRecognizeManager_Recognize;

         int imagePageNumber;
         bool exit = false;

         do
         {
            if (recognizeData.IsThreaded)
            {
               // Wait for our turn
               recognizeData.BeginWorkEvent.WaitOne();
            }

            // Read after the wait so the value set for this round is used; -1 means there are no
            // more pages.
            imagePageNumber = recognizeData.ImagePageNumber;
            if (imagePageNumber != -1)
            {
               // Stays false unless every step through SavePage returns true; any failed step or
               // abort check leaves it false.
               bool isPageDone = false;

               recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Working on page " + imagePageNumber);
               // The abort test is repeated before each step, so aborting all jobs stops this page
               // at the next step boundary, not in the middle of a step.
               if (!((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
               {
                  // When no LTD file is named, PrepareDocument returns true at once, so the chain
                  // goes straight to loading.
                  bool prepareResult = PrepareDocument(recognizeData);

                  if (prepareResult && !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
                  {
                     bool result = LoadPage(recognizeData);
                     if (result && !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
                     {
                        result = PreprocessPage(recognizeData);

                        if (result && !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
                        {
                           result = ZonePage(recognizeData);

                           if (result && !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
                           {
                              result = RecognizePage(recognizeData);

                              if (result && !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted()))
                              {
                                 result = SavePage(recognizeData);

                                 isPageDone = result;
                              }
                           }
                        }

                     }
                  }
               }

               // Either it is aborted, or a step failed
               if (!isPageDone)
               {
                  // IsAborted stays true until Prepare resets it. A step that returns false
                  // without an exception, such as a null page from InternalAddPage, adds nothing
                  // to Errors.
                  recognizeData.IsAborted = true;
               }
            } 
            else
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Finished and exiting");
               // The stop round still falls through to the signal below, so an owner waiting on
               // WorkFinishedEvent is released one last time.
               exit = true;
            }

            // Our job is done
            if (recognizeData.IsThreaded)
            {
               // Set after every round, including the final -1 round, so the owner can wait for
               // this page to finish before handing out the next one.
               recognizeData.WorkFinishedEvent.Set();
            }
            else
            {
               // Without threading there is no event to wait on for another page, so one pass is
               // all this call does.
               exit = true;
            }
         } while (exit == false);
      }

      /// <summary>
      /// Acts only when LtdFileName is set. Between its before and after operations it clears every
      /// page from the document, so the document then holds only the page LoadPage adds next, and
      /// SavePage writes just that page. Example: after page 4 the document holds page 4; on page 5
      /// it is cleared before page 5 is added. An exception is traced, recorded as a
      /// PrepareDocument error and fails the page whatever JobErrorMode is.
      /// </summary>
      static bool PrepareDocument(AutoRecognizeManager_Recognize recognizeData)
      {
         if (recognizeData.LtdFileName != null)
         {
            try 
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Preparing document");
               OcrAutoRecognizeManagerJobStatus autoRecognizeManagerJobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewPrepareDocumentEventArgs(false, recognizeData.OcrDocument), OcrAutoRecognizeManagerJobStatus.Success);

               if (autoRecognizeManagerJobStatus == OcrAutoRecognizeManagerJobStatus.Success)
               {
                  recognizeData.OcrDocument.Pages.Clear();
                  autoRecognizeManagerJobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewPrepareDocumentEventArgs(true, recognizeData.OcrDocument), OcrAutoRecognizeManagerJobStatus.Success);

                  if (autoRecognizeManagerJobStatus == OcrAutoRecognizeManagerJobStatus.Success)
                  {
                     return true;
                  }
               }

               return false;
            }
            catch (Exception ex)
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);

               OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.PrepareDocument, ex);
               recognizeData.Errors.Add(error);
               return false;
            }
         }
         // With no LTD output the document keeps its pages and no prepare operations are raised.
         return true;  
      }

      /// <summary>
      /// Loads the page from ImageFileName in ImageFormat, adds it to the document and stores it in
      /// OcrPage. The after-load operation runs only when a page was created. An exception always
      /// fails the page, unlike later steps, which can go on when JobErrorMode is not Abort.
      /// </summary>
      static bool LoadPage(AutoRecognizeManager_Recognize recognizeData)
      {
         OcrAutoRecognizeManagerJobStatus autoRecognizeManagerJobStatus = OcrAutoRecognizeManagerJobStatus.Success;

         RasterImage rasterImage = null;
         
         // If the engine does not support this setting, the image is treated as not shared and is
         // disposed once it has been added.
         bool engineOwns = recognizeData.OcrDocument.Engine.SettingManager.IsSettingNameSupported("Recognition.ShareOriginalImage") ? 
                              recognizeData.OcrDocument.Engine.SettingManager.GetBooleanValue("Recognition.ShareOriginalImage") : false;

         try
         {
            // Prepare the raster code before doing any file loading operation
            (recognizeData.OcrDocument as OcrDocument).PrepareRasterCodecs();

            recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Loading page " + recognizeData.ImagePageNumber);

            autoRecognizeManagerJobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewLoadPageEventArgs(false, recognizeData.OcrDocument, null, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);

            if (autoRecognizeManagerJobStatus == OcrAutoRecognizeManagerJobStatus.Success)
            {
               // Loading starts only after the before-load operation returns Success; any other
               // status skips it, and the method returns false.
               rasterImage = OcrAutoRecognizeManager.MyLoadImage(recognizeData.OcrDocument.RasterCodecsInstance, recognizeData.ImageFileName, recognizeData.ImagePageNumber, recognizeData.ImageFormat);
               // The page index passed for progress is ImagePageNumber - 2: the BeginPage of each
               // step advances it by one, so page 3 reports index 2. Every step does the same.
               recognizeData.CallbackHelper.SetPageIndex(recognizeData.ImagePageNumber - 2);
               IOcrPage ocrPage = (recognizeData.OcrDocument.Pages as OcrPageCollection).InternalAddPage(rasterImage, 1, recognizeData.OcrDocument.Pages.Count, recognizeData.CallbackHelper);
               recognizeData.OcrPage = ocrPage;

               // A null page fails the step; the finally block still disposes the loaded image
               // unless the engine shares it.
               if (ocrPage == null)
               {
                  return false;
               }

               autoRecognizeManagerJobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewLoadPageEventArgs(true, recognizeData.OcrDocument, ocrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);
            }
         }
         catch (Exception ex)
         {
            recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
            OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.LoadPage, ex);
            recognizeData.Errors.Add(error);
            return false;
         }
         finally
         {
            // Runs on success, failure and exception alike, so the loaded image is released on
            // every path unless the engine shares it. When the image is shared, this method never
            // disposes it.
            if (rasterImage != null && !engineOwns)
               OcrAutoRecognizeManager.Dispose(rasterImage);
         }

         return (autoRecognizeManagerJobStatus == OcrAutoRecognizeManagerJobStatus.Success);
      }

      /// <summary>
      /// Applies each command in PreprocessPageCommands to OcrPage in list order, then raises the
      /// after operation with the before operation's status as its default. The first command that
      /// returns false ends the step with false, and the after operation is not raised. An empty
      /// list only raises the two operations.
      /// </summary>
      static bool PreprocessPage(AutoRecognizeManager_Recognize recognizeData)
      {
         OcrAutoRecognizeManagerJobStatus jobStatus = OcrAutoRecognizeManagerJobStatus.Success;

         try
         {
            recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Preprocessing page " + recognizeData.ImagePageNumber);

            jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewPreprocessPageEventArgs(false, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);

            if (jobStatus == OcrAutoRecognizeManagerJobStatus.Success)
            {
               foreach (OcrAutoPreprocessPageCommand command in recognizeData.PreprocessPageCommands)
               {
                  recognizeData.CallbackHelper.SetPageIndex(recognizeData.ImagePageNumber - 2);

                  if (!(recognizeData.OcrPage as OcrPage).InternalAutoPreprocess(command, recognizeData.CallbackHelper, true))
                  {
                     return false;
                  }
               }
            }

            // Also runs when the before operation returned something other than Success; in that
            // case no commands ran, and that status is passed in as the default.
            jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewPreprocessPageEventArgs(true, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), jobStatus);
         }
         catch (Exception ex)
         {
            recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
            OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.PreprocessPage, ex);
            recognizeData.Errors.Add(error);
            // When JobErrorMode is not Abort, the error is only recorded and the result falls back
            // to jobStatus. A command that throws after a successful before operation therefore
            // returns true, and the pipeline goes on to zoning.
            if (recognizeData.JobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Abort)
            {
               return false;
            }
         }
         return (jobStatus == OcrAutoRecognizeManagerJobStatus.Success);
      }

      /// <summary>
      /// Picks zones in this order: zones already on the page, then a zones file, then auto-zoning.
      /// IsPageZoned records whether any source succeeded, and RecognizePage reads it. The after
      /// operation is raised unless the before operation fails, auto-zoning returns false, or an
      /// exception in Abort mode ends the step.
      /// </summary>
      static bool ZonePage(AutoRecognizeManager_Recognize recognizeData)
      {
         recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Zoning page " + recognizeData.ImagePageNumber);
         OcrAutoRecognizeManagerJobStatus jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewZonePageEventArgs(false, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);

         if (jobStatus != OcrAutoRecognizeManagerJobStatus.Success)
         {
            return false;
         }

         // Zones already on the page win: no file is loaded and auto-zoning is skipped.
         if (recognizeData.OcrPage.Zones.Count > 0)
         {
            recognizeData.IsPageZoned = true;
            return (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewZonePageEventArgs(true, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success) == OcrAutoRecognizeManagerJobStatus.Success;
         }

         string zonesFile = null;
         int zonesPage = -1;

         // A single ZonesFileName takes priority over the per-page list. Zones are read from the
         // page of that file that has the same number as the image page.
         if(!string.IsNullOrEmpty(recognizeData.ZonesFileName))
         {
            zonesFile = recognizeData.ZonesFileName;
            zonesPage = recognizeData.ImagePageNumber;
         }
         else
         {
            IList<string> zoneFiles = recognizeData.ZoneFileNames;

            if (zoneFiles != null)
            {
               // ZoneFileNames holds one file per image page, indexed from zero: image page 3 uses
               // entry 2. A list with only 2 entries gives page 3 no file, so it falls through to
               // auto-zoning.
               int pageIndex = recognizeData.ImagePageNumber - 1;
               if (pageIndex < zoneFiles.Count)
               {
                  zonesFile = recognizeData.ZoneFileNames[pageIndex];
                  // -1 selects the LoadZones overload below that takes only the file name.
                  zonesPage = -1;
               }
            }
         }

         if (!string.IsNullOrEmpty(zonesFile))
         {
            try
            {
               if(zonesPage != -1)
               {
                  recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, string.Format("Loading page {0} zones from page {1} in {2}", recognizeData.ImagePageNumber, zonesPage, zonesFile));
                  recognizeData.OcrPage.LoadZones(zonesFile, zonesPage);
               }
               else
               {
                  recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, string.Format("Loading page {0} zones from page {1}", recognizeData.ImagePageNumber, zonesFile));
                  recognizeData.OcrPage.LoadZones(zonesFile);
               }

               recognizeData.IsPageZoned = true;
            }
            catch (Exception ex)
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
               OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.ZonePage, ex);
               recognizeData.Errors.Add(error);
               // When JobErrorMode is not Abort, IsPageZoned stays false here, so auto-zoning
               // below runs as a fallback.
               if (recognizeData.JobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Abort)
               {
                  return false;
               }
            }
         }

         // Reached when no zones file was given, the list had no entry for this page, or loading
         // failed without aborting.
         if (!recognizeData.IsPageZoned)
         {
            try
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Auto-zoning page " + recognizeData.ImagePageNumber);

               recognizeData.CallbackHelper.SetPageIndex(recognizeData.ImagePageNumber - 2);
               if (!(recognizeData.OcrPage as OcrPage).InternalAutoZone(recognizeData.CallbackHelper))
               {
                  return false;
               }
               recognizeData.IsPageZoned = true;
            }
            catch (Exception ex)
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
               OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.ZonePage, ex);
               recognizeData.Errors.Add(error);
               // Outside Abort mode the page stays unzoned, and RecognizePage then adds a
               // full-page graphic zone.
               if (recognizeData.JobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Abort)
               {
                  return false;
               }
            }
         }

         // jobStatus is still Success here, because any other before status already returned
         // early.
         return (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewZonePageEventArgs(true, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), jobStatus) == OcrAutoRecognizeManagerJobStatus.Success;
      }

      /// <summary>
      /// Recognizes OcrPage between its before and after operations. If zoning did not succeed, one
      /// graphic zone covering the whole page is added first, so the page has at least that zone.
      /// InternalRecognize returning false fails the step without the after operation. An exception
      /// fails the step only in Abort mode; otherwise the result comes from jobStatus.
      /// </summary>
      static bool RecognizePage(AutoRecognizeManager_Recognize recognizeData)
      {
         OcrAutoRecognizeManagerJobStatus jobStatus = OcrAutoRecognizeManagerJobStatus.Success;
         try
         {
            if (!recognizeData.IsPageZoned)
            {
               recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Adding graphics zone to page " + recognizeData.ImagePageNumber);
               OcrZone graphicsZone = new OcrZone();
               graphicsZone.ZoneType = OcrZoneType.Graphic;
               // Covers the page from the top-left corner in pixels: a 2550 by 3300 page gets a
               // zone of 0, 0, 2550, 3300.
               graphicsZone.Bounds = new LogicalRectangle(0, 0, recognizeData.OcrPage.Width, recognizeData.OcrPage.Height, LogicalUnit.Pixel);
               recognizeData.OcrPage.Zones.Add(graphicsZone);
            }

            recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, "Recognizing page " + recognizeData.ImagePageNumber);
            jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewRecognizePageEventArgs(false, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);

            if (jobStatus == OcrAutoRecognizeManagerJobStatus.Success)
            {
               recognizeData.CallbackHelper.SetPageIndex(recognizeData.ImagePageNumber - 2);
               if (!(recognizeData.OcrPage as OcrPage).InternalRecognize(recognizeData.CallbackHelper))
               {
                  return false;
               }

               jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewRecognizePageEventArgs(true, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber), OcrAutoRecognizeManagerJobStatus.Success);
            }
         }
         catch (Exception ex)
         {
            recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
            OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.RecognizePage, ex);
            recognizeData.Errors.Add(error);
            if (recognizeData.JobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Abort)
            {
               return false;
            }
         }

         return (jobStatus == OcrAutoRecognizeManagerJobStatus.Success);
      }

      /// <summary>
      /// Acts only when LtdFileName is set. It deletes the file, then saves the whole document to
      /// it in LTD format if the page was recognized. After PrepareDocument, that document holds
      /// just this page. An unrecognized page leaves the file deleted and still returns true, with
      /// IsPageSaved false.
      /// </summary>
      static bool SavePage(AutoRecognizeManager_Recognize recognizeData)
      {
         OcrAutoRecognizeManagerJobStatus jobStatus = OcrAutoRecognizeManagerJobStatus.Success;

         if (recognizeData.LtdFileName != null)
         {
            // Deleted before the recognition check, so an older file at this path does not remain
            // after an unrecognized page.
            OcrAutoRecognizeManager.DeleteFile(recognizeData.LtdFileName);

            if (recognizeData.OcrPage.IsRecognized)
            {
               try
               {
                  recognizeData.Tracer.WriteLine(recognizeData.JobName, OcrTracer.TraceCategory.Info, recognizeData.IsThreaded, string.Format("Saving page {0} to {1}", recognizeData.ImagePageNumber, recognizeData.LtdFileName));

                  jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewSavePageEventArgs(false, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber, recognizeData.LtdFileName), OcrAutoRecognizeManagerJobStatus.Success);

                  if (jobStatus == OcrAutoRecognizeManagerJobStatus.Success)
                  {
                     recognizeData.OcrDocument.Save(recognizeData.LtdFileName, DocumentFormat.Ltd, null);
                     jobStatus = (recognizeData.Job.AutoRecognizeManager as OcrAutoRecognizeManager).DoJobOperation(recognizeData.Job.NewSavePageEventArgs(true, recognizeData.OcrDocument, recognizeData.OcrPage, recognizeData.ImagePageNumber, recognizeData.LtdFileName), OcrAutoRecognizeManagerJobStatus.Success);

                     if (jobStatus == OcrAutoRecognizeManagerJobStatus.Success)
                     {
                        // IsPageSaved becomes true only when the save and both operations succeed.
                        // An exception outside Abort mode returns true with IsPageSaved still
                        // false.
                        recognizeData.IsPageSaved = true;
                     }
                  }
               }
               catch (Exception ex)
               {
                  recognizeData.Tracer.WriteLine(recognizeData.JobName, recognizeData.IsThreaded, ex);
                  OcrAutoRecognizeManagerJobError error = new OcrAutoRecognizeManagerJobError(recognizeData.ImagePageNumber, OcrAutoRecognizeManagerJobOperation.SavePage, ex);
                  recognizeData.Errors.Add(error);
                  if (recognizeData.JobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Abort)
                  {
                     return false;
                  }
               }
            }
         }

         return (jobStatus == OcrAutoRecognizeManagerJobStatus.Success);
      }

      /// <summary>
      /// Returns true while the run should continue.
      /// </summary>
      static bool CanContinue(AutoRecognizeManager_Recognize recognizeData)
      {
         // False once the manager reports that every job is aborted; Recognize makes the same test
         // inline before each step.
         return !((recognizeData.OcrDocument.Engine.AutoRecognizeManager as OcrAutoRecognizeManager).IsAllJobsAborted());
      }
      #endregion
      #region Public Fields

      /// <summary>
      /// Source of the manager and of the event-argument factories that every step uses.
      /// </summary>
      public OcrAutoRecognizeJob Job;

      /// <summary>
      /// Used only as the label on trace lines.
      /// </summary>
      public string JobName;

      public OcrTracer Tracer;

      /// <summary>
      /// When true, Recognize loops on BeginWorkEvent and WorkFinishedEvent, which must then be
      /// assigned; when false, it handles one page.
      /// </summary>
      public bool IsThreaded;

      /// <summary>
      /// Read only by the preprocess, zone, recognize and save steps; prepare and load failures end
      /// the page in every mode.
      /// </summary>
      public OcrAutoRecognizeManagerJobErrorMode JobErrorMode;

      public IOcrDocument OcrDocument;
      public Professional.Internal.ProgressCallbackHelper CallbackHelper;

      /// <summary>
      /// Set by LoadPage and used by every later step.
      /// </summary>
      public IOcrPage OcrPage;

      public IList<OcrAutoPreprocessPageCommand> PreprocessPageCommands;

      public string ImageFileName;
      public RasterImageFormat ImageFormat;
      /// <summary>
      /// One-based page number within ImageFileName; -1 tells Recognize to stop.
      /// </summary>
      public int ImagePageNumber;
      public string ZonesFileName;
      public IList<string> ZoneFileNames;
      /// <summary>
      /// When null, the prepare and save steps do nothing, and the document keeps every page it is
      /// given.
      /// </summary>
      public string LtdFileName;
      public bool IsPageZoned;
      public bool IsPageSaved;

      /// <summary>
      /// Null by default and needed only when IsThreaded is true.
      /// </summary>
      public AutoResetEvent BeginWorkEvent = null;
      public AutoResetEvent WorkFinishedEvent = null;

      public IList<OcrAutoRecognizeManagerJobError> Errors;
      /// <summary>
      /// Set by Recognize when a page does not finish; reset only by Prepare.
      /// </summary>
      public bool IsAborted;
      #endregion
   }
}
