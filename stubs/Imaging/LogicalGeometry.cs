// Stand-in for the host forms helpers: units of measure and point, size, length and rectangle in a unit.
using System;
using System.Globalization;
using Leadtools;

namespace Leadtools.Forms
{
   public enum LogicalUnit
   {
      Pixel = 0,
      Inch = 1,
      Millimeter = 2,
      Point = 3,     // 1/72 inch
      Document = 4,  // 1/300 inch
      Twip = 5       // 1/1440 inch
   }

   internal static class LogicalUnitConverter
   {
      /// <summary>
      /// Converts one coordinate from one unit to another; pixels use the given resolution.
      /// </summary>
      internal static double Convert(double value, LogicalUnit sourceUnit, double sourceDpi, LogicalUnit destinationUnit, double destinationDpi)
      {
         if (sourceUnit == destinationUnit && (sourceUnit != LogicalUnit.Pixel || sourceDpi == destinationDpi))
            return value;
         double inches = value * InchesPerUnit(sourceUnit, sourceDpi, "source");
         return inches / InchesPerUnit(destinationUnit, destinationDpi, "destination");
      }

      private static double InchesPerUnit(LogicalUnit unit, double dpi, string which)
      {
         switch (unit)
         {
            case LogicalUnit.Pixel:
               if (!(dpi > 0))
                  throw new ArgumentOutOfRangeException("dpi", dpi, "The " + which + " resolution must be positive to convert pixels.");
               return 1.0 / dpi;
            case LogicalUnit.Inch:
               return 1.0;
            case LogicalUnit.Millimeter:
               return 1.0 / 25.4;
            case LogicalUnit.Point:
               return 1.0 / 72.0;
            case LogicalUnit.Document:
               return 1.0 / 300.0;
            case LogicalUnit.Twip:
               return 1.0 / 1440.0;
            default:
               throw new ArgumentOutOfRangeException(nameof(unit), unit, "Unknown unit.");
         }
      }

      internal static int Round(double value)
      {
         return (int)Math.Round(value, MidpointRounding.AwayFromZero);
      }
   }

   public struct LogicalPoint
   {
      public LogicalPoint(double x, double y, LogicalUnit unit)
      {
         X = x;
         Y = y;
         Unit = unit;
      }

      public double X { get; set; }

      public double Y { get; set; }

      public LogicalUnit Unit { get; set; }

      public static LogicalPoint FromPoint(LeadPoint point)
      {
         return new LogicalPoint(point.X, point.Y, LogicalUnit.Pixel);
      }

      /// <summary>
      /// Changes this value from its unit to <paramref name="destinationUnit"/>.
      /// </summary>
      public void Convert(double sourceDpiX, double sourceDpiY, LogicalUnit destinationUnit, double destinationDpiX, double destinationDpiY)
      {
         X = LogicalUnitConverter.Convert(X, Unit, sourceDpiX, destinationUnit, destinationDpiX);
         Y = LogicalUnitConverter.Convert(Y, Unit, sourceDpiY, destinationUnit, destinationDpiY);
         Unit = destinationUnit;
      }

      public LeadPoint ToPoint(double dpiX, double dpiY)
      {
         LogicalPoint pixels = this;
         pixels.Convert(dpiX, dpiY, LogicalUnit.Pixel, dpiX, dpiY);
         return new LeadPoint(LogicalUnitConverter.Round(pixels.X), LogicalUnitConverter.Round(pixels.Y));
      }
   }

   public struct LogicalSize
   {
      public LogicalSize(double width, double height, LogicalUnit unit)
      {
         Width = width;
         Height = height;
         Unit = unit;
      }

      public double Width { get; set; }

      public double Height { get; set; }

      public LogicalUnit Unit { get; set; }

      public static LogicalSize FromSize(LeadSize size)
      {
         return new LogicalSize(size.Width, size.Height, LogicalUnit.Pixel);
      }

      /// <summary>
      /// Changes this value from its unit to <paramref name="destinationUnit"/>.
      /// </summary>
      public void Convert(double sourceDpiX, double sourceDpiY, LogicalUnit destinationUnit, double destinationDpiX, double destinationDpiY)
      {
         Width = LogicalUnitConverter.Convert(Width, Unit, sourceDpiX, destinationUnit, destinationDpiX);
         Height = LogicalUnitConverter.Convert(Height, Unit, sourceDpiY, destinationUnit, destinationDpiY);
         Unit = destinationUnit;
      }

      public LeadSize ToSize(double dpiX, double dpiY)
      {
         LogicalSize pixels = this;
         pixels.Convert(dpiX, dpiY, LogicalUnit.Pixel, dpiX, dpiY);
         return new LeadSize(LogicalUnitConverter.Round(pixels.Width), LogicalUnitConverter.Round(pixels.Height));
      }
   }

   public struct LogicalLength : IEquatable<LogicalLength>
   {
      public LogicalLength(double value, LogicalUnit unit)
      {
         Value = value;
         Unit = unit;
      }

      public double Value { get; set; }

      public LogicalUnit Unit { get; set; }

      public bool Equals(LogicalLength other)
      {
         return Value.Equals(other.Value) && Unit == other.Unit;
      }

      public override bool Equals(object obj)
      {
         return obj is LogicalLength && Equals((LogicalLength)obj);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(Value, Unit);
      }

      public static bool operator ==(LogicalLength left, LogicalLength right)
      {
         return left.Equals(right);
      }

      public static bool operator !=(LogicalLength left, LogicalLength right)
      {
         return !left.Equals(right);
      }

      public override string ToString()
      {
         return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Value, Unit);
      }
   }

   /// <summary>
   /// A rectangle in a unit. Right = X + Width and Bottom = Y + Height; edges given in the wrong
   /// order are kept, with a negative width or height.
   /// </summary>
   public struct LogicalRectangle : IEquatable<LogicalRectangle>
   {
      public LogicalRectangle(double x, double y, double width, double height, LogicalUnit unit)
      {
         X = x;
         Y = y;
         Width = width;
         Height = height;
         Unit = unit;
      }

      public static LogicalRectangle FromLTRB(double left, double top, double right, double bottom, LogicalUnit unit)
      {
         return new LogicalRectangle(left, top, right - left, bottom - top, unit);
      }

      public double X { get; set; }

      public double Y { get; set; }

      public double Width { get; set; }

      public double Height { get; set; }

      public LogicalUnit Unit { get; set; }

      public double Left
      {
         get { return X; }
      }

      public double Top
      {
         get { return Y; }
      }

      public double Right
      {
         get { return X + Width; }
      }

      public double Bottom
      {
         get { return Y + Height; }
      }

      /// <summary>
      /// Changes this value from its unit to <paramref name="destinationUnit"/>.
      /// </summary>
      public void Convert(double sourceDpiX, double sourceDpiY, LogicalUnit destinationUnit, double destinationDpiX, double destinationDpiY)
      {
         X = LogicalUnitConverter.Convert(X, Unit, sourceDpiX, destinationUnit, destinationDpiX);
         Y = LogicalUnitConverter.Convert(Y, Unit, sourceDpiY, destinationUnit, destinationDpiY);
         Width = LogicalUnitConverter.Convert(Width, Unit, sourceDpiX, destinationUnit, destinationDpiX);
         Height = LogicalUnitConverter.Convert(Height, Unit, sourceDpiY, destinationUnit, destinationDpiY);
         Unit = destinationUnit;
      }

      /// <summary>
      /// The rectangle in pixels at the given resolution, each edge rounded.
      /// </summary>
      public LeadRect ToRectangle(double dpiX, double dpiY)
      {
         LogicalRectangle pixels = this;
         pixels.Convert(dpiX, dpiY, LogicalUnit.Pixel, dpiX, dpiY);
         return LeadRect.FromLTRB(LogicalUnitConverter.Round(pixels.Left), LogicalUnitConverter.Round(pixels.Top),
            LogicalUnitConverter.Round(pixels.Right), LogicalUnitConverter.Round(pixels.Bottom));
      }

      public bool Equals(LogicalRectangle other)
      {
         return X.Equals(other.X) && Y.Equals(other.Y) && Width.Equals(other.Width) && Height.Equals(other.Height) && Unit == other.Unit;
      }

      public override bool Equals(object obj)
      {
         return obj is LogicalRectangle && Equals((LogicalRectangle)obj);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(X, Y, Width, Height, Unit);
      }

      public static bool operator ==(LogicalRectangle left, LogicalRectangle right)
      {
         return left.Equals(right);
      }

      public static bool operator !=(LogicalRectangle left, LogicalRectangle right)
      {
         return !left.Equals(right);
      }

      public override string ToString()
      {
         return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3} {4}", X, Y, Width, Height, Unit);
      }
   }
}
