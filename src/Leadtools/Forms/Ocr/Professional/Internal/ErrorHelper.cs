/*
 * Maps a numeric return code to a fixed English message through one large switch, returning
 * "Unknown error." for any value without a case. ExceptionHelper.Check in the helper file below
 * calls it to build the text of the OcrException it throws, and passes the same code on as the
 * exception's number. The class keeps no state, so results depend only on the argument. Some texts
 * are shared by several codes, so the message alone does not identify which code was hit.
 */
using System;

namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Holds no fields and needs no setup before GetString is called.
   /// </summary>
   internal static class ErrorHelper
   {
      /// <summary>
      /// Takes a long, but every case label is an int constant widened to long, so any value
      /// outside the int range always reaches the default branch. Example: GetString(-2147172092)
      /// returns "File not found.", and GetString(1) returns "Unknown error." because no case lists
      /// 1.
      /// </summary>
      public static string GetString(long code)
      {
         // Assigned in every branch, default included, so it is always definitely set by the time
         // of the return.
         String str;
         // Cases come in runs of nearby values, and each run's messages concern one area. A value
         // that falls in a gap inside a run has no text of its own and gets the default message.
         switch (code)
         {
            // File handling run: the values go up by one with no gaps, from -2147172095 through
            // -2147172067, 29 codes in all.
            case (-2147172095): str = "File operation internal error."; break;
            case (-2147172094): str = "File handling syntax error."; break;
            case (-2147172093): str = "File open error."; break;
            case (-2147172092): str = "File not found."; break;
            case (-2147172091): str = "File read error."; break;
            case (-2147172090): str = "File write error."; break;
            case (-2147172089): str = "File access denied."; break;
            case (-2147172088): str = "File removal error."; break;
            case (-2147172087): str = "File creation error."; break;
            case (-2147172086): str = "File seek error."; break;
            case (-2147172085): str = "Out of memory during file I/O."; break;
            case (-2147172084): str = "Disk full."; break;
            case (-2147172083): str = "File I/O error."; break;
            case (-2147172082): str = "Sharing violation."; break;
            case (-2147172081): str = "File already exists"; break;
            case (-2147172080): str = "Invalid flag specified in a function call"; break;
            case (-2147172079): str = "Invalid parameter specified in a function call"; break;
            case (-2147172078): str = "File locking error"; break;
            case (-2147172077): str = "Directory is not empty"; break;
            case (-2147172076): str = "Invalid handle specified in a function call"; break;
            case (-2147172075): str = "File size limit error."; break;
            case (-2147172074): str = "Mutex is not available"; break;
            case (-2147172073): str = "Mutex cannot be created"; break;
            case (-2147172072): str = "Mutex cannot be released"; break;
            case (-2147172071): str = "File system initialization error."; break;
            case (-2147172070): str = "File Manager's module quit error"; break;
            case (-2147172069): str = "Function call not implemented yet"; break;
            case (-2147172068): str = "Invalid pointer specified in a function call"; break;
            case (-2147172067): str = "The specified flag combination is not supported"; break;
            // Memory run with only two codes. The values between the end of the file run and this
            // one have no case.
            case (-2147171839): str = "Not enough memory for this memory operation."; break;
            case (-2147171838): str = "Invalid pointer to a memory object."; break;
            // Code page and character set run. There is no case for -2147171581 or -2147171575, so
            // both give "Unknown error.".
            case (-2147171583): str = "Illegal internal code as a parameter."; break;
            case (-2147171582): str = "Set parameter is not acceptable (e.g. size mismatch.)"; break;
            case (-2147171580): str = "Error while loading the Code Page Definition file (RECOGN.SET)."; break;
            case (-2147171579): str = "Length of exported code exceeds buffer size."; break;
            case (-2147171578): str = "Character conversion is not available for the given character."; break;
            case (-2147171577): str = "Conflict: The selected Code Page does not support some characters in the selected languages: there is no exact code in the Code Page for them."; break;
            case (-2147171576): str = "Character Set and Code Pages module initialization error."; break;
            case (-2147171574): str = "There are no matching languages."; break;
            // Engine run: configuration, licensing, modules, settings files and abort or timeout
            // conditions. -2147171324 and -2147171301 through -2147171298 have no case here.
            case (-2147171327): str = "Inconsistent Engine configuration."; break;
            case (-2147171326): str = "Engine initialization error: or no appropriate license."; break;
            case (-2147171325): str = "Engine termination error."; break;
            // Two codes cover ending a process from the application side. This one reports an
            // abort; the next one reports a stop that keeps the recognized text.
            case (-2147171323): str = "Application has aborted the current process."; break;
            case (-2147171322): str = "Application has terminated the current recognition process. Recognized text is kept."; break;
            case (-2147171321): str = "Module not present."; break;
            case (-2147171320): str = "OS could not load a module."; break;
            case (-2147171319): str = "Missing entry in a module."; break;
            case (-2147171318): str = "Invalid module."; break;
            case (-2147171317): str = "Module initialization error."; break;
            case (-2147171316): str = "The requested function is unavailable: or there is no appropriate license."; break;
            case (-2147171315): str = "General error in the Engine."; break;
            case (-2147171314): str = "General Protection Fault in the Engine."; break;
            case (-2147171313): str = "Unsupported operating system."; break;
            case (-2147171312): str = "Syntax error in the specified Engine Settings file."; break;
            case (-2147171311): str = "Invalid setting."; break;
            case (-2147171310): str = "Hardlock not found or hardlock service has not been started."; break;
            case (-2147171309): str = "Invalid license or Engine Licence file not found."; break;
            case (-2147171308): str = "Invalid parameters."; break;
            case (-2147171307): str = "Engine is busy."; break;
            case (-2147171306): str = "Evaluation date of the Engine has expired."; break;
            case (-2147171305): str = "Recognition process TimeOut."; break;
            case (-2147171304): str = "Format error in the actual file."; break;
            // Trailing spaces in some texts, as in this one, are part of the returned string, so
            // exact comparisons against these messages must include them.
            case (-2147171303): str = "Current session is invalid. "; break;
            case (-2147171302): str = "Non-implemented feature."; break;
            case (-2147171297): str = "License Manager error."; break;
            // Image file input/output run: reading, writing, opening, formats, paging and
            // appending.
            case (-2147170815): str = "Image file read error."; break;
            case (-2147170814): str = "Image file write error."; break;
            case (-2147170813): str = "Image file I/O module initialization error"; break;
            case (-2147170812): str = "Image file open error."; break;
            case (-2147170811): str = "Image file close error."; break;
            case (-2147170810): str = "Image file create error."; break;
            case (-2147170809): str = "Out of memory during image file I/O."; break;
            case (-2147170808): str = "Not supported image file format or image file type."; break;
            case (-2147170807): str = "Required TIFF basic tag is missing."; break;
            case (-2147170806): str = "Error in image compression."; break;
            case (-2147170805): str = "Unknown image format."; break;
            case (-2147170804): str = "Non-existent page number."; break;
            case (-2147170803): str = "File format error."; break;
            case (-2147170802): str = "Color PCX file is not supported."; break;
            case (-2147170801): str = "Temporary file handling error."; break;
            case (-2147170800): str = "Appending not allowed."; break;
            case (-2147170799): str = "Writing into a non-empty file without IMF append mode specified."; break;
            case (-2147170798): str = "Microsoft Fax viewer missing or not installed."; break;
            // -2147170797 and -2147170796 have no case, so they get the default text.
            case (-2147170795): str = "In case of PDF saving the append flag must be true "; break;
            // "Internal use only" is returned for several codes in different runs. Callers that
            // need to tell these apart must keep the numeric code, which Check passes to
            // OcrException along with this text.
            case (-2147170559): str = "Internal use only"; break;
            // Image processing run: memory, geometry, resolution, bit depth, handles and zone
            // operations. -2147170547, -2147170543 and -2147170542 have no case.
            case (-2147170558): str = "Not enough memory during image processing."; break;
            case (-2147170557): str = "Invalid rectangle dimensions."; break;
            case (-2147170556): str = "Non-supported resolution."; break;
            case (-2147170555): str = "Image not found."; break;
            case (-2147170554): str = "Cannot process compressed image."; break;
            case (-2147170553): str = "Invalid bitmap address."; break;
            case (-2147170552): str = "Unsupported BitsPerPixel value."; break;
            case (-2147170551): str = "Internal use only"; break;
            case (-2147170550): str = "Invalid image handle."; break;
            case (-2147170549): str = "Buffer overflow during processing the image."; break;
            case (-2147170548): str = "Image operation denied."; break;
            case (-2147170546): str = "Non-supported image size."; break;
            case (-2147170545): str = "Operation not supported on this image."; break;
            case (-2147170544): str = "Invalid zone operation."; break;
            case (-2147170541): str = "Neither of the anchor zones were found."; break;
            // Page lookup run, two codes.
            case (-2147170303): str = "Page not found."; break;
            case (-2147170302): str = "Page handle not found."; break;
            // Engine manager and zone list run. Its zone texts appear again among the non-negative
            // codes below, each with a different number.
            case (-2147170047): str = "Engine manager module error."; break;
            case (-2147170044): str = "No zone in the zone list."; break;
            case (-2147170042): str = "Invalid zone index."; break;
            case (-2147170041): str = "Internal use only"; break;
            case (-2147170040): str = "Internal use only"; break;
            case (-2147170039): str = "Invalid zone coordinates."; break;
            case (-2147170038): str = "Invalid zone shape (not rectangular)."; break;
            // Each recognition module gets its own run, starting at its own value. This one
            // belongs to the first module and covers its setup, knowledge base file and internal
            // faults.
            case (-2147169791): str = "MOR recognition module initialization error."; break;
            case (-2147169790): str = "DOS error during recognition."; break;
            case (-2147169789): str = "Knowledge base file for MOR recognition module not found (RECOGN.BCT)."; break;
            case (-2147169788): str = "Knowledge base file for MOR recognition module corrupted (RECOGN.BCT)."; break;
            case (-2147169787): str = "Incorrect knowledge base file version (RECOGN.BCT)."; break;
            case (-2147169786): str = "Image size too large."; break;
            case (-2147169785): str = "File corrupted."; break;
            case (-2147169784): str = "Internal error in the MOR recognition module."; break;
            case (-2147169783): str = "General Protection Fault in the MOR recognition module."; break;
            // Single-code runs for two recognition modules. Only the first value of each run has a
            // case.
            case (-2147169279): str = "Dot-matrix recognition error."; break;
            case (-2147169023): str = "Checkmark recognition error."; break;
            case (-2147168767): str = "Knowledge base file for HNR module corrupted."; break;
            // ICR module run, five consecutive codes.
            case (-2147168511): str = "ICR module internal error."; break;
            case (-2147168510): str = "Knowledge base file for ICR module not found (*.REC)."; break;
            case (-2147168509): str = "Character Set is empty for the ICR module."; break;
            case (-2147168508): str = "The specified Character Set not fully supported by the ICR recognition module."; break;
            case (-2147168507): str = "ICR specfile not found."; break;

            // Spell checking and user dictionary run. The case for -2147168245 is absent, so that
            // value gives the default text.
            case (-2147168255): str = "Not enough memory for the SPL module."; break;
            case (-2147168254): str = "Uninitialized spell object."; break;
            case (-2147168253): str = "Spell file open error."; break;
            case (-2147168252): str = "Spell file read error."; break;
            case (-2147168251): str = "User dictionary write error."; break;
            case (-2147168250): str = "Invalid file format (TEV.SZO)."; break;
            case (-2147168249): str = "Module initialization error (e.g. ICDLLWIN.DLL)."; break;
            case (-2147168248): str = "User dictionary close error."; break;
            case (-2147168247): str = "Illegal language setting."; break;
            case (-2147168246): str = "Internal spell function call with a wrong handle."; break;
            case (-2147168244): str = "Internal checking error."; break;
            case (-2147168243): str = "Item already exists in the User dictionary."; break;
            case (-2147168242): str = "Item does not exist in the User dictionary."; break;
            // The text lists the colons used to separate its parts.
            case (-2147168241): str = "Item is incorrect (NULL pointer: empty word: or illegal regular expression pattern)."; break;
            case (-2147168240): str = "Section does not exist in the User dictionary."; break;
            case (-2147168239): str = "Regular expression syntax error."; break;

            // A short run with generic initialization, parameter and internal error texts.
            // -2147167997 has no case.
            case (-2147167999): str = "Initialization error."; break;
            case (-2147167998): str = "Parameter error."; break;
            case (-2147167996): str = "Internal error in the Engine."; break;
            // Single-code initialization failures for four more recognition modules, each with its
            // own value.
            case (-2147167487): str = "Matrix matching recognition module initialization error."; break;
            case (-2147166975): str = "M/TEXT recognition module initialization error."; break;
            case (-2147166719): str = "Fireworx recognition module initialization error."; break;
            case (-2147166207): str = "MNG recognition module initialization error."; break;
            // Settings tree run: node handles, setting types, settings file content and symbolic
            // links. -2147165944 has no case.
            case (-2147165951): str = "StsMan invalid node handle error."; break;
            case (-2147165950): str = "No settings in node."; break;
            case (-2147165949): str = "Improper setting type."; break;
            case (-2147165948): str = "Operation not allowed for setting or node."; break;
            case (-2147165947): str = "Invalid parameter."; break;
            case (-2147165946): str = "Settings file content invalid."; break;
            case (-2147165945): str = "Node not found."; break;
            case (-2147165943): str = "The reference of a symbolic link subtree is invalid or the referenced setting does not exist yet."; break;

            // Run of general errors for the document and converter layer: object IDs, file
            // operations, parameters, conversion and output.
            case (-2147165690): str = "General RCD Error."; break;
            case (-2147165689): str = "No such Object ID."; break;
            case (-2147165688): str = "Wrong Object ID. "; break;
            case (-2147165687): str = "Wrong object type "; break;
            case (-2147165686): str = "General file operation error."; break;
            case (-2147165685): str = "File cannot be opened."; break;
            case (-2147165684): str = "File cannot be closed."; break;
            case (-2147165683): str = "File seeking error"; break;
            case (-2147165682): str = "File reading error."; break;
            case (-2147165681): str = "File writing error."; break;
            case (-2147165680): str = "Wrong file format."; break;
            case (-2147165679): str = "Invalid internal parameter."; break;
            case (-2147165678): str = "Invalid internal range."; break;
            case (-2147165677): str = "Invalid function call."; break;
            case (-2147165676): str = "Conversion error."; break;
            case (-2147165675): str = "Wrong Lecso version."; break;
            case (-2147165674): str = "Image operation error."; break;
            case (-2147165673): str = "DTK function error."; break;
            case (-2147165672): str = "Layout Analyser opened as read only."; break;
            case (-2147165671): str = "Invalid output mode."; break;
            case (-2147165670): str = "Invalid appset."; break;
            case (-2147165669): str = "Prerendering error."; break;
            case (-2147165668): str = "Access error."; break;
            case (-2147165667): str = "Feature not implemented."; break;
            case (-2147165666): str = "Text converter filter error."; break;
            case (-2147165665): str = "The function was aborted."; break;
            case (-2147165664): str = "No document in LecsoStorage."; break;
            case (-2147165663): str = "Lecso command error."; break;
            case (-2147165662): str = "Too many Excel sheets."; break;
            case (-2147165661): str = "Internal use only"; break;
            case (-2147165660): str = "Internal use only"; break;

            // Separate run for the fatal errors of the same layer, beginning 251 above the general
            // run's first code.
            case (-2147165439): str = "General RCD Fatal error."; break;
            case (-2147165438): str = "RCD memory problem."; break;
            case (-2147165437): str = "Internal RCD error."; break;
            case (-2147165436): str = "Wrong file format or wrong reading or writing methods."; break;
            case (-2147165435): str = "Wrong index stream."; break;
            case (-2147165434): str = "Error in RecApi."; break;
            case (-2147165433): str = "Some attribute was not set."; break;
            case (-2147165432): str = "PDF modification restricted."; break;
            case (-2147165431): str = "Missing file (usually a DLL)."; break;

            // Zero is the only value that gets a success text instead of an error text.
            case (0): str = "Successful operation: no error."; break;

            // Non-negative run. Its texts describe conditions such as the end of a list, no more
            // items, a password-protected file or a warning, rather than outright failures.
            // Several repeat texts of negative codes; for example, 313612 and -2147170039 both
            // give "Invalid zone coordinates.".
            case (311582): str = "Internal use only"; break;
            case (312067): str = "End of list of available Code Pages."; break;
            case (312073): str = "There are more than one matching languages."; break;
            case (312324): str = "Module initialization warning."; break;
            case (312851): str = "Password protected file "; break;
            case (312852): str = "The file belonging to this handle does not exist any longer "; break;
            case (312854): str = "Image file read problem."; break;
            case (312855): str = "Problem in image compression."; break;
            case (313101): str = "No more lines in defined image area."; break;
            case (313105): str = "Non-supported resolution."; break;
            case (313106): str = "One or more anchor zones were not found."; break;
            case (313602): str = "No recognized text available: either because the zone is empty or the required recognition module has not been initialized properly."; break;
            case (313603): str = "No selected recognition module."; break;
            case (313605): str = "No zone in the zone list."; break;
            case (313611): str = "Color image was downsampled."; break;
            case (313612): str = "Invalid zone coordinates."; break;
            case (313613): str = "Zone can not have a field name defined."; break;
            case (314882): str = "Parameter is out of valid range."; break;
            case (315403): str = "No more suggestions/items available."; break;
            case (315410): str = "Section already exists in User dictionary."; break;
            case (315651): str = "No more converters available."; break;
            case (317704): str = "The loaded settings file may contain default values."; break;
            case (317953): str = "General RCD Warning."; break;
            case (317954): str = "Lecso Object not found."; break;
            case (317955): str = "Lecso Object not opened."; break;
            case (317956): str = "Missing data."; break;
            case (317957): str = "Data substitution."; break;
            // Every value not listed above, in or out of the int range, ends here, so the method
            // never returns null and never throws.
            default: str = "Unknown error."; break;

         }
         // Single exit point: each case only sets the text and breaks out to here.
         return str;
      }
   }

}
