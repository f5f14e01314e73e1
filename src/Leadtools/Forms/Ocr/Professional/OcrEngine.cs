/*
 * Implements the professional OCR engine object and a descriptor type for its settings. Startup is
 * counted: only the first successful call sets the work directory, starts the native engine and
 * initializes the six managers. Every successful call increments the count and swaps in codecs and
 * a document writer, recording whether the engine created, and so owns, each one. Each manager
 * gets the engine in the constructor and uses internal members such as CheckStarted, DefaultSid
 * and SetLastSidUsed. Dispose releases the word updater and the owned codecs, then calls Shutdown.
 * Setting descriptors come only from static factories, each filling the fields for one value type.
 */
using System;
using System.Text;

namespace Leadtools.Forms.Ocr.Professional
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.IO;
   using System.Runtime.CompilerServices;
   using System.Runtime.ExceptionServices;
   using System.Runtime.InteropServices;
   using System.Runtime.ConstrainedExecution;
   using System.Security;
   using Leadtools;
   using Leadtools.Codecs;
   using Leadtools.Forms.DocumentWriters;
   using Leadtools.Forms.Ocr.Common;
   using Leadtools.Forms.Ocr.Professional.Internal;

   public partial class OcrEngine :	MarshalByRefObject, IOcrEngine
   {
       /// <summary>
       /// Runs only when Dispose was never called and passes false, so Dispose(bool) skips
       /// DisposeDisposables and no field is touched on the finalizer thread.
       /// </summary>
       ~OcrEngine()
       {
           Dispose(false);
       }

       public void Dispose()
       {
           // Cleanup must come before SuppressFinalize, so the finalizer never runs Dispose(false)
           // afterwards for an object already released.
           Dispose(true);
           GC.SuppressFinalize(this);
       }

       [HandleProcessCorruptedStateExceptions]
       protected virtual void Dispose(bool disposing)
       {
           // Only the explicit Dispose path reaches DisposeDisposables; a false argument leaves
           // every field as it is.
           if (disposing)
           {
               DisposeDisposables();
           }
       }

       /// <summary>
       /// Releases in this order: word updater, codecs the engine owns, the writer reference it
       /// owns, then Shutdown. The updater and codecs fields are nulled after release, so a second
       /// Dispose call skips them.
       /// </summary>
       private void DisposeDisposables()
       {
           if (_ocrWordUpdater != null)
           {
               Helper.Dispose(_ocrWordUpdater);
               _ocrWordUpdater = null;
           }

           // Codecs supplied by the caller are left alone; only an instance created in Startup is
           // disposed here.
           if (_disposeRasterCodecs)
           {
               // Read into a local so the null check and the dispose act on the same reference.
               RasterCodecs rasterCodecs = _rasterCodecs;
               if (rasterCodecs != null)
               {
                   Helper.Dispose(rasterCodecs);
                   _rasterCodecs = null;
               }
           }

           // An engine-created writer only has its reference cleared here.
           if (_disposeDocumentWriter)
           {
               if (_documentWriter != null)
               {
                   _documentWriter = null;
               }
           }

           Shutdown();
       }

       /// <summary>
       /// Startup may be called repeatedly. Pass null for rasterCodecs or documentWriter to have
       /// the engine create and own one, and null or empty workDirectory to use the temp path.
       /// Licensing is checked on every call before any state changes.
       /// </summary>
       public virtual void Startup(RasterCodecs rasterCodecs, DocumentWriter documentWriter, string workDirectory, string startupParameters)
       {
           bool asianOnly = false;
           // If OcrProfessional support is locked, OcrProfessionalAsian must be unlocked instead;
           // both locked throws, and the Asian-only case is recorded for
           // EngineStartedWithAsianSupportOnly.
           bool unlocked = RasterSupport.IsLocked(RasterSupportType.OcrProfessional);
           if (unlocked)
           {
               asianOnly = RasterSupport.IsLocked(RasterSupportType.OcrProfessionalAsian);
               if (asianOnly)
               {
                   throw new OcrSupportLockedException("Either OcrProfessional or OcrProfessionalAsian support should be unlocked");
               }

               _engineStartedWithAsianSupportOnly = true;
           }

           // Only the first Startup (count zero) does engine-wide setup; later calls go straight
           // to the counter and the codec and writer swap, so their workDirectory and
           // startupParameters are ignored.
           if (_startupCount == 0)
           {
               if (string.IsNullOrEmpty(workDirectory))
               {
                   UseDefaultWorkDirectory();
               }
               else
               {
                   // Only existence is checked; a missing directory throws before the counter
                   // increments, so after a failed first call IsStarted stays false.
                   if (!Directory.Exists(workDirectory))
                   {
                       throw new DirectoryNotFoundException(string.Format(CultureInfo.InvariantCulture, "Could not find a part of the path '{0}'", workDirectory));
                   }

                   _workDirectory = workDirectory;
               }

               // Reset to defaults before the engine is started for this run.
               _dotnet3OrLaterFound = false;

               _defaultSid = 0;

               // The managers are initialized only after StartupEngine returns, one after another
               // in the order below.
               StartupEngine(startupParameters);

               ((OcrSettingManager)_settingManager).Initialize();
               ((OcrLanguageManager)_languageManager).Initialize();
               ((OcrSpellCheckManager)_spellCheckManager).Initialize();
               ((OcrZoneManager)_zoneManager).Initialize();
               ((OcrDocumentManager)_documentManager).Initialize();
               ((OcrAutoRecognizeManager)_autoRecognizeManager).Initialize();

               // After a fresh start no sid counts as last used until SetLastSidUsed marks one
               // valid.
               _lastSidUsed = 0;
               _lastSidValid = false;
           }

           // Counted only once every check above has passed; IsStarted reads this counter.
           ++_startupCount;

           // Ownership flags record whether Dispose must release the object; a later Startup call
           // releases the codecs it owns and then overwrites both the instance and its flag.
           if (_disposeRasterCodecs && _rasterCodecs != null)
               Helper.Dispose(_rasterCodecs);
           // A supplied instance stays with the caller (flag false); null makes the engine create
           // and own one (flag true). Example: Startup(null, w, ...) then Startup(c, w, ...)
           // disposes the engine's own codecs on the second call and keeps c without owning it.
           if (rasterCodecs != null)
           {
               _rasterCodecs = rasterCodecs;
               _disposeRasterCodecs = false;
           }
           else
           {
               _rasterCodecs = new RasterCodecs();
               _disposeRasterCodecs = true;
           }

           // Same ownership rule as the codecs; the flag set by the latest call decides what
           // DisposeDisposables does.
           if (documentWriter != null)
           {
               _documentWriter = documentWriter;
               _disposeDocumentWriter = false;
           }
           else
           {
               _documentWriter = new DocumentWriter();
               _disposeDocumentWriter = true;
           }
       }

       #region IOcrEngine Members

       public virtual bool IsStarted
       {
           get
           {
               // True from the first successful Startup on; CheckStarted relies on this.
               return _startupCount > 0;
           }
       }

       public virtual OcrEngineType EngineType
       {
           get
           {
               return OcrEngineType.Professional;
           }
       }

       public virtual string WorkDirectory
       {
           get
           {
               return _workDirectory;
           }
       }

       internal string EngineDirectory
       {
           get
           {
               return _engineDirectory;
           }
       }

       internal bool Dotnet3OrLaterFound
       {
           get
           {
               return _dotnet3OrLaterFound;
           }
       }

       internal bool EngineStartedWithAsianSupportOnly
       {
           get
           {
               return _engineStartedWithAsianSupportOnly;
           }
       }

       public virtual RasterCodecs RasterCodecsInstance
       {
           get
           {
               return _rasterCodecs;
           }
       }
       public virtual DocumentWriter DocumentWriterInstance
       {
           get
           {
               return _documentWriter;
           }
       }

       public virtual IOcrSettingManager SettingManager
       {
           get
           {
               return _settingManager;
           }
       }
       public virtual IOcrLanguageManager LanguageManager
       {
           get
           {
               return _languageManager;
           }
       }
       public virtual IOcrSpellCheckManager SpellCheckManager
       {
           get
           {
               return _spellCheckManager;
           }
       }
       public virtual IOcrZoneManager ZoneManager
       {
           get
           {
               return _zoneManager;
           }
       }
       public virtual IOcrDocumentManager DocumentManager
       {
           get
           {
               return _documentManager;
           }
       }
       public virtual IOcrAutoRecognizeManager AutoRecognizeManager
       {
           get
           {
               return _autoRecognizeManager;
           }
       }

       public virtual string GetErrorCodeString(long code)
       {
           return ErrorHelper.GetString(code);
       }

       #endregion

       #region Additions to IOcrEngine

       internal bool IsUseThunkServer
       {
           get
           {
               return _useThunkServer;
           }
       }

       /// <summary>
       /// Guard for engine operations: it throws InvalidOperationException before the first
       /// successful Startup, and with updateSettings true it also calls the setting manager's
       /// UpdateEngine before the caller goes on.
       /// </summary>
       internal void CheckStarted(bool updateSettings)
       {
           if (!IsStarted)
           {
               throw new InvalidOperationException("Engine not started");
           }

           if (updateSettings)
           {
               ((OcrSettingManager)_settingManager).UpdateEngine();
           }
       }

       private void UseDefaultWorkDirectory()
       {
           // Path.GetTempPath returns the current user's temp folder, ending with a directory
           // separator.
           _workDirectory = Path.GetTempPath();
       }

       /// <summary>
       /// Builds a unique name in the work directory from the GUID's 32 hex digits without dashes,
       /// a dot, then the extension, given without its dot. For example "tmp" gives
       /// &lt;workdir&gt;\&lt;32 hex digits&gt;.tmp, and a null or empty extension leaves a
       /// trailing dot. No file is created. Before the first Startup the work directory is null and
       /// Path.Combine throws.
       /// </summary>
       internal string GetTemporaryFileName(string extension)
       {
           return Path.Combine(_workDirectory, Guid.NewGuid().ToString().Replace("-", null) + "." + extension);
       }

       internal unsafe ScanSoftHelper* RecHelper
       {
           get
           {
               return _recHelper;
           }
       }

       internal int DefaultSid
       {
           get
           {
               return _defaultSid;
           }
       }

       /// <summary>
       /// A valid sid always becomes the last used one; an invalid one clears validity only when it
       /// matches. Example: after (5, true), (3, false) changes nothing, while (5, false) marks it
       /// invalid.
       /// </summary>
       internal void SetLastSidUsed(int sid, bool valid)
       {
           if (valid)
           {
               _lastSidUsed = sid;
               _lastSidValid = true;
           }
           else if (sid == _lastSidUsed)
           {
               _lastSidValid = false;
           }
       }

       /// <summary>
       /// Indexed by the enum's integer value, so each SupportDll member needs a slot in
       /// _supportDllFound.
       /// </summary>
       internal bool IsSupportDllPresent(SupportDll supportDll)
       {
           return _supportDllFound[(int)supportDll];
       }

       /// <summary>
       /// Created lazily under the lock, so concurrent callers share one instance; it lives until
       /// Dispose.
       /// </summary>
       internal OcrWordUpdater GetWordUpdater()
       {
           lock (_ocrWordUpdaterLockObject)
           {
               if (_ocrWordUpdater == null)
               {
                   _ocrWordUpdater = new OcrWordUpdater();
               }

               return _ocrWordUpdater;
           }
       }

       #endregion

       #region Private

       /// <summary>
       /// Only this exact token, compared ordinally and so case-sensitively, is accepted; any other
       /// value, null included, throws. Every manager receives this engine. The lock object is
       /// created here because GetWordUpdater may be called before any Startup.
       /// </summary>
       public OcrEngine(string magicValue, bool useThunkServer)
       {
           if (string.Compare(magicValue,
                              "EBDBEE0B-EC5C-4017-AB97-02342FEBB3AB",
                              StringComparison.Ordinal) != 0)
           {
               throw new InvalidOperationException("Use Leadtools.Forms.Ocr.OcrEngineManager.CreateEngine to create an instance of OcrEngine");
           }

           _useThunkServer = useThunkServer;

           _settingManager = new OcrSettingManager(this);
           _languageManager = new OcrLanguageManager(this);
           _spellCheckManager = new OcrSpellCheckManager(this);
           _zoneManager = new OcrZoneManager(this);
           _documentManager = new OcrDocumentManager(this);
           _autoRecognizeManager = new OcrAutoRecognizeManager(this);

           _ocrWordUpdaterLockObject = new object();
           _engineStartedWithAsianSupportOnly = false;
       }

       /// <summary>
       /// Leaves every field at its default, including a null lock object; it can't be called from
       /// outside the class.
       /// </summary>
       private OcrEngine()
       {
       }

       private bool _useThunkServer;

       /// <summary>
       /// Native helper pointer, returned unchanged through RecHelper.
       /// </summary>
       unsafe private ScanSoftHelper* _recHelper;

       private bool[] _supportDllFound;

       private int _defaultSid;

       /// <summary>
       /// _lastSidUsed only counts while _lastSidValid is true; SetLastSidUsed maintains both.
       /// </summary>
       private int _lastSidUsed;
       private bool _lastSidValid;

       /// <summary>
       /// Number of successful Startup calls; zero means not started.
       /// </summary>
       private int _startupCount;

       private string _workDirectory;
       private string _engineDirectory;

       /// <summary>
       /// Each object below is paired with an ownership flag that Startup sets and
       /// DisposeDisposables reads.
       /// </summary>
       private RasterCodecs _rasterCodecs;
       private bool _disposeRasterCodecs;

       private DocumentWriter _documentWriter;
       private bool _disposeDocumentWriter;

       private IOcrSettingManager _settingManager;
       private IOcrLanguageManager _languageManager;
       private IOcrSpellCheckManager _spellCheckManager;
       private IOcrZoneManager _zoneManager;
       private IOcrDocumentManager _documentManager;
       private IOcrAutoRecognizeManager _autoRecognizeManager;

       private bool _dotnet3OrLaterFound;
       private bool _engineStartedWithAsianSupportOnly;

       private OcrWordUpdater _ocrWordUpdater;
       private object _ocrWordUpdaterLockObject;

       #endregion
   }

   /// <summary>
   /// Describes one engine setting for callers. Values come only from the static factories, and
   /// fields that don't apply to the value type keep their defaults (null, zero or false).
   /// </summary>
   public  class OcrSettingDescriptor	: MarshalByRefObject, IOcrSettingDescriptor
   {
       public virtual string Name
       {
           get
           {
               return _name;
           }
       }

       public virtual OcrSettingValueType ValueType
       {
           get
           {
               return _valueType;
           }
       }

       public virtual string FriendlyName
       {
           get
           {
               return _friendlyName;
           }
       }

       public virtual string Units
       {
           get
           {
               return _units;
           }
       }

       public virtual int IntegerMinimumValue
       {
           get
           {
               return _integerMinimumValue;
           }
       }

       public virtual int IntegerMaximumValue
       {
           get
           {
               return _integerMaximumValue;
           }
       }

       public virtual bool EnumIsFlags
       {
           get
           {
               return _enumIsFlags;
           }
       }

       /// <summary>
       /// Null unless the descriptor came from FromEnum; the stored array itself is returned.
       /// </summary>
       public virtual string[] GetEnumMemberFriendlyNames()
       {
           return _enumMemberFriendlyNames;
       }

       /// <summary>
       /// Returns one value per friendly name. Flags enums get zero followed by powers of two,
       /// others get consecutive integers: four names give 0,1,2,4 as flags or 0,1,2,3 otherwise.
       /// </summary>
       public virtual int[] GetEnumMemberValues()
       {
           if (_valueType != OcrSettingValueType.Enum)
           {
               throw new InvalidOperationException("Must be used on a setting with type OcrSettingValueType.Enum");
           }

           int enumCount = _enumMemberFriendlyNames.Length;
           int[] values = new int[enumCount];

           // The first value is always zero
           values[0] = 0;

           // Starting at 1 keeps index 0 as the zero member; Split in FromEnum always yields at
           // least one name, so values[0] exists.
           for (int i = 1; i < enumCount; ++i)
           {
               if (_enumIsFlags)
               {
                   int temp;
                   if (i == 0)
                   {
                       temp = 0;
                   }
                   else
                   {
                       // Name i maps to bit i-1: i=1 gives 1, i=3 gives 4.
                       temp = 1 << (i - 1);
                   }

                   values[i] = temp;
               }
               else
               {
                   values[i] = i;
               }
           }

           return values;
       }

       public virtual double DoubleMinimumValue
       {
           get
           {
               return _doubleMinimumValue;
           }
       }

       public virtual double DoubleMaximumValue
       {
           get
           {
               return _doubleMaximumValue;
           }
       }

       public virtual bool StringNullAllowed
       {
           get
           {
               return _stringNullAllowed;
           }
       }

       public virtual int StringMaximumLength
       {
           get
           {
               return _stringMaximumLength;
           }
       }

       #region Additions to OcrSettingDescriptor

       /// <summary>
       /// Private, so descriptors can come only from the factories below.
       /// </summary>
       private OcrSettingDescriptor()
       {
       }

       /// <summary>
       /// Category markers carry only names; the value type alone marks where a group of settings
       /// begins or ends, and no range or units apply.
       /// </summary>
       internal static OcrSettingDescriptor BeginCategory(string name,
                                                          string friendlyName)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.BeginCategory;
           descriptor._friendlyName = friendlyName;

           return descriptor;
       }

       internal static OcrSettingDescriptor EndCategory(string name)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.EndCategory;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromInteger(string name,
                                                        string friendlyName,
                                                        string units,
                                                        int integerMinimumValue,
                                                        int integerMaximumValue)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Integer;
           descriptor._friendlyName = friendlyName;
           descriptor._units = units;
           descriptor._integerMinimumValue = integerMinimumValue;
           descriptor._integerMaximumValue = integerMaximumValue;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromEnum(string name,
                                                     string friendlyName,
                                                     bool enumIsFlags,
                                                     string enumMemberFriendlyNames)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Enum;
           descriptor._friendlyName = friendlyName;
           descriptor._enumIsFlags = enumIsFlags;
           // Splits on commas without trimming: "None, Low" yields "None" and " Low". An empty
           // string yields one empty name, and null throws NullReferenceException. The name count
           // also sets how many values GetEnumMemberValues returns.
           descriptor._enumMemberFriendlyNames = enumMemberFriendlyNames.Split(new char[] { ',' });

           return descriptor;
       }

       internal static OcrSettingDescriptor FromDouble(string name,
                                                       string friendlyName,
                                                       string units,
                                                       double doubleMinimumValue,
                                                       double doubleMaximumValue)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Double;
           descriptor._friendlyName = friendlyName;
           descriptor._units = units;
           descriptor._doubleMinimumValue = doubleMinimumValue;
           descriptor._doubleMaximumValue = doubleMaximumValue;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromBoolean(string name,
                                                        string friendlyName)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Boolean;
           descriptor._friendlyName = friendlyName;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromCharacter(string name,
                                                          string friendlyName)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Character;
           descriptor._friendlyName = friendlyName;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromString(string name,
                                                       string friendlyName,
                                                       bool stringNullAllowed,
                                                       int stringMaximumLength)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.String;
           descriptor._friendlyName = friendlyName;
           descriptor._stringNullAllowed = stringNullAllowed;
           descriptor._stringMaximumLength = stringMaximumLength;

           return descriptor;
       }

       internal static OcrSettingDescriptor FromRectangle(string name,
                                                          string friendlyName)
       {
           OcrSettingDescriptor descriptor = new OcrSettingDescriptor();
           descriptor._name = name;
           descriptor._valueType = OcrSettingValueType.Rectangle;
           descriptor._friendlyName = friendlyName;

           return descriptor;
       }

       #endregion

       #region Private

       private string _name;
       private OcrSettingValueType _valueType;
       private string _friendlyName;
       private string _units;
       private int _integerMinimumValue;
       private int _integerMaximumValue;
       private bool _enumIsFlags;
       private string[] _enumMemberFriendlyNames;
       private double _doubleMinimumValue;
       private double _doubleMaximumValue;
       private bool _stringNullAllowed;
       private int _stringMaximumLength;

       #endregion
   }
}
