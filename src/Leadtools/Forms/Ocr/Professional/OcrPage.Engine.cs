using System;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public partial class OcrPage
   {
      /// <summary>
      /// Recognizes the page's zones; false when the callback aborted. A page without zones is
      /// zoned first the way AutoZone does it, and every zone must be one the engine supports.
      /// </summary>
      internal unsafe bool InternalRecognize(ProgressCallbackHelper callbackHelper)
      {
         // Check if we still exist
         CheckIfOk();

         OcrEngine engine = _owner.Owner.MyEngine;

         // This BeginPage and EndPage pair surrounds the one an inner AutoZone opens, as in
         // InternalAutoZone, so the page index advances once.
         callbackHelper.BeginPage();

         try
         {
            if (_zones.Count == 0)
            {
               AutoZone(OcrZoneParser.AutoLayout, OcrZoneFillMethod.Default, LogicalUnit.Pixel, callbackHelper);
               (engine.LanguageManager as OcrLanguageManager).LanguageChanged = false;
               if (callbackHelper.IsCanceled)
                  return false;
            }

            OcrZoneManager zoneManager = engine.ZoneManager as OcrZoneManager;
            OcrTableZoneManager tableZoneManager = _tableZoneManager as OcrTableZoneManager;
            foreach (OcrZone zone in _zones)
            {
               zoneManager.CheckZoneIsSupported(zone);
               if (zone.ZoneType == OcrZoneType.Table && zone.Cells != null)
               {
                  foreach (OcrZoneCell cell in zone.Cells)
                     tableZoneManager.CheckCellIsSupported(cell);
               }
            }

            // A break from the progress callback is no failure for Check; the callback's Abort
            // then leaves the page as it was.
            RECERR ret = Leadtools.Forms.Ocr.Internal.imports.RecRecognizePage(engine.RecHelper, _sid, _hpage);
            ExceptionHelper.Check(ret);
            if (ret == RECERR.RCERR_BREAK || callbackHelper.IsCanceled)
               return false;

            _isRecognized = true;
         }
         finally
         {
            callbackHelper.EndPage();
         }

         return true;
      }

      /// <summary>
      /// The characters the engine recognized in one zone, in reading order, with their bounds in
      /// pixels; empty while the page is not recognized.
      /// </summary>
      internal unsafe OcrZoneCharacters GetZoneCharacters(int zoneIndex)
      {
         // Check if we still exist
         CheckIfOk();

         OcrEngine engine = _owner.Owner.MyEngine;
         LETTER[] letters;
         ExceptionHelper.Check(Leadtools.Forms.Ocr.Internal.imports.RecGetLetters(engine.RecHelper, _hpage, zoneIndex, out letters));

         OcrZoneCharacters characters = new OcrZoneCharacters(engine, zoneIndex);
         for (int i = 0; i < letters.Length; i++)
         {
            LETTER letter = letters[i];
            OcrCharacterPosition position = OcrCharacterPosition.None;
            if ((letter.info & LETTER.END_OF_WORD) != 0)
               position |= OcrCharacterPosition.EndOfWord;
            if ((letter.info & LETTER.END_OF_LINE) != 0)
               position |= OcrCharacterPosition.EndOfLine;
            if (i == letters.Length - 1)
               position |= OcrCharacterPosition.EndOfZone;

            OcrCharacter character = new OcrCharacter();
            character.Code = letter.code;
            character.Confidence = letter.confidence;
            character.WordConfidence = letter.wordConfidence;
            character.Bounds = new LogicalRectangle(letter.left, letter.top, letter.width, letter.height, LogicalUnit.Pixel);
            character.Position = position;
            characters.Add(character);
         }

         return characters;
      }
   }
}
