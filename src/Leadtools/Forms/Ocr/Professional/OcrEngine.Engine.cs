namespace Leadtools.Forms.Ocr.Professional
{
   using System;
   using Leadtools.Forms.Ocr.Professional.Internal;

   public partial class OcrEngine
   {
      /// <summary>
      /// Starts the recognition engine. The startup parameters name the engine's data folder;
      /// without them the engine's own folder is used.
      /// </summary>
      private unsafe void StartupEngine(string startupParameters)
      {
         _engineDirectory = string.IsNullOrEmpty(startupParameters) ? CoreMethods.RecGetDefaultDirectory() : startupParameters;

         ExceptionHelper.Check(CoreMethods.RecStartEngine(_engineDirectory, out _recHelper));

         ExceptionHelper.Check(CoreMethods.RecCreateSettings(_recHelper, -1, out _defaultSid));

         // One flag per support component, indexed by the SupportDll value.
         Array supportDlls = Enum.GetValues(typeof(SupportDll));
         _supportDllFound = new bool[supportDlls.Length];
         foreach (SupportDll supportDll in supportDlls)
            _supportDllFound[(int)supportDll] = CoreMethods.RecIsComponentPresent(_recHelper, supportDll.ToString());
      }

      /// <summary>
      /// Undoes one Startup; the last one de-initializes the managers and stops the engine.
      /// </summary>
      public virtual unsafe void Shutdown()
      {
         if (_startupCount == 0)
            return;

         if (--_startupCount > 0)
            return;

         ((OcrAutoRecognizeManager)_autoRecognizeManager).DeInitialize();
         ((OcrDocumentManager)_documentManager).DeInitialize();
         ((OcrZoneManager)_zoneManager).DeInitialize();
         ((OcrSpellCheckManager)_spellCheckManager).DeInitialize();
         ((OcrLanguageManager)_languageManager).DeInitialize();
         ((OcrSettingManager)_settingManager).DeInitialize();

         ExceptionHelper.Check(CoreMethods.RecQuitEngine(_recHelper));
         _recHelper = null;
      }
   }
}
