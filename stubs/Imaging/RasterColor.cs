// Stand-in for the host imaging core: an RGB color value.
using System;

namespace Leadtools
{
   public struct RasterColor : IEquatable<RasterColor>
   {
      private readonly byte _r;
      private readonly byte _g;
      private readonly byte _b;

      public RasterColor(int r, int g, int b)
      {
         if (r < 0 || r > 255)
            throw new ArgumentOutOfRangeException(nameof(r), r, "A color component must be between 0 and 255.");
         if (g < 0 || g > 255)
            throw new ArgumentOutOfRangeException(nameof(g), g, "A color component must be between 0 and 255.");
         if (b < 0 || b > 255)
            throw new ArgumentOutOfRangeException(nameof(b), b, "A color component must be between 0 and 255.");

         _r = (byte)r;
         _g = (byte)g;
         _b = (byte)b;
      }

      public byte R
      {
         get { return _r; }
      }

      public byte G
      {
         get { return _g; }
      }

      public byte B
      {
         get { return _b; }
      }

      /// <summary>
      /// The color as a COLORREF: 0x00BBGGRR (red in the low byte).
      /// </summary>
      public int ColorRef
      {
         get { return _r | (_g << 8) | (_b << 16); }
      }

      public bool Equals(RasterColor other)
      {
         return _r == other._r && _g == other._g && _b == other._b;
      }

      public override bool Equals(object obj)
      {
         return obj is RasterColor && Equals((RasterColor)obj);
      }

      public override int GetHashCode()
      {
         return ColorRef;
      }

      public static bool operator ==(RasterColor left, RasterColor right)
      {
         return left.Equals(right);
      }

      public static bool operator !=(RasterColor left, RasterColor right)
      {
         return !left.Equals(right);
      }

      public override string ToString()
      {
         return "R=" + _r + ", G=" + _g + ", B=" + _b;
      }
   }
}
