using System;
using System.Collections.Generic;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional;
using Leadtools.Forms.DocumentWriters;
using Leadtools;
using Leadtools.Internal;
using System.Xml;
using System.IO;
using System.Text;
using System.Xml.XPath;
using System.Globalization;
using Leadtools.Forms.Internal;

internal partial class Module1
{
#if WINDOWS_NATIVE
    /// <summary>
    /// Zeroes the first int of the structure and returns the same pointer, so the call can be
    /// chained.
    /// </summary>
    internal static unsafe ATL.ci* ConstructCi(ATL.ci* c)
    {
        *(int*)c = 0;
        return c;
    }

    internal static unsafe ATL.ei* ConstructEi(ATL.ei* c)
    {
        *(int*)c = 0;
        return c;
    }

    internal static unsafe ATL.cj* ConstructCj(ATL.cj* c)
    {
        *(int*)c = 0;
        return c;
    }

    internal static unsafe IConnectionPointContainer** GetConnectionPointContainerAddress(ATL.eg* c)
    {
        return (IConnectionPointContainer**)c;
    }

    /// <summary>
    /// Reads the pointer stored in the first field of the structure.
    /// </summary>
    internal static unsafe ATL.eh* DereferenceEg(ATL.eg* c)
    {
        return *(ATL.eh**)c;
    }

    internal static unsafe IConnectionPoint** GetConnectionPointAddress(ATL.ei* c)
    {
        return (IConnectionPoint**)c;
    }

    internal static unsafe ATL.ej* DereferenceEi(ATL.ei* c)
    {
        return *(ATL.ej**)c;
    }

    /// <summary>
    /// The slot at offset 40 must still hold the expected marker value before advising, or AtlThrow
    /// is raised. The same slot then receives the connection cookie from AtlAdvise.
    /// </summary>
    internal static unsafe int DispEventAdvise(ATL._IDispEvent* c, IUnknown* pUnk, _GUID* piid)
    {
        ATL._IDispEvent* vPtrOffset = (ATL._IDispEvent*)((IntPtr)c + 40);
        if (*(int*)vPtrOffset != -16843010)
        {
            AtlThrow(-2147467259);
        }
        return AtlAdvise(pUnk, (IUnknown*)c, piid, (uint*)vPtrOffset);
    }

#endif
    /// <summary>
    /// The document writer calls this at each export stage. Returning -100 once the user has
    /// canceled makes the writer stop; any other stage returns 1 so export goes on.
    /// </summary>
    internal static int OnDocumentWriterOperation(object ocrData, DOCWRTOCR_OPERATION operation, int pageIndex)
    {
        OcrDocumentWriterHelper ocrHelper = ocrData as OcrDocumentWriterHelper;

        switch (operation)
        {
            case DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_DOCUMENT:
                // This outer ExportDocument operation spans the whole export and stays open until
                // DOCWRTOCR_AFTER_DOCUMENT ends it.
                ocrHelper._callbackHelper.BeginManualOperation(OcrProgressOperation.ExportDocument, 0, 100);
                break;
            case DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_DOCUMENT:
                ocrHelper._callbackHelper.EndManualOperation();
                break;
            case DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_PAGE:
                ocrHelper._callbackHelper.BeginPage();
                // The ExportPage progress operation is started only once, before the first page
                // (index 0), not again for each page.
                if (pageIndex == 0)
                {
                    ocrHelper._callbackHelper.BeginManualOperation(OcrProgressOperation.ExportPage, 0, 100);
                }
                break;
            case DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_PAGE:
                ocrHelper._callbackHelper.EndPage();
                break;
            case DOCWRTOCR_OPERATION.DOCWRTOCR_BEFORE_PAGE_EXPORT:
                // The ExportPage operation opened before the first page is closed first, so that
                // begin and end calls stay paired before a new ExportDocument operation opens for
                // this page's export.
                if (pageIndex == 0)
                    ocrHelper._callbackHelper.EndManualOperation();
                ocrHelper._callbackHelper.BeginManualOperation(OcrProgressOperation.ExportDocument, 0, 100);
                break;
            case DOCWRTOCR_OPERATION.DOCWRTOCR_AFTER_PAGE_EXPORT:
                ocrHelper._callbackHelper.EndManualOperation();
                break;
            default:
                break;
        }

        // Cancellation is checked after every stage, including unknown ones, so the writer learns
        // of it at its next callback.
        if (ocrHelper._callbackHelper.IsCanceled)
            return -100;
        else
            return 1;
    }

    /// <summary>
    /// Fills the writer's bitmap handle for a page from the page's current image.
    /// </summary>
    internal static unsafe void GetPageBitmap(object ocrData, void* reserved, uint pageIndex, _BITMAPHANDLE* bitmapHandle)
    {
        OcrDocumentWriterHelper ocrHelper = ocrData as OcrDocumentWriterHelper;

        RasterImage image = ocrHelper._ocrDocument.Pages[(int)pageIndex].GetRasterImage(OcrPageType.Current);
        // The whole handle structure is copied, so the writer's handle points at the same pixel
        // data as the page image.
        LtSystemExports.L_MemoryCopy(bitmapHandle, image.CurrentBitmapHandle.ToPointer(), (uint)sizeof(_BITMAPHANDLE));
        // The copied handle still points at the image's data, so disposing the image must not free
        // it.
        image.NoFreeDataOnDispose = true;
    }

    /// <summary>
    /// The first int of the page properties is a flag: 1 if the page has been recognized, 0 if not.
    /// </summary>
    internal static unsafe void GetPageProperties(object ocrData, void* reserved, uint pageIndex, _DOCWRTOCR_PAGE_PROPS* props)
    {
        OcrDocumentWriterHelper ocrHelper = ocrData as OcrDocumentWriterHelper;

        IOcrPage ocrPage = ocrHelper._ocrDocument.Pages[(int)pageIndex];
        props->isRecognized = ocrPage.IsRecognized ? 1 : 0;
    }

    internal static unsafe uint GetZoneCount(object ocrData, void* reserved, uint pageIndex)
    {
        OcrDocumentWriterHelper ocrHelper = ocrData as OcrDocumentWriterHelper;

        IOcrPage ocrPage = ocrHelper._ocrDocument.Pages[(int)pageIndex];
        return (uint)ocrPage.Zones.Count;
    }

    /// <summary>
    /// Reports one zone to the writer. The first int is a type code, then four ints give the bounds
    /// in pixels.
    /// </summary>
    internal static unsafe void GetZoneProperties(object ocrData, void* reserved, uint pageIndex, uint zoneIndex, _DOCWRTOCR_ZONE_PROPS* props)
    {
        OcrDocumentWriterHelper ocrHelper = ocrData as OcrDocumentWriterHelper;
        IOcrPage ocrPage = ocrHelper._ocrDocument.Pages[(int)pageIndex];
        OcrZone zone = ocrPage.Zones[(int)zoneIndex];

        // Find out the zone type and set the appropriate value in *props
        if (zone.FillMethod == OcrZoneFillMethod.Zonal)
        {
            props->type = 2;
        }
        else
        {
            // A zonal fill method takes priority over the zone type, so such a zone is always
            // reported with code 2, the same as graphic, image-text and barcode zones.
            switch (zone.ZoneType)
            {
                case OcrZoneType.Table:
                    props->type = 1;
                    break;
                case OcrZoneType.Graphic:
                case OcrZoneType.ImageText:
                case OcrZoneType.Barcode:
                    props->type = 2;
                    break;
                case OcrZoneType.AdvancedText:
                    props->type = 3;
                    break;
                case OcrZoneType.AdvancedTable:
                    props->type = 4;
                    break;
                default:
                    props->type = 0;
                    break;
            }
        }

        // Bounds are turned into pixels at the page's own DPI. They are written as left, top,
        // right, bottom, where right = X + Width; for example X 10 and Width 100 give right 110.
        LeadRect rc = zone.Bounds.ToRectangle(ocrPage.DpiX, ocrPage.DpiY);
        props->left = rc.X;
        props->top = rc.Y;
        props->right = rc.X + rc.Width;
        props->bottom = rc.Y + rc.Height;
        // Only table zones carry cell data. Other types leave the rest of the props untouched.
        if (zone.ZoneType == OcrZoneType.Table)
        {
            if (zone.Cells != null && zone.Cells.Length > 0)
            {
                CopyCellData(ocrPage, zone.Cells, props);
            }
            else
            {
                // We have to auto detect cells since it is an unrecognized new table zone
                (ocrPage.TableZoneManager as OcrTableZoneManager).InternalAutoDetectCells((int)zoneIndex, true);

                OcrZone newZone = ocrPage.Zones[(int)zoneIndex];
                if (newZone.Cells != null)
                    CopyCellData(ocrPage, newZone.Cells, props);

                // Restore un-auto-detected zones
                ocrPage.Zones[(int)zoneIndex] = zone;
            }
        }
    }

#if WINDOWS_NATIVE
    /// <summary>
    /// The destination holds 40 characters; _Count says how many to copy from the source.
    /// </summary>
    internal static unsafe int CopyString(a.nm* _Dest, char* _Source, uint _Count)
    {
        return wcsncpy_s((char*)_Dest, 40u, _Source, _Count);
    }
#endif

    internal static unsafe _BITMAPHANDLE* ToBitmapHandle(IntPtr ptr)
    {
        return (_BITMAPHANDLE*)ptr.ToPointer();
    }

    internal static unsafe void CopyBitmapHandle(_BITMAPHANDLE* dest, _BITMAPHANDLE* src, uint count)
    {
        LtSystemExports.L_MemoryCopy(dest, src, count);
    }

    internal static void AppendAttribute(XmlDocument doc, XmlElement element, string name, string value)
    {
        element.Attributes.Append(XmlHelper.CreateAttribute(doc, name, value));
    }

    internal static XmlElement CreateRootElement(XmlDocument doc, string rootName)
    {
        XmlElement root = doc.CreateElement(rootName);
        doc.AppendChild(root);

        return root;
    }

    /// <summary>
    /// Writes all zones under one zones element that has no page number. LoadZones reads such an
    /// element through its fallback into page 1.
    /// </summary>
    internal static void SaveZones(string fileName, Stream stream, IOcrZoneCollection zones)
    {
        XmlTextWriter xtw;
        XmlDocument doc = SaveXml(zones);

        xtw = CreateXmlTextWriter(fileName, stream);
        try
        {
            doc.WriteTo(xtw);
        }
        finally
        {
            // Flushing in finally pushes the written XML out even if WriteTo throws. Only a writer
            // opened on a file name is closed; a caller's stream stays open and remains the
            // caller's to dispose.
            xtw.Flush();
            if (fileName != null)
                xtw.Close();
        }
    }

    /// <summary>
    /// Updates one page's zones in a file or stream and leaves the other pages' entries in place;
    /// a target that holds no zones document is started anew.
    /// </summary>
    internal static void SaveZones(string fileName, Stream stream, IOcrZoneCollection zones, int pageNumber)
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        try
        {
            if (fileName != null)
                doc.Load(fileName);
            else
            {
                // The stream is read from its start, as it is rewritten from its start below.
                stream.Position = 0;
                doc.Load(stream);
            }
        }
        catch (Exception)
        {
            // When the existing content cannot be loaded, the writer lays down a new header and an
            // empty root element over the same target, and then the document is loaded again.
            CreateRootElement(doc, MyConstants._rootXmlName);
            if (stream != null)
            {
                stream.Position = 0;
                stream.SetLength(0);
            }
            XmlTextWriter xtw = CreateXmlTextWriter(fileName, stream);
            try
            {
                doc.WriteTo(xtw);
            }
            finally
            {
                xtw.Flush();
                if (fileName != null)
                    xtw.Close();
            }

            if (fileName != null)
                doc.Load(fileName);
            else
            {
                stream.Position = 0;
                doc.Load(stream);
            }
        }

        // Select the old zones elements of this page them and remove them
        XmlNode oldZonesElement = doc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture,
            "{0}/{1}[@{2}='{3}']", MyConstants._rootXmlName, MyConstants._zonesXmlName, MyConstants._pageNumberXmlName, pageNumber));

        // Create the new zones element
        XmlElement zonesElement = doc.CreateElement(MyConstants._zonesXmlName);
        XmlAttribute attribute = doc.CreateAttribute(MyConstants._pageNumberXmlName, doc.NamespaceURI);
        attribute.Value = pageNumber.ToString();
        zonesElement.Attributes.Append(attribute);

        // The new element is inserted after the old one before that one is removed, so the page
        // keeps its position among the other pages.
        if (oldZonesElement != null)
        {
            // Insert the new zones element and remove the old one
            oldZonesElement.ParentNode.InsertAfter(zonesElement, oldZonesElement);
            oldZonesElement.ParentNode.RemoveChild(oldZonesElement);
        }
        else
        {
            // Append the zones element
            doc.SelectSingleNode(MyConstants._rootXmlName).AppendChild(zonesElement);
        }

        if (zones != null && zones.Count > 0)
        {
            foreach (OcrZone zone in zones)
            {
                System.Xml.XmlElement zoneElement = doc.CreateElement(MyConstants._zoneXmlName);
                SaveZoneToXML(zones, zone, doc, zoneElement);
                zonesElement.AppendChild(zoneElement);
            }
        }

        // The whole document is saved back, other pages included, over the stream's old content.
        if (fileName != null)
            doc.Save(fileName);
        else
        {
            stream.Position = 0;
            stream.SetLength(0);
            doc.Save(stream);
        }
    }

    internal static void SavePages(string fileName, Stream stream, IOcrPageCollection pages)
    {
        XmlTextWriter xtw;
        XmlDocument doc = SaveXml(pages);

        xtw = CreateXmlTextWriter(fileName, stream);
        try
        {
            doc.WriteTo(xtw);
        }
        finally
        {
            xtw.Flush();
            if (fileName != null)
                xtw.Close();
        }
    }

    /// <summary>
    /// Returns the zones per 1-based page number. Each listed page's zones are cleared, but the
    /// loaded collections are only returned and are not attached to the pages.
    /// </summary>
    internal static Dictionary<int, IOcrZoneCollection> LoadZones(string fileName, Stream stream, OcrDocument ocrDocument)
    {
        XPathDocument doc;
        XmlReaderSettings settings = new XmlReaderSettings();
        // DTDs are ignored and no resolver is set, so loading never fetches external entities.
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        if (fileName != null)
        {
            using (XmlReader reader = XmlReader.Create(fileName, settings))
                doc = new XPathDocument(reader);
        }
        else
        {
            using (XmlReader reader = XmlReader.Create(stream, settings))
                doc = new XPathDocument(reader);
        }

        XPathNavigator nav = doc.CreateNavigator();
        int pageNumber;
        List<OcrZoneCell> cells;
        Dictionary<int, IOcrZoneCollection> dic = new Dictionary<int, IOcrZoneCollection>();

        {
            XPathNodeIterator zonesIterator = nav.Select(string.Format(CultureInfo.InvariantCulture,
                "{0}/{1}", MyConstants._rootXmlName, MyConstants._zonesXmlName));
            if (zonesIterator.MoveNext())
            {
                do
                {
                    XPathNavigator zonesNavigator = zonesIterator.Current;
                    string zonePageNumberString = zonesNavigator.GetAttribute(MyConstants._pageNumberXmlName, zonesNavigator.NamespaceURI);
                    // A page number seen twice keeps its first entry; later duplicates are
                    // skipped, as are numbers outside 1 to the page count.
                    if (zonePageNumberString != null && int.TryParse(zonePageNumberString, out pageNumber))
                    {
                        if (!dic.ContainsKey(pageNumber) && pageNumber >= 1 && pageNumber <= ocrDocument.Pages.Count)
                        {
                            // Page numbers in the XML are 1-based, so page n is index n - 1.
                            OcrPage ocrPage = ocrDocument.Pages[pageNumber - 1] as OcrPage;
                            ocrPage.Zones.Clear();
                            IOcrZoneCollection zones = new OcrZoneCollection(ocrPage);
                            
                            XPathNodeIterator iterator = zonesNavigator.Select(string.Format(CultureInfo.InvariantCulture, "{0}", MyConstants._zoneXmlName));
                            if (iterator.MoveNext())
                            {
                                do
                                {
                                    XPathNavigator navigator = iterator.Current;
                                    cells = new List<OcrZoneCell>();
                                    OcrZone zone = LoadZoneFromXML(navigator, cells);
                                    // Cells gathered while loading are attached only when there
                                    // are any, so a zone without cells keeps the value it had
                                    // after loading.
                                    if (cells != null && cells.Count > 0)
                                    {
                                        zone.Cells = cells.ToArray();
                                    }
                                    zones.Add(zone);
                                }
                                while (iterator.MoveNext());
                            }
                            dic.Add(pageNumber, zones);
                        }
                    }
                    else if (!dic.ContainsKey(1))
                    {
                        // A zones element with no page number, or with one that does not parse as
                        // an int, is treated as a single-page layout. The first zones element in
                        // the source is loaded into page 1, unless page 1 was already read; a
                        // stream is read again from its start.
                        OcrPage ocrPage = ocrDocument.Pages[0] as OcrPage;
                        ocrPage.Zones.Clear();
                        if (stream != null)
                            stream.Position = 0;
                        IOcrZoneCollection zones = LoadDataFromDocumentXML(ocrPage, fileName, stream);
                        if (zones != null)
                            dic.Add(1, zones);
                    }
                }
                while (zonesIterator.MoveNext());
            }
        }

        return dic;
    }

    /// <summary>
    /// Reads only the first zones element in the source and ignores any page number on it. If there
    /// is none, it returns an empty collection.
    /// </summary>
    internal static IOcrZoneCollection LoadDataFromDocumentXML(OcrPage page, string fileName, Stream stream)
    {
        XPathDocument doc;
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        if (fileName != null)
        {
            using (XmlReader reader = XmlReader.Create(fileName, settings))
                doc = new XPathDocument(reader);
        }
        else
        {
            using (XmlReader reader = XmlReader.Create(stream, settings))
                doc = new XPathDocument(reader);
        }

        XPathNavigator nav = doc.CreateNavigator();
        List<OcrZoneCell> cells;

        IOcrZoneCollection zones = new OcrZoneCollection(page);

        // Get all zones
        XPathNodeIterator iterator = nav.Select(string.Format(CultureInfo.InvariantCulture,
            "{0}/{1}", MyConstants._rootXmlName, MyConstants._zonesXmlName));
        if (iterator.MoveNext())
        {
            XPathNavigator zonesNavigator = iterator.Current;
            iterator = zonesNavigator.Select(string.Format(CultureInfo.InvariantCulture,
                "{0}", MyConstants._zoneXmlName));

            // Iterate through all zone elements under this zones element.
            // Retrieve the zones one by one.
            if (iterator.MoveNext())
            {
                do
                {
                    XPathNavigator zoneNavigator = iterator.Current;
                    cells = new List<OcrZoneCell>();
                    OcrZone zone = LoadZoneFromXML(zoneNavigator, cells);
                    if (cells != null && cells.Count > 0)
                    {
                        zone.Cells = cells.ToArray();
                    }
                    zones.Add(zone);
                }
                while (iterator.MoveNext());
            }
        }

        return zones;
    }

    /// <summary>
    /// Returns the zones of the first zones element whose page number equals pageNumber. If no
    /// element matches, it returns an empty collection.
    /// </summary>
    internal static IOcrZoneCollection LoadDataFromDocumentXML(OcrPage page, string fileName, Stream stream, int pageNumber)
    {
        XPathDocument doc;
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        if (fileName != null)
        {
            using (XmlReader reader = XmlReader.Create(fileName, settings))
                doc = new XPathDocument(reader);
        }
        else
        {
            using (XmlReader reader = XmlReader.Create(stream, settings))
                doc = new XPathDocument(reader);
        }

        XPathNavigator nav = doc.CreateNavigator();
        List<OcrZoneCell> cells;

        IOcrZoneCollection zones = new OcrZoneCollection(page);

        XPathNodeIterator iterator = nav.Select(string.Format(CultureInfo.InvariantCulture,
            "{0}/{1}", MyConstants._rootXmlName, MyConstants._zonesXmlName));
        if (iterator.MoveNext())
        {
            // Iterate through zones elements to search for the zones element with the given page number.
            // If that zones element is found then retrive all zone elements under it and then exit.
            do
            {
                XPathNavigator zonesNavigator = iterator.Current;
                string zonePageNumberString = zonesNavigator.GetAttribute(MyConstants._pageNumberXmlName, zonesNavigator.NamespaceURI);
                int zonePageNumber;
                if (zonePageNumberString != null && int.TryParse(zonePageNumberString, out zonePageNumber) && zonePageNumber == pageNumber)
                {
                    XPathNodeIterator zoneIterator = zonesNavigator.Select(string.Format(CultureInfo.InvariantCulture,
                        "{0}", MyConstants._zoneXmlName));

                    // Iterate through all zone elements under this zones element.
                    // Retrieve the zones one by one.
                    if (zoneIterator.MoveNext())
                    {
                        do
                        {
                            XPathNavigator navigator = zoneIterator.Current;
                            cells = new List<OcrZoneCell>();
                            OcrZone zone = LoadZoneFromXML(navigator, cells);
                            if (cells != null && cells.Count > 0)
                            {
                                zone.Cells = cells.ToArray();
                            }
                            zones.Add(zone);
                        }
                        while (zoneIterator.MoveNext());
                    }
                    return zones;
                }
            }
            while (iterator.MoveNext());
        }

        return zones;
    }

    /// <summary>
    /// The writer encodes as UTF-16 (Encoding.Unicode), matching the encoding the declaration
    /// states.
    /// </summary>
    internal static XmlTextWriter CreateXmlTextWriter(string fileName, Stream stream)
    {
        XmlTextWriter xtw;
        if (fileName != null)
            xtw = new XmlTextWriter(fileName, Encoding.Unicode);
        else
            xtw = new XmlTextWriter(stream, Encoding.Unicode);
        xtw.Indentation = 3;
        xtw.Formatting = Formatting.Indented;

        xtw.WriteProcessingInstruction("xml", @"version=""1.0"" encoding=""UTF-16"" standalone=""yes""");

        return xtw;
    }

    internal static XmlDocument SaveXml(IOcrZoneCollection zones)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement(MyConstants._rootXmlName);
        doc.AppendChild(root);

        XmlElement zonesElement = doc.CreateElement(MyConstants._zonesXmlName);
        root.AppendChild(zonesElement);

        if (zones != null && zones.Count > 0)
        {
            foreach (OcrZone zone in zones)
            {
                System.Xml.XmlElement zoneElement = doc.CreateElement(MyConstants._zoneXmlName);
                SaveZoneToXML(zones, zone, doc, zoneElement);
                zonesElement.AppendChild(zoneElement);
            }
        }

        return doc;
    }

    /// <summary>
    /// Zones elements get page numbers 1, 2, 3... in page enumeration order. This matches the
    /// 1-based lookup in LoadZones.
    /// </summary>
    internal static XmlDocument SaveXml(IOcrPageCollection pages)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement(MyConstants._rootXmlName);
        doc.AppendChild(root);

        XmlElement zonesElement;
        int pageNumber = 1;
        foreach (IOcrPage page in pages)
        {
            zonesElement = doc.CreateElement(MyConstants._zonesXmlName);

            // The counter is raised after its value is written, so the first page is numbered 1.
            AppendAttribute(doc, zonesElement, MyConstants._pageNumberXmlName, pageNumber++.ToString());

            root.AppendChild(zonesElement);

            IOcrZoneCollection zones = page.Zones;
            if (zones != null && zones.Count > 0)
            {
                foreach (OcrZone zone in zones)
                {
                    System.Xml.XmlElement zoneElement = doc.CreateElement(MyConstants._zoneXmlName);
                    SaveZoneToXML(zones, zone, doc, zoneElement);
                    zonesElement.AppendChild(zoneElement);
                }
            }
        }

        return doc;
    }
}
