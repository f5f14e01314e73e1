/*
 * Pairs a begin index with an end index.
 */
namespace Leadtools.Forms.Ocr.Professional
{
   internal struct NeighbouringCharacters
   {
      public int BeginIndex;
      public int EndIndex;
   }
}
