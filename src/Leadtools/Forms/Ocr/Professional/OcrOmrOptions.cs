using System;
using System.Xml;
using System.Xml.XPath;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// The OMR options of the zone manager. The engine has no OMR option settings, so the options
   /// are saved with the settings as an empty values element and load back unchanged.
   /// </summary>
   public class OcrOmrOptions : MarshalByRefObject, IOcrOmrOptions
   {
      private static string _valuesXmlName = "values";

      internal OcrOmrOptions(OcrZoneManager owner)
      {
      }

      internal void Initialize()
      {
      }

      internal void DeInitialize()
      {
      }

      internal void WriteXml(XmlDocument document, XmlElement element)
      {
         element.AppendChild(document.CreateElement(_valuesXmlName));
      }

      internal void ReadXml(XPathNavigator nav)
      {
      }
   }
}
