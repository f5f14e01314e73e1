using System.Security;
using Leadtools.Forms.Ocr;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Specifies OCR data files for support DLL types.
   /// </summary>
   internal enum SupportDll
   {
      /// <summary>Specifies the OCR data file for ICR.</summary>
      Icr = 0,
      /// <summary>Specifies the OCR data file for enhanced ICR.</summary>
      Icr2 = 1,
      /// <summary>Specifies the OCR data file for Western Latin languages.</summary>
      Latin1Group = 2,
      /// <summary>Specifies the OCR data file for Eastern Latin languages.</summary>
      Latin2Group = 3,
      /// <summary>Specifies the OCR data file for Cyrillic languages.</summary>
      CyrillicGroup = 4,
      /// <summary>Specifies the OCR data file for Turkish languages.</summary>
      TurkishGroup = 5,
      /// <summary>Specifies the OCR data file for Baltic languages.</summary>
      BalticGroup = 6,
      /// <summary>Specifies the OCR data file for Greek languages.</summary>
      GreekGroup = 7,
      /// <summary>Specifies the OCR data file for engines Data DLLs languages.</summary>
      EngineFormatsSupport = 8,
      /// <summary>Specifies the OCR data file for Japanese, Chinese (Traditional and Simplified), and Korean languages.</summary>
      Asian = 9,
      /// <summary>Specifies the OCR data file for US English.</summary>
      English_lng = 10,
      /// <summary>Specifies the OCR data file for German languages.</summary>
      German_lng = 11,
      /// <summary>Specifies the OCR data file for French languages.</summary>
      French_lng = 12,
      /// <summary>Specifies the OCR data file for Dutch languages.</summary>
      Dutch_lng = 13,
      /// <summary>Specifies the OCR data file for Norwegian languages.</summary>
      Norsk_lng = 14,
      /// <summary>Specifies the OCR data file for Swedish languages.</summary>
      Swedish_lng = 15,
      /// <summary>Specifies the OCR data file for Finnish languages.</summary>
      Finnish_lng = 16,
      /// <summary>Specifies the OCR data file for Danish languages.</summary>
      Danish_lng = 17,
      /// <summary>Specifies the OCR data file for Portuguese languages.</summary>
      Port_lng = 18,
      /// <summary>Specifies the OCR data file for Spanish languages.</summary>
      Spanish_lng = 19,
      /// <summary>Specifies the OCR data file for Italian languages.</summary>
      Italian_lng = 20,
      /// <summary>Specifies the OCR data file for Polish languages.</summary>
      Polish_lng = 21,
      /// <summary>Specifies the OCR data file for Czech languages.</summary>
      Czech_lng = 22,
      /// <summary>Specifies the OCR data file for Hungarian languages.</summary>
      Hungar_lng = 23,
      /// <summary>Specifies the OCR data file for Russian languages.</summary>
      Russian_lng = 24,
      /// <summary>Specifies the OCR data file for Turkish languages.</summary>
      Turkish_lng = 25,
      /// <summary>Specifies the OCR data file for Greek languages.</summary>
      Greek_lng = 26,
   }
}
