using System;
using System.Collections.Generic;
using Leadtools;
using Leadtools.Forms.Ocr.Professional.Internal;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// OCR Zone Manager
   /// </summary>
   public class OcrZoneManager : MarshalByRefObject, Leadtools.Forms.Ocr.IOcrZoneManager
   {
      /// <summary>
      /// A fixed list, the same for every engine instance and not read from the engine.
      /// "PeformanceSheet" is the real enum member name.
      /// </summary>
      private static readonly OcrZoneType[] _supportedZoneTypes = {
                                                                     OcrZoneType.Text,
                                                                     OcrZoneType.Table,
                                                                     OcrZoneType.Graphic,
                                                                     OcrZoneType.Picture,
                                                                     OcrZoneType.Ignore,
                                                                     OcrZoneType.PeformanceSheet,
                                                                     OcrZoneType.Metadata,
                                                                     OcrZoneType.Tabular
                                                                  };

      private OcrEngine _engine;

      private IOcrOmrOptions _omrOptions;

      private OcrZoneRecognitionModule[] _supportedRecognitionModules;
      private OcrZoneRecognitionModule[] _additionalRecognitionModules;

      private OcrZoneFillMethod[] _supportedFillMethods;
      private OcrZoneFillMethod[] _additionalFillMethods;

      /// <summary>
      /// Retrieves an array of all supported zone types 
      /// </summary>
      /// <returns>Array of supported zone types</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual OcrZoneType[] GetSupportedZoneTypes()
      {
         CheckIfOk();
         // Returns the shared static array itself, so a caller who changes it changes the result
         // for every instance.
         return _supportedZoneTypes;
      }

      /// <summary>
      /// Checks if a specific zone type is supported
      /// </summary>
      /// <param name="zoneType">The zone type to check for support</param>
      /// <returns>
      /// true if the zone type is supported; otherwise false
      /// </returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual bool IsZoneTypeSupported(OcrZoneType zoneType)
      {
         CheckIfOk();
         foreach (OcrZoneType zt in _supportedZoneTypes)
            if (zoneType == zt)
               return true;
         return false;
      }

      /// <summary>
      /// Retrieves an array of all supported recognition modules
      /// </summary>
      /// <returns>Array of OCR Recognition Modules that are supported by the OCR engine</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual OcrZoneRecognitionModule[] GetSupportedRecognitionModules()
      {
         CheckIfOk();
         return _supportedRecognitionModules;
      }

      /// <summary>
      /// Checks if if a specific recognition module is supported 
      /// </summary>
      /// <param name="recognitionModule">The OCR Recognition Module to check if it is supported by the OCR engine</param>
      /// <returns>true if the OCR Recognition Module is supported; otherwise false</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual bool IsRecognitionModuleSupported(OcrZoneRecognitionModule recognitionModule)
      {
         CheckIfOk();
         foreach (OcrZoneRecognitionModule rm in _supportedRecognitionModules)
            if (recognitionModule == rm)
               return true;

         return false;
      }

      /// <summary>
      /// Retrieves an array of additional recognition modules (other OCR Recognition Modules not supported by this engine, 
      /// but could be supported using the right support 
      /// </summary>
      /// <returns>Array of OCR Recognition Modules that are present but not supported by the OCR engine</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual OcrZoneRecognitionModule[] GetAdditionalRecognitionModules()
      {
         CheckIfOk();
         return _additionalRecognitionModules;
      }

      /// <summary>
      /// Retrieves an array of all supported fill methods
      /// </summary>
      /// <returns>Array of OCR Fill Methods that are supported by the OCR engine</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual OcrZoneFillMethod[] GetSupportedFillMethods()
      {
         CheckIfOk();
         return _supportedFillMethods;
      }

      /// <summary>
      /// Checks if a specific fill method is supported
      /// </summary>
      /// <param name="fillMethod">The OCR Fill Method to Check if it is supported</param>
      /// <returns>true if the OCR Fill Method is supported; otherwise false</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual bool IsFillMethodSupported(OcrZoneFillMethod fillMethod)
      {
         CheckIfOk();
         foreach (OcrZoneFillMethod fm in _supportedFillMethods)
            if (fillMethod == fm)
               return true;
         return false;
      }

      /// <summary>
      /// Retrieves an array of additional fill methods (other OCR Fill Methods not not supported by this engine, 
      /// but could be supported using the right support files) 
      /// </summary>
      /// <returns>Array of OCR Fill Methods that are present but not supported by the OCR engine</returns>
      /// <exception cref="System.InvalidOperationException">
      /// Thrown if the engine was not started
      /// </exception>
      public virtual OcrZoneFillMethod[] GetAdditionalFillMethods()
      {
         CheckIfOk();
         return _additionalFillMethods;
      }
      /// <summary>
      /// Returns the OMR Options object that can be used to set OMR properties
      /// </summary>
      /// <returns>The instance of <see cref="OmrOptions"/>class</returns>
      public virtual IOcrOmrOptions OmrOptions
      {
         get
         {
            return _omrOptions;
         }
      }

      internal OcrZoneManager(OcrEngine engine)
      {
         _engine = engine;
         // The OMR options are created here but filled only in Initialize, which must run before
         // they are used.
         _omrOptions = new OcrOmrOptions(this);
      }

      private OcrZoneManager()
      {
      }

      /// <summary>
      /// Until Initialize runs, the four module and fill-method arrays are null, and the
      /// IsXxxSupported methods would throw NullReferenceException.
      /// </summary>
      internal void Initialize()
      {
         ((OcrOmrOptions)_omrOptions).Initialize();

         List<OcrZoneRecognitionModule> supportedModules = new List<OcrZoneRecognitionModule>();
         List<OcrZoneRecognitionModule> additionalModules = new List<OcrZoneRecognitionModule>();
         List<OcrZoneFillMethod> supportedFillMethods = new List<OcrZoneFillMethod>();
         List<OcrZoneFillMethod> additionalFillMethods = new List<OcrZoneFillMethod>();
         supportedModules.Add(OcrZoneRecognitionModule.Basic);
         supportedModules.Add(OcrZoneRecognitionModule.Scanning);
         supportedModules.Add(OcrZoneRecognitionModule.Bubble);
         supportedModules.Add(OcrZoneRecognitionModule.Omr);
         supportedModules.Add(OcrZoneRecognitionModule.Metadata);

         supportedFillMethods.Add(OcrZoneFillMethod.Default);
         supportedFillMethods.Add(OcrZoneFillMethod.Color);
         supportedFillMethods.Add(OcrZoneFillMethod.Window);
         supportedFillMethods.Add(OcrZoneFillMethod.SweepBlack);
         supportedFillMethods.Add(OcrZoneFillMethod.SweepWhite);
         supportedFillMethods.Add(OcrZoneFillMethod.AddBlack);
         supportedFillMethods.Add(OcrZoneFillMethod.AddWhite);
         supportedFillMethods.Add(OcrZoneFillMethod.BoundaryBlack);
         supportedFillMethods.Add(OcrZoneFillMethod.BoundaryWhite);
         supportedFillMethods.Add(OcrZoneFillMethod.Local);

         // PariScript, DotMatrix and Dropout need both ICR support DLLs; if either is missing they
         // are listed as additional, which lets CheckZoneIsSupported report a missing component.
         if (_engine.IsSupportDllPresent(SupportDll.Icr) && _engine.IsSupportDllPresent(SupportDll.Icr2))
         {
            supportedModules.Add(OcrZoneRecognitionModule.PariScript);
            supportedModules.Add(OcrZoneRecognitionModule.DotMatrix);

            supportedFillMethods.Add(OcrZoneFillMethod.Dropout);
         }
         else
         {
            additionalModules.Add(OcrZoneRecognitionModule.PariScript);
            additionalModules.Add(OcrZoneRecognitionModule.DotMatrix);

            additionalFillMethods.Add(OcrZoneFillMethod.Dropout);
         }

         supportedModules.Add(OcrZoneRecognitionModule.Forms1);
         supportedModules.Add(OcrZoneRecognitionModule.Forms2);
         supportedModules.Add(OcrZoneRecognitionModule.Forms3);
         supportedModules.Add(OcrZoneRecognitionModule.Forms4);
         // Traditional and Grid depend on the Asian support DLL in the same way.
         if (_engine.IsSupportDllPresent(SupportDll.Asian))
         {
            supportedModules.Add(OcrZoneRecognitionModule.Traditional);
            supportedFillMethods.Add(OcrZoneFillMethod.Grid);
         }
         else
         {
            additionalModules.Add(OcrZoneRecognitionModule.Traditional);
            additionalFillMethods.Add(OcrZoneFillMethod.Grid);
         }

         supportedFillMethods.Add(OcrZoneFillMethod.Despeckle);

         _supportedFillMethods = supportedFillMethods.ToArray();
         _additionalFillMethods = additionalFillMethods.ToArray();
         _supportedRecognitionModules = supportedModules.ToArray();
         _additionalRecognitionModules = additionalModules.ToArray();
      }

      internal void DeInitialize()
      {
         ((OcrOmrOptions)_omrOptions).DeInitialize();
      }

      internal void CheckIfOk()
      {
         _engine.CheckStarted(true);
      }

      /// <summary>
      /// Checks run in order: zone type, recognition module, fill method, and then license unlocks.
      /// The first failure throws.
      /// </summary>
      internal void CheckZoneIsSupported(OcrZone zone)
      {
         if (!IsZoneTypeSupported(zone.ZoneType))
            throw new InvalidOperationException("Unsupported zone type: " + zone.ZoneType.ToString());

         if (!IsRecognitionModuleSupported(zone.RecognitionModule))
         {
            // A module that is known but not installed raises OcrComponentMissingException; an
            // unknown module raises InvalidOperationException.
            if (Array.IndexOf(_additionalRecognitionModules, zone.RecognitionModule) != -1)
               throw new OcrComponentMissingException(string.Format("Recognition module '{0}' is not available", zone.RecognitionModule.ToString()));

            throw new InvalidOperationException("Unsupported recognition module: " + zone.RecognitionModule.ToString());
         }

         if (!IsFillMethodSupported(zone.FillMethod))
         {
            if (Array.IndexOf(_additionalFillMethods, zone.FillMethod) != -1)
               throw new OcrComponentMissingException(string.Format("Fill method '{0}' is not available", zone.FillMethod.ToString()));

            throw new InvalidOperationException("Unsupported fill method: " + zone.FillMethod.ToString());
         }

         // Even when the DLLs are present, these modules and fill methods also need their support
         // type unlocked, which CheckIfSupportIsUnlocked checks.
         if (zone.RecognitionModule == OcrZoneRecognitionModule.PariScript || zone.RecognitionModule == OcrZoneRecognitionModule.DotMatrix || zone.FillMethod == OcrZoneFillMethod.Dropout)
            SupportHelper.CheckIfSupportIsUnlocked(RasterSupportType.OcrIcr2);

         if (zone.RecognitionModule == OcrZoneRecognitionModule.Metadata || zone.FillMethod == OcrZoneFillMethod.Window)
            SupportHelper.CheckIfSupportIsUnlocked(RasterSupportType.OcrForms4);

         if (zone.RecognitionModule == OcrZoneRecognitionModule.Traditional || zone.FillMethod == OcrZoneFillMethod.Grid)
            SupportHelper.CheckIfSupportIsUnlocked(RasterSupportType.OcrAsian);
      }
   }
}
