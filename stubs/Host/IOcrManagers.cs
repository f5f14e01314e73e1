// Stands in for the host framework's zone, document, language, spell-check and user dictionary manager interfaces.
namespace Leadtools.Forms.Ocr
{
   public interface IOcrZoneManager
   {
      OcrZoneType[] GetSupportedZoneTypes();
      bool IsZoneTypeSupported(OcrZoneType zoneType);
      OcrZoneRecognitionModule[] GetSupportedRecognitionModules();
      bool IsRecognitionModuleSupported(OcrZoneRecognitionModule recognitionModule);
      OcrZoneRecognitionModule[] GetAdditionalRecognitionModules();
      OcrZoneFillMethod[] GetSupportedFillMethods();
      bool IsFillMethodSupported(OcrZoneFillMethod fillMethod);
      OcrZoneFillMethod[] GetAdditionalFillMethods();
      IOcrOmrOptions OmrOptions { get; }
   }

   /// <summary>
   /// The OMR options; the engine has none to set.
   /// </summary>
   public interface IOcrOmrOptions
   {
   }

   public interface IOcrDocumentManager
   {
      string[] GetSupportedEngineFormats();
      string[] GetAdditionalEngineFormats();
      bool IsEngineFormatSupported(string formatName);
      string GetEngineFormatFileExtension(string formatName);
      string GetEngineFormatFriendlyName(string formatName);
      string EngineFormat { get; set; }
      char RejectionSymbol { get; set; }
      char MissingSymbol { get; set; }
      IOcrDocument CreateDocument();
      string[] GetFontNames(string languageName);
      void SetFontNames(string languageName, string[] fontNames);
   }

   public interface IOcrLanguageManager
   {
      string[] GetSupportedLanguages();
      bool IsLanguageSupported(string name);
      string[] GetAdditionalLanguages();
      bool SupportsEnablingMultipleLanguages { get; }
      int DetectLanguage(IOcrPage page, string[] languages, int[] scores, int max_languages);
      string[] GetEnabledLanguages();
      void EnableLanguages(string[] languages);
   }

   public interface IOcrSpellCheckManager
   {
      string SpellLanguage { get; set; }
      string[] GetSupportedSpellLanguages();
      string[] GetAdditionalSpellLanguages();
      bool IsSpellLanguageSupported(string name);
      OcrSpellCheckEngine SpellCheckEngine { get; set; }
      OcrSpellCheckEngine[] GetSupportedSpellCheckEngines();
      bool IsSpellCheckEngineSupported(OcrSpellCheckEngine spellCheckEngine);
      IOcrUserDictionary UserDictionary { get; }
   }

   public interface IOcrUserDictionary
   {
      bool IsSupported { get; }
      int MaximumSectionNameLength { get; }
      int MaximumItemLength { get; }
      void Create(string defaultSectionName);
      bool IsOpen { get; }
      void Close();
      IOcrUserDictionaryItem CreateItem(string value, OcrUserDictionaryItemStyles styles);
      string FileName { get; }
      string DefaultSectionName { get; }
      void Use(string fileName, string defaultSectionName);
   }

   public interface IOcrUserDictionaryItem
   {
      string Value { get; }
      OcrUserDictionaryItemStyles Styles { get; }
   }
}
