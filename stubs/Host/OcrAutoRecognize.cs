// Stands in for the host framework's auto-recognize manager interface, job, job data, job events and job errors.
using System;
using System.Collections.Generic;

namespace Leadtools.Forms.Ocr
{
   /// <summary>
   /// Runs jobs that recognize the pages of an image file into a document: each page is loaded,
   /// preprocessed with the commands, zoned (from the job's zones file, else automatically),
   /// recognized and saved.
   /// </summary>
   public interface IOcrAutoRecognizeManager
   {
      OcrAutoRecognizeJob CreateJob(OcrAutoRecognizeJobData jobData);
      OcrAutoRecognizeManagerJobStatus RunJob(OcrAutoRecognizeJob job, OcrProgressCallback callback);

      /// <summary>
      /// Starts the job on a thread-pool thread and returns; RunJobCompleted tells when it is done.
      /// </summary>
      void RunJobAsync(OcrAutoRecognizeJob job, OcrProgressCallback callback);

      /// <summary>
      /// Stops every running job at its next step.
      /// </summary>
      void AbortAllJobs();

      /// <summary>
      /// How many pages of one job are worked on at the same time; 1 (the default) works on them
      /// one after the other on the thread that runs the job.
      /// </summary>
      int MaximumThreadsPerJob { get; set; }

      OcrAutoRecognizeManagerJobErrorMode JobErrorMode { get; set; }
      IList<OcrAutoPreprocessPageCommand> PreprocessPageCommands { get; }

      /// <summary>
      /// Raised before and after each step of each page; a handler that sets Status to Abort or
      /// Failed stops the job.
      /// </summary>
      event EventHandler<OcrAutoRecognizeJobOperationEventArgs> JobOperation;

      event EventHandler<OcrAutoRecognizeRunJobCompletedEventArgs> RunJobCompleted;
   }

   /// <summary>
   /// What one auto-recognize job does: which image pages to read, an optional zones file, and
   /// the output document and its format.
   /// </summary>
   public class OcrAutoRecognizeJobData
   {
      public OcrAutoRecognizeJobData(string imageFileName, int firstPageNumber, int lastPageNumber, string zonesFileName, DocumentFormat format, string documentFileName, string jobName)
      {
         ImageFileName = imageFileName;
         FirstPageNumber = firstPageNumber;
         LastPageNumber = lastPageNumber;
         ZonesFileName = zonesFileName;
         Format = format;
         DocumentFileName = documentFileName;
         JobName = jobName;
      }

      public string ImageFileName { get; set; }

      /// <summary>
      /// One-based; 1 by default.
      /// </summary>
      public int FirstPageNumber { get; set; }

      /// <summary>
      /// One-based; -1 (the default) means the last page of the image file.
      /// </summary>
      public int LastPageNumber { get; set; }

      public string ZonesFileName { get; set; }
      public DocumentFormat Format { get; set; }
      public string DocumentFileName { get; set; }
      public string JobName { get; set; }
   }

   /// <summary>
   /// A job created by an auto-recognize manager. The New*EventArgs methods build the event data
   /// the manager raises before (postOperation false) and after (true) each step of a page.
   /// </summary>
   public class OcrAutoRecognizeJob
   {
      public OcrAutoRecognizeJob(IOcrAutoRecognizeManager autoRecognizeManager, OcrAutoRecognizeJobData jobData)
      {
         if (jobData == null)
         {
            throw new ArgumentNullException("jobData");
         }

         AutoRecognizeManager = autoRecognizeManager;
         JobData = jobData;
         Errors = new List<OcrAutoRecognizeManagerJobError>();
      }

      public IOcrAutoRecognizeManager AutoRecognizeManager { get; private set; }
      public OcrAutoRecognizeJobData JobData { get; private set; }

      /// <summary>
      /// The status of the job's last run, set by the manager running it.
      /// </summary>
      public OcrAutoRecognizeManagerJobStatus JobStatus { get; set; }

      /// <summary>
      /// The errors of the job's last run, page by page, filled by the manager running it.
      /// </summary>
      public IList<OcrAutoRecognizeManagerJobError> Errors { get; private set; }

      public OcrAutoRecognizeJobOperationEventArgs NewPrepareDocumentEventArgs(bool postOperation, IOcrDocument document)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.PrepareDocument, postOperation, document, null, 0, null);
      }

      public OcrAutoRecognizeJobOperationEventArgs NewLoadPageEventArgs(bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.LoadPage, postOperation, document, page, imagePageNumber, null);
      }

      public OcrAutoRecognizeJobOperationEventArgs NewPreprocessPageEventArgs(bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.PreprocessPage, postOperation, document, page, imagePageNumber, null);
      }

      public OcrAutoRecognizeJobOperationEventArgs NewZonePageEventArgs(bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.ZonePage, postOperation, document, page, imagePageNumber, null);
      }

      public OcrAutoRecognizeJobOperationEventArgs NewRecognizePageEventArgs(bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.RecognizePage, postOperation, document, page, imagePageNumber, null);
      }

      public OcrAutoRecognizeJobOperationEventArgs NewSavePageEventArgs(bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber, string ltdFileName)
      {
         return new OcrAutoRecognizeJobOperationEventArgs(this, OcrAutoRecognizeManagerJobOperation.SavePage, postOperation, document, page, imagePageNumber, ltdFileName);
      }
   }

   /// <summary>
   /// Data of one job operation event. A handler sets Status to something other than Success to
   /// stop the job.
   /// </summary>
   public class OcrAutoRecognizeJobOperationEventArgs : EventArgs
   {
      public OcrAutoRecognizeJobOperationEventArgs(OcrAutoRecognizeJob job, OcrAutoRecognizeManagerJobOperation operation, bool postOperation, IOcrDocument document, IOcrPage page, int imagePageNumber, string ltdFileName)
      {
         Job = job;
         Operation = operation;
         PostOperation = postOperation;
         Document = document;
         Page = page;
         ImagePageNumber = imagePageNumber;
         LtdFileName = ltdFileName;
         Status = OcrAutoRecognizeManagerJobStatus.Success;
      }

      public OcrAutoRecognizeJob Job { get; private set; }
      public OcrAutoRecognizeManagerJobOperation Operation { get; private set; }

      /// <summary>
      /// False before the operation runs, true after it.
      /// </summary>
      public bool PostOperation { get; private set; }

      public IOcrDocument Document { get; private set; }

      /// <summary>
      /// Null for PrepareDocument and before LoadPage.
      /// </summary>
      public IOcrPage Page { get; private set; }

      public int ImagePageNumber { get; private set; }

      /// <summary>
      /// The intermediate file the page is saved to; set only for SavePage.
      /// </summary>
      public string LtdFileName { get; private set; }

      public OcrAutoRecognizeManagerJobStatus Status { get; set; }
   }

   /// <summary>
   /// Data of the event raised when a job run with RunJobAsync is done: Error is the exception
   /// that stopped the run, or null; the job holds its status and page errors.
   /// </summary>
   public class OcrAutoRecognizeRunJobCompletedEventArgs : EventArgs
   {
      public OcrAutoRecognizeRunJobCompletedEventArgs(OcrAutoRecognizeJob job, Exception error)
      {
         Job = job;
         Error = error;
      }

      public OcrAutoRecognizeJob Job { get; private set; }
      public Exception Error { get; private set; }
   }

   public class OcrAutoRecognizeManagerJobError
   {
      public OcrAutoRecognizeManagerJobError(int imagePageNumber, OcrAutoRecognizeManagerJobOperation operation, Exception exception)
      {
         ImagePageNumber = imagePageNumber;
         Operation = operation;
         Exception = exception;
      }

      public int ImagePageNumber { get; private set; }
      public OcrAutoRecognizeManagerJobOperation Operation { get; private set; }
      public Exception Exception { get; private set; }
   }
}
