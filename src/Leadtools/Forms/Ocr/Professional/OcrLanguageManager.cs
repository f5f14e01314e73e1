using System;
using System.Collections.Generic;
using System.Text;
using Leadtools.Forms.Ocr.Professional.Internal;
using XPathNavigator = System.Xml.XPath.XPathNavigator;
using XmlDocument = System.Xml.XmlDocument;
using XmlElement = System.Xml.XmlElement;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// OCR Language Manager
   /// </summary>
   public partial class OcrLanguageManager : MarshalByRefObject, Leadtools.Forms.Ocr.IOcrLanguageManager
   {
      private OcrEngine _engine;

      /// <summary>
      /// Filled outside this file; IsLanguageSupported and GetLanguageValue assume it is non-null
      /// once the engine has started.
      /// </summary>
      private string[] _supportedLanguages;
      private string[] _additionalLanguages;
      /// <summary>
      /// Runs in parallel with _supportedLanguages: the entry at index i is the LANGUAGES value of
      /// the name at index i, so both arrays must keep the same length and order.
      /// </summary>
      private int[] _supportedLanguagesId;

      private bool _languageChanged;
      private int _currentAsianLanguage;

      private static string _valuesXmlName = "values";
      private static string _valueXmlName = "value";
      private static string _enabledLanguagesXmlName = "enabled_languages";

      /// <summary>
      /// Queries the engine for all the currently supported languages
      /// </summary>
      /// <returns>Array of strings, each containing the English name of the supported language</returns>
      /// <exception cref="System.InvalidOperationException">Thrown if the engine was not started</exception>
      public virtual string[] GetSupportedLanguages()
      {
         CheckIfOk();
         // Returns the stored array itself, not a copy, so changes a caller makes to it reach
         // IsLanguageSupported and GetLanguageValue.
         return _supportedLanguages;
      }

      /// <summary>
      /// Checks if the specified OCR language is supported
      /// </summary>
      /// <param name="name">Name of the language</param>
      /// <returns>true if the specified language is supported; otherwise false</returns>
      /// <exception cref="System.InvalidOperationException">Thrown if the engine was not started</exception>
      /// <exception cref="System.ArgumentNullException">Thrown if name is null</exception>
      public virtual bool IsLanguageSupported(string name)
      {
         // The null check runs before CheckIfOk, so a null name throws ArgumentNullException even
         // when the engine has not started.
         if (name == null)
            throw new ArgumentNullException("name");

         CheckIfOk();

         // The match is exact and case-sensitive: "english" does not match "English".
         foreach (string item in _supportedLanguages)
            if (item.Equals(name))
               return true;

         return false;
      }

      /// <summary>
      /// Retrieves other OCR languages that are not supported by the engine,
      /// but could be enabled if The right support files were present in the proper folder.
      /// </summary>
      /// <returns>Array of strings, each containing the English name of the additional language</returns>
      /// <exception cref="System.InvalidOperationException">Thrown if the engine was not started</exception>
      public virtual string[] GetAdditionalLanguages()
      {
         CheckIfOk();
         return _additionalLanguages;
      }

      /// <summary>
      /// Gets whether the engine supports enabling multiple languages
      /// </summary>
      /// <returns>true if the engine supports enabling multiple languages; otehrwise false</returns>
      public virtual bool SupportsEnablingMultipleLanguages
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Returns the ID of the detected language.
      /// </summary>
      /// <param name="page">The given page</param>
      /// <param name="languages">Array of languages to detect. Can be null</param>
      /// <param name="scores">An array containing the score of each detected language</param>
      /// <param name="max_languages">The maximum number of entries in the scores array that can be supplied to the function</param>
      /// <returns>Number of detected languages</returns>
      public virtual int DetectLanguage(IOcrPage page, string[] languages, int[] scores, int max_languages)
      {
         // Always reports zero detected languages and leaves scores untouched, whatever the
         // arguments.
         return 0;
      }

      #region Internal

      internal virtual bool LanguageChanged
      {
         get
         {
            return _languageChanged;
         }
         set
         {
            _languageChanged = value;
         }
      }

      internal int CurrentAsianLanguage
      {
         get
         {
            return _currentAsianLanguage;
         }
      }

      internal OcrLanguageManager(OcrEngine engine)
      {
         _engine = engine;
      }

      private OcrLanguageManager()
      {
      }

      internal void DeInitialize()
      {
      }

      private void CheckIfOk()
      {
         _engine.CheckStarted(true);
      }

      internal void WriteXml(XmlDocument document, XmlElement element)
      {
         // Enabled languages are saved as one string joined with " ,", for example "English
         // ,German".
         string enabledLanguages = LanguageArrayToString(GetEnabledLanguages());

         XmlElement valuesElement = document.CreateElement(_valuesXmlName);
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _enabledLanguagesXmlName, StringHelper.FromString(enabledLanguages)));
         element.AppendChild(valuesElement);
      }

      internal void ReadXml(XPathNavigator nav)
      {
         // The current list is written in the same form WriteXml uses, so the later comparison
         // only finds a difference when the saved value really differs.
         string enabledLanguages = LanguageArrayToString(GetEnabledLanguages());

         string savedLanguages = enabledLanguages;

         foreach (KeyValuePair<string, string> kvp in XmlHelper.ReadValues(nav, _valuesXmlName, _valueXmlName))
         {
            if (kvp.Key == _enabledLanguagesXmlName)
               savedLanguages = StringHelper.ToString(kvp.Value);
         }


         // When the saved value equals the current one, EnableLanguages is skipped entirely.
         if (savedLanguages != enabledLanguages)
         {
            // All spaces are removed before splitting on ',', so "English ,German" becomes
            // "English,German". A name that itself contains spaces would then no longer match a
            // supported name.
            if (savedLanguages.IndexOf(' ') != -1)
            {
               while (savedLanguages.IndexOf(' ') != -1)
                  savedLanguages = savedLanguages.Replace(" ", null);
            }

            List<string> newLanguages = new List<string>();
            string[] names = savedLanguages.Split(new char[] { ',' });
            // Names that are unsupported or empty after splitting are dropped without an error; if
            // none remain, an empty array is passed to EnableLanguages.
            foreach (string name in names)
            {
               if (IsLanguageSupported(name))
                  newLanguages.Add(name);
            }

            EnableLanguages(newLanguages.ToArray());
         }
      }

      internal LANGUAGES GetLanguageValue(string name)
      {
         // Name lookup is ordinal and case-sensitive; an unknown or null name maps to
         // UNKNOWN_RECLANGUAGE instead of throwing.
         int i = Array.IndexOf(_supportedLanguages, name);
         if (i != -1)
            return (LANGUAGES)_supportedLanguagesId[i];

         return LANGUAGES.UNKNOWN_RECLANGUAGE;
      }

      internal string GetLanguageName(LANGUAGES value)
      {
         // CURRENT_RECLANGUAGE maps to null and UNKNOWN_RECLANGUAGE maps to "none", the same two
         // special values that SpellLanguage accepts.
         if (value == LANGUAGES.CURRENT_RECLANGUAGE)
            return null;
         else if (value == LANGUAGES.UNKNOWN_RECLANGUAGE)
            return "none";
         else
         {
            int i = Array.IndexOf(_supportedLanguagesId, (int)value);
            if (i != -1)
               return _supportedLanguages[i];

            return null;
         }
      }

      private static string LanguageArrayToString(string[] languages)
      {
         // A null array gives null, and an empty array gives an empty string, so the two cases
         // stay distinct.
         string enabledLanguages = null;
         if (languages != null)
         {
            StringBuilder sb = new StringBuilder();
            for (int  i = 0; i < languages.Length; i++)
            {
               sb.Append(languages[i]);
               if (i != languages.Length - 1)
                  sb.Append(" ,");
            }
            enabledLanguages = sb.ToString();
         }
         return enabledLanguages;
      }

      private void CheckLanguageSupport(string language)
      {
         // When the engine was started with Asian support only, just the four Chinese language
         // values are accepted and every other name throws.
         if (_engine.EngineStartedWithAsianSupportOnly)
         {
            switch (GetLanguageValue(language))
            {
               case LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE:
               case LANGUAGES.CHINESE_TIPITAKA_RECLANGUAGE:
               case LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE:
               case LANGUAGES.CHINESE_VARIANT_RECLANGUAGE:
                  break;

               default:
                  throw new ArgumentException("Unsupported language: " + language);
            }
         }
      }

      #endregion
   }
}
