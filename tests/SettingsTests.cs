/*
 * xUnit tests for the engine's named settings and the document-manager options. Values are set and
 * read through the public IOcrSettingManager and IOcrDocumentManager. EngineValue reads the same
 * names straight from the engine's internal store, to check that the values arrived there. The
 * tests cover a save-and-load round trip through a temporary file and the rejection of unknown
 * names, mismatched types and out-of-range values. They also cover the engine-format and font-name
 * tables.
 */
using System;
using System.IO;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.Ocr.Professional.Internal;
using Xunit;

namespace Ocr.Tests
{
   public class SettingsTests
   {
      private static unsafe object EngineValue(OcrEngine engine, int sid, string name)
      {
         object value;
         // Reads the setting for one settings id through the internal RecGetValue call and
         // requires RCERR_OK. The value comes back boxed, so a caller's Assert.Equal(80, ...)
         // passes only for a boxed int, and the '#' check needs a boxed char.
         Assert.Equal(RECERR.RCERR_OK, CoreMethods.RecGetValue(engine.RecHelper, sid, name, out value));
         return value;
      }

      [Fact]
      public void SettingSavedToFileLoadsBack()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrSettingManager settings = engine.SettingManager;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
               // Three kinds of value are written before saving: an integer, a flags-style enum
               // given as a comma-separated string, and a boolean.
               settings.SetIntegerValue("Recognition.PreProcessing.Threshold", 99);
               settings.SetEnumValue("Recognition.DefaultCharacterFilter", "Digit,Uppercase");
               settings.SetBooleanValue("Recognition.ForceSingleColumn", true);
               settings.Save(file);

               // Each setting is then changed in a different way, including clearing the enum with
               // 0 and setting the boolean from the string False, so only Load can bring back the
               // saved values.
               settings.SetIntegerValue("Recognition.PreProcessing.Threshold", 7);
               settings.SetEnumValue("Recognition.DefaultCharacterFilter", 0);
               settings.SetValue("Recognition.ForceSingleColumn", "False");
               settings.Load(file);

               Assert.Equal(99, settings.GetIntegerValue("Recognition.PreProcessing.Threshold"));
               // The enum reads back as "Digit, Uppercase", with a space after the comma, although
               // it was set without one.
               Assert.Equal("Digit, Uppercase", settings.GetEnumValueAsString("Recognition.DefaultCharacterFilter"));
               Assert.True(settings.GetBooleanValue("Recognition.ForceSingleColumn"));
            }
            finally
            {
               File.Delete(file);
            }
         }
      }

      [Fact]
      public void ValuesReachTheEngineForEveryDocument()
      {
         using (OcrEngine engine = EngineFactory.Start())
         using (IOcrDocument document = engine.DocumentManager.CreateDocument())
         {
            // Both values are set after the document exists, so the checks show that changes reach
            // an existing document's settings id as well as the default one.
            engine.SettingManager.SetIntegerValue("Recognition.PreProcessing.Brightness", 80);
            engine.DocumentManager.RejectionSymbol = '#';
            Assert.Equal('#', engine.DocumentManager.RejectionSymbol);

            int sid = ((OcrDocument)document).Sid;
            Assert.Equal(80, EngineValue(engine, engine.DefaultSid, "Recognition.PreProcessing.Brightness"));
            Assert.Equal(80, EngineValue(engine, sid, "Recognition.PreProcessing.Brightness"));
            // RejectionSymbol is stored under the engine setting RejectChar.
            Assert.Equal('#', EngineValue(engine, sid, "RejectChar"));
         }
      }

      [Fact]
      public void BadNamesTypesAndRangesThrow()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrSettingManager settings = engine.SettingManager;
            Assert.False(settings.IsSettingNameSupported("No.Such.Setting"));
            // An unknown name makes a getter throw ArgumentException, and so does reading an
            // integer setting as a boolean.
            Assert.Throws<ArgumentException>(() => settings.GetIntegerValue("No.Such.Setting"));
            Assert.Throws<ArgumentException>(() => settings.GetBooleanValue("Recognition.PreProcessing.Threshold"));
            // Threshold accepts 7 and 99 in the round-trip test, but 256 throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.SetIntegerValue("Recognition.PreProcessing.Threshold", 256));
            Assert.Throws<ArgumentException>(() => settings.SetEnumValue("Recognition.RecognitionModuleTradeoff", "Slow"));

            IOcrSettingDescriptor descriptor = settings.GetSettingDescriptor("Recognition.RecognitionModuleTradeoff");
            Assert.Equal(OcrSettingValueType.Enum, descriptor.ValueType);
            // The Slow value above fails because it is not one of these three friendly names.
            Assert.Equal(new[] { "Accurate", "Balanced", "Fast" }, descriptor.GetEnumMemberFriendlyNames());
         }
      }

      [Fact]
      public void EngineFormatsAnswerFromTheTables()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrDocumentManager documents = engine.DocumentManager;
            Assert.Contains("Html40", documents.GetSupportedEngineFormats());
            // The extension comes back without a leading dot, and AsciiText has the friendly name
            // Text.
            Assert.Equal("htm", documents.GetEngineFormatFileExtension("Html40"));
            Assert.Equal("Text", documents.GetEngineFormatFriendlyName("AsciiText"));
            documents.EngineFormat = "AsciiText";
            Assert.Equal("AsciiText", documents.EngineFormat);
            // An unknown format name is refused at assignment with InvalidOperationException, not
            // ArgumentException.
            Assert.Throws<InvalidOperationException>(() => documents.EngineFormat = "NoSuchFormat");

            string[] fonts = { "A", "B", "C", "D", "E", "F" };
            // A null language selects the default font table; the six names go in and come back in
            // the same order, while an unknown language throws ArgumentException.
            documents.SetFontNames(null, fonts);
            Assert.Equal(fonts, documents.GetFontNames(null));
            Assert.Throws<ArgumentException>(() => documents.GetFontNames("Klingon"));
         }
      }
   }
}
