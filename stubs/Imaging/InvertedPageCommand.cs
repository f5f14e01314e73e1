// Stand-in for the host image processing: the base of image commands and the inverted-page command.
using System;

namespace Leadtools.ImageProcessing
{
   /// <summary>
   /// A command that works on the pixels of an image.
   /// </summary>
   public abstract class RasterCommand
   {
      public abstract void Run(RasterImage image);
   }
}

namespace Leadtools.ImageProcessing.Core
{
   [Flags]
   public enum InvertedPageCommandFlags
   {
      None = 0,
      NoProcess = 1
   }

   /// <summary>
   /// Finds out whether a page is inverted (light content on a mostly dark page: more than half
   /// of the pixels dark) and, unless NoProcess is set, inverts such a page back in place.
   /// </summary>
   public class InvertedPageCommand : Leadtools.ImageProcessing.RasterCommand
   {
      public InvertedPageCommand()
         : this(InvertedPageCommandFlags.None)
      {
      }

      public InvertedPageCommand(InvertedPageCommandFlags flags)
      {
         Flags = flags;
      }

      public InvertedPageCommandFlags Flags { get; set; }

      /// <summary>
      /// Whether the image given to the last Run was inverted.
      /// </summary>
      public bool IsInverted { get; private set; }

      public override void Run(RasterImage image)
      {
         if (image == null)
            throw new ArgumentNullException(nameof(image));

         long dark = 0;
         for (int y = 0; y < image.Height; y++)
         {
            for (int x = 0; x < image.Width; x++)
            {
               if (image.IsDark(x, y))
                  dark++;
            }
         }

         IsInverted = 2 * dark > (long)image.Width * image.Height;
         if (IsInverted && (Flags & InvertedPageCommandFlags.NoProcess) == 0)
            image.InvertPixels();
      }
   }
}
