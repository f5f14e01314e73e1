/*
 * Bundles a language name, its numeric id and a search pattern.
 */
using Leadtools.Codecs;
using Leadtools.Forms.DocumentWriters;
using Leadtools.Forms.Ocr.Common;

namespace Leadtools.Forms.Ocr.Professional
{
   internal struct Languages
   {
      public string lang;
      public int langId;
      public string searchPattern;
   }
}
