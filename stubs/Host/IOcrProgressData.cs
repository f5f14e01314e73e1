// Stands in for the host framework's progress data interface and progress callback delegate.
namespace Leadtools.Forms.Ocr
{
   public interface IOcrProgressData
   {
      int FirstPageIndex { get; }
      int LastPageIndex { get; }
      int CurrentPageIndex { get; }
      OcrProgressOperation Operation { get; }
      int Percentage { get; }
      OcrProgressStatus Status { get; set; }
   }

   /// <summary>
   /// Called during long operations; setting <c>data.Status</c> to Abort asks the engine to stop.
   /// </summary>
   public delegate void OcrProgressCallback(IOcrProgressData data);
}
