/*
 * Converts OCR zone collections, including each zone's table cells, to and from an XML zones file,
 * and merges a single page into such a file. Writers build an XmlDocument in memory and fill each
 * zone element through WriteXml. They then either save it through an indented UTF-16 writer, or
 * save a loaded and edited document directly. Readers load the source into an XPathDocument,
 * select the zones elements under the root, and turn each zone element into an OcrZone through
 * ReadXml, which calls ReadCellXml once per cell element. Zones elements are matched to pages by
 * their PageNumber attribute, and a zones element without one is read as belonging to the first
 * page.
 */
namespace Leadtools.Forms.Ocr.Common
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Text;

   using System.Xml;
   using System.Xml.XPath;

   using Leadtools.Forms.Internal;
   using Leadtools.Forms.Ocr.Professional;

   /// <summary>
   /// File layout: the root element holds one or more zones elements, each with an optional
   /// PageNumber attribute. Each zones element holds zone elements with a Values list and an
   /// optional cells list of cell elements (older files name it Cells).
   /// </summary>
   internal static class ZonesSerializer
   {
      /// <summary>
      /// Element and key names below define the file format; renaming any of them stops existing
      /// files from loading those parts, because reading matches keys and XPath steps by exact,
      /// case-sensitive text.
      /// </summary>
      private static string _rootXmlName = "leadtools_ocr_zones";

      /// <summary>
      /// One zones element per page; its PageNumber attribute name is written inline in the methods
      /// rather than kept as a field here.
      /// </summary>
      private static string _zonesXmlName = "zones";
      private static string _zoneXmlName = "zone";

      /// <summary>
      /// Values is the container of Value entries; each entry pairs a key from the names below with
      /// its text, built and read through XmlHelper.
      /// </summary>
      private static string _valuesName = "Values";
      private static string _valueName = "Value";

      /// <summary>
      /// Id and Bounds (below) are used for both zones and cells; for a cell, Id holds the cell's
      /// index in the zone's array.
      /// </summary>
      private static string _idName = "Id";
      private static string _nameName = "Name";
      private static string _selectedName = "Selected";
      private static string _boundsName = "Bounds";
      private static string _zoneTypeName = "ZoneType";
      private static string _fillMethodName = "FillMethod";
      private static string _recognitionModuleName = "RecognitionModule";
      private static string _characterFiltersName = "CharacterFilters";
      private static string _userDictionarySectionNameName = "UserDictionarySectionName";
      private static string _recognitionOptionsName = "RecognitionOptions";
      private static string _afterRecognitionNotesName = "AfterRecognitionNotes";
      private static string _omrStateName = "OmrState";
      private static string _omrConfidenceName = "OmrConfidence";

      private static string _cellsXmlName = "cells";
      /// <summary>
      /// Reading matches both spellings through the XPath union in ReadXml, but WriteXml writes
      /// only the lower-case name.
      /// </summary>
      private static string _cellsXmlNameOld = "Cells";
      private static string _cellXmlName = "cell";

      /// <summary>
      /// Cell keys; CellType is parsed back as OcrZoneType, and the cell reader has no key for Id.
      /// </summary>
      private static string _cellTypeName = "CellType";
      private static string _leftBorderStyleName = "LeftBorderStyle";
      private static string _topBorderStyleName = "TopBorderStyle";
      private static string _rightBorderStyleName = "RightBorderStyle";
      private static string _bottomBorderStyleName = "BottomBorderStyle";
      private static string _leftBorderWidthName = "LeftBorderWidth";
      private static string _topBorderWidthName = "TopBorderWidth";
      private static string _rightBorderWidthName = "RightBorderWidth";
      private static string _bottomBorderWidthName = "BottomBorderWidth";
      private static string _backgroundColorName = "BackgroundColor";
      private static string _leftBorderColorName = "LeftBorderColor";
      private static string _topBorderColorName = "TopBorderColor";
      private static string _rightBorderColorName = "RightBorderColor";
      private static string _bottomBorderColorName = "BottomBorderColor";

      /// <summary>
      /// Rewrites the zones of one page inside a zones file and leaves every other page as it is.
      /// A missing file or an empty stream starts a new document; a stream is read and rewritten
      /// from its start. When fileName is not null it is used and the stream is ignored.
      /// </summary>
      public static void Save(string fileName, Stream stream, IOcrZoneCollection zones, int pageNumber)
      {
         XmlDocument document = new XmlDocument();
         // With no resolver, Load does not fetch external DTDs or entities that the file refers
         // to.
         document.XmlResolver = null;

         if (fileName != null)
         {
            // A fileName that does not exist yet leaves the document empty, and the root element
            // added below starts a fresh file.
            if (File.Exists(fileName))
               document.Load(fileName);
         }
         else if (stream.Length > 0)
         {
            // Rewinds because the caller may already have read or written the stream; Load reads
            // from the current position.
            stream.Position = 0;
            document.Load(stream);
         }
         // An empty source, either a new file or a zero-length stream, gets the root element so
         // the XPath lookups below have a parent to work from.
         if (document.DocumentElement == null)
            document.AppendChild(document.CreateElement(_rootXmlName));
 
         // For pageNumber 3 the query is leadtools_ocr_zones/zones[@PageNumber='3']; only the
         // first match is found, so a second element for the same page stays in the file
         // untouched.
         XmlNode oldZonesNode = document.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}[@PageNumber='{2}']", _rootXmlName, _zonesXmlName, pageNumber));
         XmlElement zonesElement = document.CreateElement(_zonesXmlName);
         // NamespaceURI of an XmlDocument is empty, so the attribute has no namespace, and the
         // readers find it under the plain name PageNumber.
         XmlAttribute pageNumberAttribute = document.CreateAttribute("PageNumber", document.NamespaceURI);
         pageNumberAttribute.Value = pageNumber.ToString();
         zonesElement.Attributes.Append(pageNumberAttribute);

         // Inserting the new element right after the old one, and only then removing the old one,
         // keeps the page in the same place among the other pages; a page not yet in the file is
         // appended at the end of the root.
         if (oldZonesNode != null)
         {
            oldZonesNode.ParentNode.InsertAfter(zonesElement, oldZonesNode);
            oldZonesNode.ParentNode.RemoveChild(oldZonesNode);
         }
         else
         {
            document.SelectSingleNode(_rootXmlName).AppendChild(zonesElement);
         }
         

         // A null or empty collection still leaves an empty zones element for the page, which
         // replaces whatever zones the page had in the file; loading that page back gives an empty
         // collection.
         if (zones != null && zones.Count > 0)
         {
            foreach (OcrZone zone in zones)
            {
               XmlElement zoneElement = document.CreateElement(_zoneXmlName);
               WriteXml(zone, document, zoneElement);
               zonesElement.AppendChild(zoneElement);
            }
         }

         if (fileName != null)
         {
            document.Save(fileName);
         }
         else
         {
            // Rewinding and then truncating with SetLength(0) keeps bytes of the old content from
            // trailing after a shorter new document.
            stream.Position = 0;
            stream.SetLength(0);
            document.Save(stream);
         }
      }
      /// <summary>
      /// Writes one zones element with no PageNumber attribute and replaces the whole target;
      /// LoadPages reads such a file as holding the first page's zones. A stream is written from
      /// its current position.
      /// </summary>
      public static void Save(string fileName, Stream stream, IOcrZoneCollection zones)
      {
         XmlDocument document = SaveZones(zones);

         XmlTextWriter writer = CreateWriter(fileName, stream);
         try
         {
            document.WriteTo(writer);
         }
         finally
         {
            // Flush runs even if WriteTo throws, so buffered text reaches the target; only the
            // file writer is closed, because Close would also close the caller's stream.
            writer.Flush();
            if (fileName != null)
            {
               writer.Close();
            }
         }
      }

      /// <summary>
      /// Used by every loader: Ignore skips a DOCTYPE instead of failing on it, and the null
      /// resolver keeps any external reference from being fetched.
      /// </summary>
      private static XmlReaderSettings CreateReaderSettings()
      {
         XmlReaderSettings settings = new XmlReaderSettings();
         settings.DtdProcessing = DtdProcessing.Ignore;
         settings.XmlResolver = null;
         return settings;
      }

      /// <summary>
      /// Returns the zones of the first zones element whose PageNumber parses to pageNumber; a
      /// zones element with no number or with non-integer text is passed over. No match yields an
      /// empty collection bound to page. A stream is read from its current position.
      /// </summary>
      public static IOcrZoneCollection Load(OcrPage page, string fileName, Stream stream, int pageNumber)
      {
         XPathDocument document;

         if (fileName != null)
         {
            // XPathDocument reads the whole tree in its constructor, so the file reader can be
            // disposed as soon as it returns.
            using (XmlReader reader = XmlReader.Create(fileName, CreateReaderSettings()))
            {
               document = new XPathDocument(reader);
            }
         }
         else
         {
            document = new XPathDocument(XmlReader.Create(stream, CreateReaderSettings()));
         }

         XPathNavigator navigator = document.CreateNavigator();

         IOcrZoneCollection zones = new OcrZoneCollection(page);
         XPathNodeIterator zonesIterator = navigator.Select(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _zonesXmlName));

         if (zonesIterator.MoveNext())
         {
            do
            {
               XPathNavigator zonesNavigator = zonesIterator.Current;
               string pageNumberText = zonesNavigator.GetAttribute("PageNumber", zonesNavigator.NamespaceURI);

               int filePageNumber;

               // Example: with zones elements numbered 1 and 2 and pageNumber 2, the first is
               // skipped and the zones of the second are returned at once; a later element also
               // numbered 2 is never reached.
               if (pageNumberText != null && int.TryParse(pageNumberText, out filePageNumber) && filePageNumber == pageNumber)
               {
                  XPathNodeIterator zoneIterator = zonesIterator.Current.Select(_zoneXmlName);
                  if (zoneIterator.MoveNext())               
                  {
                     do
                     {
                        OcrZone zone = ReadXml(zoneIterator.Current);
                        zones.Add(zone);
                     }
                     while (zoneIterator.MoveNext());
                  }

                  return zones;
               }
            }
            while (zonesIterator.MoveNext());
         }

         return zones;
      }

      /// <summary>
      /// Reads only the first zones element under the root, whatever its PageNumber, which matches
      /// files written by the three-argument Save; any further zones elements are ignored.
      /// </summary>
      public static IOcrZoneCollection Load(OcrPage page, string fileName, Stream stream)
      {
         XPathDocument document;

         if (fileName != null)
         {
            using (XmlReader reader = XmlReader.Create(fileName, CreateReaderSettings()))
            {
               document = new XPathDocument(reader);
            }
         }
         else
         {
            document = new XPathDocument(XmlReader.Create(stream, CreateReaderSettings()));
         }
 
         XPathNavigator navigator = document.CreateNavigator();
 
         IOcrZoneCollection zones = new OcrZoneCollection(page);
         XPathNodeIterator zonesIterator = navigator.Select(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _zonesXmlName));

         // With no zones element at all, the result is an empty collection, not null.
         if (zonesIterator.MoveNext())
         {
            XPathNodeIterator zoneIterator = zonesIterator.Current.Select(_zoneXmlName);
            if (zoneIterator.MoveNext())
            {
               do
               {
                  OcrZone zone = ReadXml(zoneIterator.Current);
                  zones.Add(zone);
               }
               while (zoneIterator.MoveNext());
            }
         }

         return zones;
      }
      /// <summary>
      /// Numbers pages from 1 in the order the collection enumerates them, with one zones element
      /// per page. Every page gets its element even without zones; with three pages where the
      /// second has none, an empty PageNumber="2" element is written and the third page keeps
      /// number 3.
      /// </summary>
      private static XmlDocument SavePages(IOcrPageCollection pages)
      {
         XmlDocument document = new XmlDocument();

         XmlElement documentElement = document.CreateElement(_rootXmlName);
         document.AppendChild(documentElement);

         XmlElement zonesElement;

         int pageNumber = 1;
         XmlAttribute pageNumberAttribute;

         foreach (IOcrPage page in pages)
         {
            zonesElement = document.CreateElement(_zonesXmlName);
            pageNumberAttribute = document.CreateAttribute("PageNumber", document.NamespaceURI);
            pageNumberAttribute.Value = pageNumber.ToString();
            zonesElement.Attributes.Append(pageNumberAttribute);
            // The counter is advanced after its text is taken for the attribute, so each page's
            // number is its 1-based position in the enumeration.
            pageNumber++;

            documentElement.AppendChild(zonesElement);
            IOcrZoneCollection zones = page.Zones;
            if (zones != null && zones.Count > 0)
            {
               foreach (OcrZone zone in zones)
               {
                  XmlElement zoneElement = document.CreateElement(_zoneXmlName);
                  WriteXml(zone, document, zoneElement);
                  zonesElement.AppendChild(zoneElement);
               }
            }
         }

         return document;
      }

      /// <summary>
      /// Same writer handling as the three-argument Save: the whole target is replaced, and a
      /// stream is written from its current position and left open.
      /// </summary>
      public static void SavePages(string fileName, Stream stream, IOcrPageCollection pages)
      {
         XmlDocument document = SavePages(pages);

         XmlTextWriter writer = CreateWriter(fileName, stream);
         try
         {
            document.WriteTo(writer);
         }
         finally
         {
            writer.Flush();
            if (fileName != null)
            {
               writer.Close();
            }
         }
      }

      /// <summary>
      /// Builds a map from 1-based page number to the zones read for that page, clearing the zones
      /// of each page it fills. Only the first zones element for a given number is used, and
      /// numbers below 1 or above the document's page count are dropped. Pages the file does not
      /// name get no entry, and their zones are not cleared.
      /// </summary>
      public static Dictionary<int, IOcrZoneCollection> LoadPages(string fileName, Stream stream, OcrDocument ocrDocument)
      {
         XPathDocument document;

         if (fileName != null)
         {
            using (XmlReader reader = XmlReader.Create(fileName, CreateReaderSettings()))
            {
               document = new XPathDocument(reader);
            }
         }
         else
         {
            document = new XPathDocument(XmlReader.Create(stream, CreateReaderSettings()));
         }

         XPathNavigator navigator = document.CreateNavigator();

         Dictionary<int, IOcrZoneCollection> zonesByPage = new Dictionary<int, IOcrZoneCollection>();
         int pageNumber;
         XPathNodeIterator zonesIterator = navigator.Select(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootXmlName, _zonesXmlName));

         if (zonesIterator.MoveNext())
         {
            do
            {
               XPathNavigator zonesNavigator = zonesIterator.Current;
               string pageNumberText = zonesNavigator.GetAttribute("PageNumber", zonesNavigator.NamespaceURI);

               if (pageNumberText != null && int.TryParse(pageNumberText, out pageNumber))
               {
                  // A later zones element whose number is already in the map is skipped, including
                  // number 1 after the unnumbered branch below has filled key 1.
                  if ( !zonesByPage.ContainsKey(pageNumber) )
                  {
                     if (pageNumber >= 1 && pageNumber <= ocrDocument.Pages.Count)
                     {
                        // PageNumber in the file is 1-based and the page collection is 0-based, so
                        // PageNumber="3" maps to Pages[2]. Numbers outside 1 to the page count
                        // are skipped by the check above.
                        var page = ocrDocument.Pages[pageNumber-1] as OcrPage;
                        
                        // Clear runs before the file's zones for this page are read.
                        page.Zones.Clear();
                        IOcrZoneCollection zones = new OcrZoneCollection(page);
      
                        XPathNodeIterator zoneIterator = zonesNavigator.Select(_zoneXmlName);
                        if (zoneIterator.MoveNext())               
                        {
                           do
                           {
                              OcrZone zone = ReadXml(zoneIterator.Current);
                              zones.Add(zone);
                           }
                           while (zoneIterator.MoveNext());
                        }

                        zonesByPage.Add(pageNumber, zones);
                     }
                  }
               }
               else if (!zonesByPage.ContainsKey(1))
               {
                  // Zones file without page numbers
                  OcrPage page;

                  // A zones element with a missing or non-integer PageNumber is read as an older
                  // single-page file. Its zones go to the first page, stored under key 1, unless
                  // page 1 was already read. A stream is read again from its start.
                  page = ocrDocument.Pages[0] as OcrPage;
                  // The call below reads the whole source again and takes the zones of its first
                  // zones element; the stream must be rewound because the XPathDocument built
                  // above has already read it to the end.
                  page.Zones.Clear();
                  if (stream != null)
                     stream.Position = 0;
                  
                  IOcrZoneCollection zones = ZonesSerializer.Load(page, fileName, stream);
                  if ( zones != null )
                     zonesByPage.Add(1, zones);
               }
            }
            while (zonesIterator.MoveNext());
         }

         return zonesByPage;
      }

      /// <summary>
      /// Encoding.Unicode writes UTF-16 little-endian with a byte order mark, which is why the
      /// declaration written below names UTF-16. Output is indented by three spaces per level.
      /// </summary>
      private static XmlTextWriter CreateWriter(string fileName, Stream stream)
      {
         XmlTextWriter writer;

         if (fileName != null)
         {
            writer = new XmlTextWriter(fileName, Encoding.Unicode);
         }
         else
         {
            writer = new XmlTextWriter(stream, Encoding.Unicode);
         }
         
         writer.Indentation = 3;
         writer.Formatting = Formatting.Indented;

         // The declaration is written by hand before any content because the documents built in
         // this class have no declaration node of their own, so WriteTo adds none.
         writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-16\" standalone=\"yes\"");

         return writer;
      }

      /// <summary>
      /// Builds a document with one zones element and no PageNumber, the single-page layout that
      /// the Load overload without a page number reads.
      /// </summary>
      private static XmlDocument SaveZones(IOcrZoneCollection zones)
      {
         XmlDocument document = new XmlDocument();

         XmlElement documentElement = document.CreateElement(_rootXmlName);
         document.AppendChild(documentElement);
         
         XmlElement zonesElement = document.CreateElement(_zonesXmlName);
         documentElement.AppendChild(zonesElement);

         if (zones != null && zones.Count > 0)
         {
            foreach (OcrZone zone in zones)
            {
               XmlElement zoneElement = document.CreateElement(_zoneXmlName);
               WriteXml(zone, document, zoneElement);
               zonesElement.AppendChild(zoneElement);
            }
         }

         return document;
      }

      /// <summary>
      /// Each setting is written as a Value element keyed by name. The reader matches by key, so
      /// the order of Value elements does not matter. The cells element is written only when the
      /// zone has at least one cell.
      /// </summary>
      internal static void WriteXml(OcrZone zone, XmlDocument document, XmlElement element)
      {
         XmlElement valuesElement;

         valuesElement = document.CreateElement(_valuesName);
         
         // StringHelper turns each property into text; the matching To call in ReadXml must parse
         // the same form back, so the two sides change together.
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _idName, StringHelper.FromInt32(zone.Id)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _nameName, StringHelper.FromString(zone.Name)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _selectedName, StringHelper.FromBoolean(zone.Selected)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _boundsName, StringHelper.FromLogicalRectangle(zone.Bounds)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _zoneTypeName, StringHelper.FromEnum(zone.ZoneType)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _fillMethodName, StringHelper.FromEnum(zone.FillMethod)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _recognitionModuleName, StringHelper.FromEnum(zone.RecognitionModule)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _characterFiltersName, StringHelper.FromEnum(zone.CharacterFilters)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _userDictionarySectionNameName, StringHelper.FromString(zone.UserDictionarySectionName)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _recognitionOptionsName, StringHelper.FromEnum(zone.RecognitionOptions)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _afterRecognitionNotesName, StringHelper.FromEnum(zone.AfterRecognitionNotes)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _omrStateName, StringHelper.FromEnum(zone.OmrState)));
         valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _omrConfidenceName, StringHelper.FromInt32(zone.OmrConfidence)));

         element.AppendChild(valuesElement);
         
         // A null or empty Cells array writes no cells element, so ReadXml leaves Cells at the
         // value a new OcrZone has.
         if (zone.Cells != null && zone.Cells.Length > 0)
         {
            XmlElement cellsElement = document.CreateElement(_cellsXmlName);
            element.AppendChild(cellsElement);
            var cells = zone.Cells;
            for (var i = 0; i < cells.Length; ++ i)
            {
               var cell = cells[i];

               XmlElement cellElement = document.CreateElement(_cellXmlName);

               valuesElement = document.CreateElement(_valuesName);

               // The cell's Id is its index in the array, not a value taken from the cell;
               // ReadCellXml has no branch for Id and rebuilds the order from the order of the
               // cell elements.
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _idName, StringHelper.FromInt32(i)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _cellTypeName, StringHelper.FromEnum(cell.CellType)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _boundsName, StringHelper.FromLogicalRectangle(cell.Bounds)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _leftBorderStyleName, StringHelper.FromEnum(cell.LeftBorderStyle)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _topBorderStyleName, StringHelper.FromEnum(cell.TopBorderStyle)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _rightBorderStyleName, StringHelper.FromEnum(cell.RightBorderStyle)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _bottomBorderStyleName, StringHelper.FromEnum(cell.BottomBorderStyle)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _leftBorderWidthName, StringHelper.FromLogicalLength(cell.LeftBorderWidth)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _topBorderWidthName, StringHelper.FromLogicalLength(cell.TopBorderWidth)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _rightBorderWidthName, StringHelper.FromLogicalLength(cell.RightBorderWidth)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _bottomBorderWidthName, StringHelper.FromLogicalLength(cell.BottomBorderWidth)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _backgroundColorName, StringHelper.FromRasterColor(cell.BackgroundColor)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _leftBorderColorName, StringHelper.FromRasterColor(cell.LeftBorderColor)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _topBorderColorName, StringHelper.FromRasterColor(cell.TopBorderColor)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _rightBorderColorName, StringHelper.FromRasterColor(cell.RightBorderColor)));
               valuesElement.AppendChild(XmlHelper.CreateValueElement(document, _valueName, _bottomBorderColorName, StringHelper.FromRasterColor(cell.BottomBorderColor)));

               cellElement.AppendChild(valuesElement);

               cellsElement.AppendChild(cellElement);
            }
         }
      }

      /// <summary>
      /// Starts from a new OcrZone and sets only the properties whose keys appear, so a missing key
      /// keeps the new zone's value and an unknown key is ignored. When a key repeats, the pair
      /// enumerated later overwrites the earlier one.
      /// </summary>
      internal static OcrZone ReadXml(XPathNavigator navigator)
      {
         OcrZone zone = new OcrZone();
         foreach (KeyValuePair<string, string> pair in XmlHelper.ReadValues(navigator, _valuesName, _valueName))
         {
            if (pair.Key == _idName)
            {
               zone.Id = StringHelper.ToInt32(pair.Value);
            }
            else
            if (pair.Key == _nameName)
            {
               zone.Name = StringHelper.ToString(pair.Value);
            }
            else
            if (pair.Key == _selectedName)
            {
               zone.Selected = StringHelper.ToBoolean(pair.Value);
            }
            else
            if (pair.Key == _boundsName)
            {
               zone.Bounds = StringHelper.ToLogicalRectangle(pair.Value);
            }
            else
            if (pair.Key == _zoneTypeName)
            {
               zone.ZoneType = StringHelper.ToEnum<OcrZoneType>(pair.Value);
            }
            else
            if (pair.Key == _fillMethodName)
            {
               zone.FillMethod = StringHelper.ToEnum<OcrZoneFillMethod>(pair.Value);
            }
            else
            if (pair.Key == _recognitionModuleName)
            {
               zone.RecognitionModule = StringHelper.ToEnum<OcrZoneRecognitionModule>(pair.Value);
            }
            else
            if (pair.Key == _characterFiltersName)
            {
               zone.CharacterFilters = StringHelper.ToEnum<OcrZoneCharacterFilters>(pair.Value);
            }
            else
            if (pair.Key == _userDictionarySectionNameName)
            {
               zone.UserDictionarySectionName = StringHelper.ToString(pair.Value);
            }
            else
            if (pair.Key == _recognitionOptionsName)
            {
               zone.RecognitionOptions = StringHelper.ToEnum<OcrZoneRecognitionOptions>(pair.Value);
            }
            else
            if (pair.Key == _afterRecognitionNotesName)
            {
               zone.AfterRecognitionNotes = StringHelper.ToEnum<OcrZoneAfterRecognitionNotes>(pair.Value);
            }
            else
            if (pair.Key == _omrStateName)
            {
               zone.OmrState = StringHelper.ToEnum<OcrOmrZoneState>(pair.Value);
            }
            else
            if (pair.Key == _omrConfidenceName)
            {
               zone.OmrConfidence = StringHelper.ToInt32(pair.Value);
            }
         }

         // The path is relative to the zone element, so only that zone's own cells are read, under
         // the current or the old element name.
         XPathNodeIterator cellsIterator = navigator.Select(string.Format(CultureInfo.InvariantCulture, "{0}/{2} | {1}/{2}", _cellsXmlName, _cellsXmlNameOld, _cellXmlName));
         if (cellsIterator != null)
         {
            if (cellsIterator.MoveNext())
            {
               do
               {
                  // Each call appends one cell to the end of zone.Cells, so the cells end up in
                  // document order.
                  ReadCellXml(cellsIterator.Current, ref zone);
               }
               while (cellsIterator.MoveNext());
            }
         }

         return zone;
      }

      /// <summary>
      /// Reads one cell element and appends it to zone.Cells, growing the array by one. For a zone
      /// with two cell elements, the first call turns a null Cells into a one-element array and the
      /// second resizes it to two. Keys not listed, Id among them, are ignored.
      /// </summary>
      private static void ReadCellXml(XPathNavigator navigator, ref OcrZone zone)
      {
         OcrZoneCell cell;
         OcrZoneCell[] cells = null;

         cell = new OcrZoneCell();
         foreach (KeyValuePair<string, string> pair in XmlHelper.ReadValues(navigator, _valuesName, _valueName))
         {
            if (pair.Key == _cellTypeName)
            {
               // Cell types are parsed with the zone type enum, the same enum WriteXml writes them
               // from.
               cell.CellType = StringHelper.ToEnum<OcrZoneType>(pair.Value);
            }
            else
            if (pair.Key == _boundsName)
            {
               cell.Bounds = StringHelper.ToLogicalRectangle(pair.Value);
            }
            else
            if (pair.Key == _leftBorderStyleName)
            {
               cell.LeftBorderStyle = StringHelper.ToEnum<OcrCellBorderLineStyle>(pair.Value);
            }
            else
            if (pair.Key == _topBorderStyleName)
            {
               cell.TopBorderStyle = StringHelper.ToEnum<OcrCellBorderLineStyle>(pair.Value);
            }
            else
            if (pair.Key == _rightBorderStyleName)
            {
               cell.RightBorderStyle = StringHelper.ToEnum<OcrCellBorderLineStyle>(pair.Value);
            }
            else
            if (pair.Key == _bottomBorderStyleName)
            {
               cell.BottomBorderStyle = StringHelper.ToEnum<OcrCellBorderLineStyle>(pair.Value);
            }
            else
            if (pair.Key == _leftBorderWidthName)
            {
               cell.LeftBorderWidth = StringHelper.ToLogicalLength(pair.Value);
            }
            else
            if (pair.Key == _topBorderWidthName)
            {
               cell.TopBorderWidth = StringHelper.ToLogicalLength(pair.Value);
            }
            else
            if (pair.Key == _rightBorderWidthName)
            {
               cell.RightBorderWidth = StringHelper.ToLogicalLength(pair.Value);
            }
            else
            if (pair.Key == _bottomBorderWidthName)
            {
               cell.BottomBorderWidth = StringHelper.ToLogicalLength(pair.Value);
            }
            else
            if (pair.Key == _backgroundColorName)
            {
               cell.BackgroundColor = StringHelper.ToRasterColor(pair.Value);
            }
            else
            if (pair.Key == _leftBorderColorName)
            {
               cell.LeftBorderColor = StringHelper.ToRasterColor(pair.Value);
            }
            else
            if (pair.Key == _topBorderColorName)
            {
               cell.TopBorderColor = StringHelper.ToRasterColor(pair.Value);
            }
            else
            if (pair.Key == _rightBorderColorName)
            {
               cell.RightBorderColor = StringHelper.ToRasterColor(pair.Value);
            }
            else
            if (pair.Key == _bottomBorderColorName)
            {
               cell.BottomBorderColor = StringHelper.ToRasterColor(pair.Value);
            }
         }

         // A null Cells is treated as empty, so Resize has an array to grow.
         if (zone.Cells == null )
         {
            cells = new OcrZoneCell[0];
         }
         else
         {
            cells = zone.Cells;
         }

         if (cells != null)
         {
            // Array.Resize copies into a new, longer array, so zone.Cells must be assigned again
            // below for the new cell to be kept.
            Array.Resize(ref cells, cells.Length+1);
            cells[cells.Length-1] = cell;
            zone.Cells = cells;
         }
      }
   }
}
