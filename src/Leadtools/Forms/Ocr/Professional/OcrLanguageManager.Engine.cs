/*
 * Finds out at start-up which recognition languages the engine has data for, and lets callers read
 * or replace the set of enabled languages. Initialize probes each entry of the static table with
 * the engine's component check. It splits the table into supported names with their ids and
 * additional names, then resets the Asian-language marker and the change flag. GetEnabledLanguages
 * reads the default session's languages and maps each one to its name. EnableLanguages validates
 * every name, writes the values to the default session and then to each open document's session,
 * and only after that records the Asian language and raises the change flag.
 */
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrLanguageManager
   {
      /// <summary>
      /// Every language the engine knows, with the component that holds its recognition data.
      /// </summary>
      private static readonly Languages[] _allLanguages = new Languages[]
      {
         new Languages { lang = "English", langId = (int)LANGUAGES.ENGLISH_RECLANGUAGE, searchPattern = "English_lng" },
         new Languages { lang = "German", langId = (int)LANGUAGES.GERMAN_RECLANGUAGE, searchPattern = "German_lng" },
         new Languages { lang = "French", langId = (int)LANGUAGES.FRENCH_RECLANGUAGE, searchPattern = "French_lng" },
         new Languages { lang = "Dutch", langId = (int)LANGUAGES.DUTCH_RECLANGUAGE, searchPattern = "Dutch_lng" },
         new Languages { lang = "Norwegian", langId = (int)LANGUAGES.NORWEGIAN_RECLANGUAGE, searchPattern = "Norsk_lng" },
         new Languages { lang = "Swedish", langId = (int)LANGUAGES.SWEDISH_RECLANGUAGE, searchPattern = "Swedish_lng" },
         new Languages { lang = "Finnish", langId = (int)LANGUAGES.FINNISH_RECLANGUAGE, searchPattern = "Finnish_lng" },
         new Languages { lang = "Danish", langId = (int)LANGUAGES.DANISH_RECLANGUAGE, searchPattern = "Danish_lng" },
         new Languages { lang = "Portuguese", langId = (int)LANGUAGES.PORTUGUESE_RECLANGUAGE, searchPattern = "Port_lng" },
         new Languages { lang = "Spanish", langId = (int)LANGUAGES.SPANISH_RECLANGUAGE, searchPattern = "Spanish_lng" },
         new Languages { lang = "Italian", langId = (int)LANGUAGES.ITALIAN_RECLANGUAGE, searchPattern = "Italian_lng" },
         new Languages { lang = "Polish", langId = (int)LANGUAGES.POLISH_RECLANGUAGE, searchPattern = "Polish_lng" },
         new Languages { lang = "Czech", langId = (int)LANGUAGES.CZECH_RECLANGUAGE, searchPattern = "Czech_lng" },
         new Languages { lang = "Hungarian", langId = (int)LANGUAGES.HUNGARIAN_RECLANGUAGE, searchPattern = "Hungar_lng" },
         new Languages { lang = "Russian", langId = (int)LANGUAGES.RUSSIAN_RECLANGUAGE, searchPattern = "Russian_lng" },
         new Languages { lang = "Turkish", langId = (int)LANGUAGES.TURKISH_RECLANGUAGE, searchPattern = "Turkish_lng" },
         new Languages { lang = "Greek", langId = (int)LANGUAGES.GREEK_RECLANGUAGE, searchPattern = "Greek_lng" },
         new Languages { lang = "Japanese", langId = (int)LANGUAGES.JAPANESE_RECLANGUAGE, searchPattern = "Japanese_lng" },
         new Languages { lang = "ChineseSimplified", langId = (int)LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE, searchPattern = "ChineseSimplified_lng" },
         new Languages { lang = "ChineseTraditional", langId = (int)LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE, searchPattern = "ChineseTraditional_lng" },
         new Languages { lang = "Korean", langId = (int)LANGUAGES.KOREAN_RECLANGUAGE, searchPattern = "Korean_lng" },
      };

      /// <summary>
      /// A language is supported when the engine has its component, otherwise it is additional.
      /// </summary>
      internal unsafe void Initialize()
      {
         // All three lists follow the table's order, so the supported names and ids stay
         // index-aligned: supportedId[i] is the id of supported[i].
         List<string> supported = new List<string>();
         List<int> supportedId = new List<int>();
         List<string> additional = new List<string>();
         foreach (Languages language in _allLanguages)
         {
            // A language whose component check fails is not dropped but goes to additional, so
            // each table entry lands in exactly one of the two arrays.
            if (CoreMethods.RecIsComponentPresent(_engine.RecHelper, language.searchPattern))
            {
               supported.Add(language.lang);
               supportedId.Add(language.langId);
            }
            else
               additional.Add(language.lang);
         }

         _supportedLanguages = supported.ToArray();
         _supportedLanguagesId = supportedId.ToArray();
         _additionalLanguages = additional.ToArray();
         // -1 means no Asian language is enabled; EnableLanguages stores the same value when the
         // chosen set has none.
         _currentAsianLanguage = -1;
         // Cleared here and set by EnableLanguages; page recognition clears it again after it
         // auto-zones a page.
         _languageChanged = false;
      }

      /// <summary>
      /// Gets the languages the engine recognizes with, as set for new documents.
      /// </summary>
      public virtual unsafe string[] GetEnabledLanguages()
      {
         CheckIfOk();

         LANGUAGES[] languages;
         ExceptionHelper.Check(RecWrapper.RecGetLanguages(_engine.RecHelper, _engine.DefaultSid, out languages));
         // Array.ConvertAll keeps the engine's order and length, so an empty engine list gives an
         // empty array.
         return Array.ConvertAll(languages, GetLanguageName);
      }

      /// <summary>
      /// Sets the languages the engine recognizes with, for new documents and every open one.
      /// </summary>
      public virtual unsafe void EnableLanguages(string[] languages)
      {
         // The null test runs before CheckIfOk, so a null argument is reported as such even on a
         // manager that is no longer usable.
         if (languages == null)
            throw new ArgumentNullException("languages");

         CheckIfOk();

         // An empty array is accepted: the loop is skipped, every session gets an empty language
         // list, and the Asian marker becomes -1.
         LANGUAGES[] values = new LANGUAGES[languages.Length];
         int asianLanguage = -1;
         for (int i = 0; i < languages.Length; i++)
         {
            // Every name is validated before anything is written, so a bad name anywhere in the
            // array throws with no session changed.
            if (!IsLanguageSupported(languages[i]))
               throw new ArgumentException("Unsupported language: " + languages[i], "languages");
            CheckLanguageSupport(languages[i]);

            values[i] = GetLanguageValue(languages[i]);
            // Values from the Japanese value through the Korean value count as Asian. When several
            // are passed, the last one wins, e.g. {"English", "Japanese", "Korean"} leaves the
            // Korean value.
            if (values[i] >= LANGUAGES.JAPANESE_RECLANGUAGE && values[i] <= LANGUAGES.KOREAN_RECLANGUAGE)
               asianLanguage = (int)values[i];
         }

         // The default session is set first, so documents created later start with the new set.
         ExceptionHelper.Check(RecWrapper.RecSetLanguages(_engine.RecHelper, _engine.DefaultSid, values));

         OcrDocumentManager documentManager = (OcrDocumentManager)_engine.DocumentManager;
         // The session list is used only between BeginGetSIDs and EndGetSIDs, and finally ends
         // that span even when a session rejects the values. In that case the earlier sessions
         // keep the new set, while the marker and flag below stay unchanged.
         IList<int> sids = documentManager.BeginGetSIDs();
         try
         {
            foreach (int sid in sids)
               ExceptionHelper.Check(RecWrapper.RecSetLanguages(_engine.RecHelper, sid, values));
         }
         finally
         {
            documentManager.EndGetSIDs();
         }

         // Updated only once every session has accepted the languages.
         _currentAsianLanguage = asianLanguage;
         LanguageChanged = true;
      }

      /// <summary>
      /// Hands out the array itself rather than a copy; the spell-check manager clones it before
      /// keeping it.
      /// </summary>
      internal string[] SupportedLanguages
      {
         get { return _supportedLanguages; }
      }

      internal string[] AdditionalLanguages
      {
         get { return _additionalLanguages; }
      }
   }
}
