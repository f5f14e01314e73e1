// Stand-in for the native recognition engine's internal state: engines, settings sessions (sids),
// documents and pages are kept in managed memory behind small opaque handles, so a handle still
// finds its state after the engine code truncates it to 32 bits.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Leadtools;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   public unsafe delegate RECERR RECPROGRESSPROC(PROGRESSMONITOR* progress, void* context);

   internal sealed class RecSession
   {
      internal Dictionary<string, object> Values;
      internal RECPROGRESSPROC ProgressProc;
      internal IntPtr ProgressContext;
      internal RecUserDictionary Dictionary;

      /// <summary>
      /// Reports how far one engine process (0 preprocessing, 1 zoning, 2 recognition) is to the
      /// session's progress procedure, if any; anything but RCERR_OK asks the engine to stop.
      /// </summary>
      internal unsafe RECERR Report(int process, int percent)
      {
         RECPROGRESSPROC proc = ProgressProc;
         if (proc == null)
            return RECERR.RCERR_OK;

         PROGRESSMONITOR monitor;
         monitor.process = process;
         monitor.percent = percent;
         return proc(&monitor, (void*)ProgressContext);
      }
   }

   /// <summary>A user dictionary: its file (null when kept in memory), default section and items.</summary>
   internal sealed class RecUserDictionary
   {
      internal string FileName;
      internal string DefaultSection;
      internal List<string> Items = new List<string>();
   }

   internal sealed class RecPage
   {
      internal RecEngine Engine;
      internal RasterImage Original;
      internal RasterImage Processed;
      internal List<ZONE> Zones = new List<ZONE>();
      /// <summary>The cells of each zone, in step with Zones (an empty array for a zone without cells).</summary>
      internal List<CELL[]> ZoneCells = new List<CELL[]>();
      internal List<LETTER> Letters = new List<LETTER>();
   }

   internal sealed class RecDocument
   {
      internal RecEngine Engine;
   }

   internal sealed class RecEngine
   {
      private static readonly object _sync = new object();
      private static readonly Dictionary<long, object> _handles = new Dictionary<long, object>();
      private static long _nextHandle = 1;

      internal readonly string Directory;
      internal readonly HashSet<string> Languages;
      internal readonly Dictionary<int, RecSession> Sessions = new Dictionary<int, RecSession>();
      private int _nextSid;

      private RecEngine(string directory)
      {
         Directory = directory;
         Languages = new HashSet<string>(Tesseract.ListLanguages(directory));
      }

      internal static object Sync { get { return _sync; } }

      /// <summary>Component names the engine code asks about, and the recognizer languages behind each.</summary>
      private static readonly Dictionary<string, string[]> _components = new Dictionary<string, string[]>
      {
         { "Latin1Group", new[] { "eng", "deu", "fra", "nld", "nor", "swe", "fin", "dan", "por", "spa", "ita" } },
         { "Latin2Group", new[] { "pol", "ces", "hun" } },
         { "CyrillicGroup", new[] { "rus" } },
         { "TurkishGroup", new[] { "tur" } },
         { "BalticGroup", new[] { "lit", "lav", "est" } },
         { "GreekGroup", new[] { "ell" } },
         { "Asian", new[] { "jpn", "chi_sim", "chi_tra", "kor" } },
         { "English_lng", new[] { "eng" } },
         { "German_lng", new[] { "deu" } },
         { "French_lng", new[] { "fra" } },
         { "Dutch_lng", new[] { "nld" } },
         { "Norsk_lng", new[] { "nor" } },
         { "Swedish_lng", new[] { "swe" } },
         { "Finnish_lng", new[] { "fin" } },
         { "Danish_lng", new[] { "dan" } },
         { "Port_lng", new[] { "por" } },
         { "Spanish_lng", new[] { "spa" } },
         { "Italian_lng", new[] { "ita" } },
         { "Polish_lng", new[] { "pol" } },
         { "Czech_lng", new[] { "ces" } },
         { "Hungar_lng", new[] { "hun" } },
         { "Russian_lng", new[] { "rus" } },
         { "Turkish_lng", new[] { "tur" } },
         { "Greek_lng", new[] { "ell" } },
         { "Japanese_lng", new[] { "jpn" } },
         { "ChineseSimplified_lng", new[] { "chi_sim" } },
         { "ChineseTraditional_lng", new[] { "chi_tra" } },
         { "Korean_lng", new[] { "kor" } },
      };

      /// <summary>Recognizer language of each language id, in LANGUAGES order.</summary>
      internal static string GetRecognizerLanguage(LANGUAGES language)
      {
         switch (language)
         {
            case LANGUAGES.ENGLISH_RECLANGUAGE: return "eng";
            case LANGUAGES.GERMAN_RECLANGUAGE: return "deu";
            case LANGUAGES.FRENCH_RECLANGUAGE: return "fra";
            case LANGUAGES.DUTCH_RECLANGUAGE: return "nld";
            case LANGUAGES.NORWEGIAN_RECLANGUAGE: return "nor";
            case LANGUAGES.SWEDISH_RECLANGUAGE: return "swe";
            case LANGUAGES.FINNISH_RECLANGUAGE: return "fin";
            case LANGUAGES.DANISH_RECLANGUAGE: return "dan";
            case LANGUAGES.PORTUGUESE_RECLANGUAGE: return "por";
            case LANGUAGES.SPANISH_RECLANGUAGE: return "spa";
            case LANGUAGES.ITALIAN_RECLANGUAGE: return "ita";
            case LANGUAGES.POLISH_RECLANGUAGE: return "pol";
            case LANGUAGES.CZECH_RECLANGUAGE: return "ces";
            case LANGUAGES.HUNGARIAN_RECLANGUAGE: return "hun";
            case LANGUAGES.RUSSIAN_RECLANGUAGE: return "rus";
            case LANGUAGES.TURKISH_RECLANGUAGE: return "tur";
            case LANGUAGES.GREEK_RECLANGUAGE: return "ell";
            case LANGUAGES.JAPANESE_RECLANGUAGE: return "jpn";
            case LANGUAGES.CHINESE_SIMPLIFIED_RECLANGUAGE: return "chi_sim";
            case LANGUAGES.CHINESE_TRADITIONAL_RECLANGUAGE: return "chi_tra";
            case LANGUAGES.KOREAN_RECLANGUAGE: return "kor";
            default: return null;
         }
      }

      internal bool IsComponentPresent(string name)
      {
         if (name == "EngineFormatsSupport")
            return true;

         string[] languages;
         return _components.TryGetValue(name, out languages) && languages.Any(Languages.Contains);
      }

      /// <summary>The engine's own defaults, copied into every new settings session.</summary>
      private static Dictionary<string, object> DefaultValues()
      {
         return new Dictionary<string, object>
         {
            { "Recognition.DefaultCharacterFilter", 0 },
            { "Recognition.ForceSingleColumn", 0 },
            { "Recognition.DetectNonGriddedTable", 0 },
            { "Recognition.EnableMorFaxMode", 0 },
            { "Recognition.RecognitionModuleTradeoff", (int)RMTRADEOFF.Balanced },
            { "Recognition.IcrNumeral.Style", 0 },
            { "Recognition.IcrNumeral.CharacterBoxData.Height", 0 },
            { "Recognition.IcrNumeral.CharacterBoxData.Width", 0 },
            { "Recognition.IcrNumeral.CharacterBoxData.LeadingSpaces", 0 },
            { "Recognition.IcrNumeral.EnableSpaceInclusion", 0 },
            { "Language.LanguagesPlusCharacters", "" },
            { "Language.FilterPlusCharacters", "" },
            { "Recognition.PreProcessing.BinarizationMode", (int)IMG_CONVERSION.Auto },
            { "Recognition.PreProcessing.InvertMode", (int)IMG_INVERT.Auto },
            { "Recognition.PreProcessing.RotationMode", (int)IMG_ROTATE.No },
            { "Recognition.PreProcessing.EnableDespeckleMode", 0 },
            { "Recognition.PreProcessing.Brightness", 50 },
            { "Recognition.PreProcessing.Threshold", 128 },
            { "OutputLevel", (int)OUTPUTLEVEL.TEXTCHARACTER },
            { "RejectChar", '~' },
            { "MissingChar", '^' },
            { "SpellLanguage", LANGUAGES.CURRENT_RECLANGUAGE },
            { "SpellCheckEngine", 0 },
            { "SpellCheckEngineOption", 0 },
            { "Languages", new LANGUAGES[] { LANGUAGES.ENGLISH_RECLANGUAGE } },
         };
      }

      internal static RecEngine Start(string directory, out long handle)
      {
         RecEngine engine = new RecEngine(directory);
         handle = Add(engine);
         return engine;
      }

      internal int CreateSession(int copyFrom)
      {
         lock (_sync)
         {
            RecSession from;
            RecSession session = new RecSession();
            session.Values = Sessions.TryGetValue(copyFrom, out from) ? new Dictionary<string, object>(from.Values) : DefaultValues();
            int sid = _nextSid++;
            Sessions.Add(sid, session);
            return sid;
         }
      }

      internal RecSession GetSession(int sid)
      {
         lock (_sync)
         {
            RecSession session;
            return Sessions.TryGetValue(sid, out session) ? session : null;
         }
      }

      internal static long Add(object state)
      {
         lock (_sync)
         {
            long handle = _nextHandle++;
            _handles.Add(handle, state);
            return handle;
         }
      }

      /// <summary>
      /// Drops the engine's handle and those of its documents and pages, whose images are freed.
      /// </summary>
      internal static void RemoveEngine(long handle)
      {
         lock (_sync)
         {
            RecEngine engine = _handles[handle] as RecEngine;
            foreach (KeyValuePair<long, object> pair in _handles.ToList())
            {
               RecPage page = pair.Value as RecPage;
               RecDocument document = pair.Value as RecDocument;
               if ((page != null && page.Engine == engine) || (document != null && document.Engine == engine))
                  _handles.Remove(pair.Key);
               if (page != null && page.Engine == engine)
               {
                  page.Original.Dispose();
                  page.Processed.Dispose();
               }
            }
            _handles.Remove(handle);
         }
      }

      internal static void Remove(long handle)
      {
         lock (_sync)
         {
            _handles.Remove(handle);
         }
      }

      internal static T Find<T>(long handle) where T : class
      {
         lock (_sync)
         {
            object state;
            return _handles.TryGetValue(handle, out state) ? state as T : null;
         }
      }

      /// <summary>Number of live handles of one kind that belong to an engine (for tests).</summary>
      internal static int Count<T>(Func<T, bool> predicate) where T : class
      {
         lock (_sync)
         {
            return _handles.Values.OfType<T>().Count(predicate);
         }
      }
   }
}
