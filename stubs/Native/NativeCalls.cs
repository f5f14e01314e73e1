// Stand-in for the native recognition engine's entry points. Every call finds its state through
// RecEngine and answers an engine result code, as the native engine does.
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>Opaque engine handle.</summary>
   public struct ScanSoftHelper { }

   /// <summary>Opaque document handle.</summary>
   public struct RECDOCSTRUCT { }

   public static unsafe class CoreMethods
   {
      internal static RecEngine Engine(ScanSoftHelper* engine)
      {
         return RecEngine.Find<RecEngine>((long)engine);
      }

      internal static RecEngine Engine(uint engine)
      {
         return RecEngine.Find<RecEngine>(engine);
      }

      /// <summary>The settings session sid of the engine; null when either is unknown.</summary>
      internal static RecSession Session(long engine, int sid)
      {
         RecEngine state = RecEngine.Find<RecEngine>(engine);
         return state == null ? null : state.GetSession(sid);
      }

      /// <summary>The data folder the engine uses when the caller names none.</summary>
      public static string RecGetDefaultDirectory()
      {
         return Tesseract.DefaultDirectory();
      }

      public static RECERR RecStartEngine(string directory, out ScanSoftHelper* engine)
      {
         engine = null;
         if (!System.IO.Directory.Exists(directory))
            return RECERR.RCERR_MODULE_NOT_PRESENT;

         long handle;
         RecEngine.Start(directory, out handle);
         engine = (ScanSoftHelper*)handle;
         return RECERR.RCERR_OK;
      }

      public static RECERR RecQuitEngine(ScanSoftHelper* engine)
      {
         if (Engine(engine) == null)
            return RECERR.RCERR_INVALID_HANDLE;

         RecEngine.RemoveEngine((long)engine);
         return RECERR.RCERR_OK;
      }

      public static RECERR RecCreateDocument(ScanSoftHelper* engine, out RECDOCSTRUCT* document)
      {
         document = null;
         RecEngine state = Engine(engine);
         if (state == null)
            return RECERR.RCERR_INVALID_HANDLE;

         document = (RECDOCSTRUCT*)RecEngine.Add(new RecDocument { Engine = state });
         return RECERR.RCERR_OK;
      }

      public static RECERR RecDeleteDocument(ScanSoftHelper* engine, RECDOCSTRUCT* document)
      {
         RecDocument state = RecEngine.Find<RecDocument>((long)document);
         if (state == null || state.Engine != Engine(engine))
            return RECERR.RCERR_INVALID_HANDLE;

         RecEngine.Remove((long)document);
         return RECERR.RCERR_OK;
      }

      public static bool RecIsComponentPresent(ScanSoftHelper* engine, string name)
      {
         RecEngine state = Engine(engine);
         return state != null && state.IsComponentPresent(name);
      }

      /// <summary>Creates a settings session; it starts from the values of copyFrom when that session exists.</summary>
      public static RECERR RecCreateSettings(ScanSoftHelper* engine, int copyFrom, out int sid)
      {
         sid = -1;
         RecEngine state = Engine(engine);
         if (state == null)
            return RECERR.RCERR_INVALID_HANDLE;

         sid = state.CreateSession(copyFrom);
         return RECERR.RCERR_OK;
      }

      public static RECERR RecDeleteSettings(ScanSoftHelper* engine, int sid)
      {
         RecEngine state = Engine(engine);
         if (state == null)
            return RECERR.RCERR_INVALID_HANDLE;

         lock (RecEngine.Sync)
         {
            return state.Sessions.Remove(sid) ? RECERR.RCERR_OK : RECERR.RCERR_INVALID_PARAMETERS;
         }
      }

      public static RECERR RecSetValue(ScanSoftHelper* engine, int sid, string name, object value)
      {
         return SetValue(Engine(engine), sid, name, value);
      }

      public static RECERR RecGetValue(ScanSoftHelper* engine, int sid, string name, out object value)
      {
         return GetValue(Engine(engine), sid, name, out value);
      }

      internal static RECERR SetValue(RecEngine engine, int sid, string name, object value)
      {
         RecSession session = engine == null ? null : engine.GetSession(sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         lock (RecEngine.Sync)
         {
            session.Values[name] = value;
         }
         return RECERR.RCERR_OK;
      }

      internal static RECERR GetValue(RecEngine engine, int sid, string name, out object value)
      {
         value = null;
         RecSession session = engine == null ? null : engine.GetSession(sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         lock (RecEngine.Sync)
         {
            return session.Values.TryGetValue(name, out value) ? RECERR.RCERR_OK : RECERR.RCERR_INVALID_SETTING;
         }
      }

      public static RECERR RecSetOutputLevel(ScanSoftHelper* engine, int sid, OUTPUTLEVEL level)
      {
         return RecSetValue(engine, sid, "OutputLevel", (int)level);
      }

      public static RECERR RecSetPreferredRejectChar(ScanSoftHelper* engine, int sid, char value)
      {
         return RecSetValue(engine, sid, "RejectChar", value);
      }

      public static RECERR RecSetPreferredMissingChar(ScanSoftHelper* engine, int sid, char value)
      {
         return RecSetValue(engine, sid, "MissingChar", value);
      }

      public static RECERR RecGetPreferredRejectChar(ScanSoftHelper* engine, int sid, out char value)
      {
         object boxed;
         RECERR ret = RecGetValue(engine, sid, "RejectChar", out boxed);
         value = boxed is char ? (char)boxed : '\0';
         return ret;
      }

      public static RECERR RecGetPreferredMissingChar(ScanSoftHelper* engine, int sid, out char value)
      {
         object boxed;
         RECERR ret = RecGetValue(engine, sid, "MissingChar", out boxed);
         value = boxed is char ? (char)boxed : '\0';
         return ret;
      }

      public static RECERR RecRegisterMessageProcOcr(ScanSoftHelper* engine, int sid, RECPROGRESSPROC proc, IntPtr context)
      {
         RecSession session = Session((long)engine, sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         session.ProgressProc = proc;
         session.ProgressContext = context;
         return RECERR.RCERR_OK;
      }
   }

   public static unsafe class RecWrapper
   {
      public static RECERR RecSetSpellLanguage(ScanSoftHelper* engine, int sid, LANGUAGES language)
      {
         if (language != LANGUAGES.CURRENT_RECLANGUAGE && language != LANGUAGES.UNKNOWN_RECLANGUAGE && RecEngine.GetRecognizerLanguage(language) == null)
            return RECERR.RCERR_ILLEGAL_LANGUAGE;

         return CoreMethods.RecSetValue(engine, sid, "SpellLanguage", language);
      }

      public static RECERR RecGetSpellLanguage(ScanSoftHelper* engine, int sid, out LANGUAGES language)
      {
         object boxed;
         RECERR ret = CoreMethods.RecGetValue(engine, sid, "SpellLanguage", out boxed);
         language = boxed is LANGUAGES ? (LANGUAGES)boxed : LANGUAGES.CURRENT_RECLANGUAGE;
         return ret;
      }

      public static RECERR RecSetLanguages(ScanSoftHelper* engine, int sid, LANGUAGES[] languages)
      {
         RecEngine state = CoreMethods.Engine(engine);
         if (state == null)
            return RECERR.RCERR_INVALID_HANDLE;

         foreach (LANGUAGES language in languages)
         {
            string name = RecEngine.GetRecognizerLanguage(language);
            if (name == null || !state.Languages.Contains(name))
               return RECERR.RCERR_ILLEGAL_LANGUAGE;
         }

         return CoreMethods.RecSetValue(engine, sid, "Languages", languages.Clone());
      }

      public static RECERR RecGetLanguages(ScanSoftHelper* engine, int sid, out LANGUAGES[] languages)
      {
         object boxed;
         RECERR ret = CoreMethods.RecGetValue(engine, sid, "Languages", out boxed);
         languages = boxed == null ? new LANGUAGES[0] : (LANGUAGES[])((LANGUAGES[])boxed).Clone();
         return ret;
      }

      /// <summary>Makes a user dictionary for the session; with a file name, its items are read from that file when it exists.</summary>
      public static RECERR RecUserDictionary(uint engine, int sid, string fileName, string defaultSection)
      {
         RecSession session = CoreMethods.Session(engine, sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;
         if (session.Dictionary != null)
            return RECERR.RCERR_SECTION_EXISTS;

         RecUserDictionary dictionary = new RecUserDictionary { FileName = fileName, DefaultSection = defaultSection };
         try
         {
            if (fileName != null && System.IO.File.Exists(fileName))
               dictionary.Items.AddRange(System.IO.File.ReadAllLines(fileName));
         }
         catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
         {
            return RECERR.RCERR_FILE_NOT_FOUND;
         }
         session.Dictionary = dictionary;
         return RECERR.RCERR_OK;
      }

      public static RECERR RecUserDictionaryOpened(uint engine, int sid)
      {
         RecSession session = CoreMethods.Session(engine, sid);
         if (session == null || session.Dictionary == null)
            return RECERR.RCERR_SPELL_NOT_INITIALIZED;

         return RECERR.RCERR_OK;
      }

      /// <summary>Closes the dictionary; one with a file is written back there, one item per line.</summary>
      public static RECERR RecUserDictionaryDone(uint engine, int sid)
      {
         RecSession session = CoreMethods.Session(engine, sid);
         if (session == null || session.Dictionary == null)
            return RECERR.RCERR_DICTIONARY_CLOSE;

         RecUserDictionary dictionary = session.Dictionary;
         session.Dictionary = null;
         try
         {
            if (dictionary.FileName != null)
               System.IO.File.WriteAllLines(dictionary.FileName, dictionary.Items);
         }
         catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
         {
            return RECERR.RCERR_DICTIONARY_WRITE;
         }
         return RECERR.RCERR_OK;
      }

      /// <summary>The open dictionary's file and default section; both null when none is open.</summary>
      public static RECERR RecGetUserDictionary(uint engine, int sid, out string fileName, out string defaultSection)
      {
         fileName = defaultSection = null;
         RecSession session = CoreMethods.Session(engine, sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         if (session.Dictionary != null)
         {
            fileName = session.Dictionary.FileName;
            defaultSection = session.Dictionary.DefaultSection;
         }
         return RECERR.RCERR_OK;
      }

      public static RECERR RecSetSpellCheckEngine(ScanSoftHelper* engine, int sid, int enable)
      {
         return CoreMethods.RecSetValue(engine, sid, "SpellCheckEngine", enable);
      }

      public static RECERR RecSetSpellCheckEngineOption(ScanSoftHelper* engine, int sid, int enable)
      {
         return CoreMethods.RecSetValue(engine, sid, "SpellCheckEngineOption", enable);
      }
   }
}
