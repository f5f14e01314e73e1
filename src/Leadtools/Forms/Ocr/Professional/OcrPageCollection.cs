/*
 * Keeps one document's list of OcrPage objects in step with the engine pages behind them. Public
 * Add and Insert both route to a private Insert, which validates the index and runs the work
 * inside a progress helper that is started before and stopped after. InternalAddPage creates the
 * engine page before the wrapper enters the list. Removal deletes the engine page first, then
 * drops the list entry and detaches the page. Public members check that the collection still has
 * an owner and that the owner is usable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Leadtools;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// The pages of one document. Each page owns an engine page; removing a page releases it and
   /// detaches the OcrPage.
   /// </summary>
   public class OcrPageCollection : MarshalByRefObject, IOcrPageCollection
   {
      private List<IOcrPage> _list;
      /// <summary>
      /// Set to null by ResetOwner; CheckIfOk then throws, so the checked members fail once the
      /// document is gone.
      /// </summary>
      private OcrDocument _owner;

      internal OcrPageCollection(OcrDocument owner)
      {
         _owner = owner;
         _list = new List<IOcrPage>();
      }

      public virtual int Count
      {
         get
         {
            CheckIfOk();
            return _list.Count;
         }
      }

      public virtual IOcrPage this[int index]
      {
         get
         {
            CheckIfOk();
            if (index < 0 || index >= _list.Count)
               throw new ArgumentOutOfRangeException("index", index, "Must be a value between 0 and " + (_list.Count - 1));
            return _list[index];
         }
      }

      public virtual int IndexOf(IOcrPage page)
      {
         CheckIfOk();
         return _list.IndexOf(page);
      }

      public virtual IOcrPage Add(RasterImage image, OcrProgressCallback callback)
      {
         // -1 means append; the private Insert replaces it with the current Count.
         return Insert(image, callback, -1);
      }

      public virtual void Insert(int index, RasterImage image, OcrProgressCallback callback)
      {
         Insert(image, callback, index);
      }

      private IOcrPage Insert(RasterImage image, OcrProgressCallback callback, int index)
      {
         if (image == null)
            throw new ArgumentNullException("image");

         CheckIfOk();

         if (index == -1)
            index = _list.Count;
         // Count itself is allowed, so for a three-page collection the valid positions are 0
         // through 3.
         if (index < 0 || index > _list.Count)
            throw new ArgumentOutOfRangeException("index", index, "Must be a value between 0 and " + _list.Count);

         ProgressCallbackHelper callbackHelper = new ProgressCallbackHelper();
         // The start and end indexes are both index, because one page is added.
         callbackHelper.Start(_owner.MyEngine, _owner, callback, index, index);
         try
         {
            // Only the image's current page is added. When the engine makes no page, Add returns
            // null and Insert adds nothing.
            return InternalAddPage(image, image.Page, index, callbackHelper);
         }
         finally
         {
            // Stopped in finally, so the helper is ended even when page creation throws.
            callbackHelper.Stop(_owner.MyEngine, _owner);
         }
      }

      /// <summary>
      /// Adds one page of the image at insertIndex; null when the engine made no page.
      /// </summary>
      internal IOcrPage InternalAddPage(RasterImage image, int imagePageNumber, int insertIndex, ProgressCallbackHelper callbackHelper)
      {
         PagesHelper.PageProperties pageProperties = PagesHelper.CreateEnginePage(_owner.MyEngine, _owner, image, imagePageNumber, callbackHelper);
         if (pageProperties == null)
            return null;

         OcrPage page = new OcrPage(this, pageProperties);
         // The wrapper is inserted only after its engine page exists, so the list never holds a
         // page without one.
         _list.Insert(insertIndex, page);
         return page;
      }

      public virtual void Remove(IOcrPage page)
      {
         CheckIfOk();
         int index = _list.IndexOf(page);
         if (index == -1)
            throw new ArgumentException("The page is not part of this collection", "page");
         RemoveAt(index);
      }

      public virtual void RemoveAt(int index)
      {
         // The indexer checks the owner and the range, so RemoveAt needs no checks of its own.
         OcrPage page = this[index] as OcrPage;
         // The engine page goes first; if deleting it throws, the page stays in the list and keeps
         // its owner.
         PagesHelper.DeleteEnginePage(_owner.MyEngine, _owner, page);
         _list.RemoveAt(index);
         page.ResetOwner();
      }

      public virtual void Clear()
      {
         CheckIfOk();
         // Removing from the end keeps each remaining index valid for the next call.
         while (_list.Count > 0)
            RemoveAt(_list.Count - 1);
      }

      public virtual IEnumerator<IOcrPage> GetEnumerator()
      {
         CheckIfOk();
         // This is the list's own enumerator, so adding or removing pages during enumeration makes
         // the next MoveNext throw.
         return _list.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      internal OcrDocument Owner
      {
         get { return _owner; }
      }

      /// <summary>
      /// Detaches the collection from its document once the document is disposed.
      /// </summary>
      internal void ResetOwner()
      {
         _owner = null;
      }

      internal void CheckIfOk()
      {
         if (_owner == null)
            throw new InvalidOperationException("Page collection is not part of a valid document");

         _owner.CheckIfOk();
      }
   }
}
