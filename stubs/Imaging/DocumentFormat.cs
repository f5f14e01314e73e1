// Stand-in for the host forms helpers: the document formats a recognized document can be saved in.
namespace Leadtools.Forms
{
   public enum DocumentFormat
   {
      User = 0,   // the engine's own formats, chosen by the document manager's engine format
      Pdf = 1,
      Doc = 2,
      Rtf = 3,
      Html = 4,
      Text = 5,
      Emf = 6,
      Xps = 7,
      Docx = 8,
      Ltd = 9     // the intermediate file written page by page and converted at the end
   }
}
