/*
 * Checks the language and spell-check managers: which languages are supported, enabled or only
 * listed as additional, how the spell language setter treats names, null and empty strings, and
 * how the user dictionary opens, closes and is restored from saved settings.
 */
using System;
using System.IO;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;
using Xunit;

namespace Ocr.Tests
{
   public class LanguageTests
   {
      [Fact]
      public void EnabledLanguagesReadBack()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrLanguageManager languages = engine.LanguageManager;
            Assert.True(languages.IsLanguageSupported("German"));
            Assert.Contains("Japanese", languages.GetAdditionalLanguages());

            languages.EnableLanguages(new[] { "German", "English" });
            // Enabled languages come back in the order they were given.
            Assert.Equal(new[] { "German", "English" }, languages.GetEnabledLanguages());
            // With no image and zero arguments, DetectLanguage returns 0.
            Assert.Equal(0, languages.DetectLanguage(null, null, null, 0));
         }
      }

      [Fact]
      public void UnsupportedLanguageThrows()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            // Japanese is listed among the additional languages, yet enabling it throws.
            Assert.Throws<ArgumentException>(() => engine.LanguageManager.EnableLanguages(new[] { "Japanese" }));
            Assert.Throws<ArgumentException>(() => engine.SpellCheckManager.SpellLanguage = "Klingon");
            // An unknown spell language gives ArgumentException, while an additional one gives
            // OcrComponentMissingException.
            Assert.Throws<OcrComponentMissingException>(() => engine.SpellCheckManager.SpellLanguage = "Japanese");
         }
      }

      [Fact]
      public void SpellLanguageAndEngineRoundTrip()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrSpellCheckManager spell = engine.SpellCheckManager;
            Assert.Null(spell.SpellLanguage);
            spell.SpellLanguage = "German";
            Assert.Equal("German", spell.SpellLanguage);
            // "none" is kept as given, while null and the empty string both clear the language
            // back to null.
            spell.SpellLanguage = "none";
            Assert.Equal("none", spell.SpellLanguage);
            spell.SpellLanguage = null;
            Assert.Null(spell.SpellLanguage);
            spell.SpellLanguage = "German";
            spell.SpellLanguage = "";
            Assert.Null(spell.SpellLanguage);

            Assert.True(spell.IsSpellLanguageSupported("English"));
            spell.SpellCheckEngine = OcrSpellCheckEngine.Win32;
            Assert.Equal(OcrSpellCheckEngine.Win32, spell.SpellCheckEngine);
         }
      }

      [Fact]
      public void UserDictionaryOpensAndCloses()
      {
         using (OcrEngine engine = EngineFactory.Start())
         {
            IOcrUserDictionary dictionary = engine.SpellCheckManager.UserDictionary;
            // Create opens an in-memory dictionary: it has a default section but no file name.
            dictionary.Create("Names");
            Assert.True(dictionary.IsOpen);
            Assert.Equal("Names", dictionary.DefaultSectionName);
            Assert.Null(dictionary.FileName);

            IOcrUserDictionaryItem item = dictionary.CreateItem("Acme", OcrUserDictionaryItemStyles.Reject);
            Assert.Equal("Acme", item.Value);
            Assert.Equal(OcrUserDictionaryItemStyles.Reject, item.Styles);

            // A second Create while one is open throws rather than replacing it.
            InvalidOperationException twice = Assert.Throws<InvalidOperationException>(() => dictionary.Create("Names"));
            Assert.Contains("already opened", twice.Message);
            dictionary.Close();
            Assert.False(dictionary.IsOpen);
            // Closing a closed dictionary does nothing, as the code says.
            dictionary.Close();
            // A section name of 16 characters is rejected.
            Assert.Throws<ArgumentException>(() => dictionary.Create(new string('x', 16)));
         }
      }

      [Fact]
      public void UserDictionaryUsesAFileKeptWithTheSettings()
      {
         string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dic");
         try
         {
            using (OcrEngine engine = EngineFactory.Start())
            {
               IOcrUserDictionary dictionary = engine.SpellCheckManager.UserDictionary;
               // Use opens a dictionary backed by a file; settings saved while it is open keep the
               // file and section.
               dictionary.Use(file, "Parts");
               Assert.True(dictionary.IsOpen);
               Assert.Equal(file, dictionary.FileName);
               Assert.Equal("Parts", dictionary.DefaultSectionName);
               using (MemoryStream settings = new MemoryStream())
               {
                  engine.SettingManager.Save(settings);
                  dictionary.Close();
                  // The file exists on disk once the dictionary is closed.
                  Assert.True(File.Exists(file));

                  // Opening another dictionary and then loading the saved settings replaces it
                  // with the file dictionary; Position is rewound so Load reads the stream from
                  // the start.
                  dictionary.Create("Temp");
                  settings.Position = 0;
                  engine.SettingManager.Load(settings);
               }
               Assert.True(dictionary.IsOpen);
               Assert.Equal(file, dictionary.FileName);
               Assert.Equal("Parts", dictionary.DefaultSectionName);
            }
         }
         finally
         {
            File.Delete(file);
         }
      }
   }
}
