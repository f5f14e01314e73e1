using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
	public partial class OcrUserDictionary
	{
		/// <summary>
		/// The file the dictionary was opened from with Use; null for a dictionary made by Create.
		/// </summary>
		public unsafe virtual string FileName
		{
			get
			{
				CheckIfOk();
				string fileName, defaultSectionName;
				ExceptionHelper.Check(RecWrapper.RecGetUserDictionary((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid, out fileName, out defaultSectionName));
				return fileName;
			}
		}

		public unsafe virtual string DefaultSectionName
		{
			get
			{
				CheckIfOk();
				string fileName, defaultSectionName;
				ExceptionHelper.Check(RecWrapper.RecGetUserDictionary((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid, out fileName, out defaultSectionName));
				return defaultSectionName;
			}
		}

		/// <summary>
		/// Opens the dictionary kept in fileName (a new one when the file does not exist yet); it
		/// is written back there when the dictionary closes.
		/// </summary>
		public unsafe virtual void Use(string fileName, string defaultSectionName)
		{
			CheckIfOk();
			Close();
			CheckSectionNameLength(defaultSectionName, "defaultSectionName");

			using (String2Ansi file = new String2Ansi(fileName))
			using (String2Ansi ansi = new String2Ansi(defaultSectionName))
			{
				ExceptionHelper.Check(ocr_rec_user_dictionary_file((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid, (sbyte*)file, (sbyte*)ansi));
				ExceptionHelper.Check(ocr_rec_user_dictionary_opened((uint)_owner.Engine.RecHelper, _owner.Engine.DefaultSid));
				_isOpen = true;
			}
		}

		private static unsafe RECERR ocr_rec_user_dictionary(uint engine, int sid, int fileName, sbyte* defaultSectionName)
		{
			return ocr_rec_user_dictionary_file(engine, sid, null, defaultSectionName);
		}

		private static unsafe RECERR ocr_rec_user_dictionary_file(uint engine, int sid, sbyte* fileName, sbyte* defaultSectionName)
		{
			return RecWrapper.RecUserDictionary(engine, sid, fileName == null ? null : new string(fileName), defaultSectionName == null ? null : new string(defaultSectionName));
		}

		private static RECERR ocr_rec_user_dictionary_opened(uint engine, int sid)
		{
			return RecWrapper.RecUserDictionaryOpened(engine, sid);
		}

		private static RECERR ocr_rec_user_dictionary_done(uint engine, int sid)
		{
			return RecWrapper.RecUserDictionaryDone(engine, sid);
		}
	}
}
