namespace Leadtools.Forms.Ocr.Professional.Internal
{
   /// <summary>
   /// Specifies pre-processing options. These options are used by the recognition engine
   /// by default when performing OCR. They enable you to set the binarization, inversion,
   /// and rotation options.
   ///  <para>
   /// This API or structure is undocumented.
   /// </para>
   /// </summary>
   public struct PreProcessingOptions
   {
      /// <summary>
      /// Specifies the image binarization mode.
      /// </summary>
      public IMG_CONVERSION BinarizationMode;

      /// <summary>
      /// Specifies the image inversion mode.
      /// </summary>
      public IMG_INVERT InvertMode;

      /// <summary>
      /// Specifies the image rotation mode.
      /// </summary>
      public IMG_ROTATE RotationMode;

      /// <summary>
      /// Specifies whether despeckling is applied when processing this image.
      /// </summary>
      public int EnableDespeckleMode;

      /// <summary>
      /// Specifies the brightness level to apply to image during the conversion.
      /// </summary>
      public int Brightness;

      /// <summary>
      /// Specifies the threshold to use during image conversion.
      /// </summary>
      public int Threshold;
   }
}
