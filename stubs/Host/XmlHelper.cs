// Stands in for the host framework's XML helper used to write and read settings and zone files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Leadtools.Forms.Internal
{
   /// <summary>
   /// Name/value pairs are written as <c>&lt;valueName name="..." value="..."/&gt;</c> elements
   /// inside a <c>&lt;valuesName&gt;</c> element that the caller creates. A null value is written
   /// by leaving the value attribute out, so null and "" read back differently. A value holding
   /// characters that an XML reader would change or reject (tab, line breaks, other control
   /// characters, unpaired surrogates) is written with those characters as \uXXXX escapes
   /// (and '\' as "\\") and an escaped="true" attribute, so every string reads back unchanged.
   /// </summary>
   public static class XmlHelper
   {
      internal const string NameAttributeName = "name";
      internal const string ValueAttributeName = "value";
      internal const string EscapedAttributeName = "escaped";

      public static XmlElement CreateValueElement(XmlDocument doc, string elementName, string name, string value)
      {
         if (doc == null)
         {
            throw new ArgumentNullException("doc");
         }

         XmlElement element = doc.CreateElement(elementName);
         element.Attributes.Append(CreateAttribute(doc, NameAttributeName, name ?? string.Empty));
         if (value != null)
         {
            if (NeedsEscaping(value))
            {
               element.Attributes.Append(CreateAttribute(doc, ValueAttributeName, Escape(value)));
               element.Attributes.Append(CreateAttribute(doc, EscapedAttributeName, "true"));
            }
            else
            {
               element.Attributes.Append(CreateAttribute(doc, ValueAttributeName, value));
            }
         }

         return element;
      }

      /// <summary>
      /// Reads the pairs under <paramref name="nav"/>/valuesName/valueName in document order. A null
      /// navigator, or one without such elements, gives an empty list. When the navigator already
      /// stands on a valuesName element, its own valueName children are read.
      /// </summary>
      public static IList<KeyValuePair<string, string>> ReadValues(XPathNavigator nav, string valuesName, string valueName)
      {
         List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
         if (nav == null)
         {
            return list;
         }

         bool found = false;
         XPathNodeIterator valuesIterator = nav.SelectChildren(valuesName, string.Empty);
         while (valuesIterator.MoveNext())
         {
            found = true;
            ReadValueElements(valuesIterator.Current, valueName, list);
         }

         if (!found && nav.NodeType == XPathNodeType.Element && nav.LocalName == valuesName)
         {
            ReadValueElements(nav, valueName, list);
         }

         return list;
      }

      public static XmlAttribute CreateAttribute(XmlDocument doc, string name, string value)
      {
         if (doc == null)
         {
            throw new ArgumentNullException("doc");
         }

         XmlAttribute attribute = doc.CreateAttribute(name);
         attribute.Value = value;
         return attribute;
      }

      private static void ReadValueElements(XPathNavigator valuesNav, string valueName, List<KeyValuePair<string, string>> list)
      {
         XPathNodeIterator valueIterator = valuesNav.SelectChildren(valueName, string.Empty);
         while (valueIterator.MoveNext())
         {
            XPathNavigator valueNav = valueIterator.Current.Clone();
            string name = GetAttribute(valueNav, NameAttributeName) ?? string.Empty;
            string value = GetAttribute(valueNav, ValueAttributeName);
            if (value != null && GetAttribute(valueNav, EscapedAttributeName) == "true")
            {
               value = Unescape(value);
            }

            list.Add(new KeyValuePair<string, string>(name, value));
         }
      }

      private static bool IsUnsafe(string value, int index)
      {
         char c = value[index];
         if (c < 0x20 || c == '\uFFFE' || c == '\uFFFF')
         {
            return true;
         }

         if (char.IsHighSurrogate(c))
         {
            return !(index + 1 < value.Length && char.IsLowSurrogate(value[index + 1]));
         }

         if (char.IsLowSurrogate(c))
         {
            return !(index > 0 && char.IsHighSurrogate(value[index - 1]));
         }

         return false;
      }

      private static bool NeedsEscaping(string value)
      {
         for (int i = 0; i < value.Length; i++)
         {
            if (IsUnsafe(value, i))
            {
               return true;
            }
         }

         return false;
      }

      private static string Escape(string value)
      {
         StringBuilder sb = new StringBuilder(value.Length + 16);
         for (int i = 0; i < value.Length; i++)
         {
            char c = value[i];
            if (c == '\\')
            {
               sb.Append("\\\\");
            }
            else if (IsUnsafe(value, i))
            {
               sb.Append("\\u").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
            }
            else
            {
               sb.Append(c);
            }
         }

         return sb.ToString();
      }

      private static string Unescape(string value)
      {
         StringBuilder sb = new StringBuilder(value.Length);
         for (int i = 0; i < value.Length; i++)
         {
            char c = value[i];
            if (c != '\\')
            {
               sb.Append(c);
               continue;
            }

            if (i + 1 < value.Length && value[i + 1] == '\\')
            {
               sb.Append('\\');
               i++;
               continue;
            }

            int code;
            if (i + 5 < value.Length && value[i + 1] == 'u' &&
                int.TryParse(value.Substring(i + 2, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
            {
               sb.Append((char)code);
               i += 5;
               continue;
            }

            throw new FormatException("Bad escape sequence in value '" + value + "'");
         }

         return sb.ToString();
      }

      // Returns null when the attribute is absent (XPathNavigator.GetAttribute would give "").
      private static string GetAttribute(XPathNavigator nav, string name)
      {
         XPathNavigator attributeNav = nav.Clone();
         if (attributeNav.MoveToAttribute(name, string.Empty))
         {
            return attributeNav.Value;
         }

         return null;
      }
   }
}
