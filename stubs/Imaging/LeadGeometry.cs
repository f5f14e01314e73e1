// Stand-in for the host imaging core: integer point, size and rectangle (pixels).
using System;

namespace Leadtools
{
   public struct LeadPoint : IEquatable<LeadPoint>
   {
      public LeadPoint(int x, int y)
      {
         X = x;
         Y = y;
      }

      public int X { get; set; }

      public int Y { get; set; }

      public bool Equals(LeadPoint other)
      {
         return X == other.X && Y == other.Y;
      }

      public override bool Equals(object obj)
      {
         return obj is LeadPoint && Equals((LeadPoint)obj);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(X, Y);
      }

      public override string ToString()
      {
         return "X=" + X + ", Y=" + Y;
      }
   }

   public struct LeadSize : IEquatable<LeadSize>
   {
      public LeadSize(int width, int height)
      {
         Width = width;
         Height = height;
      }

      public int Width { get; set; }

      public int Height { get; set; }

      public bool Equals(LeadSize other)
      {
         return Width == other.Width && Height == other.Height;
      }

      public override bool Equals(object obj)
      {
         return obj is LeadSize && Equals((LeadSize)obj);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(Width, Height);
      }

      public override string ToString()
      {
         return "Width=" + Width + ", Height=" + Height;
      }
   }

   /// <summary>
   /// A rectangle in pixels. Right and Bottom are exclusive (Right = X + Width). A rectangle made
   /// from edges in the wrong order keeps them, with a negative width or height.
   /// </summary>
   public struct LeadRect : IEquatable<LeadRect>
   {
      public LeadRect(int x, int y, int width, int height)
      {
         X = x;
         Y = y;
         Width = width;
         Height = height;
      }

      public static LeadRect FromLTRB(int left, int top, int right, int bottom)
      {
         return new LeadRect(left, top, right - left, bottom - top);
      }

      public int X { get; set; }

      public int Y { get; set; }

      public int Width { get; set; }

      public int Height { get; set; }

      public int Left
      {
         get { return X; }
      }

      public int Top
      {
         get { return Y; }
      }

      public int Right
      {
         get { return X + Width; }
      }

      public int Bottom
      {
         get { return Y + Height; }
      }

      public bool Contains(LeadPoint point)
      {
         return point.X >= Left && point.X < Right && point.Y >= Top && point.Y < Bottom;
      }

      public bool Equals(LeadRect other)
      {
         return X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
      }

      public override bool Equals(object obj)
      {
         return obj is LeadRect && Equals((LeadRect)obj);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(X, Y, Width, Height);
      }

      public static bool operator ==(LeadRect left, LeadRect right)
      {
         return left.Equals(right);
      }

      public static bool operator !=(LeadRect left, LeadRect right)
      {
         return !left.Equals(right);
      }

      public override string ToString()
      {
         return "X=" + X + ", Y=" + Y + ", Width=" + Width + ", Height=" + Height;
      }
   }
}
