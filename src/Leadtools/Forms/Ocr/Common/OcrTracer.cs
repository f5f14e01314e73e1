using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace Leadtools.Forms.Ocr.Common
{
   /// <summary>
   /// Writes the auto-recognize jobs' trace lines to the trace listeners, each line prefixed with
   /// the job name, and with the thread id for threaded jobs.
   /// </summary>
   internal class OcrTracer
   {
      internal enum TraceCategory
      {
         Info,
         Error,
      }

      public void WriteLine(string jobName, TraceCategory category, bool isThreaded, string message)
      {
         string prefix = isThreaded ? string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", jobName, Thread.CurrentThread.ManagedThreadId) : jobName;
         Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", prefix, message), category.ToString());
      }

      public void WriteLine(string jobName, bool isThreaded, Exception ex)
      {
         WriteLine(jobName, TraceCategory.Error, isThreaded, ex.ToString());
      }
   }
}
