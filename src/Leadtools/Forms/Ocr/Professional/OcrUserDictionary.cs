using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

using Leadtools;
using Leadtools.Forms.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
	public partial class OcrUserDictionary : MarshalByRefObject, IOcrUserDictionary
	{
		private OcrSpellCheckManager _owner;
		private bool _isOpen;

		public unsafe virtual bool IsSupported
		{
			get
			{
				return true;
			}
		}

		public virtual int MaximumSectionNameLength
		{
			get
			{
				return 15;
			}
		}

		public virtual int MaximumItemLength 
		{
			get
			{
				return 63;
			}
		}

		public unsafe virtual void Create(string defaultSectionName)
		{
			CheckIfOk();
			CheckIfOpen(false);
			CheckSectionNameLength(defaultSectionName, "defaultSectionName");

			// The open flag is set only after both native calls succeed; if either throws, _isOpen
			// stays false.
			using (String2Ansi ansi = new String2Ansi(defaultSectionName))
			{
				// Create
				ExceptionHelper.Check(ocr_rec_user_dictionary((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid, 0, (sbyte*)ansi));

				// Open
				ExceptionHelper.Check(ocr_rec_user_dictionary_opened((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid));

				// set flag
				_isOpen = true;
			}
		}

		public virtual bool IsOpen
		{
			get
			{
				CheckIfOk();
				return _isOpen;
			}
		}

		public unsafe virtual void Close()
		{
			CheckIfOk();
			if (_isOpen)
			{
				// Close
				ExceptionHelper.Check(ocr_rec_user_dictionary_done((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid));

				// set flag
				_isOpen = false;
			}
		}

		public virtual IOcrUserDictionaryItem CreateItem(string value, OcrUserDictionaryItemStyles styles)
		{
			CheckIfOk();
			if (value == null)
				throw new ArgumentNullException("value");

			if (value.Length == 0)
				throw new ArgumentException("Must not be an empty string", "value");

			return new OcrUserDictionaryItem(value, styles);
		}
		#region Internal Area

		#region Xml

		// writes the file name and default section name of the dictionary as xml values
		internal void WriteXml(XmlDocument document, XmlElement element)
		{
			string file_name = FileName;
			string defaultSectionName = DefaultSectionName;

			
			// create values element
			XmlElement valuesElement = document.CreateElement(_valuesXmlName);

			// file_name
			valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _fileNameXmlName, StringHelper.FromString(file_name)));

			// default_section_name
			valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueXmlName, _defaultSectionNameXmlName, StringHelper.FromString(defaultSectionName)));
			
			// Append the values element
			element.AppendChild(valuesElement);
		}

		// reads the values previously stored by WriteXml
		// if the values are different from the current values, then the dictionary is used with the new values

		internal void ReadXml(XPathNavigator nav)
		{
			// close the OCR dictionary
			Close();

			// The current values act as defaults, so a key missing from the XML keeps its current
			// setting.
			string file_name = FileName;
			string defaultSectionName = DefaultSectionName;

			string newFileName = file_name;
			string newDefaultSectionName = defaultSectionName;

			// read the values
			foreach (KeyValuePair<string, string> kv in XmlHelper.ReadValues(nav, _valuesXmlName, _valueXmlName))
			{
				if (kv.Key == _fileNameXmlName)
				{
					// get the file name
					newFileName = StringHelper.ToString(kv.Value);
				}
				else if (kv.Key == _defaultSectionNameXmlName)
				{
					// get the original default section name
					newDefaultSectionName = StringHelper.ToString(kv.Value);
				}
			}

			// check
			if (newFileName != null && newFileName.Length == 0)
				newFileName = null;

			// Empty strings count as null before comparing, so an empty stored value and a null
			// current value are treated as unchanged.
			if (newDefaultSectionName != null && newDefaultSectionName.Length == 0)
				newDefaultSectionName = null;
			
			// Close already ran above, so when nothing changed the dictionary is left closed.
			if (file_name != newFileName || defaultSectionName != newDefaultSectionName)
			{
				Use(newFileName, newDefaultSectionName);
			}
		}

		#endregion

		/// <summary>
		/// These are the XML keys shared by WriteXml and ReadXml; renaming them stops previously
		/// saved settings from being read back.
		/// </summary>
		private static string _valuesXmlName = "values";
		private static string _valueXmlName  = "value";
		private static string _fileNameXmlName = "file_name";
		private static string _defaultSectionNameXmlName = "default_section_name";

		#region Implementation

		internal OcrUserDictionary(OcrSpellCheckManager owner)
		{
			// no check for owner because OcrSpellCheckManager will call us after it is created.
			// in this case the owner self is initializing
			_owner = owner;
		}

		// disable the default ctor
		private OcrUserDictionary()
		{ }

		internal void Initialize()
		{
		}

		// deinitialize the dictionary, called by the owner when engine dies
		internal unsafe void DeInitialize()
		{
			// The native result is not passed to ExceptionHelper.Check here, so a failing close
			// raises no exception during teardown.
			if (_isOpen)
			{
				// close the OCR dictionary
				ocr_rec_user_dictionary_done((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid);

				// set flag
				_isOpen = false;
			}
		}

		private void CheckIfOk()
		{
			// Members that call this throw when the dictionary was built with a null owner; the
			// owner's own check runs after.
			if (_owner == null)
				throw new InvalidOperationException("User dictionary is not part of a valid OCR engine");

			_owner.CheckIfOk();
		}

		private void CheckIfOpen(bool open)
		{
			if (open != _isOpen)
			{
				if (open)
					throw new InvalidOperationException("Dictionary is not opened, call IOcrDictionary.Open or IOcrDictionary.Create first");
				else
					throw new InvalidOperationException("Dictionary is already opened, call IOcrDictionary.Close first");
			}
		}

		private static void CheckSectionNameLength(string sectionName, string paramName)
		{
			if (sectionName != null)
			{
				// Names longer than 15 characters are rejected, matching MaximumSectionNameLength;
				// a null name skips both checks and is accepted.
				if (sectionName.Length > 15)
				{
					throw new ArgumentException("Section name exceeds the maximum number of characters allowed of 15", paramName);
				}

				if (sectionName.Length == 0)
					throw new ArgumentException("Section name must not be an empty string", paramName);
			}
		}

		private static unsafe string ConvertSectionName(sbyte *src)
		{
			// An empty native string (first byte zero) becomes null rather than an empty string.
			if (*src != 0)
				return new string(src);
			else
				return null;
		}

		private static OcrUserDictionaryItemStyles ConvertStyles(uint itemAttrib)
		{
			OcrUserDictionaryItemStyles styles = OcrUserDictionaryItemStyles.None;
			// Only bit 0 is read; for example 1 and 3 give Reject, while 2 gives no styles.
			if ((itemAttrib & 1u) == 1u)
				styles = OcrUserDictionaryItemStyles.Reject;

			return styles;
		}
		#endregion
		#endregion
	}
}
