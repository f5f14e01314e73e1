#pragma warning disable 1591
using System;
using System.IO;
using System.Runtime.InteropServices;
using Leadtools;
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Common;
using Leadtools.Forms.Ocr.Professional.Internal;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Represents the collection that implements the Professional Edition OCR engine.
   /// </summary>
   /// <remarks>
   /// Page objects are typically obtained through the <see cref="IOcrPageCollection.Add(RasterImage, IOcrProgressCallback)">Add</see>, <see cref="IOcrDocument.Pages">Pages</see>, and <see cref="IOcrDocument.GetPage(Int32, double, double, Int32, Int32)">GetPage</see> methods. 
   /// </remarks>
   /// <seealso cref="IOcrPage">IOcrPage</seealso>
   [ Serializable ]
   [ ComVisible( true ) ]
   [ ClassInterface( ClassInterfaceType.None ) ]
   public partial class OcrPage : System.MarshalByRefObject, IOcrPage
   {
      //Public Properties

      /// <summary>
      /// Gets the <see cref="IOcrDocument">IOcrDocument</see> that owns this object.
      /// </summary>
      /// <value>The <see cref="IOcrDocument">IOcrDocument</see> that owns this page.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual IOcrDocument Document
      {
         get
         {
            CheckIfOk();
            return _owner.Owner;
         }
      }

      /// <summary>
      /// Gets the width of this page image, in pixels.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the width of the page image in pixels.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int Width
      {
         get
         {
            return _width;
         }
      }

      /// <summary>
      /// Gets the height of this page image, in pixels.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the width of the page image in pixels.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int Height
      {
         get
         {
            return _height;
         }
      }

      /// <summary>
      /// Gets a value that specifies the number of bits per pixel in this page image.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the number of bits per pixel: 1, 4, 8, 16, 24, 32, or 48.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int BitsPerPixel
      {
         get
         {
            return _bitsPerPixel;
         }
      }

      /// <summary>
      /// Gets the number of bytes per scan line in this page image.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the number of bytes per scan line in this page image.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int BytesPerLine
      {
         get
         {
            return _bytesPerLine;
         }
      }

      /// <summary>
      /// Gets the horizontal resolution of this page image, in dots per inch (DPI).
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the horizontal resolution of this page image in dots per inch (DPI).</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>If the DPI of the requested page is unavailable, this method defaults to 96.</para>
      /// </remarks>
      public virtual int DpiX
      {
         get
         {
            return _dpiX;
         }
      }

      /// <summary>
      /// Gets the vertical resolution of this page image, in dots per inch (DPI).
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the vertical resolution of the page image in dots per inch (DPI).</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>If the DPI of the requested page is unavailable, this method defaults to 96.</para>
      /// </remarks>
      public virtual int DpiY
      {
         get
         {
            return _dpiY;
         }
      }

      /// <summary>
      /// Returns the page palette if the page is a color board.
      /// </summary>
      /// <returns>A byte array of 256 member. Each member specifies a component of each color (Red, Green, and Blue). The Red component is specified in bytes 0-255. The Green component is specified in bytes 256-511. The Blue component is specified in bytes 512-767.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the page is not a color board.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual byte[] GetPalette()
      {
         return _palette;
      }
      /// <summary>
      /// Gets the file format of this page image. See <see cref="RasterImageFormat">RasterImageFormat</see>.
      /// </summary>
      /// <value>A <see cref="RasterImageFormat">RasterImageFormat</see> enumeration member that specifies the file format of this page image.</value>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual RasterImageFormat OriginalFormat
      {
         get
         {
            return _originalFormat;
         }

      }

      /// <summary>
      /// Gets a value that determines whether the engine has recognized any of the zones on this page.
      /// </summary>
      /// <value><b>true</b> if the engine has recognized any of the zones on this page; otherwise, <b>false</b>.</value>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <seealso cref="IOcrDocument.IsRecognized"/>
      /// <seealso cref="Recognize"/>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool IsRecognized
      {
         get
         {
            return _isRecognized;
         }
      }

      /// <summary>
      /// Gets a copy of the page image from the OCR engine.
      /// </summary>
      /// <param name="pageType">An <see cref="OcrPageType">OcrPageType</see> enumeration member that specifies whether this method returns the original image or the preprocessed image.</param>
      /// <returns>The <see cref="RasterImage">RasterImage</see> of this page.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <exception cref="ArgumentException"><i>pageType</i> contains an unsupported value.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while retrieving the page image from the <see cref="IOcrEngine">OCR engine</see>.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>Due to rounding issues, the returned page's width, height, number of bits per pixel, and DPI values may vary slightly from the ones returned by the <see cref="Width">Width</see>, <see cref="Height">Height</see>, <see cref="BitsPerPixel">BitsPerPixel</see>, <see cref="DpiX">DpiX</see>, or <see cref="DpiY">DpiY</see> properties.</para>
      /// <para>The caller is resposible for destroying the <see cref="RasterImage">RasterImage</see> object.</para>
      /// </remarks>
      public virtual unsafe RasterImage GetRasterImage( OcrPageType pageType )
      {
         // Check if we still exist
         CheckIfOk();

         // Thumbnail is not an image index the engine stores, so this overload refuses it;
         // CreateThumbnail builds a scaled copy instead.
         if( pageType == OcrPageType.Thumbnail )
         {
            throw new ArgumentException( "Unsupported page type: " + pageType.ToString( ), "pageType" );
         }

         // Every page type other than Deskewed maps to the original image.
         Leadtools.Forms.Ocr.Internal.IMAGEINDEX imageIndex = Leadtools.Forms.Ocr.Internal.IMAGEINDEX.ORIGINAL_IMAGE;
         if( pageType == OcrPageType.Deskewed )
         {
            imageIndex = Leadtools.Forms.Ocr.Internal.IMAGEINDEX.PREPROCESSED_IMAGE;
         }

         OcrPageCollection pages = _owner;
         // Each call fetches a new image from the engine, so the caller owns and must dispose the
         // result.
         return PagesHelper.GetPageFromEngine( pages.Owner.MyEngine, pages.Owner, _hpage, imageIndex, _originalFormat );
      }

      /// <summary>
      /// Gets a copy of the page image from the OCR engine.
      /// </summary>
      /// <returns>The RasterImage of this page.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while retrieving the page image from the <see cref="IOcrEngine">OCR engine</see>.</exception>
      /// <remarks>Calling this method is equivalent to calling the <see cref="GetRasterImage(OcrPageType)"/> method with the <paramref name="pageType"/> parameter set to <see cref="OcrPageType.Original">Original</see>.</remarks>
      public virtual RasterImage GetRasterImage( )
      {
         return GetRasterImage( OcrPageType.Original );
      }

      /// <summary>
      /// Sets the page image of this object.
      /// </summary>
      /// <param name="image">The new image for this page.</param>
      /// <exception cref="ArgumentNullException"><i>image</i> is null.</exception>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the page image cannot be set.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while setting the page image to the <see cref="IOcrEngine">OCR engine</see>.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// </remarks>
      public virtual void SetRasterImage( RasterImage image )
      {
         if( null == image )
         {
            throw new ArgumentNullException( "image" );
         }

         // Check if we still exist
         CheckIfOk();

         OcrPageCollection pages = _owner;
         // The new engine page is built before the old one is deleted, so a failure here leaves
         // the current page and its handle untouched.
         PagesHelper.PageProperties pageProperties = PagesHelper.CreateEnginePage( pages.Owner.MyEngine, pages.Owner, image, image.Page, ProgressCallbackHelper.Empty );
         // A null result means no engine page was created; the page then keeps its old image, size
         // and handle.
         if( null != pageProperties )
         {
            // Only after the replacement exists is the old engine page released, so the page
            // always has one live handle.
            PagesHelper.DeleteEnginePage( pages.Owner.MyEngine, pages.Owner, this );
            // The new image has not been preprocessed, so the next AutoZone deskews it again.
            _isDeskewed = false;

            // Copies width, height, DPI, palette, format and the new handle from the replacement
            // page.
            InitializeFromProperties( pageProperties );

            // The new engine page has no zones and no results yet.
            _isRecognized = false;
            ( _zones as OcrZoneCollection ).UpdateFromEngine();
         }
      }

      /// <summary>
      /// Gets a thumbnail image of this page.
      /// </summary>
      /// <param name="thumbnailWidth">The width of the thumbnail image, in pixels.</param>
      /// <param name="thumbnailHeight">The height of the thumbnail image, in pixels.</param>
      /// <returns>The thumbnail image of this page.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <seealso cref="GetRasterImage(OcrPageType)">GetRasterImage</seealso>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>The returned image is always 24-bits per pixel. The caller is responsible for destroying this image.</para>
      /// </remarks>
      public virtual unsafe RasterImage CreateThumbnail( int thumbnailWidth, int thumbnailHeight )
      {
         // Check if we still exist
         CheckIfOk();

         OcrPageCollection pages = _owner;
         // The full original image is fetched first because the thumbnail is scaled from it, not
         // from any preprocessed copy.
         RasterImage image = PagesHelper.GetPageFromEngine( pages.Owner.MyEngine, pages.Owner, _hpage, Leadtools.Forms.Ocr.Internal.IMAGEINDEX.ORIGINAL_IMAGE, _originalFormat );

         try
         {
            // CreateThumbnail returns a separate image, so disposing the source in the finally
            // block leaves the result intact.
            return image.CreateThumbnail( thumbnailWidth, thumbnailHeight, 24, RasterViewPerspective.TopLeft, RasterSizeFlags.Bicubic );
         }
         finally
         {
            // Runs on success and on failure, so the full-size copy never outlives this call.
            Helper.Dispose( image );
         }
      }

      //Public Methods

      /// <summary>
      /// Starts an advanced preprocessing operation on this page using one of the preprocessing commands defined by the <see cref="OcrAutoPreprocessPageCommand">OcrAutoPreprocessPageCommand</see> enumeration.
      /// </summary>
      /// <param name="command">An <see cref="OcrAutoPreprocessPageCommand">OcrAutoPreprocessPageCommand</see> enumeration member that specifies an advanced preprocessing command that the OCR engine will perform.</param>
      /// <param name="callback">A <see cref="OcrProgressCallback">OcrProgressCallback</see> delegate referencing an optional callback function. The function will be called periodically during the recognition process, allowing an application to display information about and keep track of the operation's progress.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <exception cref="OcrException"> An OCR Engine error occurred while setting up this page image to the <see cref="IOcrEngine">OCR engine</see>.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>In situations where the default preprocessing operation described by the <see cref="IOcrEngine.Preprocess">Preprocess()</see> method does not produce the required results, the OCR engine's advanced preprocessing operations can be of help. When the <see cref="IOcrEngine.AutoPreprocess( OcrAutoPreprocessPage, OcrPageType, OcrAutoPreprocessPagesCommandFlags, OcrProgressCallback )">AutoPreprocess()</see> method is called, the OCR engine is instructed to use the preprocessing method defined by the <see cref="IOcrEngine.Preprocess">Preprocess()</see> method. To override this default method, you can use this method to instruct the engine to preprocess the currently loaded image.</para>
      /// <para>Before using this method, please see the note at the top of the <see cref="OcrAutoPreprocessPageCommand">OcrAutoPreprocessPageCommand</see> enumeration.</para>
      /// </remarks>
      public virtual void AutoPreprocess( OcrAutoPreprocessPageCommand command, OcrProgressCallback callback )
      {
         // Check if we still exist
         CheckIfOk();

         // The page's position in its collection is used as both the first and last page of the
         // progress range, so progress reports cover this page only.
         int index = _owner.IndexOf( this );

         ProgressCallbackHelper callbackHelper = null;
         // Progress tracking is set up only when a callback is given; a null callback runs the
         // command with no helper at all.
         if( null != callback )
         {
            callbackHelper = new ProgressCallbackHelper();

            OcrPageCollection pages = _owner;
            callbackHelper.Start( pages.Owner.MyEngine, pages.Owner, callback, index, index );
         }

         try
         {
            // The helper may be null here; the null case is what AutoZone relies on when it
            // deskews without reporting progress.
            InternalAutoPreprocess( command, callbackHelper, true );
         }
         finally
         {
            // Tested on the callback rather than on the helper, which is non-null exactly when the
            // callback was.
            if( null != callback )
            {
               OcrPageCollection pages = _owner;
               callbackHelper.Stop( pages.Owner.MyEngine, pages.Owner );
            }
         }
      }

      /// <summary>
      /// Gets a value indicating whether the page image has been inverted.
      /// </summary>
      /// <returns><b>true</b> if the page image has been inverted; otherwise, <b>false</b>.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <seealso cref="IOcrEngine.Preprocess">Preprocess</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool IsInverted( )
      {
         // Check if we still exist
         CheckIfOk();

         // The inversion test runs on the preprocessed image, so it reflects any deskew or other
         // preprocessing already applied.
         RasterImage image = GetRasterImage( OcrPageType.Deskewed );
         try
         {
            // NoProcess makes the command only detect inversion and leave the pixels unchanged;
            // the image is a throwaway copy in any case.
            InvertedPageCommand invertCommand = new InvertedPageCommand( InvertedPageCommandFlags.NoProcess );
            invertCommand.Run( image );
            return invertCommand.IsInverted;
         }
         finally
         {
            // The copy from GetRasterImage belongs to this method and is released whether or not
            // the command throws.
            Helper.Dispose( image );
         }
      }

      /// <summary>
      /// Gets the collection of zones associated with this page.
      /// </summary>
      /// <value>An <see cref="IOcrZoneCollection">IOcrZoneCollection</see> object that contains the zones for this page.</value>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual IOcrZoneCollection Zones
      {
         get
         {
            return _zones;
         }
      }

      /// <summary>
      /// Gets the table zone manager object of this page.
      /// </summary>
      /// <value>An <see cref="IOcrTableZoneManager">IOcrTableZoneManager</see> object that contains the manager object for this page.</value>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual IOcrTableZoneManager TableZoneManager
      {
         get
         {
            return _tableZoneManager;
         }
      }

      /// <summary>
      /// Gets the bounding rectangle of the specified zone in pixels.
      /// </summary>
      /// <param name="zoneIndex">A zero-based <see cref="Int32">Int32</see> that specifies the index of the zone.</param>
      /// <returns>A <see cref="LeadRect">LeadRect</see> that specifies the bounding rectangle of the specified zone in pixels.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>zoneIndex</i> specifies an invalid zone index.</exception>
      /// <seealso cref="Zones">Zones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual LeadRect GetZoneBoundsInPixels( int zoneIndex )
      {
         // Check if we still exist
         CheckIfOk();

         OcrZone zone = _zones[ zoneIndex ];
         // Zone bounds are stored in logical units and converted to pixels with this page's own
         // DPI, so the result depends on DpiX and DpiY.
         return zone.Bounds.ToRectangle( _dpiX, _dpiY );
      }

      /// <summary>
      /// Gets the zone, if any, located at the specified coordinates.
      /// </summary>
      /// <param name="point">A <see cref="LogicalPoint">LogicalPoint</see> structure that specifies the coordinates to be tested.</param>
      /// <returns>A zero-based <see cref="Int32">Int32</see> that specifies the index of the zone at the specified location. If there is no zone at that location, -1 is returned.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>If the specified coordinates are located inside more than one zone (in case of overlapping zones), then the index of the first zone is returned.</para>
      /// </remarks>
      public virtual int HitTestZone( LogicalPoint point )
      {
         // Check if we still exist
         CheckIfOk();

         // Check if there are any zones
         if( _zones.Count == 0 )
         {
            return -1;
         }

         // The point is converted to pixels once, with the same DPI used for each zone rectangle,
         // so both sides of the test share one unit.
         LeadPoint pixelPoint = point.ToPoint( _dpiX, _dpiY );

         int result = -1;

         int i = 0;
         if( 0 < _zones.Count )
         {
            // Stops at the first zone containing the point, so with overlapping zones the lowest
            // index wins.
            while( result == -1 )
            {
               LeadRect rect = _zones[ i ].Bounds.ToRectangle( _dpiX, _dpiY );
               if( rect.Contains( pixelPoint ) )
               {
                  result = i;
               }
               ++i;

               // Ends the scan after the last zone; result then stays -1 if no zone contained the
               // point.
               if( i >= _zones.Count )
               {
                  break;
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Analyzes the page image to determine the locations and types of zones.
      /// </summary>
      /// <param name="zoneParser">A <see cref="OcrZoneParser">OcrZoneParser</see> enumeration member that specifies the mode for which the OCR engine will analyze the zones. The default mode is <b>AutoLayout</b>.</param>
      /// <param name="fillMethod">A <see cref="OcrZoneFillMethod">OcrZoneFillMethod</see> enumeration member that specifies the mode that the OCR engine will use to fill the contents of the generated zones. Not all zone fill methods are supported by the OCR engine. To determine which methods are supported, use the <see cref="OcrZoneManager.IsFillMethodSupported">IsFillMethodSupported</see> method.</param>
      /// <param name="zonesUnit">A <see cref="Forms.LogicalUnit">LogicalUnit</see> enumeration member that specifies the logical units in which the zone analysis is performed. For more information about logical units, see <see cref="LogicalUnit">LogicalUnit</see>. The default unit is <b>Pixels</b>.</param>
      /// <param name="callback">A <see cref="OcrProgressCallback">OcrProgressCallback</see> delegate referencing an optional callback function. The function will be called periodically during the recognition process, allowing an application to display information about and keep track of the operation's progress.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or an unsupported fill method was requested.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while analyzing the page.</exception>
      /// <seealso cref="OcrZoneManager.AutoZoneParser">AutoZoneParser</seealso>
      /// <seealso cref="OcrZoneManager.IsFillMethodSupported">IsFillMethodSupported</seealso>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>The OCR engine will attempt to deskew the page image prior to analyzing the zones. If the image has been deskewed with the <see cref="OcrEngine.Preprocess">Preprocess</see> method then this task will be skipped. This may result in better zone recognition.</para>
      /// </remarks>
      public virtual void AutoZone( OcrZoneParser zoneParser, OcrZoneFillMethod fillMethod, LogicalUnit zonesUnit, OcrProgressCallback callback )
      {
         // Check if we still exist
         CheckIfOk();

         int index = _owner.IndexOf( this );

         // Unlike AutoPreprocess, a helper is always created, even when the callback is null.
         ProgressCallbackHelper callbackHelper = new ProgressCallbackHelper();

         {
            OcrPageCollection pages = _owner;
            // The page index is both start and end of the progress range, as this operation covers
            // one page.
            callbackHelper.Start( pages.Owner.MyEngine, pages.Owner, callback, index, index );
         }

         try
         {
            // After a successful zoning the language manager's changed flag is reset; it is not
            // reset if zoning throws.
            AutoZone( zoneParser, fillMethod, zonesUnit, callbackHelper );
            ( _owner.Owner.Engine.LanguageManager as Leadtools.Forms.Ocr.Professional.OcrLanguageManager ).LanguageChanged = false;
         }
         finally
         {
            OcrPageCollection pages = _owner;
            // Stop runs even when zoning throws, so the engine's progress state is always closed
            // for this page.
            callbackHelper.Stop( pages.Owner.MyEngine, pages.Owner );
         }
      }

      /// <summary>
      /// Shared by the public AutoZone and InternalAutoZone; the caller owns Start and Stop of the
      /// helper, this method only Begin and End of the page.
      /// </summary>
      internal unsafe void AutoZone( OcrZoneParser zoneParser, OcrZoneFillMethod fillMethod, LogicalUnit zonesUnit, ProgressCallbackHelper callbackHelper )
      {
         // Checked before any zones are cleared, so an unsupported method leaves the current zones
         // in place.
         if( !_owner.Owner.MyEngine.ZoneManager.IsFillMethodSupported( fillMethod ) )
         {
            throw new InvalidOperationException( "Unsupported fill method: " + fillMethod.ToString( ) );
         }

         // These fill methods each need their own unlocked support; the check throws before any
         // zone is touched.
         if( fillMethod == OcrZoneFillMethod.Forms )
         {
            SupportHelper.CheckIfSupportIsUnlocked( Leadtools.RasterSupportType.LeadtoolsOcrForms );
         }
         else if( fillMethod == OcrZoneFillMethod.Advanced )
         {
            SupportHelper.CheckIfSupportIsUnlocked( Leadtools.RasterSupportType.LeadtoolsOcrAdvanced );
         }
         else if( fillMethod == OcrZoneFillMethod.AutoFormattedText )
         {
            SupportHelper.CheckIfSupportIsUnlocked( Leadtools.RasterSupportType.LeadtoolsFormattedOcr );
         }

         // Clear our current zones list
         _zones.Clear();

         // Begun only after all checks pass, so EndPage in the finally block always pairs with
         // this call.
         callbackHelper.BeginPage( );

         try
         {
            // Preprocess if we have not already done so
            if( !_isDeskewed )
            {
               try
               {
                  // A null callback keeps this nested call from starting a second progress session
                  // inside the one already running.
                  AutoPreprocess( OcrAutoPreprocessPageCommand.Deskew, null );
               }
               catch( Exception )
               {
               }
            }

            OcrPageCollection pages = _owner;
            // The engine builds its zone list first; FindZones then reads it back into the managed
            // collection.
            Leadtools.Forms.Ocr.Professional.Internal.ZonesHelper.AutoZone( pages.Owner.MyEngine, pages.Owner.Sid, _hpage, zoneParser, fillMethod );

            // Zones are converted to the requested unit with this page's DPI while they are copied
            // in.
            Leadtools.Forms.Ocr.Professional.Internal.ZonesHelper.FindZones( _owner.Owner.MyEngine, _hpage, _zones, _dpiX, _dpiY, zonesUnit );

            // Sanity check to make sure its lockstep
            ( _zones as OcrZoneCollection ).CheckAgainstEngineZones( );
            ( _zones as OcrZoneCollection ).UpdateZoneIndicies( );
         }
         finally
         {
            // Runs even when zoning throws, keeping BeginPage and EndPage paired.
            callbackHelper.EndPage( );
         }
      }

      /// <summary>
      /// Analyzes the page image to determine the locations and types of zones.
      /// </summary>
      /// <param name="callback">A <see cref="OcrProgressCallback">OcrProgressCallback</see> delegate referencing an optional callback function. The function will be called periodically during the recognition process, allowing an application to display information about and keep track of the operation's progress.</param>
      /// <exception cref="InvalidOperationException">The OCR object is not part of a valid OCR engine or was deleted by the engine.</exception>
      /// <seealso cref="IOcrEngine.Preprocess">Preprocess</seealso>
      /// <seealso cref="UpdateFillMethod">UpdateFillMethod</seealso>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>Calling this method is equivalent to calling the first overloaded version of the <see cref="AutoZone(OcrZoneParser,OcrZoneFillMethod,LogicalUnit,OcrProgressCallback)">AutoZone</see> method with the <paramref name="zoneParser"/> parameter set to <see cref="OcrZoneParser.AutoLayout">AutoLayout</see>, <paramref name="fillMethod"/> set to <see cref="OcrZoneFillMethod.Default">Default</see>, and <paramref name="zonesUnit"/> set to <see cref="LogicalUnit.Pixel">Pixel</see>.</para>
      /// </remarks>
      public virtual void AutoZone( OcrProgressCallback callback )
      {
         // AutoLayout, Default fill and Pixels are the defaults this overload passes.
         AutoZone( OcrZoneParser.AutoLayout, OcrZoneFillMethod.Default, LogicalUnit.Pixel, callback );
      }

      /// <summary>
      /// Updates the zone types from the OCR engine.
      /// </summary>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <seealso cref="IOcrEngine.Preprocess">Preprocess</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual unsafe void UpdateFillMethod()
      {
         // Check if we still exist
         CheckIfOk();

         // With no zones there is nothing for the engine to update, so the call is skipped
         // entirely.
         if( _zones.Count > 0 )
         {
            // The engine reassigns fill methods first; the managed zones are then refreshed from
            // it so both sides agree.
            ExceptionHelper.Check( Leadtools.Forms.Ocr.Internal.imports.UpdateZoneFillMethods( _owner.Owner.MyEngine.RecHelper, _sid, _hpage, 0 ) );

            ( _zones as OcrZoneCollection ).UpdateFromEngine();

            // Sanity check to make sure its lockstep
            ( _zones as OcrZoneCollection ).CheckAgainstEngineZones();
            ( _zones as OcrZoneCollection ).UpdateZoneIndicies();
         }
      }

      /// <summary>
      /// Loads the zone definitions from an input stream.
      /// </summary>
      /// <param name="stream">A <see cref="Stream">Stream</see> object that contains the zone definitions. The format of the zones file is a Leadtools XML specific format.</param>
      /// <param name="pageNumber">A one-based number that specifies the page whose zones are loaded. The default page is 1.</param>
      /// <exception cref="InvalidOperationException">The file has an invalid format or it contains an invalid zone definitions.</exception>
      /// <exception cref="ArgumentNullException">stream is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>pageNumber</i> is less than 1.</exception>
      /// <seealso cref="SaveZones(Stream,Int32)">SaveZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void LoadZones( Stream stream, int pageNumber )
      {
         // Arguments are checked before CheckIfOk, so a null stream or bad page number throws even
         // for a detached page.
         if( null == stream )
         {
            throw new ArgumentNullException( "stream" );
         }
         if( pageNumber < 1 )
         {
            throw new ArgumentOutOfRangeException( "pageNumber", pageNumber, "Must be a value equals to or greater than 1" );
         }

         // Check if we still exist
         CheckIfOk();

         // Existing zones are dropped before loading, so a load that throws leaves the page with
         // no zones.
         Zones.Clear();

         // Load the zones and validate them
         IOcrZoneCollection zones = ZonesSerializer.Load( this, null, stream, pageNumber );

         // Now clear our zones and copy
         ClearAndCopyZones( zones );
      }

      /// <summary>
      /// Loads the zone definitions from an input stream.
      /// </summary>
      /// <param name="fileName">A pathname to a zone definitions file. The format of this file is a Zone Definitions XML file.</param>
      /// <param name="pageNumber">A one-based number that specifies the page whose zones are loaded. The default page is 1.</param>
      /// <exception cref="InvalidOperationException">The file has an invalid format or it contains an invalid zone definitions.</exception>
      /// <exception cref="ArgumentNullException">fileName is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>pageNumber</i> is less than 1.</exception>
      /// <exception cref="FileNotFoundException">The specified file cannot be found.</exception>
      /// <exception cref="UnauthorizedAccessException">Operating system denied access to the specified file.</exception>
      /// <seealso cref="SaveZones(string,int)">SaveZones</seealso>
      /// <seealso cref="SaveZones(System.IO.Stream,int)">SaveZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void LoadZones( string fileName, int pageNumber )
      {
         if( null == fileName )
         {
            throw new ArgumentNullException( "fileName" );
         }
         if( pageNumber < 1 )
         {
            throw new ArgumentOutOfRangeException( "pageNumber", pageNumber, "Must be a value equals to or greater than 1" );
         }

         // Check if we still exist
         CheckIfOk();

         // Zones are cleared before the file is read, so a missing or bad file leaves the page
         // empty.
         Zones.Clear();

         // Load the zones and validate them
         IOcrZoneCollection zones = ZonesSerializer.Load( this, fileName, null, pageNumber );

         // Now clear our zones and copy
         ClearAndCopyZones( zones );
      }

      /// <summary>
      /// Loads the zone definitions from an input stream.
      /// </summary>
      /// <param name="stream">A stream object that contains the zone definitions to be loaded. The format of the zones file is an XML format.</param>
      /// <remarks>Calling this method is equivalent to calling the first overloaded version of the <see cref="LoadZones(Stream,int)">LoadZones</see> method with the <paramref name="pageNumber"/> parameter set to 1.</remarks>
      /// <exception cref="ArgumentNullException">stream is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void LoadZones( Stream stream )
      {
         if( null == stream )
         {
            throw new ArgumentNullException( "stream" );
         }

         // Check if we still exist
         CheckIfOk();

         // This overload passes no page number to ZonesSerializer.
         Zones.Clear();

         // Load the zones and validate them
         IOcrZoneCollection zones = ZonesSerializer.Load( this, null, stream );

         // Now clear our zones and copy
         ClearAndCopyZones( zones );
      }

      /// <summary>
      /// Loads the zone definitions from an input file.
      /// </summary>
      /// <param name="fileName">A pathname to a zone definitions file. The format of the zones file is an XML format.</param>
      /// <remarks>Calling this method is equivalent to calling the first overloaded version of <see cref="LoadZones(string,int)">LoadZones()</see> with the <i>pageNumber</i> parameter set to 1 (indicating the first page has to be loaded).</remarks>
      /// <exception cref="ArgumentNullException">fileName is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <exception cref="FileNotFoundException">The specified file cannot be found.</exception>
      /// <exception cref="UnauthorizedAccessException">Operating system denied access to the specified file.</exception>
      /// <seealso cref="SaveZones(string)">SaveZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void LoadZones( string fileName )
      {
         if( null == fileName )
         {
            throw new ArgumentNullException( "fileName" );
         }

         // Check if we still exist
         CheckIfOk();

         // Zones are cleared before loading, so a failure leaves the page with no zones.
         Zones.Clear();

         // Load the zones and validate them
         IOcrZoneCollection zones = ZonesSerializer.Load( this, fileName, null );

         // Now clear our zones and copy
         ClearAndCopyZones( zones );
      }

      /// <summary>
      /// Saves this page's zone definitions to a stream.
      /// </summary>
      /// <param name="stream">A <see cref="Stream">Stream</see> object that will receive the zone definitions of this page. The stream's <see cref="Stream.CanWrite">CanWrite</see> property must be true. In addition, the format of the zones file will be a Leadtools XML specific format.</param>
      /// <param name="pageNumber">A one-based number that specifies the page number for which the zone definitions will be saved. The default value is 1.</param>
      /// <exception cref="InvalidOperationException">The file has an invalid format or it contains an invalid zone definitions.</exception>
      /// <exception cref="ArgumentNullException">stream is null.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>pageNumber</i> is less than 1.</exception>
      /// <seealso cref="LoadZones(Stream)">LoadZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void SaveZones( Stream stream, int pageNumber )
      {
         if( null == stream )
         {
            throw new ArgumentNullException( "stream" );
         }
         if( pageNumber < 1 )
         {
            throw new ArgumentOutOfRangeException( "pageNumber", pageNumber, "Must be a value equals to or greater than 1" );
         }

         // Check if we still exist
         CheckIfOk();

         // Save them to our stream
         ZonesSerializer.Save( null, stream, _zones, pageNumber );
      }

      /// <summary>
      /// Saves the zone definitions for this page to the specified pathname.
      /// </summary>
      /// <param name="fileName">A pathname to the file that will receive the zone definitions of this page. The format of the zones file is an XML format. If the specified file already exists, it will be overwritten.</param>
      /// <param name="pageNumber">A one-based number that specifies the page number for which the zone definitions will be saved. The default value is 1.</param>
      /// <exception cref="InvalidOperationException">The file has an invalid format or it contains an invalid zone definitions.</exception>
      /// <exception cref="ArgumentNullException">fileName is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>pageNumber</i> is less than 1.</exception>
      /// <exception cref="UnauthorizedAccessException">The path indicated by <i>fileName</i> specifies a read-only file or directory, or <i>fileName</i> includes an incorrect or illegal file path.</exception>
      /// <seealso cref="LoadZones(string)">LoadZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void SaveZones( string fileName, int pageNumber )
      {
         if( null == fileName )
         {
            throw new ArgumentNullException( "fileName" );
         }
         if( pageNumber < 1 )
         {
            throw new ArgumentOutOfRangeException( "pageNumber", pageNumber, "Must be a value equals to or greater than 1" );
         }

         // Check if we still exist
         CheckIfOk();

         // Save them to our stream
         ZonesSerializer.Save( fileName, null, _zones, pageNumber );
      }

      /// <summary>
      /// Saves this page's zone definitions to a stream.
      /// </summary>
      /// <param name="stream">A <see cref="Stream">Stream</see> object that will receive the zone definitions of this page. The stream's <see cref="Stream.CanWrite">CanWrite</see> property must be true. In addition, the format of the zones file will be an XML format.</param>
      /// <remarks>Calling this method is equal to calling the first overloaded version of the <see cref="SaveZones(Stream,int)">SaveZones</see> method with the <i>pageNumber</i> parameter set to 1.</remarks>
      /// <exception cref="ArgumentNullException">stream is null.</exception>
      /// <seealso cref="LoadZones(Stream)">LoadZones</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void SaveZones( Stream stream )
      {
         if( null == stream )
         {
            throw new ArgumentNullException( "stream" );
         }

         // Check if we still exist
         CheckIfOk();

         // Save them to our stream
         ZonesSerializer.Save( null, stream, _zones );
      }

      /// <summary>
      /// Saves the zone definitions for this page to the specified pathname.
      /// </summary>
      /// <param name="fileName">A pathname to the file that will receive the zone definitions of this page. The format of the zones file is an XML format. If the specified file already exists, it will be overwritten.</param>
      /// <exception cref="ArgumentNullException">fileName is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
      /// <exception cref="UnauthorizedAccessException">The path indicated by <i>fileName</i> specifies a read-only file or directory, or <i>fileName</i> includes an incorrect or illegal file path.</exception>
      /// <seealso cref="LoadZones(string)"> LoadZones</seealso>
      /// <remarks>Calling this method is equal to calling the first overloaded version of the <see cref="SaveZones(string,int)">SaveZones()</see> method with the <i>pageNumber</i> parameter set to 1.
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void SaveZones( string fileName )
      {
         if( null == fileName )
         {
            throw new ArgumentNullException( "fileName" );
         }

         // Check if we still exist
         CheckIfOk();

         // Save them to our stream
         ZonesSerializer.Save( fileName, null, _zones );
      }

      /// <summary>
      /// Recognizes all the zones found on this page.
      /// </summary>
      /// <param name="callback">A <see cref="OcrProgressCallback">OcrProgressCallback</see> delegate referencing an optional callback function. The function will be called periodically during the recognition process, allowing an application to display information about and keep track of the operation's progress.</param>
      /// <exception cref="InvalidOperationException">The OCR object is not part of a valid OCR engine or was deleted by the engine.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while recognizing the zones in this page.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void Recognize( OcrProgressCallback callback )
      {
         // Check if we still exist
         CheckIfOk();

         // The page index serves as both ends of the progress range for this single-page
         // recognition.
         int index = _owner.IndexOf( this );

         // A helper is created even for a null callback, as InternalRecognize takes one in every
         // case.
         ProgressCallbackHelper callbackHelper = new ProgressCallbackHelper();

         {
            OcrPageCollection pages = _owner;
            callbackHelper.Start( pages.Owner.MyEngine, pages.Owner, callback, index, index );
         }

         try
         {
            InternalRecognize( callbackHelper );
         }
         finally
         {
            OcrPageCollection pages = _owner;
            // Stop always runs, so a recognition that throws still closes the progress session.
            callbackHelper.Stop( pages.Owner.MyEngine, pages.Owner );
         }
      }

      /// <summary>
      /// Un-recognizes all the zones found on this page, and removes all OCR information (characters, confidence levels, etc.) from all the zones found on the page.
      /// </summary>
      /// <exception cref="InvalidOperationException">The OCR object is not part of a valid OCR engine or was deleted by the engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual unsafe void Unrecognize()
      {
         // Check if we still exist
         CheckIfOk();

         // The engine call must succeed before the flag is cleared; on failure IsRecognized keeps
         // its value.
         ExceptionHelper.Check( Leadtools.Forms.Ocr.Internal.imports.RemoveRecognitionResults( _owner.Owner.MyEngine.RecHelper, _hpage ) );

         _isRecognized = false;
      }

      // Private
      internal OcrPage( OcrPageCollection owner, PagesHelper.PageProperties pageProperties )
      {
         // The owner is set first because nothing else here works on a page without one.
         _owner = owner;

         // Sets the image properties and the engine handle from the page the engine created.
         InitializeFromProperties( pageProperties );

         // The zone collection takes this page as its owner, so the handle must already be set.
         _zones = new OcrZoneCollection( this );
         // The session id comes from the owning document and stays fixed for this page.
         _sid = owner.Owner.Sid;
         _tableZoneManager = new OcrTableZoneManager( this );
      }

      private OcrPage( )
      {
         // Only the table manager is made here; owner, handle and zones stay unset, so CheckIfOk
         // throws until they are assigned.
         _tableZoneManager = new OcrTableZoneManager( this );
      }

      private int _width;
      private int _height;
      private int _bitsPerPixel;
      private int _bytesPerLine;
      private int _dpiX;
      private int _dpiY;
      private byte[] _palette;
      private RasterImageFormat _originalFormat;

      private bool _isRecognized;
      private bool _languageChanged;
      private bool _isDeskewed;

      private OcrPageCollection _owner;
      /// <summary>
      /// Engine page handle; null means the page no longer has an engine page, and CheckIfOk
      /// rejects it.
      /// </summary>
      private unsafe Leadtools.Forms.Ocr.Internal.RECPAGESTRUCT* _hpage;
      private IOcrZoneCollection _zones;

      private int _sid;
      private IOcrTableZoneManager _tableZoneManager;
      /// <summary>
      /// Detaches the page from its collection; afterwards every call that runs CheckIfOk throws
      /// InvalidOperationException.
      /// </summary>
      internal void ResetOwner()
      {
         _owner = null;

         // Read into a local so the null test and the reset act on the same reference.
         IOcrZoneCollection zones = _zones;
         if( null != zones )
         {
            ( zones as OcrZoneCollection ).ResetOwner();
            // Zones is null after this, so members reading it directly, such as Zones, return null
            // for a detached page.
            _zones = null;
         }
      }

      internal unsafe Leadtools.Forms.Ocr.Internal.RECPAGESTRUCT* HPage
      {
         get { return _hpage; }
      }
      internal OcrPageCollection Owner
      {
         get { return _owner; }
      }
      internal int Sid
      {
         get { return _sid; }
      }

      /// <summary>
      /// Order matters: the owner is tested before its own check runs, and the handle last, each
      /// throwing InvalidOperationException.
      /// </summary>
      internal unsafe void CheckIfOk()
      {
         // A local copy so the null test and the later call use the same owner even if ResetOwner
         // runs meanwhile.
         OcrPageCollection ownerCollection = _owner;
         if( null == ownerCollection )
         {
            throw new InvalidOperationException( "Page is not part of a valid OCR engine" );
         }

         // Throws if the owning collection or its engine is no longer valid.
         ownerCollection.CheckIfOk();

         // A page can keep an owner yet lose its engine page; this catches that case.
         if( null == _hpage )
         {
            throw new InvalidOperationException( "Page is not part of a valid OCR engine" );
         }
      }

      /// <summary>
      /// Replaces every image property and the handle at once; it is called for a new page and for
      /// a replaced image.
      /// </summary>
      private unsafe void InitializeFromProperties( PagesHelper.PageProperties pageProperties )
      {
         _width = pageProperties.Width;
         _height = pageProperties.Height;
         _bitsPerPixel = pageProperties.BitsPerPixel;
         _bytesPerLine = pageProperties.BytesPerLine;
         _dpiX = pageProperties.DpiX;
         _dpiY = pageProperties.DpiY;
         _palette = pageProperties.Palette;
         _originalFormat = pageProperties.OriginalFormat;
         _hpage = pageProperties.HPage;
         // A fresh image is never deskewed yet, so the next AutoZone preprocesses it.
         _isDeskewed = false;
      }

      /// <summary>
      /// Zones one page as part of a multi-page run; the caller owns Start and Stop of the helper.
      /// </summary>
      internal bool InternalAutoZone( ProgressCallbackHelper callbackHelper )
      {
         // Check if we still exist
         CheckIfOk();

         // This BeginPage and EndPage pair surrounds the one the inner AutoZone opens, so each
         // page gets nested begin and end calls.
         callbackHelper.BeginPage( );

         try
         {
            AutoZone( OcrZoneParser.AutoLayout, OcrZoneFillMethod.Default, LogicalUnit.Pixel, callbackHelper );
            ( _owner.Owner.Engine.LanguageManager as Leadtools.Forms.Ocr.Professional.OcrLanguageManager ).LanguageChanged = false;
         }
         finally
         {
            callbackHelper.EndPage( );
         }

         // The result tells the caller whether to go on; false means the user cancelled during
         // this page.
         return !callbackHelper.IsCanceled;
      }

      /// <summary>
      /// Replaces all zones of this page with those in the given collection, then checks the result
      /// against the engine.
      /// </summary>
      internal void ClearAndCopyZones( IOcrZoneCollection zones )
      {
         // Clear all the current zones so we can load the zones
         _zones.Clear();

         // Copy our clients zones list
         foreach( OcrZone zone in zones )
         {
            // OcrZone is a value type, so each zone is added as a copy.
            _zones.Add( zone );
         }

         // Sanity check to make sure its lockstep
         ( _zones as OcrZoneCollection ).CheckAgainstEngineZones();
         ( _zones as OcrZoneCollection ).UpdateZoneIndicies();
      }
   }
}
#pragma warning restore 1591
