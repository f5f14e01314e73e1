// Stand-in for the host imaging core: enums for view perspective, resize flags and file formats.
using System;

namespace Leadtools
{
   /// <summary>
   /// Row order of an image. Images here always keep their rows top-down in memory; the
   /// perspective does not change how the picture looks.
   /// </summary>
   public enum RasterViewPerspective
   {
      TopLeft,
      BottomLeft
   }

   [Flags]
   public enum RasterSizeFlags
   {
      None = 0,
      Resample = 1,
      Bicubic = 2
   }

   public enum RasterImageFormat
   {
      Unknown = 0,
      Bmp,
      Png,
      Jpeg,
      Tif,
      Gif
   }
}
