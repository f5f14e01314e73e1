using System;
using System.Collections.Generic;
using System.Threading;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Runs auto-recognize jobs: each image page is loaded, preprocessed, zoned, recognized and
   /// saved through AutoRecognizeManager_Recognize.
   /// </summary>
   public partial class OcrAutoRecognizeManager : MarshalByRefObject, IOcrAutoRecognizeManager
   {
      private OcrEngine _engine;
      private volatile bool _abortAllJobs;
      private int _runningJobs;
      private readonly object _runningJobsLock = new object();
      // Serializes the job operation events and the changes to a job's status and errors, which
      // several workers of one job may make at the same time.
      private readonly object _jobLock = new object();
      private readonly OcrTracer _tracer = new OcrTracer();
      private int _maximumThreadsPerJob = 1;
      private OcrAutoRecognizeManagerJobErrorMode _jobErrorMode = OcrAutoRecognizeManagerJobErrorMode.Abort;
      private readonly List<OcrAutoPreprocessPageCommand> _preprocessPageCommands = new List<OcrAutoPreprocessPageCommand>();

      internal OcrAutoRecognizeManager(OcrEngine engine)
      {
         _engine = engine;
      }

      public event EventHandler<OcrAutoRecognizeJobOperationEventArgs> JobOperation;

      public event EventHandler<OcrAutoRecognizeRunJobCompletedEventArgs> RunJobCompleted;

      public virtual int MaximumThreadsPerJob
      {
         get
         {
            return _maximumThreadsPerJob;
         }
         set
         {
            if (value < 1)
            {
               throw new ArgumentOutOfRangeException("value", value, "Must be 1 or more");
            }

            _maximumThreadsPerJob = value;
         }
      }

      public virtual OcrAutoRecognizeManagerJobErrorMode JobErrorMode
      {
         get
         {
            return _jobErrorMode;
         }
         set
         {
            _jobErrorMode = value;
         }
      }

      /// <summary>
      /// The commands run on every page before it is zoned, in this order; none by default.
      /// </summary>
      public virtual IList<OcrAutoPreprocessPageCommand> PreprocessPageCommands
      {
         get
         {
            return _preprocessPageCommands;
         }
      }

      public virtual OcrAutoRecognizeJob CreateJob(OcrAutoRecognizeJobData jobData)
      {
         if (jobData == null)
         {
            throw new ArgumentNullException("jobData");
         }

         _engine.CheckStarted(false);
         return new OcrAutoRecognizeJob(this, jobData);
      }

      /// <summary>
      /// Runs the job and returns its status: Success when the document was written (in Continue
      /// mode the pages that failed are left out and their errors are in the job's Errors), Failed
      /// when an error stopped it in Abort mode or a handler failed it, Abort when it was aborted.
      /// </summary>
      public virtual OcrAutoRecognizeManagerJobStatus RunJob(OcrAutoRecognizeJob job, OcrProgressCallback callback)
      {
         CheckJob(job);

         lock (_runningJobsLock)
         {
            _runningJobs++;
         }

         try
         {
            return Run(job, callback);
         }
         finally
         {
            // The abort of all jobs holds until every job that ran then has stopped.
            lock (_runningJobsLock)
            {
               if (--_runningJobs == 0)
               {
                  _abortAllJobs = false;
               }
            }
         }
      }

      public virtual void RunJobAsync(OcrAutoRecognizeJob job, OcrProgressCallback callback)
      {
         CheckJob(job);

         RunJobAsyncData data = new RunJobAsyncData();
         data.Job = job;
         data.Callback = callback;
         ThreadPool.QueueUserWorkItem(RunJobAsyncProc, data);
      }

      public virtual void AbortAllJobs()
      {
         lock (_runningJobsLock)
         {
            if (_runningJobs > 0)
            {
               _abortAllJobs = true;
            }
         }
      }

      internal void Initialize()
      {
         _abortAllJobs = false;
      }

      internal void DeInitialize()
      {
         _abortAllJobs = false;
      }

      internal bool IsAllJobsAborted()
      {
         return _abortAllJobs;
      }

      /// <summary>
      /// Raises JobOperation with e.Status set to status and returns the status the handlers
      /// leave. A status other than Success stays on the job and stops it; a handler that throws
      /// fails the job, and its exception is recorded as an error of the page.
      /// </summary>
      internal OcrAutoRecognizeManagerJobStatus DoJobOperation(OcrAutoRecognizeJobOperationEventArgs e, OcrAutoRecognizeManagerJobStatus status)
      {
         e.Status = status;
         lock (_jobLock)
         {
            EventHandler<OcrAutoRecognizeJobOperationEventArgs> handler = JobOperation;
            if (handler != null)
            {
               try
               {
                  handler(this, e);
               }
               catch (Exception ex)
               {
                  _tracer.WriteLine(e.Job.JobData.JobName, false, ex);
                  e.Job.Errors.Add(new OcrAutoRecognizeManagerJobError(e.ImagePageNumber, e.Operation, ex));
                  e.Status = OcrAutoRecognizeManagerJobStatus.Failed;
               }
            }

            if (e.Status != OcrAutoRecognizeManagerJobStatus.Success)
            {
               e.Job.JobStatus = e.Status;
            }
         }

         return e.Status;
      }

      internal static RasterImage MyLoadImage(RasterCodecs codecs, string fileName, int pageNumber, RasterImageFormat format)
      {
         return codecs.Load(fileName, pageNumber);
      }

      internal static void Dispose(RasterImage image)
      {
         Helper.Dispose(image);
      }

      internal static void DeleteFile(string fileName)
      {
         Helper.DeleteFile(fileName);
      }

      private void CheckJob(OcrAutoRecognizeJob job)
      {
         if (job == null)
         {
            throw new ArgumentNullException("job");
         }

         if (job.AutoRecognizeManager != this)
         {
            throw new ArgumentException("The job was not created by this manager", "job");
         }

         _engine.CheckStarted(false);
      }

      /// <summary>
      /// The thread pool's entry for RunJobAsync: runs the job, then raises RunJobCompleted with
      /// the exception that stopped the run, if any.
      /// </summary>
      private void RunJobAsyncProc(object state)
      {
         RunJobAsyncData data = (RunJobAsyncData)state;
         Exception error = null;
         try
         {
            RunJob(data.Job, data.Callback);
         }
         catch (Exception ex)
         {
            _tracer.WriteLine(data.Job.JobData.JobName, false, ex);
            error = ex;
         }

         EventHandler<OcrAutoRecognizeRunJobCompletedEventArgs> handler = RunJobCompleted;
         if (handler != null)
         {
            handler(this, new OcrAutoRecognizeRunJobCompletedEventArgs(data.Job, error));
         }
      }
   }
}
