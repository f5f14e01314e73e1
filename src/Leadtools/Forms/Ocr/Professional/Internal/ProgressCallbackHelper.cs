/*
 * Tracks per-page progress reporting for OCR operations: it holds a user callback and an
 * OcrProgressData object, resets counters when a page begins or ends, and sends a closing 100
 * percent report for zone operations. Most counters (_lastPercentage, _lastProcessId,
 * _pageOverallPercentage, _pageBegan and the recog flags) are static, so every helper instance
 * shares them. Constructing a helper overwrites the shared StaticInstance and resets its status to
 * Continue. BeginPage acts only once until EndPage clears _pageBegan, and Stop detaches the
 * callback and unregisters the engine message procedure for the document.
 */
namespace Leadtools.Forms.Ocr.Professional.Internal
{
   using System;

   internal partial class ProgressCallbackHelper
   {
      /// <summary>
      /// Registers the new helper as the shared static instance and clears the shared page flag, so
      /// creating any helper, including one through Empty, replaces whatever StaticInstance pointed
      /// to before.
      /// </summary>
      public ProgressCallbackHelper()
      {
         _staticInstance = this;
         _staticInstanceStatus = OcrProgressStatus.Continue;
         _pageBegan = false;
      }

      #region Public Properties

      /// <summary>
      /// Builds a fresh helper with no callback on every read, so IsUsed is false on the result;
      /// reading it also replaces StaticInstance.
      /// </summary>
      public static ProgressCallbackHelper Empty
      {
         get
         {
            return new ProgressCallbackHelper();
         }
      }

      public bool IsUsed
      {
         get { return _callback != null; }
      }

      #endregion

      /// <summary>
      /// Resets the shared counters unconditionally but touches the engine only when a callback was
      /// attached: it drops the callback and data, then passes a null procedure to
      /// RecRegisterMessageProcOcr for the document's SID, and ExceptionHelper.Check raises any
      /// failing return.
      /// </summary>
      public unsafe void Stop(OcrEngine engine, OcrDocument document)
      {
         _lastPercentage = -1;
         _lastProcessId = -1;
         _previousPhasePercentage = 0;
         _pageOverallPercentage = 0;

         if (_callback != null)
         {
            _callback = null;
            _data = null;

            if (engine != null && engine.RecHelper != null)
            {
               ExceptionHelper.Check(CoreMethods.RecRegisterMessageProcOcr(engine.RecHelper, document.Sid, null, IntPtr.Zero));
            }
         }
      }

      /// <summary>
      /// True only when a callback and data are both attached and the callback has set the data
      /// Status to Abort; a helper without a callback never reports cancellation.
      /// </summary>
      public bool IsCanceled
      {
         get
         {
            return (
                    _callback != null && 
                    _data != null && 
                    _data.Status == OcrProgressStatus.Abort
                   ); 
         }
      }

      /// <summary>
      /// The backing field is static, so setting this on one helper changes it for every helper.
      /// </summary>
      public bool FireFindZonesCallback
      {
         get { return _fireFindZonesCallback; }
         set { _fireFindZonesCallback = value; }
      }

      /// <summary>
      /// Does nothing when no callback or no data is attached.
      /// </summary>
      public void SetPageIndex(int pageIndex)
      {
         if (_callback != null && _data != null)
            _data.SetCurrentPageIndex(pageIndex);
      }

      public void BeginPage()
      {
         // The shared _pageBegan flag makes repeated BeginPage calls do nothing until EndPage
         // runs, so the page index advances at most once per page.
         if (!_pageBegan)
         {
            _lastPercentage = -1;
            _lastProcessId = -1;
            _previousPhasePercentage = 0;
            _pageOverallPercentage = 0;
         
            if (_callback != null)
            {
               OcrProgressData data = _data;
               if (data != null)
               {
                  // Moves the reported page one past its current value, for example from 2 to 3,
                  // and restarts the page percentage at 0.
                  _data.SetCurrentPageIndex(data.CurrentPageIndex + 1);
                  _data.SetPercentage(0);
               }
            }

            _pageBegan = true;
         }
      }

      /// <summary>
      /// Skipped entirely when no data is attached or the callback has set Abort; only the three
      /// zone operations get the closing report, but the counter reset below runs in every case.
      /// </summary>
      public  void EndPage()
      {
         OcrProgressData data = _data;
         if (data != null)
         {
            if (_data.Status != OcrProgressStatus.Abort)
            {
               if (
                      _data.Operation == OcrProgressOperation.AnalyzeZones ||
                      _data.Operation == OcrProgressOperation.ExecuteZoned ||
                      _data.Operation == OcrProgressOperation.ExecuteZonedOutputMode
                  )
               {
                  // The first branch applies when total-page progress is on and the overall figure
                  // is below 100; otherwise the last reported percentage decides, and since it is
                  // -1 after a reset, a page that reported nothing still gets one 100 report.
                  if (_useTotalPageProgressPercentage && _pageOverallPercentage < 100)
                  {
                     _data.SetPercentage(100);

                     if (_callback != null)
                        _callback(_data);
                  }
                  else if (_lastPercentage < 100)
                  {
                     _data.SetPercentage(100);

                     if (_callback != null)
                        _callback(_data);
                  }
               }
            }
         }

         // Resets even when no data is attached, so the next page starts from -1 and 0 with
         // _pageBegan cleared.
         _lastPercentage = -1;
         _lastProcessId = -1;
         _previousPhasePercentage = 0;
         _pageOverallPercentage = 0;
         _pageBegan = false;
      }

      /// <summary>
      /// Returns the helper constructed most recently or passed to SetStaticInstance, or null
      /// before either has happened.
      /// </summary>
      public static ProgressCallbackHelper StaticInstance
      {
         get
         {
            return _staticInstance;
         }
      }

      private static void SetStaticInstance(ProgressCallbackHelper instance)
      {
         _staticInstance = instance;
      }

      /// <summary>
      /// Returns how many recognition phases may report 0 to 100 for this page, for example 2 when
      /// phases 1 and 2 both fire so each phase covers half the page; the static flags are reset
      /// for each page.
      /// </summary>
      private static int FindProgressDivisionFactor(OcrDocument document, int pageIndex)
      {
         _recog1WillFire = false;
         _recog2WillFire = false;
         _recog3WillFire = false;
         // Any current Asian language other than -1 skips the zone scan and sets only phase 1,
         // giving a factor of 1.
         int languageId = (document.Engine.LanguageManager as OcrLanguageManager).CurrentAsianLanguage;
         if (languageId != -1)
         {
            _recog1WillFire = true;
            _recog2WillFire = false;
            _recog3WillFire = false;
         }
         else
         {
            // Figure out which recognition engines may fire the callback
            for (int index = 0; index < document.Pages[pageIndex].Zones.Count; ++index)
            {
               OcrZone zone = document.Pages[pageIndex].Zones[index];
               // Zones only ever set flags and never clear them, so the factor follows the most
               // demanding zone; for example one Automatic zone with DecideSourceAuto plus one Omr
               // zone sets phases 1 and 2 and gives 2.
               switch (zone.RecognitionModule)
               {
                  case OcrZoneRecognitionModule.Automatic:
                  case OcrZoneRecognitionModule.Forced:
                     {
                        _recog1WillFire = true;

                        OcrZoneFillMethod fillMethod = document.Pages[pageIndex].Zones[index].FillMethod;
                        if (
                               fillMethod == OcrZoneFillMethod.DecideSourceAuto ||
                               fillMethod == OcrZoneFillMethod.DecideSourceUserAuto ||
                               fillMethod == OcrZoneFillMethod.DecideSourceUserDefined ||
                               fillMethod == OcrZoneFillMethod.DecideSrcUserACRAuto
                            )
                        {
                           _recog2WillFire = true;
                        }
                     }
                     break;

                  case OcrZoneRecognitionModule.BarcodeReader:
                  case OcrZoneRecognitionModule.BarcodeReaderWithSubtype:
                  case OcrZoneRecognitionModule.CheckBoxRecognition:
                  case OcrZoneRecognitionModule.CheckBoxRecognitionWithSubtype:
                  case OcrZoneRecognitionModule.LineRemovalGraphics:
                  case OcrZoneRecognitionModule.Picture:
                  case OcrZoneRecognitionModule.Graphics:
                  case OcrZoneRecognitionModule.GraphicsWithText:
                     _recog1WillFire = true;
                     break;

                  case OcrZoneRecognitionModule.Omr:
                     _recog2WillFire = true;
                     break;

                  // MICR zones always set phases 1 and 2, and also phase 3 for the three
                  // DecideSource fill methods listed, which makes the factor 3.
                  case OcrZoneRecognitionModule.MicrEWriting:
                     {
                        _recog1WillFire = true;
                        _recog2WillFire = true;

                        OcrZoneFillMethod fillMethod = document.Pages[pageIndex].Zones[index].FillMethod;
                        if (
                               fillMethod == OcrZoneFillMethod.DecideSourceAuto ||
                               fillMethod == OcrZoneFillMethod.DecideSourceUserAuto ||
                               fillMethod == OcrZoneFillMethod.DecideSourceUserDefined
                            )
                        {
                           _recog3WillFire = true;
                        }
                     }
                     break;
               }
            }
         }

         // Phase 3 takes precedence over the other flags; a page with no zones, or only modules
         // not listed above, sets no flag and gets a factor of 1.
         if (_recog3WillFire)
            return 3;
         
         return (_recog2WillFire ? 2 : 1);
      }

      /// <summary>
      /// Status shared by all helpers; every helper constructor resets it to Continue.
      /// </summary>
      public static OcrProgressStatus StaticInstanceStatus
      {
         get { return _staticInstanceStatus; }
         set { _staticInstanceStatus = value; }
      }

      private static void SetStaticInstanceStatus(OcrProgressStatus status)
      {
         _staticInstanceStatus = status;
      }

      private static ProgressCallbackHelper _staticInstance = null;
      private static OcrProgressStatus _staticInstanceStatus = OcrProgressStatus.Continue;

      private static bool _fireFindZonesCallback = true;
      private static bool _useTotalPageProgressPercentage = false;

      private OcrProgressCallback _callback;
      private OcrProgressData _data;

      private int _manualMinimumValue;
      private int _manualMaximumValue;

      /// <summary>
      /// Shared by all helpers; -1 marks that no percentage or process has been reported yet for
      /// the current page.
      /// </summary>
      private static int _lastPercentage;
      private static int _lastProcessId;
      private static int _divisionFactor;
      private static bool _pageBegan;

      private static int _previousPhasePercentage;
      private static int _pageOverallPercentage;

      private static bool _recog1WillFire;
      private static bool _recog2WillFire;
      private static bool _recog3WillFire;
   }
}
