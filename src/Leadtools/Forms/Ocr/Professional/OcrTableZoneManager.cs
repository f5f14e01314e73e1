#pragma warning disable 1591
using System;
using System.Runtime.InteropServices;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Provides methods and properties to support the properties of a table zone.
   /// </summary>
   /// <remarks>
   /// Table zone manager objects are typically obtained through the <see cref="IOcrPage.TableZoneManager">TableZoneManager</see> property. 
   /// </remarks>
   /// <seealso cref="IOcrPage">IOcrPage</seealso>
   [ Serializable ]
   [ ComVisible( true ) ]
   [ ClassInterface( ClassInterfaceType.None ) ]
   public partial class OcrTableZoneManager : System.MarshalByRefObject, IOcrTableZoneManager
   {
      /// <summary>
      /// Returns an array of the cell types supported by this manager.
      /// </summary>
      /// <returns>An array of <see cref="OcrZoneType">OcrZoneType</see> enumeration members that describe the cell types that the engine supports. The array may be empty in the case where cell types are not supported.</returns>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual OcrZoneType[] GetSupportedCellTypes()
      {
         // Check if we still exist
         CheckIfOk();

         // The shared static array is returned as is, so every manager and caller sees the same
         // instance.
         return _supportedCellTypes;
      }

      /// <summary>
      /// Determines whether a cell type is supported by this manager.
      /// </summary>
      /// <param name="cellType">An <see cref="OcrZoneType">OcrZoneType</see> enumeration member that describes the type of a cell.</param>
      /// <returns><b>true</b> if the cell type is supported; otherwise, <b>false</b>.</returns>
      /// <remarks>Use this method to determine whether the OCR engine supports a specific cell type.</remarks>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool IsCellTypeSupported( OcrZoneType cellType )
      {
         // Check if we still exist
         CheckIfOk();

         // A linear scan; the list holds only four types.
         for( int i = 0; i < _supportedCellTypes.Length; i++ )
         {
            if( cellType == _supportedCellTypes[ i ] )
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Analyzes the containing page to determine the locations and types of cells in the specified table zone.
      /// </summary>
      /// <param name="zoneIndex">A zero-based index of the table zone that contains cells.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the index of the zone indicates an invalid zone.</exception>
      /// <exception cref="OcrException"> An OCR Engine error occurred while detecting the table cells.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void AutoDetectCells( int zoneIndex )
      {
         // False is passed for the second argument of the shared implementation.
         InternalAutoDetectCells( zoneIndex, false );
      }

      /// <summary>
      /// Changes the position of a cell border in the specified zone to the position you specify in the <paramref name="newPosition"/> parameter.
      /// </summary>
      /// <param name="zoneIndex">A zero-based index of the table zone.</param>
      /// <param name="cellIndex">A zero-based index of the cell in the zone.</param>
      /// <param name="border">An <see cref="OcrCellBorder"> OcrCellBorder</see> enumeration member that specifies which border of the cell will be changed.</param>
      /// <param name="newPosition">A <see cref="LogicalPoint"> LogicalPoint</see> structure that specifies the new position of the cell border.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the index of the zone indicates an invalid zone.</exception>
      /// <exception cref="ArgumentException"><paramref name="cellIndex"/> indicates an invalid cell index.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while updating the table cells.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual unsafe void MoveCellBorder( int zoneIndex, int cellIndex, OcrCellBorder border, LogicalPoint newPosition )
      {
         // Throws if the zone is not a Table; an out-of-range index fails in the zone lookup
         // first.
         CheckIfZoneTypeIsTable( zoneIndex );

         // The new position is converted to pixels with the owning page's DPI before it goes to
         // the engine.
         tagPOINT pt = Helper.Convert( newPosition.ToPoint( _owner.DpiX, _owner.DpiY ) );

         OcrPage page = _owner;
         // Borders are moved on the original image, and the border enum is mapped to the engine's
         // own values first.
         ExceptionHelper.Check( Leadtools.Forms.Ocr.Internal.imports.MoveCellBorder( page.Owner.Owner.MyEngine.RecHelper, page.HPage, Leadtools.Forms.Ocr.Internal.IMAGEINDEX.ORIGINAL_IMAGE, zoneIndex, cellIndex, Convert( border ), pt ) );

         // Reloads the cells so the managed copy shows the border as the engine placed it.
         UpdateCellsFromEngine( zoneIndex );
      }

      /// <summary>
      /// Causes the manager to update the cells from the OCR engine.
      /// </summary>
      /// <param name="zoneIndex">A zero-based index of the table zone to be updated.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the index of the zone indicates an invalid zone.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while updating the table cells.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void UpdateCells( int zoneIndex )
      {
         // Throws for a non-Table zone before reading any cells.
         CheckIfZoneTypeIsTable( zoneIndex );

         OcrZone zone = _owner.Zones[ zoneIndex ];
         // Sends the zone's cell list, as the caller may have changed it in place, to the engine,
         // with positions converted using the page's DPI.
         ZonesHelper.UpdateCells( _owner, zoneIndex, zone.Cells, _owner.DpiX, _owner.DpiY );
      }

      /// <summary>
      /// Sets the background color of the specified cell to the color you specify in the <paramref name="color"/> parameter.
      /// </summary>
      /// <param name="zoneIndex">A zero-based index of the table zone.</param>
      /// <param name="cellIndex">A zero-based index of the cell in the zone.</param>
      /// <param name="color"> A <see cref="Leadtools.RasterColor">RasterColor</see> structure that specifies the color to set for the cell.</param>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine or the index of the zone indicates an invalid zone.</exception>
      /// <exception cref="ArgumentException"><paramref name="cellIndex"/> indicates an invalid cell index.</exception>
      /// <exception cref="OcrException">An OCR Engine error occurred while setting the cell's background color.</exception>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>Use this method when you want to set or change the background color of a cell. </para>
      /// </remarks>
      public virtual unsafe void SetCellBackgroundColor( int zoneIndex, int cellIndex, RasterColor color )
      {
         // Only Table zones have cells; other zone types throw here.
         CheckIfZoneTypeIsTable( zoneIndex );

         OcrPage page = _owner;
         // The colour goes to the engine as a ColorRef value; a bad cell index is reported by the
         // engine call.
         ExceptionHelper.Check( Leadtools.Forms.Ocr.Internal.imports.SetCellColor( page.Owner.Owner.MyEngine.RecHelper, page.HPage, zoneIndex, cellIndex, color.ColorRef ) );

         // Reloads cells so the managed list carries the new colour.
         UpdateCellsFromEngine( zoneIndex );
      }

      internal OcrPage Owner
      {
         get { return _owner; }
      }

      //Private
      internal OcrTableZoneManager( OcrPage owner )
      {
         _owner = owner;
      }

      private OcrPage _owner;

      /// <summary>
      /// Shared by all managers; GetSupportedCellTypes hands out this array itself.
      /// </summary>
      private static readonly OcrZoneType[] _supportedCellTypes = new OcrZoneType[]
         {
            OcrZoneType.Text,
            OcrZoneType.LineSegmentCell,
            OcrZoneType.ParallelogramCell,
            OcrZoneType.QuadrilateralCell,
         };

      /// <summary>
      /// Throws InvalidOperationException naming the type when the cell type is not in the
      /// supported list.
      /// </summary>
      internal void CheckCellIsSupported( OcrZoneCell cell )
      {
         if( !IsCellTypeSupported( cell.CellType ) )
         {
            throw new InvalidOperationException( "Unsupported cell type: " + cell.CellType.ToString( ) );
         }
      }

      /// <summary>
      /// A detached page fails in CheckIfOk first; the zone lookup runs before the type test, so a
      /// bad index fails in the collection indexer.
      /// </summary>
      internal void CheckIfZoneTypeIsTable( int zoneIndex )
      {
         CheckIfOk( );
         OcrZone zone = _owner.Zones[ zoneIndex ];
         if( zone.ZoneType != OcrZoneType.Table )
         {
            throw new InvalidOperationException( "Zone must be of type Table in order for this function to work." );
         }
      }

      /// <summary>
      /// A manager without a page throws; otherwise the page's own checks on collection, engine and
      /// handle apply.
      /// </summary>
      internal void CheckIfOk()
      {
         OcrPage ownerPage = _owner;
         if( null == ownerPage )
         {
            throw new InvalidOperationException( "Zone is not part of a valid zone collection" );
         }

         ownerPage.CheckIfOk();
      }

      #region Convert LineStyle

      /// <summary>
      /// Any style not listed maps to UNDEF.
      /// </summary>
      private Leadtools.Forms.Ocr.Internal.RLSTYLE Convert( OcrCellBorderLineStyle value )
      {
         switch( value )
         {
            case OcrCellBorderLineStyle.Solid:
               return Leadtools.Forms.Ocr.Internal.RLSTYLE.SOLID;

            case OcrCellBorderLineStyle.Dash:
               return Leadtools.Forms.Ocr.Internal.RLSTYLE.DASH;

            case OcrCellBorderLineStyle.Dot:
               return Leadtools.Forms.Ocr.Internal.RLSTYLE.DOT;

            case OcrCellBorderLineStyle.DashDot:
               return Leadtools.Forms.Ocr.Internal.RLSTYLE.DASHDOT;

            default:
               return Leadtools.Forms.Ocr.Internal.RLSTYLE.UNDEF;
         }
      }

      /// <summary>
      /// Engine styles not listed map to None.
      /// </summary>
      private OcrCellBorderLineStyle Convert( Leadtools.Forms.Ocr.Internal.RLSTYLE value )
      {
         switch( value )
         {
            case Leadtools.Forms.Ocr.Internal.RLSTYLE.SOLID:
               return OcrCellBorderLineStyle.Solid;

            case Leadtools.Forms.Ocr.Internal.RLSTYLE.DASH:
               return OcrCellBorderLineStyle.Dash;

            case Leadtools.Forms.Ocr.Internal.RLSTYLE.DOT:
               return OcrCellBorderLineStyle.Dot;

            case Leadtools.Forms.Ocr.Internal.RLSTYLE.DASHDOT:
               return OcrCellBorderLineStyle.DashDot;

            default:
               return OcrCellBorderLineStyle.None;
         }
      }

      #endregion

      #region Convert Border Index

      /// <summary>
      /// Values not listed, None included, map to NONE.
      /// </summary>
      private Leadtools.Forms.Ocr.Internal.BORDERINDEX Convert( OcrCellBorder value )
      {
         switch( value )
         {
            case OcrCellBorder.Left:
               return Leadtools.Forms.Ocr.Internal.BORDERINDEX.LEFT;

            case OcrCellBorder.Top:
               return Leadtools.Forms.Ocr.Internal.BORDERINDEX.TOP;

            case OcrCellBorder.Right:
               return Leadtools.Forms.Ocr.Internal.BORDERINDEX.RIGHT;

            case OcrCellBorder.Bottom:
               return Leadtools.Forms.Ocr.Internal.BORDERINDEX.BOTTOM;

            default:
               return Leadtools.Forms.Ocr.Internal.BORDERINDEX.NONE;

         }
      }

      /// <summary>
      /// Engine indices not listed map to None.
      /// </summary>
      private OcrCellBorder Convert( Leadtools.Forms.Ocr.Internal.BORDERINDEX value )
      {
         switch( value )
         {
            case Leadtools.Forms.Ocr.Internal.BORDERINDEX.LEFT:
               return OcrCellBorder.Left;

            case Leadtools.Forms.Ocr.Internal.BORDERINDEX.TOP:
               return OcrCellBorder.Top;

            case Leadtools.Forms.Ocr.Internal.BORDERINDEX.RIGHT:
               return OcrCellBorder.Right;

            case Leadtools.Forms.Ocr.Internal.BORDERINDEX.BOTTOM:
               return OcrCellBorder.Bottom;

            default:
               return OcrCellBorder.None;
         }
      }
      #endregion
   }
}
#pragma warning restore 1591
