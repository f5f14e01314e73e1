using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Leadtools.Forms.DocumentWriters;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrAutoRecognizeManager
   {
      /// <summary>
      /// Works on the job's pages with one worker per thread, each with its own document, progress
      /// helper and Ltd file. Page N goes to worker (N - first) modulo the worker count, and the
      /// pages are taken back in page order: each saved page's Ltd is appended to the job's Ltd,
      /// which is converted to the job's format at the end. The engine's own formats (User) are
      /// saved by the engine from a document that holds all the pages, so they use one worker.
      /// </summary>
      private OcrAutoRecognizeManagerJobStatus Run(OcrAutoRecognizeJob job, OcrProgressCallback callback)
      {
         OcrAutoRecognizeJobData data = job.JobData;
         job.Errors.Clear();
         job.JobStatus = OcrAutoRecognizeManagerJobStatus.Failed;
         if (string.IsNullOrEmpty(data.ImageFileName))
            throw new ArgumentException("The job has no image file name", "job");
         if (string.IsNullOrEmpty(data.DocumentFileName))
            throw new ArgumentException("The job has no document file name", "job");
         SupportHelper.CheckIfFormatIsLocked(_engine, data.Format);

         int firstPage = data.FirstPageNumber;
         int lastPage = data.LastPageNumber == -1 ? _engine.RasterCodecsInstance.GetTotalPages(data.ImageFileName) : data.LastPageNumber;
         if (firstPage < 1 || lastPage < firstPage)
            throw new ArgumentOutOfRangeException("job", string.Format("The page range {0} to {1} is not valid", firstPage, lastPage));

         // Success until a handler of the job's operations sets another status.
         job.JobStatus = OcrAutoRecognizeManagerJobStatus.Success;
         bool toLtd = data.Format != DocumentFormat.User;
         int workerCount = toLtd ? Math.Min(_maximumThreadsPerJob, lastPage - firstPage + 1) : 1;
         AutoRecognizeManager_Recognize[] workers = new AutoRecognizeManager_Recognize[workerCount];
         Thread[] threads = new Thread[workerCount];
         bool[] busy = new bool[workerCount];
         string jobLtdFileName = toLtd ? _engine.GetTemporaryFileName("ltd") : null;
         DocumentWriter writer = _engine.DocumentWriterInstance;
         OcrAutoRecognizeManagerJobStatus status = OcrAutoRecognizeManagerJobStatus.Failed;
         try
         {
            // A job whose pages all fail in Continue mode still converts, to an empty document.
            if (toLtd)
               File.WriteAllText(jobLtdFileName, string.Empty);

            for (int i = 0; i < workerCount; i++)
            {
               workers[i] = CreateWorker(job, workerCount > 1, toLtd);
               if (workerCount > 1)
               {
                  threads[i] = new Thread(AutoRecognizeManager_Recognize.Recognize);
                  threads[i].IsBackground = true;
                  threads[i].Start(workers[i]);
               }
            }

            for (int i = 0; i < workerCount; i++)
            {
               StartPage(workers[i], firstPage + i, callback, firstPage, lastPage);
               busy[i] = true;
            }

            status = OcrAutoRecognizeManagerJobStatus.Success;
            for (int page = firstPage; page <= lastPage && status == OcrAutoRecognizeManagerJobStatus.Success; page++)
            {
               int index = (page - firstPage) % workerCount;
               AutoRecognizeManager_Recognize worker = workers[index];
               if (worker.IsThreaded)
                  worker.WorkFinishedEvent.WaitOne();
               busy[index] = false;

               status = EndPage(job, worker);
               if (status == OcrAutoRecognizeManagerJobStatus.Success && toLtd && worker.IsPageSaved)
                  writer.Convert(worker.LtdFileName, jobLtdFileName, DocumentFormat.Ltd);

               if (status == OcrAutoRecognizeManagerJobStatus.Success && page + workerCount <= lastPage)
               {
                  StartPage(worker, page + workerCount, callback, firstPage, lastPage);
                  busy[index] = true;
               }
            }

            if (status == OcrAutoRecognizeManagerJobStatus.Success)
            {
               _tracer.WriteLine(data.JobName, OcrTracer.TraceCategory.Info, false, "Saving " + data.DocumentFileName);
               // Converting to Ltd appends, so an earlier file of that name goes first.
               DeleteFile(data.DocumentFileName);
               if (toLtd)
                  writer.Convert(jobLtdFileName, data.DocumentFileName, data.Format);
               else
                  workers[0].OcrDocument.Save(data.DocumentFileName, DocumentFormat.User, callback);
            }
         }
         catch
         {
            status = OcrAutoRecognizeManagerJobStatus.Failed;
            throw;
         }
         finally
         {
            StopWorkers(workers, threads, busy);
            DeleteFile(jobLtdFileName);
            job.JobStatus = status;
         }

         return status;
      }

      private AutoRecognizeManager_Recognize CreateWorker(OcrAutoRecognizeJob job, bool isThreaded, bool toLtd)
      {
         AutoRecognizeManager_Recognize worker = new AutoRecognizeManager_Recognize(job);
         worker.JobName = job.JobData.JobName;
         worker.Tracer = _tracer;
         worker.IsThreaded = isThreaded;
         worker.JobErrorMode = _jobErrorMode;
         worker.PreprocessPageCommands = new List<OcrAutoPreprocessPageCommand>(_preprocessPageCommands);
         worker.ImageFileName = job.JobData.ImageFileName;
         worker.ZonesFileName = job.JobData.ZonesFileName;
         worker.Errors = new List<OcrAutoRecognizeManagerJobError>();
         worker.OcrDocument = _engine.DocumentManager.CreateDocument();
         worker.CallbackHelper = new ProgressCallbackHelper();
         if (toLtd)
            worker.LtdFileName = _engine.GetTemporaryFileName("ltd");
         if (isThreaded)
         {
            worker.BeginWorkEvent = new AutoResetEvent(false);
            worker.WorkFinishedEvent = new AutoResetEvent(false);
         }
         return worker;
      }

      /// <summary>
      /// Hands the page to the worker: a threaded worker starts on it, any other does it now. The
      /// worker's progress helper starts again for each page, since the engine reports to the
      /// helper started last and saving a page starts one of its own. The steps report image page
      /// N as progress page index N - 1.
      /// </summary>
      private void StartPage(AutoRecognizeManager_Recognize worker, int imagePageNumber, OcrProgressCallback callback, int firstPage, int lastPage)
      {
         worker.CallbackHelper.Start(_engine, (OcrDocument)worker.OcrDocument, callback, firstPage - 1, lastPage - 1);
         worker.ImagePageNumber = imagePageNumber;
         worker.Prepare();
         if (worker.IsThreaded)
            worker.BeginWorkEvent.Set();
         else
            AutoRecognizeManager_Recognize.Recognize(worker);
      }

      /// <summary>
      /// Takes the page's errors into the job and tells whether the job goes on (Success) or
      /// stops with the status returned.
      /// </summary>
      private OcrAutoRecognizeManagerJobStatus EndPage(OcrAutoRecognizeJob job, AutoRecognizeManager_Recognize worker)
      {
         lock (_jobLock)
         {
            foreach (OcrAutoRecognizeManagerJobError error in worker.Errors)
               job.Errors.Add(error);

            if (IsAllJobsAborted())
               return OcrAutoRecognizeManagerJobStatus.Abort;
            // Set by a handler of the job's operations, on this page or another worker's.
            if (job.JobStatus != OcrAutoRecognizeManagerJobStatus.Success)
               return job.JobStatus;
            if (!worker.IsAborted)
               return OcrAutoRecognizeManagerJobStatus.Success;
            // A step that failed with an error, unless the progress callback aborted the page.
            if (!worker.CallbackHelper.IsCanceled && worker.Errors.Count > 0)
               return _jobErrorMode == OcrAutoRecognizeManagerJobErrorMode.Continue ? OcrAutoRecognizeManagerJobStatus.Success : OcrAutoRecognizeManagerJobStatus.Failed;
            return OcrAutoRecognizeManagerJobStatus.Abort;
         }
      }

      /// <summary>
      /// Waits for the pages still in work and sends the workers the stop page number -1; then
      /// frees each worker's document, progress helper and Ltd file.
      /// </summary>
      private void StopWorkers(AutoRecognizeManager_Recognize[] workers, Thread[] threads, bool[] busy)
      {
         for (int i = 0; i < workers.Length; i++)
         {
            if (threads[i] == null)
               continue;

            if (busy[i])
               workers[i].WorkFinishedEvent.WaitOne();
            workers[i].ImagePageNumber = -1;
            workers[i].BeginWorkEvent.Set();
            workers[i].WorkFinishedEvent.WaitOne();
            threads[i].Join();
         }

         foreach (AutoRecognizeManager_Recognize worker in workers)
         {
            if (worker == null)
               continue;

            worker.CallbackHelper.Stop(_engine, (OcrDocument)worker.OcrDocument);
            worker.OcrDocument.Dispose();
            DeleteFile(worker.LtdFileName);
            Helper.Dispose(worker.BeginWorkEvent);
            Helper.Dispose(worker.WorkFinishedEvent);
         }
      }
   }
}
