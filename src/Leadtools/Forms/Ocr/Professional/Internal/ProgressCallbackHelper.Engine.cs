namespace Leadtools.Forms.Ocr.Professional.Internal
{
   using System;

   internal partial class ProgressCallbackHelper
   {
      private OcrDocument _document;

      /// <summary>
      /// Starts reporting the pages firstPageIndex to lastPageIndex to callback; without a callback
      /// nothing is registered with the engine.
      /// </summary>
      public unsafe void Start(OcrEngine engine, OcrDocument document, OcrProgressCallback callback, int firstPageIndex, int lastPageIndex)
      {
         _document = document;
         _callback = callback;
         SetStaticInstance(this);
         SetStaticInstanceStatus(OcrProgressStatus.Continue);
         if (_callback == null)
            return;

         _data = new OcrProgressData();
         _data.SetPageIndices(firstPageIndex, lastPageIndex);
         // BeginPage advances to the first page.
         _data.SetCurrentPageIndex(firstPageIndex - 1);
         _useTotalPageProgressPercentage = engine.SettingManager.GetBooleanValue("Recognition.UseTotalPageProgressPercentage");

         ExceptionHelper.Check(CoreMethods.RecRegisterMessageProcOcr(engine.RecHelper, document.Sid, Module1.ProgressCallback, IntPtr.Zero));
      }

      /// <summary>
      /// Called by the engine while it works on a page. Process 0 is preprocessing, 1 zoning and
      /// 2 recognition; an aborted callback makes the engine break off.
      /// </summary>
      public unsafe RECERR ProgressMonitor(PROGRESSMONITOR* pm, void* pContext)
      {
         OcrProgressData data = _data;
         if (_callback == null || data == null)
            return RECERR.RCERR_OK;

         OcrProgressOperation operation;
         if (pm->process == 0)
            operation = OcrProgressOperation.Preprocess;
         else if (pm->process == 1)
            operation = OcrProgressOperation.AnalyzeZones;
         else
            operation = OcrProgressOperation.ExecuteZoned;

         if (operation == OcrProgressOperation.AnalyzeZones && !FireFindZonesCallback)
            return RECERR.RCERR_OK;

         if (pm->process != _lastProcessId)
         {
            // Preprocessing and zoning (AutoZone deskews first) each run 0 to 100 on their own;
            // only the recognition phases add up to the page's total.
            if (_lastProcessId == -1 || operation != data.Operation)
            {
               // An auto-recognize job reports image page indexes while its document holds the
               // pages loaded so far, the current one last; with several threads it may be another
               // worker's document, between two pages even an empty one.
               int pageCount = operation == OcrProgressOperation.ExecuteZoned ? _document.Pages.Count : 0;
               _divisionFactor = pageCount > 0 ? FindProgressDivisionFactor(_document, Math.Min(data.CurrentPageIndex, pageCount - 1)) : 1;
               _previousPhasePercentage = 0;
               _lastPercentage = -1;
            }
            else
               _previousPhasePercentage = _pageOverallPercentage;
            _lastProcessId = pm->process;
         }

         int percentage = pm->percent;
         if (_useTotalPageProgressPercentage)
         {
            _pageOverallPercentage = Math.Min(100, _previousPhasePercentage + percentage / _divisionFactor);
            percentage = _pageOverallPercentage;
         }

         if (percentage != _lastPercentage)
         {
            _lastPercentage = percentage;
            data.SetOperation(operation);
            data.SetPercentage(percentage);
            _callback(data);
         }

         if (data.Status == OcrProgressStatus.Abort)
         {
            SetStaticInstanceStatus(OcrProgressStatus.Abort);
            return RECERR.RCERR_BREAK;
         }

         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// Reports an operation the managed code drives itself, such as an export: it starts at
      /// minimumValue, and EndManualOperation reports maximumValue.
      /// </summary>
      public void BeginManualOperation(OcrProgressOperation operation, int minimumValue, int maximumValue)
      {
         _manualMinimumValue = minimumValue;
         _manualMaximumValue = maximumValue;
         OcrProgressData data = _data;
         if (_callback != null && data != null)
         {
            data.SetOperation(operation);
            data.SetPercentage(_manualMinimumValue);
            _callback(data);
         }
      }

      public void EndManualOperation()
      {
         OcrProgressData data = _data;
         if (_callback != null && data != null)
         {
            data.SetPercentage(_manualMaximumValue);
            _callback(data);
         }
      }
   }
}
