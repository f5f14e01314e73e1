/*
 * Saves the OCR engine's configuration as XML and loads it back. Save builds the whole tree in
 * memory through SaveSettings, then writes it indented as UTF-16 to either a named file or a
 * caller's stream. Load parses with DTDs ignored and no resolver, finds each section under the
 * root by element name and passes it to the matching manager's ReadXml, then applies the saved
 * setting values. Both directions use the element-name fields at the bottom, so changing one stops
 * earlier saved files from loading that section.
 */
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using Leadtools.Forms;
using Leadtools.Forms.Internal;
using Leadtools.Forms.DocumentWriters;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.ImageProcessing;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Writes the engine's languages, spell check, user dictionary, mark-sheet options, document
   /// options and individual settings to one XML document, and reads them back from the same layout.
   /// </summary>
   internal static class SettingSerializer
   {
      /// <summary>
      /// fileName wins when it is not null; otherwise the writer uses stream, which must be
      /// writable.
      /// </summary>
      public static void Save(OcrEngine engine, string fileName, Stream stream)
      {
         XmlDocument xmlDocument = SaveSettings(engine);

         XmlTextWriter xmlTextWriter = null;
         try
         {
            if (fileName != null)
            {
               xmlTextWriter = new XmlTextWriter(fileName, System.Text.Encoding.Unicode);
            }
            else
            {
               xmlTextWriter = new XmlTextWriter(stream, System.Text.Encoding.Unicode);
            }

            xmlTextWriter.Indentation = 3;
            xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
            // Written by hand as the first node; its UTF-16 label matches the Encoding.Unicode
            // used for the writer.
            xmlTextWriter.WriteProcessingInstruction("xml", @"version=""1.0"" encoding=""UTF-16"" standalone=""yes""");

            xmlDocument.WriteTo(xmlTextWriter);
         }
         finally
         {
            if (xmlTextWriter != null)
            {
               xmlTextWriter.Flush();

               // Only a writer opened on a file name is closed; a caller's stream is flushed but
               // left open for the caller.
               if (fileName != null)
               {
                  xmlTextWriter.Close();
               }
            }
         }
      }

      /// <summary>
      /// Each section is optional. A missing languages, spell check, user dictionary, mark-sheet,
      /// document or settings node leaves that part of the engine unchanged.
      /// </summary>
      public static void Load(OcrEngine engine, string fileName, Stream stream)
      {
         XmlReaderSettings readerSettings = new XmlReaderSettings();
         // DTDs are skipped and no resolver is set, so parsing reads only the given file or stream
         // and fetches nothing external.
         readerSettings.DtdProcessing = DtdProcessing.Ignore;
         readerSettings.XmlResolver = null;

         XPathDocument doc;
         if (fileName != null)
         {
            using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
            {
               doc = new XPathDocument(reader);
            }
         }
         else
         {
            using (XmlReader reader = XmlReader.Create(stream, readerSettings))
            {
               doc = new XPathDocument(reader);
            }
         }

         XPathNavigator rootNavi = doc.CreateNavigator();

         //Load the Ocr Langauges
         XPathNavigator languagesNavi = rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _languagesXmlName));
         if (languagesNavi != null)
         {
            (engine.LanguageManager as OcrLanguageManager).ReadXml(languagesNavi);
         }

         //Load the Ocr SpellCheckManager
         XPathNavigator spellModulesNavi = rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _spellCheckXmlName));
         if (spellModulesNavi != null)
         {
            (engine.SpellCheckManager as OcrSpellCheckManager).ReadXml(spellModulesNavi);
         }
         
         //Load the user dictionary
         XPathNavigator userDictionaryNavi = rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _userDictionaryXmlName));
         if (userDictionaryNavi != null)
         {
            (engine.SpellCheckManager.UserDictionary as OcrUserDictionary).ReadXml(userDictionaryNavi);
         }

         //Load the OMR options
         XPathNavigator omrOptionsNavi = rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _omrOptionsXmlName));
         if (omrOptionsNavi != null)
         {
            (engine.ZoneManager.OmrOptions as OcrOmrOptions).ReadXml(omrOptionsNavi);
         }

         //Laod the document
         XPathNavigator documentNavi = rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _documentXmlName));
         if (documentNavi != null)
         {
            (engine.DocumentManager as OcrDocumentManager).ReadXml(documentNavi);
         }

         //Load the setting names
         foreach (KeyValuePair<string, string> kp in XmlHelper.ReadValues(rootNavi.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _settingsXmlName)), _valuesXmlName, _valueXmlName))
         {
            // Names the engine does not support are skipped quietly, so a file saved with extra
            // settings still loads the rest.
            if (engine.SettingManager.IsSettingNameSupported(kp.Key))
            {
               // Reads back with StringHelper.ToString the text that SaveSettings wrote with
               // StringHelper.FromString.
               engine.SettingManager.SetValue(kp.Key, StringHelper.ToString(kp.Value));
            }
         }
      }

      /// <summary>
      /// Every section element is created and appended even if its manager writes nothing into it.
      /// The root therefore always has the same six children: languages, spell_check,
      /// user_dictionary, omr_options, document and settings.
      /// </summary>
      private static XmlDocument SaveSettings(OcrEngine engine)
      {
         XmlDocument xmlDocument = new XmlDocument();

         XmlElement rootElement = xmlDocument.CreateElement(_rootXmlName);
         xmlDocument.AppendChild(rootElement);

         XmlElement languagesElement = xmlDocument.CreateElement(_languagesXmlName);
         rootElement.AppendChild(languagesElement);

         (engine.LanguageManager as OcrLanguageManager).WriteXml(xmlDocument, languagesElement);

         XmlElement modulesElement = xmlDocument.CreateElement(_spellCheckXmlName);
         rootElement.AppendChild(modulesElement);

         (engine.SpellCheckManager as OcrSpellCheckManager).WriteXml(xmlDocument, modulesElement);

         XmlElement userDictionaryElement = xmlDocument.CreateElement(_userDictionaryXmlName);
         rootElement.AppendChild(userDictionaryElement);
         (engine.SpellCheckManager.UserDictionary as OcrUserDictionary).WriteXml(xmlDocument, userDictionaryElement);

         XmlElement omrOptionsXmlElement = xmlDocument.CreateElement(_omrOptionsXmlName);
         rootElement.AppendChild(omrOptionsXmlElement);
         (engine.ZoneManager.OmrOptions as OcrOmrOptions).WriteXml(xmlDocument, omrOptionsXmlElement);

         XmlElement documentXmlElement = xmlDocument.CreateElement(_documentXmlName);
         rootElement.AppendChild(documentXmlElement);
         (engine.DocumentManager as OcrDocumentManager).WriteXml(xmlDocument, documentXmlElement);

         XmlElement settingsElement = xmlDocument.CreateElement(_settingsXmlName);
         rootElement.AppendChild(settingsElement);

         XmlElement settingNamesElement = xmlDocument.CreateElement(_valuesXmlName);
         settingsElement.AppendChild(settingNamesElement);

         foreach (string name in engine.SettingManager.GetSettingNames())
         {
            OcrSettingValueType type = engine.SettingManager.GetSettingValueType(name);
            switch (type)
            {
               // Category begin and end entries are not written; every other name is saved with
               // its GetValue result as a value element under settings/values.
               case OcrSettingValueType.BeginCategory:
               case OcrSettingValueType.EndCategory:
                  break;

               default:
                  string value = engine.SettingManager.GetValue(name);
                  settingNamesElement.AppendChild(XmlHelper.CreateValueElement(xmlDocument, _valueXmlName, name, StringHelper.FromString(value)));
                  break;
            }
         }

         return xmlDocument;
      }

      /// <summary>
      /// These names form the XPath lookups in Load, for example leadtools_ocr_settings/languages,
      /// so Save and Load must use the same names.
      /// </summary>
      static string _rootXmlName = "leadtools_ocr_settings";
      static string _languagesXmlName = "languages";
      static string _spellCheckXmlName = "spell_check";
      static string _userDictionaryXmlName = "user_dictionary";
      static string _omrOptionsXmlName = "omr_options";
      static string _documentXmlName = "document";
      static string _settingsXmlName = "settings";
      static string _valuesXmlName = "values";
      static string _valueXmlName = "value";
   }
}
