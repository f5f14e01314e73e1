using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrSpellCheckManager
   {
      private OcrUserDictionary _userDictionary;

      /// <summary>
      /// The spell languages are the recognition languages: those the engine has, and those it
      /// could use with the right support files.
      /// </summary>
      internal void Initialize()
      {
         OcrLanguageManager languageManager = (OcrLanguageManager)_engine.LanguageManager;
         _supportedSpellLanguages = (string[])languageManager.SupportedLanguages.Clone();
         _additionalSpellLanguages = (string[])languageManager.AdditionalLanguages.Clone();
         _spellCheckEngine = OcrSpellCheckEngine.Default;

         if (_userDictionary == null)
            _userDictionary = new OcrUserDictionary(this);
         _userDictionary.Initialize();
      }

      public virtual IOcrUserDictionary UserDictionary
      {
         get
         {
            CheckIfOk();
            return _userDictionary;
         }
      }
   }
}
