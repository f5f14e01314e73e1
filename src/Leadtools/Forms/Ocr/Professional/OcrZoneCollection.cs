/*
 * Mirrors a page's zones: a managed List<OcrZone> kept in step with the zones of the native page
 * held by the owning OcrPage. Each public change goes to the engine first through ZonesHelper,
 * using the page's DPI, and the local list changes only after that call returns, so a throwing
 * engine call leaves the list as it was. UpdateZoneIndicies then renumbers Id to match list
 * positions. Table cells are sent in a separate step after the zone itself. Public members check
 * the page through CheckIfOk first, which fails once ResetOwner has detached the collection; the
 * internal members skip that check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Leadtools.Forms.Ocr.Internal;
using Leadtools.Forms.Ocr.Professional.Internal;

namespace Leadtools.Forms.Ocr.Professional
{
   public unsafe class OcrZoneCollection : MarshalByRefObject, IOcrZoneCollection
   {
      /// <summary>
      /// Local copy of the zones, index for index with the engine page's zone list.
      /// </summary>
      private List<OcrZone> _list;
      /// <summary>
      /// ResetOwner sets this to null, which makes every checked call throw.
      /// </summary>
      private OcrPage _owner;

      #region ICollection<OcrZone> Members

      // Inserts a zone at the specified index
      public virtual void Insert(int index, OcrZone zone)
      {
         CheckIfOk();

         int count = this.Count;

         // -1 means append: with 3 zones, index -1 becomes 3. Valid indexes run from 0 through
         // Count, so inserting at Count also appends.
         if (index == -1)
            index = count;

         if (index >= 0 && index <= count)
         {
            OcrPage owner = _owner;
            // The zone is passed by ref, so whatever change InsertZone makes to it is what gets
            // stored in the list.
            ZonesHelper.InsertZone(owner.Owner.Owner.MyEngine, owner.HPage, index, ref zone, _owner.DpiX, _owner.DpiY);

            _list.Insert(index, zone);
            UpdateZoneIndicies();

            // Cells go in a second call addressed by the zone's index, so the zone must already be
            // inserted at that index.
            if (zone.Cells != null && zone.Cells.Length > 0)
            {
               ZonesHelper.UpdateCells(_owner, index, zone.Cells, _owner.DpiX, _owner.DpiY);
            }
         }
         else
            throw new ArgumentOutOfRangeException("index", index, "Must be a value between 0 and " + count);
      }

      // Gets the zone's index in the page
      public virtual int IndexOf(OcrZone zone)
      {
         CheckIfOk();

         return _list.IndexOf(zone);
      }

      // Deletes a zone at the specified index
      public virtual void RemoveAt(int index)
      {
         CheckIfOk();

         OcrPage owner = _owner;
         // There is no range check here; an out-of-range index is left for ZonesHelper or
         // List.RemoveAt to reject.
         ZonesHelper.RemoveZone(owner.Owner.Owner.MyEngine, owner.HPage, index);

         _list.RemoveAt(index);

         // After the removal, the remaining zones are read back from the engine in pixels, so the
         // list reflects any changes the engine made to them.
         ZonesHelper.UpdateAllZonesFromEngine(owner.Owner.Owner.MyEngine, owner.HPage, _list, _owner.DpiX, _owner.DpiY, LogicalUnit.Pixel);

         UpdateZoneIndicies();
      }

      // Gets or sets the zone at the specified index
      public virtual OcrZone this[int index]
      {
         get
         {
            CheckIfOk();

            return _list[index];
         }
         set
         {
            CheckIfOk();

            int lastIndex = _list.Count - 1;

            if (index < 0 || index > lastIndex)
               throw new ArgumentOutOfRangeException("index", index, "Must be a value between 0 and " + lastIndex);

            // Remove the cells
            if (value.ZoneType != OcrZoneType.Table && value.Cells != null)
            {
               // Only table zones keep cells, so cells on other zone types are dropped before the
               // zone reaches the engine or the list.
               value.Cells = null;
            }

            OcrPage owner = _owner;
            ZonesHelper.UpdateZone(owner.Owner.Owner.MyEngine, owner.HPage, index, ref value, _owner.DpiX, _owner.DpiY);

            _list[index] = value;
            UpdateZoneIndicies();

            // A failure while sending the cells is thrown to the caller; the zone stays replaced.
            if (value.Cells != null && value.Cells.Length > 0)
            {
               ZonesHelper.UpdateCells(_owner, index, value.Cells, _owner.DpiX, _owner.DpiY);
            }
         }

      }

      // Adds a zone to the end of the collection
      public virtual void Add(OcrZone zone)
      {
         CheckIfOk();

         int count = _list.Count;
         OcrPage owner = _owner;
         // Using Count as the engine index appends the zone, the same as Insert with index -1.
         ZonesHelper.InsertZone(owner.Owner.Owner.MyEngine, owner.HPage, count, ref zone, _owner.DpiX, _owner.DpiY);

         _list.Add(zone);
         UpdateZoneIndicies();

         if (zone.Cells != null && zone.Cells.Length > 0)
         {
            ZonesHelper.UpdateCells(_owner, count, zone.Cells, _owner.DpiX, _owner.DpiY);
         }
      }

      // Copies all elements of the current one-dimensional Array to the specified one-dimensional Array starting at the specified destination Array index
      public virtual void CopyTo(OcrZone[] array, int arrayIndex)
      {
         if (array == null)
            throw new ArgumentNullException("array");

         CheckIfOk();

         int index = arrayIndex;
         // The destination array is not bounds-checked; an array too small to hold Count zones
         // from arrayIndex fails with the array's own exception.
         foreach (OcrZone entry in _list)
         {
            array[index] = entry;
            ++index;
         }
      }

      // Removes all zones from the page
      public virtual void Clear()
      {
         CheckIfOk();

         OcrPage owner = _owner;
         ZonesHelper.RemoveAllZones(owner.Owner.Owner.MyEngine, owner.HPage);

         _list.Clear();
         UpdateZoneIndicies();
      }

      // Determines whether a zone is contained in the collection
      public virtual bool Contains(OcrZone zone)
      {
         CheckIfOk();

         return _list.Contains(zone);
      }

      // Gets the number of zones contained in the zone collection
      public virtual int Count
      {
         get
         {
            CheckIfOk();

            return _list.Count;
         }
      }

      public virtual bool IsReadOnly
      {
         get
         {
            CheckIfOk();

            return false;
         }
      }

      // Removes a specific zone from the zone collection
      public virtual bool Remove(OcrZone zone)
      {
         CheckIfOk();

         // The zone is found by equality, and its position is used as the engine index. With
         // duplicates, only the first match is removed, both in the engine and in the list.
         int index = _list.IndexOf(zone);
         if (index != -1)
         {
            OcrPage owner = _owner;
            ZonesHelper.RemoveZone(owner.Owner.Owner.MyEngine, owner.HPage, index);
            bool success = _list.Remove(zone);

            UpdateZoneIndicies();

            return success;
         }

         return false;
      }

      // Returns an enumerator that iterates through the collection
      public virtual IEnumerator<OcrZone> GetEnumerator()
      {
         return new OcrZoneCollectionEnumerator(this);
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return new OcrZoneCollectionEnumerator(this);
      }

      #endregion

      internal OcrPage Owner { get { return _owner; } }

      internal OcrZoneCollection(OcrPage owner)
      {
         _owner = owner;
         _list = new List<OcrZone>();
      }

      private OcrZoneCollection()
      {
      }

      internal void ResetOwner()
      {
         _owner = null;
      }

      internal void CheckIfOk()
      {
         if (_owner == null)
         {
            throw new InvalidOperationException("Zone collection is not part of a valid page");
         }
         else
            _owner.CheckIfOk();
      }

      /// <summary>
      /// Appends to the local list only, without touching the engine or renumbering Ids.
      /// </summary>
      internal void AddZoneInternal(ref OcrZone zone)
      {
         _list.Add(zone);
      }

      internal void UpdateZoneInternal(int index, OcrZone zone)
      {
         _list[index] = zone;
      }

      /// <summary>
      /// Overwrites the local zones with the engine's current values, in pixels.
      /// </summary>
      internal void UpdateFromEngine()
      {
         OcrPage owner = _owner;
         ZonesHelper.UpdateAllZonesFromEngine(owner.Owner.Owner.MyEngine, owner.HPage, _list, _owner.DpiX, _owner.DpiY, LogicalUnit.Pixel);
      }

      /// <summary>
      /// Throws InvalidOperationException when the engine page does not hold the zones of this
      /// collection.
      /// </summary>
      internal void CheckAgainstEngineZones()
      {
         OcrPage owner = _owner;
         ZonesHelper.CheckZones(owner.Owner.Owner.MyEngine, owner.HPage, _list, owner.DpiX, owner.DpiY);
      }

      /// <summary>
      /// Ids end up as 0 to Count-1 in list order. Each zone is read, changed and stored back, so
      /// the new Id is kept even when the indexer hands out copies.
      /// </summary>
      internal void UpdateZoneIndicies()
      {
         // Set the zone id when updating
         for (int id = 0; id < _list.Count; ++id)
         {
            OcrZone zone = _list[id];
            zone.Id = id;
            _list[id] = zone;
         }
      }

      /// <summary>
      /// Walks the collection through its public indexer, so each step runs the collection's
      /// checks. The list object itself is stored in _current as a marker meaning not on an item,
      /// both before the first MoveNext and after the end.
      /// </summary>
      private class OcrZoneCollectionEnumerator : IEnumerator<OcrZone>
      {
         private OcrZoneCollection _collection;
         private int _index;
         private object _current;
         private OcrZone _currentZone;

         public OcrZoneCollectionEnumerator(OcrZoneCollection collection)
         {
            collection._owner.CheckIfOk();
            _collection = collection;

            _current = collection._list;
            // -1 means no further items; an empty collection starts at the end.
            _index = (collection.Count <= 0 ? -1 : 0);
         }

         #region IEnumerator Members

         object System.Collections.IEnumerator.Current
         {
            get
            {
               object current = _current;

               // The marker is still present, so MoveNext has not yet returned true or has already
               // run past the end.
               if (current == _collection._list)
                  throw new InvalidOperationException();

               return current;
            }
         }

         public virtual OcrZone Current
         {
            get
            {
               if (_current == _collection._list)
                  throw new InvalidOperationException();

               return _currentZone;
            }
         }

         public virtual bool MoveNext()
         {
            int index = _index;
            if (index < 0)
            {
               _current = _collection._list;
               return false;
            }
            else
            {
               // Both fields receive the same zone: _current serves the untyped Current and
               // _currentZone the typed one.
               _current = _collection[index];
               _currentZone = _collection[_index];

               _index = _index + 1;
               // On the last item the index turns to -1, so the next call returns false and
               // restores the marker. With 2 zones the index goes 0, 1, then -1.
               if (_index == _collection.Count)
                  _index = -1;

               return true;
            }
         }

         public virtual void Reset()
         {
            // Reset uses the same start rule as the constructor and clears the current item with
            // the marker.
            _index = ((_collection.Count == 0) ? -1 : 0);
            _current = _collection._list;
         }

         #endregion

         protected virtual void Dispose(bool disposing)
         {
         }

         public void Dispose()
         {
            Dispose(true);
            GC.SuppressFinalize(this);
         }
      }
   }
}
