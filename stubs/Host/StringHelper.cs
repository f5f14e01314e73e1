// Stands in for the host framework's invariant-culture string conversions used in settings and zone files.
using System;
using System.Globalization;
using Leadtools;

namespace Leadtools.Forms.Internal
{
   /// <summary>
   /// Each From*/To* pair round-trips. Numbers use the invariant culture; enums use their member
   /// names (flags as a comma list) and parse names or numbers; compound values are comma lists.
   /// </summary>
   public static class StringHelper
   {
      private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
      private const char Separator = ',';

      // Strings pass through unchanged; null stays null (XmlHelper then leaves the value out).
      public static string FromString(string value)
      {
         return value;
      }

      public static string ToString(string value)
      {
         return value;
      }

      public static string FromInt32(int value)
      {
         return value.ToString(Invariant);
      }

      public static int ToInt32(string value)
      {
         return int.Parse(Trimmed(value), NumberStyles.Integer, Invariant);
      }

      public static string FromBoolean(bool value)
      {
         return value ? "true" : "false";
      }

      public static bool ToBoolean(string value)
      {
         string s = Trimmed(value);
         if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase) || s == "1")
         {
            return true;
         }

         if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase) || s == "0")
         {
            return false;
         }

         throw new FormatException(string.Format(Invariant, "'{0}' is not a boolean value", value));
      }

      // One character, written as itself (XmlHelper keeps control characters intact).
      public static string FromCharacter(char value)
      {
         return value.ToString();
      }

      public static char ToCharacter(string value)
      {
         if (value == null)
         {
            throw new ArgumentNullException("value");
         }

         if (value.Length != 1)
         {
            throw new FormatException(string.Format(Invariant, "'{0}' is not a character value", value));
         }

         return value[0];
      }

      public static string FromEnum<T>(T value) where T : struct, Enum
      {
         // Enum.ToString gives the member name, a comma list for flags, or the number when no
         // name matches; ToEnum parses all three.
         return value.ToString();
      }

      public static T ToEnum<T>(string value) where T : struct, Enum
      {
         T result;
         if (value != null && Enum.TryParse<T>(value.Trim(), true, out result))
         {
            return result;
         }

         throw new FormatException(string.Format(Invariant, "'{0}' is not a value of {1}", value, typeof(T).Name));
      }

      // "x,y,width,height,unit"
      public static string FromLogicalRectangle(LogicalRectangle value)
      {
         return string.Join(Separator.ToString(),
            FromDouble(value.X),
            FromDouble(value.Y),
            FromDouble(value.Width),
            FromDouble(value.Height),
            FromEnum(value.Unit));
      }

      public static LogicalRectangle ToLogicalRectangle(string value)
      {
         string[] parts = Split(value, 5, "rectangle");
         return new LogicalRectangle(
            ToDouble(parts[0]),
            ToDouble(parts[1]),
            ToDouble(parts[2]),
            ToDouble(parts[3]),
            ToEnum<LogicalUnit>(parts[4]));
      }

      // "value,unit"
      public static string FromLogicalLength(LogicalLength value)
      {
         return FromDouble(value.Value) + Separator + FromEnum(value.Unit);
      }

      public static LogicalLength ToLogicalLength(string value)
      {
         string[] parts = Split(value, 2, "length");
         return new LogicalLength(ToDouble(parts[0]), ToEnum<LogicalUnit>(parts[1]));
      }

      // "r,g,b" in decimal
      public static string FromRasterColor(RasterColor value)
      {
         return string.Join(Separator.ToString(),
            ((int)value.R).ToString(Invariant),
            ((int)value.G).ToString(Invariant),
            ((int)value.B).ToString(Invariant));
      }

      public static RasterColor ToRasterColor(string value)
      {
         string[] parts = Split(value, 3, "color");
         byte r = byte.Parse(parts[0], NumberStyles.Integer, Invariant);
         byte g = byte.Parse(parts[1], NumberStyles.Integer, Invariant);
         byte b = byte.Parse(parts[2], NumberStyles.Integer, Invariant);
         return new RasterColor(r, g, b);
      }

      private static string FromDouble(double value)
      {
         return value.ToString("R", Invariant);
      }

      private static double ToDouble(string value)
      {
         return double.Parse(value, NumberStyles.Float, Invariant);
      }

      private static string Trimmed(string value)
      {
         if (value == null)
         {
            throw new ArgumentNullException("value");
         }

         return value.Trim();
      }

      private static string[] Split(string value, int count, string what)
      {
         string[] parts = Trimmed(value).Split(Separator);
         if (parts.Length != count)
         {
            throw new FormatException(string.Format(Invariant, "'{0}' is not a {1} value", value, what));
         }

         for (int i = 0; i < parts.Length; i++)
         {
            parts[i] = parts[i].Trim();
         }

         return parts;
      }
   }
}
