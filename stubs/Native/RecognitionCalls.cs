// Stand-in for the native recognition engine's recognition calls: recognizes the zones of an
// engine page and hands back the letters it found, kept in RecPage.
using System;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Internal
{
   public static unsafe partial class imports
   {
      /// <summary>
      /// Recognizes every zone of the page with the settings of session sid. The new letters
      /// replace the page's earlier results only when the whole page was recognized; a progress
      /// procedure that answers anything but RCERR_OK stops it with RCERR_BREAK.
      /// </summary>
      public static RECERR RecRecognizePage(ScanSoftHelper* engine, int sid, RECPAGESTRUCT* page)
      {
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         RecSession session = state.Engine.GetSession(sid);
         if (session == null)
            return RECERR.RCERR_INVALID_HANDLE;

         List<LETTER> letters;
         RECERR ret = TesseractRecognition.Recognize(state, session, out letters);
         if (ret != RECERR.RCERR_OK)
            return ret;

         lock (RecEngine.Sync)
         {
            state.Letters = letters;
         }
         return RECERR.RCERR_OK;
      }

      /// <summary>
      /// The letters recognized in one zone of the page, in reading order, or those of the whole
      /// page for zoneIndex -1. A page that is not recognized has none.
      /// </summary>
      public static RECERR RecGetLetters(ScanSoftHelper* engine, RECPAGESTRUCT* page, int zoneIndex, out LETTER[] letters)
      {
         letters = null;
         RecPage state = Page(engine, page);
         if (state == null)
            return RECERR.RCERR_PAGE_HANDLE_NOT_FOUND;

         lock (RecEngine.Sync)
         {
            if (zoneIndex < -1 || zoneIndex >= state.Zones.Count)
               return RECERR.RCERR_INVALID_ZONE_INDEX;

            letters = state.Letters.FindAll(letter => zoneIndex == -1 || letter.zone == zoneIndex).ToArray();
         }
         return RECERR.RCERR_OK;
      }
   }
}
