using System;
using System.Collections.Generic;
using Leadtools.Forms;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Groups recognized characters into words. The engine shares one instance; it holds no state
   /// between calls.
   /// </summary>
   internal class OcrWordUpdater : IDisposable
   {
      /// <summary>
      /// A word is a run of neighbouring characters that ends at a character marked as the end of
      /// a word or line, or at the last character. The bounds are converted to unit.
      /// </summary>
      internal IList<OcrWord> GetWords(IList<OcrCharacter> characters, double dpiX, double dpiY, LogicalUnit unit)
      {
         List<OcrWord> words = new List<OcrWord>();
         foreach (NeighbouringCharacters run in FindWords(characters))
         {
            char[] value = new char[run.EndIndex - run.BeginIndex + 1];
            LogicalRectangle first = characters[run.BeginIndex].Bounds;
            double left = first.Left, top = first.Top, right = first.Right, bottom = first.Bottom;
            for (int i = run.BeginIndex; i <= run.EndIndex; i++)
            {
               LogicalRectangle bounds = characters[i].Bounds;
               value[i - run.BeginIndex] = characters[i].Code;
               left = Math.Min(left, bounds.Left);
               top = Math.Min(top, bounds.Top);
               right = Math.Max(right, bounds.Right);
               bottom = Math.Max(bottom, bounds.Bottom);
            }

            LogicalRectangle wordBounds = LogicalRectangle.FromLTRB(left, top, right, bottom, first.Unit);
            wordBounds.Convert(dpiX, dpiY, unit, dpiX, dpiY);

            OcrWord word = new OcrWord();
            word.Value = new string(value);
            word.Bounds = wordBounds;
            word.FirstCharacterIndex = run.BeginIndex;
            word.LastCharacterIndex = run.EndIndex;
            words.Add(word);
         }

         return words;
      }

      private static IEnumerable<NeighbouringCharacters> FindWords(IList<OcrCharacter> characters)
      {
         NeighbouringCharacters run = new NeighbouringCharacters();
         for (int i = 0; i < characters.Count; i++)
         {
            if ((characters[i].Position & (OcrCharacterPosition.EndOfWord | OcrCharacterPosition.EndOfLine)) != 0 || i == characters.Count - 1)
            {
               run.EndIndex = i;
               yield return run;
               run.BeginIndex = i + 1;
            }
         }
      }

      public void Dispose()
      {
      }
   }
}
