/*
 * Keeps the OCR engine's named settings in an in-memory table, checks typed reads and writes
 * against the static descriptor list in MySettings.Settings, and pushes the values to the native
 * recognition engine in batches. Initialize builds the table and a parallel name array from the
 * descriptors, reads the engine defaults, fills the save-document defaults and leaves the table
 * marked modified. Setters validate through the CheckSetting overloads, store the value and raise
 * flags without touching the engine. UpdateEngine pushes only when _settingsModified and
 * _canUpdateEngine are both set. That push writes recognition, ICR numeral, language and
 * preprocessing values to the default settings ID and then to each document ID, and adds
 * save-document values only after a "SaveDocument." setting has changed. Load and Save hold pushes
 * off while the serializer runs and release them in a finally block.
 */
namespace Leadtools.Forms.Ocr.Professional
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Resources;
	using System.Text;
	using System.Xml.Schema;
	using Leadtools.Forms.Ocr.Professional.Internal;
	using Leadtools.Forms;
	public partial class OcrSettingManager : MarshalByRefObject, IOcrSettingManager 
	{
		/// <summary>
		/// Engine this manager serves. CheckIfOk asks it for its started state, and the push uses
		/// its RecHelper, DefaultSid and DocumentManager.
		/// </summary>
		OcrEngine _engine;
		/// <summary>
		/// Current value of each setting, keyed by descriptor name. Initialize adds every name with
		/// a null value before filling in defaults. Values are boxed as int, bool, double, char,
		/// string or LogicalRectangle, and the getters convert them back through Convert or a cast.
		/// </summary>
		Dictionary<string, object> _currentSettings;
		/// <summary>
		/// Descriptor names in the same order as MySettings.Settings, so a name's position here is
		/// also its descriptor index. GetSettingIndex, GetEnumValueAsString and every descriptor
		/// lookup rely on this one-to-one order.
		/// </summary>
		string[] _settingNames;
		/// <summary>
		/// Gate checked by UpdateEngine. Load and Save clear it while the serializer runs, so any
		/// UpdateEngine call reached in the meantime does nothing, and set it again in their
		/// finally blocks.
		/// </summary>
		bool _canUpdateEngine;
		/// <summary>
		/// Raised by Initialize and by every setter. The parameterless SetAllSettingsToEngine
		/// clears it before pushing, so UpdateEngine stays idle until the next write.
		/// </summary>
		bool _settingsModified;
		/// <summary>
		/// Raised once any setter writes a name that starts with "SaveDocument.". Only while it is
		/// set does a push include SetSaveDocumentSettings, and the parameterless push clears it in
		/// its finally block.
		/// </summary>
		bool _saveDocumentSettingsChanged;

		/// <summary>
		/// Boxed preprocessing snapshot that Initialize takes from GetPreProcessingOptions once the
		/// defaults are in place. It is exposed through LastPreProcessingOptions and compared with
		/// IsPreProcessingOptionsIdentical.
		/// </summary>
		ValueType _lastPreProcessingOptions;

		/// <summary>
		/// Returns the same array instance that GetSettingIndex searches, in descriptor order, so
		/// writing into it changes name-to-index lookups.
		/// </summary>
		public virtual string[] GetSettingNames()
		{
			CheckIfOk();
			return _settingNames;
		}

		/// <summary>
		/// Tests only the dictionary keys after the started check. A null name makes
		/// Dictionary.ContainsKey throw ArgumentNullException instead of returning false.
		/// </summary>
		public virtual bool IsSettingNameSupported(string settingName)
		{
			CheckIfOk();
			return _currentSettings.ContainsKey(settingName);
		}

		/// <summary>
		/// GetSettingIndex throws for a null or unknown name, so an unsupported name ends in an
		/// exception here rather than a default type.
		/// </summary>
		public virtual OcrSettingValueType GetSettingValueType(string settingName)
		{
			CheckIfOk();
			int settingIndex = GetSettingIndex(settingName);
			return MySettings.Settings[settingIndex].ValueType;
		}

		/// <summary>
		/// Uses the same name check as GetSettingValueType. Category descriptors (BeginCategory and
		/// EndCategory) are returned like any other entry, since no value type is checked here.
		/// </summary>
		public virtual IOcrSettingDescriptor GetSettingDescriptor(string settingName)
		{
			CheckIfOk();
			int settingIndex = GetSettingIndex(settingName);
			return MySettings.Settings[settingIndex];
		}

		/// <summary>
		/// CheckSetting throws unless the descriptor's type is Integer. A null table entry reads as
		/// 0, because Convert.ToInt32(null) returns 0.
		/// </summary>
		public virtual int GetIntegerValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Integer);
			return Convert.ToInt32(_currentSettings[settingName]);
		}

		/// <summary>
		/// Stores the int that CheckSetting returns after its inclusive range check. If the check
		/// throws, the table and both flags stay unchanged. Example: with a range of 0..100, 150
		/// throws ArgumentOutOfRangeException. The engine sees an accepted value only at the next
		/// UpdateEngine.
		/// </summary>
		public virtual void SetIntegerValue(string settingName, int value)
		{
			CheckIfOk();
			_currentSettings[settingName] = CheckSetting(settingName, OcrSettingValueType.Integer, value);
			_settingsModified = true;
			// The |= keeps the flag raised across later non-SaveDocument writes, until a push
			// clears it.
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Returns the raw stored index, or the bit mask for a flags enum. GetEnumValueAsString
		/// turns it into friendly names.
		/// </summary>
		public virtual int GetEnumValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Enum);
			return Convert.ToInt32(_currentSettings[settingName]);
		}

		/// <summary>
		/// Takes one friendly name, or a comma-separated list for a flags enum, and stores the int
		/// that CheckSetting builds. Example: for flags names {None, A, B, C}, "A, C" stores 1|4 =
		/// 5.
		/// </summary>
		public virtual void SetEnumValue(string settingName, string value)
		{
			CheckIfOk();
			_currentSettings[settingName] = CheckSetting(settingName, OcrSettingValueType.Enum, value);
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Numeric form. CheckSetting only validates here: for a non-flags enum with N names the
		/// value must be 0..N-1, and for a flags enum it must be 0..2^(N-1)-1. The argument itself
		/// is then stored.
		/// </summary>
		public virtual void SetEnumValue(string settingName, int value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Enum, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Turns the stored int back into friendly names. For a flags enum, name 0 stands for "no
		/// bits" and name i for bit i-1. Example with {None, A, B, C}: 5 gives "A, C" and 0 gives
		/// "None". A non-flags enum indexes the names directly, so 2 gives "B".
		/// </summary>
		public virtual string GetEnumValueAsString(string settingName)
		{
			CheckIfOk();
			int value = GetEnumValue(settingName);
			// Array.IndexOf finds a real index here, because GetEnumValue has already rejected
			// unknown names.
			int settingIndex = Array.IndexOf(_settingNames, settingName);
			OcrSettingDescriptor setting = MySettings.Settings[settingIndex];
			string[] items = setting.GetEnumMemberFriendlyNames();
			if (setting.EnumIsFlags)
			{
				StringBuilder sb = new StringBuilder();
				// Starts at 1 so the "no bits" name is never appended as a flag. Only bits
				// 0..Length-2 have names, so higher bits produce no text.
				for (int item = 1; item < items.Length; item++)
				{
					int mask = 1 << (item - 1);
					if ((mask & value) == mask)
						sb.Append(items[item] + ", ");
				}

				// Drops the trailing ", " after the last name. When no bit matched, the first name
				// stands in for the empty mask.
				if (sb.Length > 0)
					sb.Remove(sb.Length - 2, 2);
				else
					sb.Append(items[0]);

				return sb.ToString();
			}

			// For a non-flags enum the stored value is used as an array index. Values written
			// through the setters were range-checked to 0..Length-1.
			return items[value];
		}

		public virtual double GetDoubleValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Double);
			return Convert.ToDouble(_currentSettings[settingName]);
		}

		/// <summary>
		/// CheckSetting only validates here, against the inclusive
		/// DoubleMinimumValue..DoubleMaximumValue range. The argument itself is stored.
		/// </summary>
		public virtual void SetDoubleValue(string settingName, double value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Double, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// A null entry reads as false, because Convert.ToBoolean(null) returns false.
		/// </summary>
		public virtual bool GetBooleanValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Boolean);
			return Convert.ToBoolean(_currentSettings[settingName]);
		}

		/// <summary>
		/// Booleans carry no range. CheckSetting only confirms that the descriptor's type is
		/// Boolean before the argument is stored.
		/// </summary>
		public virtual void SetBooleanValue(string settingName, bool value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Boolean, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Requires a Character descriptor. The entry is converted with Convert.ToChar.
		/// </summary>
		public virtual char GetCharacterValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Character);
			return Convert.ToChar(_currentSettings[settingName]);
		}

		/// <summary>
		/// Only the type match is checked before the char is stored.
		/// </summary>
		public virtual void SetCharacterValue(string settingName, char value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Character, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// The as-cast yields null both for a null entry and for an entry that is not a string.
		/// </summary>
		public virtual string GetStringValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.String);
			return _currentSettings[settingName] as string;
		}

		/// <summary>
		/// CheckSetting enforces the descriptor's null rule and its length limit (-1 means
		/// unlimited) and throws ArgumentException on a violation. The argument is stored as
		/// passed.
		/// </summary>
		public virtual void SetStringValue(string settingName, string value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.String, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Unboxes the stored object directly, with no conversion step.
		/// </summary>
		public virtual LogicalRectangle GetRectangleValue(string settingName)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Rectangle);
			return (LogicalRectangle)_currentSettings[settingName];
		}

		/// <summary>
		/// CheckSetting rejects a rectangle whose Unit is LogicalUnit.Pixel with ArgumentException.
		/// Any other unit is stored unchanged.
		/// </summary>
		public virtual void SetRectangleValue(string settingName, LogicalRectangle value)
		{
			CheckIfOk();
			CheckSetting(settingName, OcrSettingValueType.Rectangle, value);
			_currentSettings[settingName] = value;
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Parses the text by the descriptor's own type and stores the converted result. Examples:
		/// an Integer setting given "42" stores 42 after the range check, a Boolean setting given
		/// "True" stores true, and an Enum setting given "A, C" stores a mask. A Character setting
		/// needs text of exactly one character or Convert.ToChar throws FormatException. A
		/// Rectangle setting cannot accept a string, because the cast in CheckSetting fails.
		/// </summary>
		public virtual void SetValue(string settingName, string value)
		{
			CheckIfOk();
			_currentSettings[settingName] = CheckSetting(settingName, value);
			_settingsModified = true;
			_saveDocumentSettingsChanged |= settingName.StartsWith("SaveDocument.");
		}

		/// <summary>
		/// Text form of any setting. Enum values go through GetEnumValueAsString so the caller gets
		/// friendly names, the other types use ToString on the stored object, and a null entry
		/// returns null.
		/// </summary>
		public virtual string GetValue(string settingName)
		{
			CheckIfOk();
			int settingIndex = GetSettingIndex(settingName);
			switch (MySettings.Settings[settingIndex].ValueType)
			{
				case OcrSettingValueType.BeginCategory:
				case OcrSettingValueType.EndCategory:
					throw new ArgumentException(string.Format("Setting {0} is a category and has no values", settingName), "settingName");

				case OcrSettingValueType.Integer:
				case OcrSettingValueType.Double:
				case OcrSettingValueType.Boolean:
				case OcrSettingValueType.Character:
				case OcrSettingValueType.String:
				case OcrSettingValueType.Rectangle:
					if (_currentSettings[settingName] != null)
						return _currentSettings[settingName].ToString();
					return null;

				case OcrSettingValueType.Enum:
					return GetEnumValueAsString(settingName);

				// Any descriptor type not listed above throws.
				default:
					throw new ArgumentException("Invalid setting type");
			}
		}

		/// <summary>
		/// Clears the push gate before anything else, so any UpdateEngine call reached during
		/// loading does nothing. The finally block re-enables the gate and pushes once if the table
		/// is marked modified. This also happens when the argument is null, when the engine check
		/// fails or when the serializer throws, because those checks sit inside the try.
		/// </summary>
		public virtual void Load(Stream stream)
		{
			_canUpdateEngine = false;
			try
			{
				if (stream == null)
					throw new ArgumentNullException("stream");

				CheckIfOk();
				// The stream overload passes a null file name. The serializer receives the engine,
				// not this manager.
				SettingSerializer.Load(_engine, null, stream);
			}
			finally
			{
				_canUpdateEngine = true;
				UpdateEngine();
			}
		}

		/// <summary>
		/// Same gating as the stream overload, with a file name and a null stream.
		/// </summary>
		public virtual void Load(string fileName)
		{
			_canUpdateEngine = false;
			try
			{
				if (fileName == null)
					throw new ArgumentNullException("fileName");

				CheckIfOk();
				SettingSerializer.Load(_engine, fileName, null);
			}
			finally
			{
				_canUpdateEngine = true;
				UpdateEngine();
			}
		}

		/// <summary>
		/// Same gating as Load. Because the finally block calls UpdateEngine, saving also pushes
		/// any pending changes to the engine.
		/// </summary>
		public virtual void Save(Stream stream)
		{
			_canUpdateEngine = false;
			try
			{
				if (stream == null)
					throw new ArgumentNullException("stream");

				CheckIfOk();
				SettingSerializer.Save(_engine, null, stream);
			}
			finally
			{
				_canUpdateEngine = true;
				UpdateEngine();
			}
		}

		/// <summary>
		/// File-name twin of the stream Save: null stream, same finally push.
		/// </summary>
		public virtual void Save(string fileName)
		{
			_canUpdateEngine = false;
			try
			{
				if (fileName == null)
					throw new ArgumentNullException("fileName");

				CheckIfOk();
				SettingSerializer.Save(_engine, fileName, null);
			}
			finally
			{
				_canUpdateEngine = true;
				UpdateEngine();
			}
		}

		/// <summary>
		/// Typed as ValueType, so any boxed value is accepted. IsPreProcessingOptionsIdical casts
		/// to PreProcessingOptions, so only values of that type belong here.
		/// </summary>
		internal ValueType LastPreProcessingOptions
		{
			get { return _lastPreProcessingOptions; }
			set { _lastPreProcessingOptions = value; }
		}

		/// <summary>
		/// Stores only the engine. _currentSettings and _settingNames stay null until Initialize
		/// runs, so Initialize must come before any getter, setter, Load or Save.
		/// </summary>
		internal OcrSettingManager(OcrEngine engine)
		{
			_engine = engine;
		}

		/// <summary>
		/// Leaves _engine null, so CheckIfOk would throw NullReferenceException on any public
		/// member of an instance built this way.
		/// </summary>
		private OcrSettingManager()
		{
		}

		/// <summary>
		/// Builds the table in a fixed order: every descriptor name with null, a few seeded values,
		/// engine defaults, save-document defaults, an optional string value, then the
		/// preprocessing snapshot and the flags. It does not push anything to the engine itself.
		/// </summary>
		internal void Initialize()
		{
			_currentSettings = new Dictionary<string,object>();

			int settingCount = MySettings.Settings.Length;
			string settingName;
			List<string> settingNames = new List<string>();
			bool languagesPlusCharactersSet = false;
			for (int i = 0; i < settingCount; i++)
			{
				settingName = MySettings.Settings[i].Name;
				// Dictionary.Add throws ArgumentException on a duplicate key, so descriptor names
				// must be unique.
				_currentSettings.Add(settingName, null);
				settingNames.Add(settingName);
				// Records whether this descriptor exists, so the string value below is written
				// only when the setting is actually defined.
				if (settingName == "Language.LanguagesPlusCharacters")
					languagesPlusCharactersSet = true;
			}
			_settingNames = settingNames.ToArray();

			// These seeds are written before GetDefaultSettings runs, so any value that call
			// stores under the same names replaces them.
			_currentSettings["Recognition.Zoning.DisableMultiThreading"] = false;

			// DefaultSaveDocumentSettings writes SaveDocument.Save.Results as false again later in
			// Initialize.
			_currentSettings["SaveDocument.Save.Results"] = false;
			_currentSettings["Recognition.SpaceIsValidCharacter"] = false;

			_currentSettings["Recognition.UseTotalPageProgressPercentage"] = true;
			// Engine defaults are read first, then the save-document defaults overwrite every
			// "SaveDocument." key they name.
			GetDefaultSettings();
			DefaultSaveDocumentSettings();

			if (languagesPlusCharactersSet == true)
			{
				StringBuilder sb = new StringBuilder();
				// Appending the char array adds all five characters, including the trailing '\0',
				// so the stored string is five characters long.
				sb.Append(new char[] { '⑆', '⑇', '⑈', '⑉', '\0' });
				_currentSettings["Language.LanguagesPlusCharacters"] = sb.ToString();
			}
			// Taken after all defaults are in place, so it reflects the initial state.
			_lastPreProcessingOptions = GetPreProcessingOptions();
			// With modified and gate both set, the first UpdateEngine pushes the whole table. The
			// save-document flag starts false, so that first push skips SetSaveDocumentSettings.
			_settingsModified = true;
			_canUpdateEngine = true;
			_saveDocumentSettingsChanged = false;
		}

		internal void DeInitialize()
		{
		}

		/// <summary>
		/// Every public member except SetAllSettingsToEngine(int) runs this check first and leaves
		/// the started test to the engine.
		/// </summary>
		void CheckIfOk()
		{
			_engine.CheckStarted(false);
		}

		void GetDefaultSettings()
		{
			// Each read runs only if the previous one returned RCERR_OK, so the first failing
			// step stops the chain. Its code reaches ExceptionHelper.Check, and later categories
			// keep their earlier values.
			RECERR ret;

			ret = GetRecognitionSettings();
			if (ret == RECERR.RCERR_OK)
			{
				ret = GetRecognitionIcrNumeralSettings();
				if (ret == RECERR.RCERR_OK)
				{
					ret = GetLanguageSettings();
					if (ret == RECERR.RCERR_OK)
					{
						ret = GetPreProcessingSettings();
					}
				}
			}

			ExceptionHelper.Check(ret);
		}

		/// <summary>
		/// Writes five recognition settings to settings ID sid in a fixed order. Each native call
		/// runs only after the previous one returned RCERR_OK, and the first failing code (or
		/// RCERR_OK) reaches ExceptionHelper.Check. Enum entries are cast from their stored int,
		/// and a null entry reaches the engine as 0 or false through Convert.
		/// </summary>
		unsafe void SetRecognitionSettings(int sid)
		{
			RECERR ret;

			CHR_FILTER recognitionDefaultCharacterFilter = (CHR_FILTER)Convert.ToInt32(_currentSettings["Recognition.DefaultCharacterFilter"]);

			ret = Module1.SetDefaultCharacterFilter(_engine.RecHelper, sid, recognitionDefaultCharacterFilter);
			if (ret == RECERR.RCERR_OK)
			{
				// The `== false ? 0 : 1` maps the stored bool to the 0/1 int that the native
				// setter takes.
				int recognitionForceSingleColumn = Convert.ToBoolean(_currentSettings["Recognition.ForceSingleColumn"]) == false ? 0 : 1;
				ret = Module1.SetForceSingleColumn(_engine.RecHelper, sid, recognitionForceSingleColumn);
				if (ret == RECERR.RCERR_OK)
				{
					int recognitionDetectNonGriddedTableInConjunctionWithMorFax = Convert.ToBoolean(_currentSettings["Recognition.DetectNonGriddedTable"]) == false ? 0 : 1;
					ret = Module1.SetDetectNonGriddedTable(_engine.RecHelper, sid, recognitionDetectNonGriddedTableInConjunctionWithMorFax);
					if (ret == RECERR.RCERR_OK)
					{
						int recognitionEnableFaxMode = Convert.ToBoolean(_currentSettings["Recognition.EnableMorFaxMode"]) == false ? 0 : 1;
						ret = Module1.SetMorFaxMode(_engine.RecHelper, sid, recognitionEnableFaxMode);
						if (ret == RECERR.RCERR_OK)
						{
							// The tradeoff is the last step, so it is applied only after all four
							// earlier calls succeeded.
							RMTRADEOFF recognitionModuleTradeoff = (RMTRADEOFF)Convert.ToInt32(_currentSettings["Recognition.RecognitionModuleTradeoff"]);
							ret = Module1.SetRecognitionModuleTradeoff(_engine.RecHelper, sid, recognitionModuleTradeoff);
						}
					}
				}
			}

			// Receives RCERR_OK only when all five calls succeeded; otherwise it receives the
			// first failing code.
			ExceptionHelper.Check(ret);
		}

		/// <summary>
		/// Same chained pattern as SetRecognitionSettings for the six preprocessing values. A null
		/// entry is sent as 0 or false.
		/// </summary>
		unsafe void SetPreProcessingSettings(int sid)
		{
			RECERR ret;

			// 1) BinarizationMode
			IMG_CONVERSION preProcessingBinarizationMode = (IMG_CONVERSION)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.BinarizationMode"]);
			// Steps run in the numbered order below, and each runs only after the previous one
			// returned RCERR_OK.
			ret = Module1.SetBinarizationMode(_engine.RecHelper, sid, preProcessingBinarizationMode);
			if (ret == RECERR.RCERR_OK)
			{
				// 2) Invert
				IMG_INVERT preProcessingInvertMode = (IMG_INVERT)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.InvertMode"]);
				ret = Module1.SetInvertMode(_engine.RecHelper, sid, preProcessingInvertMode);
				if (ret == RECERR.RCERR_OK)
				{
					// 3) Rotate
					IMG_ROTATE preProcessingRotationMode = (IMG_ROTATE)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.RotationMode"]);
					ret = Module1.SetRotationMode(_engine.RecHelper, sid, preProcessingRotationMode);
					if (ret == RECERR.RCERR_OK)
					{
						// 4) Despeckle
						int preProcessingEnableDespeckleMode = Convert.ToBoolean(_currentSettings["Recognition.PreProcessing.EnableDespeckleMode"]) == false ? 0 : 1;
						ret = Module1.SetDespeckleMode(_engine.RecHelper, sid, preProcessingEnableDespeckleMode);
						if (ret == RECERR.RCERR_OK)
						{
							// 5) Brightness
							int preProcessingBrightness = Convert.ToInt32(_currentSettings["Recognition.PreProcessing.Brightness"]);
							ret = Module1.SetBrightness(_engine.RecHelper, sid, preProcessingBrightness);
							if (ret == RECERR.RCERR_OK)
							{
								// 6) Threshold
								int preProcessingThreshold = Convert.ToInt32(_currentSettings["Recognition.PreProcessing.Threshold"]);
								ret = Module1.SetThreshold(_engine.RecHelper, sid, preProcessingThreshold);
							}
						}
					}
				}
			}

			// Receives the last return code, which is the first failure or RCERR_OK after the
			// Threshold call.
			ExceptionHelper.Check(ret);
		}

		/// <summary>
		/// Pushes the whole table to one settings ID in this order. If a step's
		/// ExceptionHelper.Check throws, the later steps for this ID are skipped. Save-document
		/// values are sent only while _saveDocumentSettingsChanged is set. This overload neither
		/// checks the started state nor clears any flag; the parameterless overload does the flag
		/// work.
		/// </summary>
		public void SetAllSettingsToEngine(int sid)
		{
			SetRecognitionSettings(sid);
			SetRecognitionIcrNumeralSettings(sid);
			SetLanguageSettings(sid);
			SetPreProcessingSettings(sid);
			if (_saveDocumentSettingsChanged)
				SetSaveDocumentSettings(sid);
		}

		/// <summary>
		/// Clears _settingsModified before pushing, so a failure partway still leaves UpdateEngine
		/// idle until the next write. The default settings ID is pushed first. If that throws,
		/// control leaves before BeginGetSIDs and _saveDocumentSettingsChanged stays set.
		/// </summary>
		void SetAllSettingsToEngine()
		{
			_settingsModified = false;
			SetAllSettingsToEngine(_engine.DefaultSid);

			// The push needs the engine's DocumentManager to be an OcrDocumentManager; with any
			// other type, the as-cast leaves manager null.
			OcrDocumentManager manager = _engine.DocumentManager as OcrDocumentManager;
			IList<int> sids = manager.BeginGetSIDs();
			try
			{
				// Each document settings ID gets the same full push as the default ID, so every
				// document ends up with the same values.
				foreach (int sid in sids)
				{
					SetAllSettingsToEngine(sid);
				}
			}
			finally
			{
				// EndGetSIDs is paired with BeginGetSIDs even when a push throws. The
				// save-document flag is cleared only after all IDs have been attempted.
				manager.EndGetSIDs();
				_saveDocumentSettingsChanged = false;
			}
		}

		/// <summary>
		/// Writes starting values for the save-document settings into the table. It does not raise
		/// _saveDocumentSettingsChanged, so a push does not send these defaults until some
		/// "SaveDocument." setter runs.
		/// </summary>
		void DefaultSaveDocumentSettings()
		{
			// Values are written straight into the table without CheckSetting, so each one must
			// already match its descriptor's type and range. Getters read them back through
			// Convert, so a plain int serves both Integer and Enum descriptors.
			_currentSettings["SaveDocument.FormatLevel"] = 0;
			_currentSettings["SaveDocument.Save.Results"] = false;
			// Excel2000, Excel2007 and Excel97 receive identical keys and values, so a default
			// meant for all three needs the same edit in each block.
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.OverviewSheetName"] = "Overview";
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.PageBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.PageColor"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel2000.SheetNamePrefix"] = "Sheet";
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.OverviewSheetName"] = "Overview";
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.PageBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.PageColor"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel2007.SheetNamePrefix"] = "Sheet";
			_currentSettings["SaveDocument.DocumentFormat.Excel97.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.HeadersFooters"] = 5;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.OverviewSheetName"] = "Overview";
			_currentSettings["SaveDocument.DocumentFormat.Excel97.PageBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.PageColor"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Excel97.SheetNamePrefix"] = "Sheet";
			// Html32 and Html40 share most keys. Html32 starts Bullets at false while Html40
			// starts it at true, and only Html40 gets CharColors, CharSpacing and Styles.
			_currentSettings["SaveDocument.DocumentFormat.Html32.Bullets"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Html32.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html32.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.Html32.HRBetweenSections"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html32.IndexPage"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.Html32.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Html32.NavNextText"] = "Next";
			_currentSettings["SaveDocument.DocumentFormat.Html32.NavPrevText"] = "Previous";
			_currentSettings["SaveDocument.DocumentFormat.Html32.NavTOCText"] = "Index";
			_currentSettings["SaveDocument.DocumentFormat.Html32.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html32.PutItSubdirectory"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.Html40.HRBetweenSections"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.IndexPage"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.Html40.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Html40.NavNextText"] = "Next";
			_currentSettings["SaveDocument.DocumentFormat.Html40.NavPrevText"] = "Previous";
			_currentSettings["SaveDocument.DocumentFormat.Html40.NavTOCText"] = "Index";
			_currentSettings["SaveDocument.DocumentFormat.Html40.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.PutItSubdirectory"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Html40.Styles"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.InfoPath.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.InfoPath.Crossrefs"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.InfoPath.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.InfoPath.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.InfoPath.RuleLines"] = true;
			// The four PDF variants share their security, compression, outline and link keys.
			// Plain Pdf starts lower than the others on AdditionalFonts, PDFFormVisuality,
			// Crossrefs, NeedTaggedInfo, PDFForms, RuleLines, URLBackgroundDef, URLHighlight and
			// HeadersFooters (0 against 1).
			_currentSettings["SaveDocument.DocumentFormat.Pdf.AdditionalFonts"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.AppendFromPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.ColorQuality"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Compatibility"] = 9;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.CompForContents"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.CompForTTF"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UseFlate"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UseJBIG2"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UseJPEG2000"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UseLZWInsteadOfFlate"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Outline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.OutlineNumbering"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.OutlinePageName"] = "Page";
			_currentSettings["SaveDocument.DocumentFormat.Pdf.PDFFormVisuality"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableAdd"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableAssemble"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableCopy"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableExtract"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnableModify"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnablePrint"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.EnablePrintQ"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.OwnerPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.PDFSecurity"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UserPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.PictureColor"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.CertificateDescription"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.CertificateSHA1"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.SignatureType"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLBackground"] = 0x00ffffff;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLForeground"] = 0x00ff0000;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLForegroundDef"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLUnderline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.UseMRC"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Crossrefs"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.HeadersFooters"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.NeedTaggedInfo"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.PDFThumbnail"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Pictures"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.PDFForms"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.ShowBackgroundImage"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.ShowText"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.RuleLines"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLBackgroundDef"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.URLHighlight"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Pdf.Linearized"] = false;
			// PdfText is the only block with ShowSubstitutes, and it writes no Bullets entry.
			_currentSettings["SaveDocument.DocumentFormat.PdfText.AdditionalFonts"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.AppendFromPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.ColorQuality"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.Compatibility"] = 9;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.CompForContents"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.CompForTTF"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UseFlate"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UseJBIG2"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UseJPEG2000"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UseLZWInsteadOfFlate"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.Outline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.OutlineNumbering"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.OutlinePageName"] = "Page";
			_currentSettings["SaveDocument.DocumentFormat.PdfText.PDFFormVisuality"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableAdd"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableAssemble"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableCopy"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableExtract"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnableModify"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnablePrint"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.EnablePrintQ"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.OwnerPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.PDFSecurity"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UserPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.PictureColor"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.CertificateDescription"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.CertificateSHA1"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.SignatureType"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLBackground"] = 0x00ffffff;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLForeground"] = 0x00ff0000;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLForegroundDef"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLUnderline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.UseMRC"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.HeadersFooters"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.NeedTaggedInfo"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.PDFThumbnail"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.Pictures"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.PDFForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.ShowBackgroundImage"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.ShowText"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.ShowSubstitutes"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLBackgroundDef"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.URLHighlight"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfText.Linearized"] = false;
			// PdfEdited adds FieldCodes and writes no PDFThumbnail, ShowBackgroundImage or
			// ShowText entries. Any descriptor name not written here keeps the value it already
			// held in the table.
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.AdditionalFonts"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.AppendFromPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.ColorQuality"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Compatibility"] = 9;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.CompForContents"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.CompForTTF"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UseFlate"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UseJBIG2"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UseJPEG2000"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UseLZWInsteadOfFlate"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Outline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.OutlineNumbering"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.OutlinePageName"] = "Page";
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.PDFFormVisuality"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableAdd"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableAssemble"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableCopy"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableExtract"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnableModify"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnablePrint"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.EnablePrintQ"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.OwnerPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.PDFSecurity"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UserPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.PictureColor"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.CertificateDescription"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.CertificateSHA1"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.SignatureType"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLBackground"] = 0x00ffffff;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLForeground"] = 0x00ff0000;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLForegroundDef"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLUnderline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.UseMRC"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.HeadersFooters"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.NeedTaggedInfo"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.PDFForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Pictures"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLBackgroundDef"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.URLHighlight"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfEdited.Linearized"] = false;
			// PdfWithImageSubstitutes takes the same values as PdfText, but it adds Bullets and
			// has no ShowSubstitutes.
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AdditionalFonts"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.AppendFromPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ColorQuality"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Compatibility"] = 9;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CompForContents"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CompForTTF"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseFlate"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseJBIG2"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseJPEG2000"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseLZWInsteadOfFlate"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Outline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OutlineNumbering"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OutlinePageName"] = "Page";
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFFormVisuality"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableAdd"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableAssemble"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableCopy"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableExtract"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnableModify"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnablePrint"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.EnablePrintQ"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.OwnerPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFSecurity"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UserPassword"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PictureColor"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CertificateDescription"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.CertificateSHA1"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.SignatureType"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLBackground"] = 0x00ffffff;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLForeground"] = 0x00ff0000;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLForegroundDef"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLUnderline"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.UseMRC"] = 0;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.HeadersFooters"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.NeedTaggedInfo"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFThumbnail"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Pictures"] = 1;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.PDFForms"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ShowBackgroundImage"] = false;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.ShowText"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLBackgroundDef"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.URLHighlight"] = true;
			_currentSettings["SaveDocument.DocumentFormat.PdfWithImageSubstitutes.Linearized"] = false;
			// Rtf, Word2000, Word2007, Word97 and WordML receive the same keys and starting
			// values.
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.CharScaling"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.ColumnBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.ConsolidatePages"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.HeadersFooters"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.LineBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.OutputMode"] = 4;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.PageColor"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Styles"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Tabs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Rtf.Crossrefs"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.CharScaling"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.ColumnBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.Word2000.ConsolidatePages"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.HeadersFooters"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2000.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.OutputMode"] = 4;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.PageColor"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2000.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Styles"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Tabs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2000.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.CharScaling"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.ColumnBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.Word2007.ConsolidatePages"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.HeadersFooters"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2007.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.OutputMode"] = 4;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.PageColor"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2007.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Styles"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Tabs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word2007.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.CharScaling"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.ColumnBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.Word97.ConsolidatePages"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.Word97.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.HeadersFooters"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word97.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.Word97.OutputMode"] = 4;
			_currentSettings["SaveDocument.DocumentFormat.Word97.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.PageColor"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word97.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.Styles"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.Word97.Tabs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.Word97.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.CharScaling"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.CharSpacing"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.ColumnBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.WordML.ConsolidatePages"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocAuthor"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocCategory"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocComments"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocCompany"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocKeywords"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocManager"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocSubject"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DocTitle"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.WordML.DropCaps"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.FieldCodes"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.HeadersFooters"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.WordML.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.WordML.OutputMode"] = 4;
			_currentSettings["SaveDocument.DocumentFormat.WordML.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.PageColor"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.WordML.RuleLines"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.Styles"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.WordML.Tabs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.WordML.Crossrefs"] = true;
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.Append"] = true;
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.HeadersFooters"] = 5; 
			// In C# source, "\\r\\n" is four characters (backslash, r, backslash, n), not a
			// carriage return and line feed. The same applies to "\\f\\r\\n" further down.
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.LineBreak"] = "\\r\\n";
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.PageBreaks"] = true;
			_currentSettings["SaveDocument.DocumentFormat.AsciiTextFormatted.PageMargins"] = true; 
			// UnicodeTextFormatted repeats the AsciiTextFormatted values and adds
			// IntelUnicodeByteOrder.
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.Append"] = true;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.IntelUnicodeByteOrder"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.LineBreak"] = "\\r\\n";
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.LineBreaks"] = false; 
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.PageBreaks"] = true; 
			_currentSettings["SaveDocument.DocumentFormat.UnicodeTextFormatted.PageMargins"] = true; 
			// Unlike UnicodeText below, AsciiText stores String.Empty for LineBreak and PageBreak
			// and has no IntelUnicodeByteOrder entry.
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.Append"] = true;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.ConvertTabs"] = false;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.LineBreak"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.PageBreak"] = String.Empty; 
			_currentSettings["SaveDocument.DocumentFormat.AsciiText.PageBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.Append"] = true;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.AppendFrom"] = String.Empty;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.ConvertTabs"] = false;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.IntelUnicodeByteOrder"] = true;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.LineBreak"] = "\\r\\n";
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.PageBreak"] = "\\f\\r\\n";
			_currentSettings["SaveDocument.DocumentFormat.UnicodeText.PageBreaks"] = false;
			// RtfWordPad gets a smaller key set than Rtf, with OutputMode 2 instead of 4,
			// HeadersFooters 5 instead of 1 and PageBreaks false.
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.Bullets"] = true;
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.CharColors"] = true;
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.HeadersFooters"] = 5; 
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.LineBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.OutputMode"] = 2;
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.PageBreaks"] = false;
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.Pictures"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.Tables"] = 1; 
			_currentSettings["SaveDocument.DocumentFormat.RtfWordPad.Tabs"] = true;
		} 

		/// <summary>
		/// Called from the finally blocks of Load and Save. It pushes only when something changed
		/// since the last push and no serializer call is in progress.
		/// </summary>
		internal void UpdateEngine()
		{
			if (_settingsModified && _canUpdateEngine)
			{
				SetAllSettingsToEngine();
			}
		}

		/// <summary>
		/// Validates a name and returns its descriptor index. A null name gives
		/// ArgumentNullException and an unknown name gives ArgumentException.
		/// </summary>
		int GetSettingIndex(string settingName)
		{
			if (settingName == null)
				throw new ArgumentNullException("settingName");

			if (!_currentSettings.ContainsKey(settingName))
				throw new ArgumentException("Invalid setting name: " + settingName, "settingName");
		
			// A linear search of the parallel name array. The index equals the descriptor's
			// position only because Initialize filled both the array and the dictionary in
			// descriptor order.
			return Array.IndexOf(_settingNames, settingName);
		}

		/// <summary>
		/// Used by SetValue: it takes the expected type from the descriptor itself, so the
		/// type-match check in the three-argument overload always passes, and the value is
		/// converted by that type.
		/// </summary>
		object CheckSetting(string settingName, object value)
		{
			int settingIndex = GetSettingIndex(settingName);
			OcrSettingDescriptor setting = MySettings.Settings[settingIndex];
			return CheckSetting(settingName, setting.ValueType, value);
		}

		/// <summary>
		/// Checks that the name exists and that its type matches valueType, then validates and
		/// normalizes value by that type. It returns the object to store, or throws
		/// ArgumentException or ArgumentOutOfRangeException without changing state.
		/// </summary>
		object CheckSetting(string settingName, OcrSettingValueType valueType, object value)
		{
			int settingIndex = CheckSetting(settingName, valueType);
			OcrSettingDescriptor setting = MySettings.Settings[settingIndex];
			switch (setting.ValueType)
			{
				case OcrSettingValueType.BeginCategory:
				case OcrSettingValueType.EndCategory:
					throw new ArgumentException(string.Format("Setting {0} is a category and has no values", settingName));

				// Converts first, then applies inclusive bounds. Example: with bounds 1..10, "0"
				// fails the minimum check and 11 fails the maximum check.
				case OcrSettingValueType.Integer:
					{
						int intValue = Convert.ToInt32(value);
						if (intValue < setting.IntegerMinimumValue)
						{
							throw new ArgumentOutOfRangeException("value", intValue, "Must be a value greater than or equal to " + setting.IntegerMinimumValue.ToString());
						}
						if (intValue > setting.IntegerMaximumValue)
						{
							throw new ArgumentOutOfRangeException("value", intValue, "Must be a value less than or equal to " + setting.IntegerMaximumValue.ToString());
						}
						return intValue;
					}

				case OcrSettingValueType.Enum:
					{
						// A null value also takes this numeric path, because null as string is
						// null, and Convert.ToInt32(null) makes it 0.
						if (value as string == null)
						{
							int intValue = Convert.ToInt32(value);
							if (intValue < 0)
								throw new ArgumentOutOfRangeException("value", intValue, "Must be a value greater than or equal to 0");

							// The highest index is the name count minus 1. Example with four
							// names: a non-flags enum allows 0..3, and a flags enum uses the three
							// non-zero names as bits, so max = (1<<3)-1 = 7 and 0..7 is allowed.
							int max = setting.GetEnumMemberFriendlyNames().Length - 1;
							if (setting.EnumIsFlags)
							{
								max = (1 << max) - 1;
								if (intValue <= max)
									return intValue;
								throw new ArgumentOutOfRangeException("value", intValue, "Must be a value greater than or equal to 0 and less than or equal to 0x" + max.ToString("X"));
							}	   
							if (intValue <= max)
								return intValue;
							throw new ArgumentOutOfRangeException("value", intValue, "Must be a value greater than or equal to 0 and less than or equal to " + max.ToString());
						}
						else
						{
							string svalue = value as string;
							if (svalue == null)
								throw new ArgumentNullException("value");

							// maskCount counts every name-token match, duplicates included.
							// intValue collects bits for a flags enum, or holds the last matched
							// index otherwise.
							int maskCount = 0;
							int intValue = 0;
							// Splits on commas only and trims each token. Tokens are compared to
							// the friendly names with ordinal, case-sensitive string equality, and
							// tokens that match no name are skipped.
							string[] stringItems = svalue.Split(new char[] { ',' });
							string[] items = setting.GetEnumMemberFriendlyNames();
							for (int item = 0; item < items.Length; item++)
							{
								for (int i = 0; i < stringItems.Length; i++)
								{
									if (items[item] == stringItems[i].Trim())
									{
										// Name 0 counts as a match but adds nothing. Example for
										// flags {None, A, B, C}: "None, A" gives 1, and "C, Bogus"
										// gives 4.
										if (item > 0)
										{
											if (setting.EnumIsFlags)
												intValue = intValue | (1 << (item - 1));
											else
												intValue = item;
										}
										maskCount++;
									}
								}
							}

							// With no match at all, a flags enum returns 0, while a non-flags enum
							// throws.
							if (maskCount == 0)
							{
								if (!setting.EnumIsFlags)
									throw new ArgumentException("Not a valid member of the enumeration setting " + settingName, "value");
							}
							else if (maskCount > 1 && !setting.EnumIsFlags)
							{
								throw new ArgumentException("Cannot specify multipe members of non flagged enumeration setting " + settingName, "value");
							}

							return intValue;
						}
					}

				case OcrSettingValueType.Double:
					{
						// Same inclusive bound pattern as Integer, using DoubleMinimumValue and
						// DoubleMaximumValue.
						double doubleValue = Convert.ToDouble(value);
						if (doubleValue < setting.DoubleMinimumValue)
						{
							throw new ArgumentOutOfRangeException("value", doubleValue, "Must be a value greater than or equal to " + setting.DoubleMinimumValue.ToString());
						}
						if (doubleValue > setting.DoubleMaximumValue)
						{
							throw new ArgumentOutOfRangeException("value", doubleValue, "Must be a value less than or equal to " + setting.DoubleMaximumValue.ToString());
						}
						return doubleValue;
					}

				// No range applies. Convert accepts text such as "True" or "false" regardless of
				// case, and a null value becomes false.
				case OcrSettingValueType.Boolean:
					return Convert.ToBoolean(value);

				// From a string, Convert.ToChar needs exactly one character and throws
				// FormatException otherwise.
				case OcrSettingValueType.Character:
					return Convert.ToChar(value);

				case OcrSettingValueType.String:
					{
						// Null is rejected unless the descriptor allows it.
						if (!setting.StringNullAllowed && value == null)
							throw new ArgumentException("A null string is not allowed", "value");
						string settingValue = value as string;
						// A StringMaximumLength of -1 means no limit. Example: with a limit of 10,
						// "hello world" (11 characters) throws.
						if (settingValue != null && setting.StringMaximumLength != -1 && settingValue.Length > setting.StringMaximumLength)
						{
							throw new ArgumentException("Must have a length less than or equal to " + setting.StringMaximumLength.ToString(), "value");
						}
						// When null is allowed, an empty string is returned as null, so callers
						// that store this return value keep null for an empty input.
						if (settingValue != null && settingValue.Length == 0 && setting.StringNullAllowed)
							return null;
						return value;
					}

				case OcrSettingValueType.Rectangle:
					{
						// The cast throws InvalidCastException for any value that is not a
						// LogicalRectangle, which includes the text passed by SetValue.
						LogicalRectangle rect = (LogicalRectangle)value;
						if (rect.Unit == LogicalUnit.Pixel)
							throw new ArgumentException("Pixel unit is not allowed, set the unit member of the LogicalRectangle object to other units", "value");

						return value;
					}

				// Types outside the cases above produce null.
				default:
					return null;
			}
		}

		/// <summary>
		/// Confirms that the caller's expected type equals the descriptor's type and returns the
		/// descriptor index. In the mismatch message, the requested type comes first and the
		/// descriptor's type second.
		/// </summary>
		int CheckSetting(string settingName, OcrSettingValueType valueType)
		{
			int settingIndex = GetSettingIndex(settingName);
			OcrSettingValueType settingType = MySettings.Settings[settingIndex].ValueType;
			if (valueType != settingType)
				throw new ArgumentException(string.Format("Mismatch setting value type for setting {0}, current type is {1}, it should be {2}", settingName, valueType, settingType), "settingName");

			return settingIndex;
		}

		/// <summary>
		/// Compares the six preprocessing fields that SetPreProcessingSettings sends to the engine.
		/// Both arguments must hold PreProcessingOptions, or the casts throw.
		/// </summary>
		internal bool IsPreProcessingOptionsIdentical(ValueType options1, ValueType options2)
		{
			PreProcessingOptions poptions1 = (PreProcessingOptions)options1;
			PreProcessingOptions poptions2 = (PreProcessingOptions)options2;

			if (poptions1.BinarizationMode != poptions2.BinarizationMode ||
				poptions1.InvertMode != poptions2.InvertMode ||
				poptions1.RotationMode != poptions2.RotationMode ||
				poptions1.Brightness != poptions2.Brightness ||
				poptions1.Threshold != poptions2.Threshold ||
				poptions1.EnableDespeckleMode != poptions2.EnableDespeckleMode
			)
				return false;
		
			return true;
		}

	}
}
