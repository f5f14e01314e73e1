/*
 * Holds one user dictionary entry as a read-only pair of text and styles;
 * OcrUserDictionary.CreateItem builds these after rejecting null or empty text.
 */
using System;

namespace Leadtools.Forms.Ocr.Professional
{
   public class OcrUserDictionaryItem : MarshalByRefObject, IOcrUserDictionaryItem
   {
      private string _value;
      private OcrUserDictionaryItemStyles _styles;

      public virtual string Value
      {
         get  { return _value; }
      }

      public virtual OcrUserDictionaryItemStyles Styles
      {
         get { return _styles; }
      }

      /// <summary>
      /// Stores both arguments without checks, so callers must validate value first.
      /// </summary>
      internal OcrUserDictionaryItem(string value, OcrUserDictionaryItemStyles styles)
      {
         _value = value;
         _styles = styles;
      }

      // disable default ctor
      private OcrUserDictionaryItem()
      {}
   }
}
