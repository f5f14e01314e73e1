namespace Leadtools.Forms.Ocr.Professional
{
   using System;

   /// <summary>
   /// Progress snapshot passed to a progress callback; only Status can be set by the callback, and
   /// setting it to Abort is how cancellation is requested.
   /// </summary>
   public class OcrProgressData : MarshalByRefObject, IOcrProgressData
   {
      public OcrProgressData()
      {
      }

      #region IOcrProgressData Members

      /// <summary>
      /// Gets a value indicating the index of the first page that the operation will
      /// be applied to. See <see cref="IOcrProgressData.FirstPageIndex"/>
      /// </summary>
      public virtual int FirstPageIndex
      {
         get 
         {
            return _firstPageIndex;
         }
      }

      /// <summary>
      /// Gets a value indicating the index of the last page that the operation will
      /// be applied to. See <see cref="IOcrProgressData.LastPageIndex"/>
      /// </summary>
      public virtual int LastPageIndex
      {
         get 
         { 
            return _lastPageIndex; 
         }
      }

      /// <summary>
      /// Gets a value indicating the index of the current page that the operation is
      /// applied to. See <see cref="IOcrProgressData.CurrentPageIndex"/>
      /// </summary>
      public virtual int CurrentPageIndex
      {
         get 
         { 
            return _currentPageIndex; 
         }
      }

      /// <summary>
      /// Gets a value indicating the current operation. See <see cref="IOcrProgressData.Operation"/>
      /// </summary>
      public virtual OcrProgressOperation Operation
      {
         get 
         { 
            return _operation; 
         }
      }

      /// <summary>
      /// Gets a value indicating the completion percentage of the current operation.
      /// See <see cref="IOcrProgressData.Percentage"/>
      /// </summary>
      public virtual int Percentage
      {
         get 
         { 
            return _percentage; 
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the current operation will be aborted.
      /// See <see cref="IOcrProgressData.Status"/>
      /// </summary>
      public virtual OcrProgressStatus Status
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

#endregion

      /// <summary>
      /// Page indices are set by internal code; the callback sees them read-only.
      /// </summary>
      internal void SetPageIndices(int firstPageIndex, int lastPageIndex)
      {
         _firstPageIndex = firstPageIndex;
         _lastPageIndex = lastPageIndex;
      }

      internal void SetCurrentPageIndex(int currentPageIndex)
      {
         _currentPageIndex = currentPageIndex;
      }

      internal void SetOperation(OcrProgressOperation operation)
      {
         _operation = operation;
      }

      /// <summary>
      /// Percentage is stored as given with no range check; the helper keeps it at 0 to 100.
      /// </summary>
      internal void SetPercentage(int percentage)
      {
         _percentage = percentage;
      }

      private int _firstPageIndex;
      private int _lastPageIndex;
      private int _currentPageIndex;
      private OcrProgressOperation _operation;
      private int _percentage;
      private OcrProgressStatus _status;
   }
}
