/*
 * Builds the whole XML in memory and then hands it back as a string, or writes its bytes to a file
 * or a stream. Save checks the document, then WritePages walks the pages in index order and passes
 * each zone to WriteZone. WriteZone writes the zone's pixel bounds and its joined text from
 * GetText, then the words or characters the options ask for. WriteBounds and WriteAttribute format
 * integers through XmlConvert, so the output is the same under any current culture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Writes the recognition results of a document as XML: pages, their zones, and in each zone
   /// its recognized text, words and characters. Positions are in pixels of the page image.
   /// </summary>
   internal class OcrXmlOutputHelper
   {
      /// <summary>
      /// With fileName and stream both null the XML is returned; otherwise it is written to the
      /// file, or else to the stream, and null is returned. Words and characters are written when
      /// the options ask for them; the zone text always is.
      /// </summary>
      public string Save(OcrDocument document, string fileName, Stream stream, OcrXmlOutputOptions options)
      {
         document.CheckIfOk();

         // The whole document is built first, so a failure leaves the file or stream untouched.
         XmlWriterSettings settings = new XmlWriterSettings();
         settings.Indent = true;
         // Passing false leaves out the byte order mark, so the string decoded with this same
         // encoding at the end starts with the XML declaration and not with a mark character.
         settings.Encoding = new UTF8Encoding(false);
         byte[] bytes;
         using (MemoryStream memory = new MemoryStream())
         {
            using (XmlWriter writer = XmlWriter.Create(memory, settings))
            {
               // The writer must be disposed, which closes the open elements and flushes them into
               // memory, before ToArray runs; otherwise the bytes could be cut short.
               WritePages(document, writer, options);
            }
            bytes = memory.ToArray();
         }

         // A file name wins when both a file name and a stream are given. The stream is written at
         // its current position and is not closed here.
         if (fileName != null)
         {
            File.WriteAllBytes(fileName, bytes);
         }
         else if (stream != null)
         {
            stream.Write(bytes, 0, bytes.Length);
         }
         else
         {
            return settings.Encoding.GetString(bytes);
         }

         return null;
      }

      private static void WritePages(OcrDocument document, XmlWriter writer, OcrXmlOutputOptions options)
      {
         writer.WriteStartElement("pages");
         for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
         {
            OcrPage page = document.Pages[pageIndex] as OcrPage;
            writer.WriteStartElement("page");
            WriteAttribute(writer, "index", pageIndex);
            WriteAttribute(writer, "width", page.Width);
            WriteAttribute(writer, "height", page.Height);
            WriteAttribute(writer, "dpiX", page.DpiX);
            WriteAttribute(writer, "dpiY", page.DpiY);
            // XmlConvert writes the schema form "true" or "false", not Boolean.ToString's "True".
            writer.WriteAttributeString("recognized", XmlConvert.ToString(page.IsRecognized));

            for (int zoneIndex = 0; zoneIndex < page.Zones.Count; zoneIndex++)
            {
               WriteZone(page, zoneIndex, writer, options);
            }

            writer.WriteEndElement();
         }

         writer.WriteEndElement();
      }

      private static void WriteZone(OcrPage page, int zoneIndex, XmlWriter writer, OcrXmlOutputOptions options)
      {
         OcrZone zone = page.Zones[zoneIndex];
         writer.WriteStartElement("zone");
         WriteAttribute(writer, "index", zoneIndex);
         writer.WriteAttributeString("type", zone.ZoneType.ToString());
         // Zone bounds come from the page already in pixels, while words and characters convert
         // their logical bounds with the page's DPI.
         WriteBounds(writer, page.GetZoneBoundsInPixels(zoneIndex));

         OcrZoneCharacters characters = page.GetZoneCharacters(zoneIndex);
         writer.WriteElementString("text", GetText(characters));

         // With Words and Characters both set, the characters nest inside each word element; with
         // only Characters, all of the zone's characters are written flat under the zone.
         if ((options & OcrXmlOutputOptions.Words) != 0)
         {
            foreach (OcrWord word in characters.GetWords(page.DpiX, page.DpiY, LogicalUnit.Pixel))
            {
               writer.WriteStartElement("word");
               writer.WriteAttributeString("value", word.Value);
               WriteBounds(writer, word.Bounds.ToRectangle(page.DpiX, page.DpiY));
               // The word's confidence is read from the WordConfidence of its first character.
               WriteAttribute(writer, "confidence", characters[word.FirstCharacterIndex].WordConfidence);
               if ((options & OcrXmlOutputOptions.Characters) != 0)
               {
                  // Both ends are inclusive indexes into the zone's character list.
                  for (int i = word.FirstCharacterIndex; i <= word.LastCharacterIndex; i++)
                     WriteCharacter(writer, characters[i], page);
               }
               writer.WriteEndElement();
            }
         }
         else if ((options & OcrXmlOutputOptions.Characters) != 0)
         {
            foreach (OcrCharacter character in characters)
               WriteCharacter(writer, character, page);
         }

         writer.WriteEndElement();
      }

      /// <summary>
      /// The characters as text: a space between words and a line break between lines.
      /// </summary>
      private static string GetText(IList<OcrCharacter> characters)
      {
         StringBuilder text = new StringBuilder();
         foreach (OcrCharacter character in characters)
         {
            text.Append(character.Code);
            // The end-of-zone character is appended before the break, so no separator follows it.
            // For example, "ab" ending a word, then "c" ending a line, then "d" ending the zone
            // gives "ab c\nd".
            if ((character.Position & OcrCharacterPosition.EndOfZone) != 0)
               break;

            // End of line is tested first, so a character that ends both a word and a line gets
            // only the line break.
            if ((character.Position & OcrCharacterPosition.EndOfLine) != 0)
               text.Append('\n');
            else if ((character.Position & OcrCharacterPosition.EndOfWord) != 0)
               text.Append(' ');
         }

         return text.ToString();
      }

      private static void WriteCharacter(XmlWriter writer, OcrCharacter character, OcrPage page)
      {
         writer.WriteStartElement("character");
         writer.WriteAttributeString("code", character.Code.ToString());
         WriteBounds(writer, character.Bounds.ToRectangle(page.DpiX, page.DpiY));
         WriteAttribute(writer, "confidence", character.Confidence);
         writer.WriteAttributeString("position", character.Position.ToString());
         writer.WriteEndElement();
      }

      /// <summary>
      /// The rectangle is written as left, top, width and height, not as right and bottom.
      /// </summary>
      private static void WriteBounds(XmlWriter writer, LeadRect bounds)
      {
         WriteAttribute(writer, "left", bounds.X);
         WriteAttribute(writer, "top", bounds.Y);
         WriteAttribute(writer, "width", bounds.Width);
         WriteAttribute(writer, "height", bounds.Height);
      }

      private static void WriteAttribute(XmlWriter writer, string name, int value)
      {
         writer.WriteAttributeString(name, XmlConvert.ToString(value));
      }
   }
}
