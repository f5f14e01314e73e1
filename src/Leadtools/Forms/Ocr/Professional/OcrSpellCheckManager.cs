using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;
using XPathNavigator = System.Xml.XPath.XPathNavigator;
using XmlDocument = System.Xml.XmlDocument;
using XmlElement = System.Xml.XmlElement;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// This class allows you to get information and set spell check options.
   /// <seealso cref="OcrSpellCheckEngine"/>
   /// </summary>
   public partial class OcrSpellCheckManager : MarshalByRefObject, Leadtools.Forms.Ocr.IOcrSpellCheckManager
   {
      private OcrEngine _engine;

      private string[] _supportedSpellLanguages;
      private string[] _additionalSpellLanguages;

      private OcrSpellCheckEngine _spellCheckEngine;

      private static string _valuesXmlName = "values";
      private static string _valueXmlName = "value";
      private static string _spellCheckEngineXmlName = "spell_check_engine";
      private static string _spellLanguageXmlName = "spell_language";

      /// <summary>
      /// Sets which language will be used for spell checking
      /// </summary>
      /// <value>
      /// The name of the language to use for spell checking. 
      /// Set this parameter to this pattern '[LanguageName]-[SubLanguageName]', this is the name returned by the GetSupportedSpellLanguages function. 
      /// Example: English (USA)
      /// if this value is null or empty, spell checking is disabled. 
      /// if this value is "none", spell checking is only enabled if block-level language use the language settings <see cref="OcrTextDetails.BlockLevelLanguageUsesSettings"/>.
      /// </value>
      /// <exception cref="System.ArgumentException">
      /// Thrown if the value is not null, not "none" and not a spell language that is returned by GetSupportedSpellLanguages or GetAdditionalSpellLanguages
      /// </exception>
      /// <exception cref="OcrComponentMissingException">
      /// Thrown if the value is a spell language that is returned by GetAdditionalSpellLanguages.
      /// These language are present in SDK, but cannot be used unless the correct support files are copied.
      /// <seealso cref="OcrComponentMissingException"/>
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual unsafe string SpellLanguage
      {
         get
         {
            CheckIfOk();

            // Null when spell checking is off, "none" for block-level languages only.
            LANGUAGES engLang;
            ExceptionHelper.Check(RecWrapper.RecGetSpellLanguage(_engine.RecHelper, _engine.DefaultSid, out engLang));
            return ((OcrLanguageManager)_engine.LanguageManager).GetLanguageName(engLang);
         }
         set
         {
            CheckIfOk();
            LANGUAGES engLang;
            if (string.IsNullOrEmpty(value))
               engLang = LANGUAGES.CURRENT_RECLANGUAGE;
            else if (value.Equals("none", StringComparison.Ordinal))
               engLang = LANGUAGES.UNKNOWN_RECLANGUAGE;
            else
            {
               // A value in the additional list is one the engine knows about but cannot load yet,
               // so it gets OcrComponentMissingException instead of ArgumentException.
               if (Array.IndexOf(_supportedSpellLanguages, value) == -1)
               {
                  if (Array.IndexOf(_additionalSpellLanguages, value) == -1)
                     throw new ArgumentException("Unsupported spell language: " + value, "SpellLanguage");
                  else
                     throw new OcrComponentMissingException(string.Format("Could not use spell language '{0}'. Dictionary files not found", value));
               }

               engLang = ((OcrLanguageManager)_engine.LanguageManager).GetLanguageValue(value);
            }

            // The default SID is set first, and then every open document SID, so documents created
            // later and existing ones use the same language.
            ExceptionHelper.Check(RecWrapper.RecSetSpellLanguage(_engine.RecHelper, _engine.DefaultSid, engLang));

            OcrDocumentManager docman = (OcrDocumentManager)_engine.DocumentManager;
            // Each BeginGetSIDs must be paired with EndGetSIDs, including when a call throws
            // partway through; in that case SIDs already updated keep the new language.
            IList<int> sids = docman.BeginGetSIDs();
            try
            {
               foreach (int sid in sids)
               {
                  ExceptionHelper.Check(RecWrapper.RecSetSpellLanguage(_engine.RecHelper, sid, engLang));
               }
            }
            finally
            {
               docman.EndGetSIDs();
            }
         }
      }

      /// <summary>
      /// Queries the engine for all supported spell language.
      /// </summary>
      /// <returns>An array of strings, this array contains the English names of the spell languages installed with the engine.</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual string[] GetSupportedSpellLanguages()
      {
         CheckIfOk();
         return _supportedSpellLanguages;
      }

      /// <summary>
      /// Retrieves other spell languages that are not supported by the engine,
      /// but could be enabled if the right support files were present in the proper folder.
      /// </summary>
      /// <returns>An array of strings containing the English names of the spell languages that are not supported by the engine, but could be supported if the right modules were present</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual string[] GetAdditionalSpellLanguages()
      {
         CheckIfOk();
         return _additionalSpellLanguages;
      }

      /// <summary>
      /// Checks if the specified language is supported
      /// </summary>
      /// <param name="name">A string containing the English name of the spell language</param>
      /// <returns>true if the specified language is supported; otherwise false</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual bool IsSpellLanguageSupported(string name)
      {
         CheckIfOk();
         // null and "none" always count as supported, because they disable spell checking or defer
         // to block-level language settings rather than naming a dictionary.
         if (name == null || "none".Equals(name, StringComparison.Ordinal))
            return true;
         return Array.IndexOf(_supportedSpellLanguages, name) != -1;
      }

      /// <summary>
      /// Sets / retrieves the spell check engine
      /// </summary>
      /// <value>
      ///   <para>
      /// Set / retrieves the spell check engine. If set to DEFAULT, then the engine will use its built-in spell checker (if supported)
      /// </para>
      ///   <para>
      /// If set to WIN32, then the engine will use Windows'(or Mac OS X) spell checker. This will only work if the engine was started with WIN32 spell checker <see cref="OcrSpellCheckEngine"/>
      ///   </para>
      /// </value>
      /// <exception cref="System.ArgumentException">
      /// Thrown if the value is not supported (by checking <see cref="GetSupportedSpellCheckEngines"/> and <see cref="IsSpellCheckEngineSupported"/>)
      /// </exception>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      /// <seealso cref="OcrSpellCheckEngine"/>
      public virtual OcrSpellCheckEngine SpellCheckEngine
      {
         get
         {
            CheckIfOk();
            return _spellCheckEngine;
         }
         set
         {
            CheckIfOk();
            // Setting the current value again does nothing, so the native options are not sent
            // again.
            if (value != _spellCheckEngine)
            {
               if (!IsSpellCheckEngineSupported(value))
                  throw new ArgumentException("Unsupported spell check engine: " + value.ToString(), "SpellCheckEngine");

               _spellCheckEngine = value;
               // The native engine switch is a flag: 1 for Win32 and 0 for Default.
               EnableEngineSpellCheck(value == OcrSpellCheckEngine.Win32);
            }
         }
      }

      /// <summary>
      /// Returns all the supported spell check engines for the engine.
      /// </summary>
      /// <returns>An array of spell check engines supported by the engine. 
      /// This function returns two engines - 
      /// DEFAULT (engine's built-in spell checker) and WIN32 (Windows spell checker)
      /// </returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started.
      /// </exception>
      public virtual OcrSpellCheckEngine[] GetSupportedSpellCheckEngines()
      {
         CheckIfOk();

         // The list is fixed at two entries and does not depend on what is installed.
         OcrSpellCheckEngine[] supportedEngines = new OcrSpellCheckEngine[2];
         supportedEngines[0] = OcrSpellCheckEngine.Default;
         supportedEngines[1] = OcrSpellCheckEngine.Win32;
         return supportedEngines;
      }

      /// <summary>
      /// Checks if a specific spell check engine is supported
      /// </summary>
      /// <param name="spellCheckEngine">The spell check engine to check for support</param>
      /// <returns>true if the specified spell check engine is supported; otherwise false</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual bool IsSpellCheckEngineSupported(OcrSpellCheckEngine spellCheckEngine)
      {
         CheckIfOk();

         bool supported = false;

         OcrSpellCheckEngine[] supportedEngines = GetSupportedSpellCheckEngines();
         for (int i = 0; i < supportedEngines.Length; i++)
         {
            if (supportedEngines[i] == spellCheckEngine)
            {
               supported = true;
               break;
            }
         }
         return supported;
      }

      private unsafe void EnableEngineSpellCheck(bool value)
      {
         int enable = value ? 1 : 0;

         // Both the engine and its option are set on the default SID first and then on each
         // document SID; a failure on any call throws and stops the remaining updates.
         ExceptionHelper.Check(RecWrapper.RecSetSpellCheckEngine(_engine.RecHelper, _engine.DefaultSid, enable));
         ExceptionHelper.Check(RecWrapper.RecSetSpellCheckEngineOption(_engine.RecHelper, _engine.DefaultSid, enable));

         OcrDocumentManager docman = (OcrDocumentManager)_engine.DocumentManager;
         IList<int> sids = docman.BeginGetSIDs();
         try
         {
            foreach (int sid in sids)
            {
               ExceptionHelper.Check(RecWrapper.RecSetSpellCheckEngine(_engine.RecHelper, sid, enable));
               ExceptionHelper.Check(RecWrapper.RecSetSpellCheckEngineOption(_engine.RecHelper, sid, enable));
            }
         }
         finally
         {
            docman.EndGetSIDs();
         }
      }

      internal OcrSpellCheckManager(OcrEngine engine)
      {
         _engine = engine;
      }

      private OcrSpellCheckManager()
      {
      }

      internal void DeInitialize()
      {
         _userDictionary.DeInitialize();
      }

      internal void CheckIfOk()
      {
         _engine.CheckStarted(true);
      }

      internal void WriteXml(XmlDocument document, XmlElement element)
      {
         OcrSpellCheckEngine spellCheckEngine = SpellCheckEngine;
         string spellLanguage = SpellLanguage;

         XmlElement valuesElement = document.CreateElement(_valuesXmlName);
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _spellCheckEngineXmlName, StringHelper.FromEnum(spellCheckEngine)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _spellLanguageXmlName, StringHelper.FromString(spellLanguage)));
         element.AppendChild(valuesElement);
      }

      internal void ReadXml(XPathNavigator nav)
      {

         OcrSpellCheckEngine spellCheckEngine = SpellCheckEngine;
         // The saved copies start from the current values, so a key missing from the
         // XML leaves that setting unchanged.
         OcrSpellCheckEngine savedSpellCheckEngine = spellCheckEngine;

         string spellLanguage = SpellLanguage;
         string savedSpellLanguage = spellLanguage;

         foreach (KeyValuePair<string, string> kvp in XmlHelper.ReadValues(nav, _valuesXmlName, _valueXmlName))
         {
            if (kvp.Key == _spellCheckEngineXmlName)
               savedSpellCheckEngine = StringHelper.ToEnum<OcrSpellCheckEngine>(kvp.Value);
            else if (kvp.Key == _spellLanguageXmlName)
               savedSpellLanguage = StringHelper.ToString(kvp.Value);
         }

         // A saved engine that is not supported is ignored instead of throwing, so a file saved on
         // another setup can still load.
         if (savedSpellCheckEngine != spellCheckEngine && IsSpellCheckEngineSupported(savedSpellCheckEngine))
            SpellCheckEngine = savedSpellCheckEngine;

         // An empty string becomes null (spell checking disabled), and an unsupported saved
         // language becomes "none" instead of throwing from the setter.
         if (string.IsNullOrEmpty(savedSpellLanguage))
            savedSpellLanguage = null;
         else if (string.Compare(savedSpellLanguage, "none", StringComparison.Ordinal) == 0)
            savedSpellLanguage = "none";
         else if (!IsSpellLanguageSupported(savedSpellLanguage))
            savedSpellLanguage = "none";

         // The engine is set before the language, and the language setter runs only when the value
         // actually changed.
         if (savedSpellLanguage != spellLanguage)
            SpellLanguage = savedSpellLanguage;

      }

      internal OcrEngine Engine
      {
         get
         {
            return _engine;
         }
      }
   }
}
