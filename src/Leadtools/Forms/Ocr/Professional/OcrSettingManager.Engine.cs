/*
 * Moves groups of named settings between the engine and the _currentSettings store. Each static
 * array names one group. The Get methods read every name of a group from the default session, and
 * the Set methods push a group's stored values into a given session. SetSaveDocumentSettings
 * builds its group from the setting descriptors rather than from a fixed array.
 * GetPreProcessingOptions packs the stored preprocessing values into the single struct the engine
 * takes.
 */
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
	public partial class OcrSettingManager
	{
		/// <summary>
		/// Each name serves both as the engine key and as the key in _currentSettings, so reading
		/// and writing use the same strings.
		/// </summary>
		private static readonly string[] _recognitionSettingNames = new string[]
		{
			"Recognition.DefaultCharacterFilter",
			"Recognition.ForceSingleColumn",
			"Recognition.DetectNonGriddedTable",
			"Recognition.EnableMorFaxMode",
			"Recognition.RecognitionModuleTradeoff",
		};

		private static readonly string[] _recognitionIcrNumeralSettingNames = new string[]
		{
			"Recognition.IcrNumeral.Style",
			"Recognition.IcrNumeral.CharacterBoxData.Height",
			"Recognition.IcrNumeral.CharacterBoxData.Width",
			"Recognition.IcrNumeral.CharacterBoxData.LeadingSpaces",
			"Recognition.IcrNumeral.EnableSpaceInclusion",
		};

		private static readonly string[] _languageSettingNames = new string[]
		{
			"Language.LanguagesPlusCharacters",
			"Language.FilterPlusCharacters",
		};

		private static readonly string[] _preProcessingSettingNames = new string[]
		{
			"Recognition.PreProcessing.BinarizationMode",
			"Recognition.PreProcessing.InvertMode",
			"Recognition.PreProcessing.RotationMode",
			"Recognition.PreProcessing.EnableDespeckleMode",
			"Recognition.PreProcessing.Brightness",
			"Recognition.PreProcessing.Threshold",
		};

		/// <summary>
		/// These getters return the engine's code instead of throwing, which leaves the choice to
		/// the caller.
		/// </summary>
		RECERR GetRecognitionSettings()
		{
			return GetEngineSettings(_recognitionSettingNames);
		}

		RECERR GetRecognitionIcrNumeralSettings()
		{
			return GetEngineSettings(_recognitionIcrNumeralSettingNames);
		}

		RECERR GetLanguageSettings()
		{
			return GetEngineSettings(_languageSettingNames);
		}

		RECERR GetPreProcessingSettings()
		{
			return GetEngineSettings(_preProcessingSettingNames);
		}

		/// <summary>
		/// Reads the engine's values of the default session into the settings, each converted to
		/// the type of its descriptor.
		/// </summary>
		unsafe RECERR GetEngineSettings(string[] settingNames)
		{
			foreach (string settingName in settingNames)
			{
				object value;
				RECERR ret = CoreMethods.RecGetValue(_engine.RecHelper, _engine.DefaultSid, settingName, out value);
				// Stops at the first failing name: earlier names are already stored, and later
				// ones keep their previous values.
				if (ret != RECERR.RCERR_OK)
					return ret;

				_currentSettings[settingName] = CheckSetting(settingName, value);
			}

			return RECERR.RCERR_OK;
		}

		void SetRecognitionIcrNumeralSettings(int sid)
		{
			SetEngineSettings(sid, _recognitionIcrNumeralSettingNames);
		}

		void SetLanguageSettings(int sid)
		{
			SetEngineSettings(sid, _languageSettingNames);
		}

		/// <summary>
		/// Sends every SaveDocument setting, which the engine reads when it saves a document.
		/// </summary>
		void SetSaveDocumentSettings(int sid)
		{
			List<string> names = new List<string>();
			foreach (OcrSettingDescriptor setting in MySettings.Settings)
			{
				// The prefix is matched ordinally, so case must match exactly; category begin and
				// end markers hold no value and are skipped.
				if (setting.Name.StartsWith("SaveDocument.", StringComparison.Ordinal) && setting.ValueType != OcrSettingValueType.BeginCategory && setting.ValueType != OcrSettingValueType.EndCategory)
					names.Add(setting.Name);
			}

			SetEngineSettings(sid, names.ToArray());
		}

		unsafe void SetEngineSettings(int sid, string[] settingNames)
		{
			// Throws at the first failure; names sent before it stay set in that session.
			foreach (string settingName in settingNames)
				ExceptionHelper.Check(CoreMethods.RecSetValue(_engine.RecHelper, sid, settingName, _currentSettings[settingName]));
		}

		/// <summary>
		/// The preprocessing settings as the engine takes them.
		/// </summary>
		ValueType GetPreProcessingOptions()
		{
			PreProcessingOptions options = new PreProcessingOptions();
			// Convert.ToInt32 accepts whatever numeric type the stored value was boxed as before
			// the enum cast.
			options.BinarizationMode = (IMG_CONVERSION)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.BinarizationMode"]);
			options.InvertMode = (IMG_INVERT)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.InvertMode"]);
			options.RotationMode = (IMG_ROTATE)Convert.ToInt32(_currentSettings["Recognition.PreProcessing.RotationMode"]);
			// The engine takes despeckling as an int flag, so true is sent as 1 and false as 0.
			options.EnableDespeckleMode = Convert.ToBoolean(_currentSettings["Recognition.PreProcessing.EnableDespeckleMode"]) ? 1 : 0;
			options.Brightness = Convert.ToInt32(_currentSettings["Recognition.PreProcessing.Brightness"]);
			options.Threshold = Convert.ToInt32(_currentSettings["Recognition.PreProcessing.Threshold"]);
			return options;
		}
	}
}
