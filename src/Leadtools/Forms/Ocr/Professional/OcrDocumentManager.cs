/*
 * Holds engine-wide document settings for one OCR engine: the output format lists, the selected
 * format, the rejection and missing symbols, per-language font tables, and a locked list of SIDs
 * registered by documents. Initialize must run before use; it sets the TEXTWORD output level and
 * the default format "Pdf", fills the font tables, and uses the EngineFormatsSupport DLL check to
 * decide whether all formats are supported or only listed as additional. Symbol setters write the
 * value to the engine's default SID and then to every registered SID while holding the SID lock.
 * WriteXml and ReadXml persist the two symbols as value elements.
 */
namespace Leadtools.Forms.Ocr.Professional
{
   using Leadtools.Forms.Internal;
   using Leadtools.Forms.Ocr;
   using Leadtools.Forms.Ocr.Professional.Internal;
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Xml;
   using System.Xml.XPath;

   public class OcrDocumentManager : MarshalByRefObject, IOcrDocumentManager
   {
      /// <summary>
      /// Only the engine and the document-creation lock are set here; font tables, SID list and
      /// format lists stay null until Initialize runs.
      /// </summary>
      internal OcrDocumentManager(OcrEngine engine)
      {
         _engine = engine;
         _createDocumentLockObject = new object();
      }

      private OcrDocumentManager()
      {
      }

#region IOcrDocumentManager Members

      #region Formats

      /// <summary>
      /// See <see cref="IOcrDocumentManager.GetSupportedEngineFormats"/> for more information
      /// </summary>
      public virtual string[] GetSupportedEngineFormats()
      {
         // Returns the internal array itself rather than a copy.
         _engine.CheckStarted(true);
         return _supportedEngineFormats;
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.GetAdditionalEngineFormats"/> for more information
      /// </summary>
      public virtual string[] GetAdditionalEngineFormats()
      {
         _engine.CheckStarted(true);
         return _additionalEngineFormats;
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.IsEngineFormatSupported"/> for more information
      /// </summary>
      public virtual bool IsEngineFormatSupported(string formatName)
      {
         _engine.CheckStarted(true);

         // Exact, case-sensitive comparison; null matches no name, and when the support DLL is
         // absent the list is empty, so every name is unsupported.
         foreach (string name in _supportedEngineFormats)
            if (name == formatName)
               return true;

         return false;
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.GetEngineFormatFileExtension"/> for more information
      /// </summary>
      public virtual string GetEngineFormatFileExtension(string formatName)
      {
         _engine.CheckStarted(true);

         CheckEngineFormatIsSupported(formatName);

         // Unsupported names have already thrown, and each of the 20 known names matches one of
         // these checks, so the final null is reached only if the format list grows; for example
         // "Word2007" gives "docx" while "WordML" gives "doc".
         if (formatName == "AsciiText" || formatName == "AsciiTextFormatted" ||
             formatName == "UnicodeText" || formatName == "UnicodeTextFormatted")
             return "txt";

         if (formatName == "Html32" || formatName == "Html40")
            return "htm";

         if (formatName == "Word97" || formatName == "Word2000" || formatName == "WordML")
            return "doc";

         if (formatName == "Word2007")
            return "docx";

         if (formatName == "Excel97" || formatName == "Excel2000")
            return "xls";

         if (formatName == "Excel2007")
            return "xlsx";

         if (formatName == "Rtf" || formatName == "RtfWordPad")
            return "rtf";

         if (formatName == "InfoPath")
            return "xsn";

         if (formatName == "Pdf" || formatName == "PdfText" || formatName == "PdfEdited" || formatName == "PdfWithImageSubstitutes")
            return "pdf";

         return null;
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.GetEngineFormatFriendlyName"/> for more information
      /// </summary>
      public virtual string GetEngineFormatFriendlyName(string formatName)
      {
         _engine.CheckStarted(true);
         CheckEngineFormatIsSupported(formatName);

         // Each of the 20 known names has a branch here, so after the support check the final null
         // is reached only for a name added to the list without a branch.
         if (formatName == "AsciiText")
            return "Text";

         if (formatName == "AsciiTextFormatted")
            return "Text formatted";

         if (formatName == "UnicodeText")
            return "Unicode Text";

         if (formatName == "UnicodeTextFormatted")
            return "Unicode Text formatted";

         if (formatName == "Html32")
            return "HTML 3.2";

         if (formatName == "Html40")
            return "HTML 4.0";

         if (formatName == "Word97")
            return "Microsoft Word 97";

         if (formatName == "Word2000")
            return "Microsoft Word 2000";

         if (formatName == "Word2007")
            return "Microsoft Word 2007";

         if (formatName == "WordML")
            return "Microsoft WordML";

         if (formatName == "Excel97")
            return "Microsoft Excel 97";

         if (formatName == "Excel2000")
            return "Microsoft Excel 2000";

         if (formatName == "Excel2007")
            return "Microsoft Excel 2007";

         if (formatName == "Rtf")
            return "RTF";

         if (formatName == "RtfWordPad")
            return "RTF for WordPad";

         if (formatName == "InfoPath")
            return "Microsoft InfoPath";

         if (formatName == "Pdf")
            return "Adobe PDF";

         if (formatName == "PdfText")
            return "Adobe PDF text only";

         if (formatName == "PdfEdited")
            return "Adobe PDF edited";

         if (formatName == "PdfWithImageSubstitutes")
            return "Adobe PDF with image substitutes";

         return null;
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.EngineFormat"/> for more information
      /// </summary>
      public virtual string EngineFormat
      {
         get
         {
            _engine.CheckStarted(true);
            return _engineFormat;
         }

         // Validation throws OcrComponentMissingException for a known format whose support DLL is
         // absent and InvalidOperationException for an unknown name; in both cases the previous
         // format is kept.
         set
         {
            CheckEngineFormatIsSupported(value);
            _engineFormat = value;
         }
      }

      #endregion

      #region Properties

      /// <summary>
      /// See <see cref="IOcrDocumentManager.RejectionSymbol"/> for more information
      /// </summary>
      public virtual unsafe char RejectionSymbol
      {
         get
         {
            _engine.CheckStarted(true);

            char value;
            // The getter reads the engine's default SID only; the setter writes the same value
            // there and to every SID registered at that moment.
            ExceptionHelper.Check(CoreMethods.RecGetPreferredRejectChar(_engine.RecHelper, _engine.DefaultSid, out value));
            return value;
         }
         set
         {
            _engine.CheckStarted(true);

            // Default SID first, then each registered SID under the SID lock; a failing call
            // throws out of the loop, leaving earlier SIDs changed, and finally still releases the
            // lock.
            ExceptionHelper.Check(CoreMethods.RecSetPreferredRejectChar(_engine.RecHelper, _engine.DefaultSid, value));
            IList<int> sids = BeginGetSIDs();
            try
            {
               foreach (int sid in sids)
               {
                  ExceptionHelper.Check(CoreMethods.RecSetPreferredRejectChar(_engine.RecHelper, sid, value));
               }
            }
            finally
            {
               EndGetSIDs();
            }
         }
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.MissingSymbol"/> for more information
      /// </summary>
      public virtual unsafe char MissingSymbol
      {
         get
         {
            _engine.CheckStarted(true);

            char value;
            ExceptionHelper.Check(CoreMethods.RecGetPreferredMissingChar(_engine.RecHelper, _engine.DefaultSid, out value));
            return value;
         }
         set
         {
            _engine.CheckStarted(true);

            // Same order and failure behavior as the RejectionSymbol setter.
            ExceptionHelper.Check(CoreMethods.RecSetPreferredMissingChar(_engine.RecHelper, _engine.DefaultSid, value));
            IList<int> sids = BeginGetSIDs();
            try
            {
               foreach (int sid in sids)
                  ExceptionHelper.Check(CoreMethods.RecSetPreferredMissingChar(_engine.RecHelper, sid, value));
            }
            finally
            {
               EndGetSIDs();
            }
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// See <see cref="IOcrDocumentManager.CreateDocument"/> for more information
      /// </summary>
      public virtual IOcrDocument CreateDocument()
      {
         CheckIfOk();

         // The lock serializes document construction across threads; the started check runs before
         // it, outside the lock.
         lock(_createDocumentLockObject)
            return new OcrDocument(_engine);
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.GetFontNames"/> for more information
      /// </summary>
      public virtual string[] GetFontNames(string languageName)
      {
         CheckIfOk();

         int languageId;
         // A null language name uses ID 0 and then goes through the same table switch as any other
         // ID.
         if (languageName != null)
         {
            OcrLanguageManager languageManager = _engine.LanguageManager as OcrLanguageManager;

            languageId = (int)languageManager.GetLanguageValue(languageName);
            // GetLanguageValue gives a negative value for a name it does not know, which is
            // rejected here.
            if (languageId < 0)
               throw new ArgumentException(String.Concat("Invalid language found: ", languageName), "names");
         }
         else
         {
            languageId = 0;
         }

         return GetLanguageFonts(languageId);
      }

      /// <summary>
      /// See <see cref="IOcrDocumentManager.SetFontNames"/> for more information
      /// </summary>
      public virtual void SetFontNames(string languageName, string[] fontNames)
      {
         CheckIfOk();

         int languageId;
         if (languageName != null)
         {
            OcrLanguageManager languageManager = _engine.LanguageManager as OcrLanguageManager;

            languageId = (int)languageManager.GetLanguageValue(languageName);
            if (languageId < 0)
               throw new ArgumentException(String.Concat("Invalid language found: ", languageName), "names");
         }
         else
         {
            languageId = 0;
         }

         // Exactly six names are required; they are copied into the existing table, so an array
         // returned earlier by GetFontNames shows the new values, and null or any other length
         // throws.
         if (fontNames != null && fontNames.Length == 6)
         {
            switch (languageId)
            {
               // The Asian languages pick their tables, the two Chinese ones sharing one; every
               // other valid ID writes the Latin table.
               case (int)LANGUAGES.JAPANESE_RECLANGUAGE: fontNames.CopyTo(_japaneseFonts, 0); break;
               case (int)LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE:
               case (int)LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE: fontNames.CopyTo(_chineseFonts, 0); break;
               case (int)LANGUAGES.KOREAN_RECLANGUAGE: fontNames.CopyTo(_koreanFonts, 0); break;
               default: fontNames.CopyTo(_latinFonts, 0); break;
            }
         }
         else
         {
            throw new ArgumentException("Invalid font names. Must be an array of six string values", "fontNames");
         }
      }

      #endregion

#endregion

      internal unsafe void Initialize()
      {
         ExceptionHelper.Check(CoreMethods.RecSetOutputLevel(_engine.RecHelper, _engine.DefaultSid, OUTPUTLEVEL.TEXTWORD));
         _engineFormat = "Pdf";

         // Each language table holds six names, the length SetFontNames requires.
         _latinFonts = new string[] { "Times New Roman", "Arial", "Courier New", "Arial", "Bookman Old Style", "Arial Unicode MS" };
         _japaneseFonts = new string[] { "MS PMincho", "MS PGothic", "SimSun", "MS Gothic", "MS Gothic", "SimSun" };
         _chineseFonts = new string[] { "SimSun", "SimHei", "Hei Simplified", "SimSun", "Hei Simplified", "SimSun" };
         _koreanFonts = new string[] { "Gungsuh", "Gulim", "Dotum", "Gungsuh", "Dotum", "Gungsuh" };

         _sidsLockObject = new object();
         _sids = new List<int>();

         // With the support DLL present every format is supported and none is additional; without
         // it the two lists swap, which lets CheckEngineFormatIsSupported tell a missing component
         // from an unknown name.
         if (_engine.IsSupportDllPresent(SupportDll.EngineFormatsSupport))
         {
            _supportedEngineFormats = _allEngineFormatNames;
            _additionalEngineFormats = new string[] { };
         }
         else
         {
            _supportedEngineFormats = new string[] { };
            _additionalEngineFormats = _allEngineFormatNames;
         }
      }

      internal void DeInitialize()
      {
      }

      private void CheckIfOk()
      {
         _engine.CheckStarted(true);
      }

      /// <summary>
      /// XML names shared by WriteXml and ReadXml; a changed name no longer matches values written
      /// earlier.
      /// </summary>
      private const string _valuesXmlName = "values";
      private const string _valueXmlName = "value";
      private const string _rejectionSymbolXmlName = "rejection_symbol";
      private const string _missingSymbolXmlName = "missing_symbol";

      internal void WriteXml(XmlDocument document, XmlElement element)
      {
         // Reads both symbols through the properties, so the engine must be started; each symbol
         // is stored under its key inside one "values" element appended to element.
         char rejectionSymbol = RejectionSymbol;
         char missingSymbol = MissingSymbol;
         XmlElement valuesElement = document.CreateElement(_valuesXmlName);
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _rejectionSymbolXmlName, StringHelper.FromCharacter(rejectionSymbol)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _missingSymbolXmlName, StringHelper.FromCharacter(missingSymbol)));
         element.AppendChild(valuesElement);
      }

      /// <summary>
      /// Starts from the current symbols and assigns only those that changed, so absent keys leave
      /// settings untouched and equal values trigger no engine calls; unknown keys are ignored, and
      /// for a repeated key the last one read wins.
      /// </summary>
      internal void ReadXml(XPathNavigator nav)
      {
         char firstRejectionSymbol = RejectionSymbol;
         char rejectionSymbol = firstRejectionSymbol;
         char firstMissingSymbol = MissingSymbol;
         char missingSymbol = firstMissingSymbol;

         foreach (KeyValuePair<string, string> value in XmlHelper.ReadValues(nav, _valuesXmlName, _valueXmlName))
         {
            if (value.Key == _rejectionSymbolXmlName)
            {
               rejectionSymbol = StringHelper.ToCharacter(value.Value);
            }
            else if (value.Key == _missingSymbolXmlName)
            {
               missingSymbol = StringHelper.ToCharacter(value.Value);
            }
         }

         if (rejectionSymbol != firstRejectionSymbol)
            RejectionSymbol = rejectionSymbol;

         if (missingSymbol != firstMissingSymbol)
            MissingSymbol = missingSymbol;
      }

      /// <summary>
      /// Checks the supported list first; a name found only in the additional list means the format
      /// is known but its component is missing.
      /// </summary>
      internal void CheckEngineFormatIsSupported(string formatName)
      {
         if (!IsEngineFormatSupported(formatName))
         {
            if (Array.IndexOf<string>(_additionalEngineFormats, formatName) != -1)
            {
               throw new OcrComponentMissingException(String.Format(CultureInfo.InvariantCulture, "Engine format '{0}' is not available", formatName));
            }
            
            throw new InvalidOperationException("Unsupported engine format: " + formatName);
         }
      }

      /// <summary>
      /// Chooses the table from the engine's current Asian language; any value that matches none of
      /// the Asian IDs gives the Latin table.
      /// </summary>
      internal string[] GetFonts(IOcrDocument ocrDocument)
      {
         switch ((_engine.LanguageManager as OcrLanguageManager).CurrentAsianLanguage)
         {
            case (int)LANGUAGES.JAPANESE_RECLANGUAGE: return _japaneseFonts;
            case (int)LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE:
            case (int)LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE: return _chineseFonts;
            case (int)LANGUAGES.KOREAN_RECLANGUAGE: return _koreanFonts;
            default: return _latinFonts;
         }
      }

      internal string[] GetLanguageFonts(int languageId)
      {
         switch (languageId)
         {
            case (int)LANGUAGES.JAPANESE_RECLANGUAGE: return _japaneseFonts;
            case (int)LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE:
            case (int)LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE: return _chineseFonts;
            case (int)LANGUAGES.KOREAN_RECLANGUAGE: return _koreanFonts;
            default: return _latinFonts;
         }
      }

      /// <summary>
      /// A duplicate SID throws InvalidOperationException, and finally releases the lock in either
      /// case.
      /// </summary>
      internal void AddSid(int sid)
      {
         var sids = BeginGetSIDs();
         try
         {
            if (sids.Contains(sid))
               throw new InvalidOperationException("SID already exists");
            sids.Add(sid);
         }
         finally
         {
            EndGetSIDs();
         }
      }

      /// <summary>
      /// Removing a SID that was never registered throws InvalidOperationException.
      /// </summary>
      internal void RemoveSid(int sid)
      {
         var sids = BeginGetSIDs();
         try
         {
            if (!sids.Contains(sid))
               throw new InvalidOperationException("SID does not exist");
            sids.Remove(sid);
         }
         finally
         {
            EndGetSIDs();
         }
      }

      /// <summary>
      /// Enters the SID monitor and returns the live list; every call must be paired with
      /// EndGetSIDs, in a finally block as the callers here do, or the lock stays held.
      /// </summary>
      internal IList<int> BeginGetSIDs()
      {
         System.Threading.Monitor.Enter(_sidsLockObject);
         return _sids;
      }

      internal void EndGetSIDs()
      {
         System.Threading.Monitor.Exit(_sidsLockObject);
      }

      /// <summary>
      /// The fixed 20 format names; Initialize assigns this same array to either the supported or
      /// the additional list.
      /// </summary>
      private static readonly string[] _allEngineFormatNames =
      {
         "AsciiText",
         "AsciiTextFormatted",
         "UnicodeText",
         "UnicodeTextFormatted",
         "Html32",
         "Html40",
         "Word97",
         "Word2000",
         "Word2007",
         "WordML",
         "Excel97",
         "Excel2000",
         "Excel2007",
         "Rtf",
         "RtfWordPad",
         "InfoPath",
         "Pdf",
         "PdfText",
         "PdfEdited",
         "PdfWithImageSubstitutes",
      };

      private string[] _latinFonts;
      private string[] _japaneseFonts;
      private string[] _chineseFonts;
      private string[] _koreanFonts;
      private OcrEngine _engine;
      private string _engineFormat;
      private string[] _supportedEngineFormats;
      private string[] _additionalEngineFormats;
      /// <summary>
      /// Once Initialize has created the list, it is read or changed only between BeginGetSIDs and
      /// EndGetSIDs.
      /// </summary>
      private object _sidsLockObject;
      private IList<int> _sids;
      private object _createDocumentLockObject;
   }
}
