// Stands in for the host framework's recognized character and word value types.
namespace Leadtools.Forms.Ocr
{
   public struct OcrCharacter
   {
      public char Code { get; set; }
      public int Confidence { get; set; }
      public LogicalRectangle Bounds { get; set; }
      public OcrCharacterPosition Position { get; set; }
      public int WordConfidence { get; set; }
   }

   public struct OcrWord
   {
      public string Value { get; set; }
      public LogicalRectangle Bounds { get; set; }
      public int FirstCharacterIndex { get; set; }
      public int LastCharacterIndex { get; set; }
   }
}
