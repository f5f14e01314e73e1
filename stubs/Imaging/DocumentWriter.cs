// Stand-in for the host document writer: writes recognized pages to document files.
namespace Leadtools.Forms.DocumentWriters
{
   public class DocumentWriter
   {
      public DocumentWriter()
      {
      }
   }
}
