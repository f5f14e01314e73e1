#pragma warning disable 1591
using Leadtools.Forms;
using Leadtools.Forms.Ocr;
using Leadtools.Forms.Ocr.Professional.Internal;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Leadtools.Forms.Ocr.Professional
{
   /// <summary>
   /// Represents a collection of <see cref="OcrCharacter">OcrCharacter</see> objects.
   /// </summary>
   /// <remarks>
   /// The collection is typically obtained from the <see cref="IOcrZone.Characters">Characters</see> property. 
   /// </remarks>
   /// <seealso cref="OcrCharacter">OcrCharacter</seealso>
   /// <seealso cref="IOcrZone">IOcrZone</seealso>
   [ Serializable ]
   [ ComVisible( true ) ]
   [ ClassInterface( ClassInterfaceType.None ) ]
   public partial class OcrZoneCharacters : System.MarshalByRefObject, IOcrZoneCharacters
   {
      //Public Methods

      /// <summary>
      /// Inserts a character into the collection at the specified position.
      /// </summary>
      /// <param name="index">A zero-based integer that specifies the zero-based index at which <i>character</i> should be inserted</param>
      /// <param name="character">An <see cref="OcrCharacter">OcrCharacter</see> object that specifies the character to insert.</param>
      /// <exception cref="ArgumentNullException"><i>character</i> is null.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><i>index</i> is not a valid index in the collection.</exception>
      /// <seealso cref="Add">Add</seealso>
      /// <seealso cref="RemoveAt">RemoveAt</seealso>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para>
      /// <para>Use this method in situations where you want to insert a new character into a specific position in the collection. If no special insertion of the character is required, use the <see cref="Add">Add</see> method.</para>
      /// </remarks>
      public virtual void Insert( int index, OcrCharacter character )
      {
         // Goes straight to the list, so the index and null handling are those of List.
         _list.Insert( index, character );
      }

      /// <summary>
      /// Gets the zero-based index of the specified character in the collection.
      /// </summary>
      /// <param name="character">An <see cref="OcrCharacter">OcrCharacter</see> object that specifies the character to locate.</param>
      /// <returns>The zero-based index of the character if the item is found; otherwise, -1.</returns>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int IndexOf( OcrCharacter character )
      {
         return _list.IndexOf( character );
      }

      /// <summary>
      /// Removes the character at the specified index.
      /// </summary>
      /// <param name="index">A zero-based <see cref="Int32">Int32</see> that specifies the zero-based index of the character to remove.</param>
      /// <seealso cref="Insert">Insert</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      /// <exception cref="ArgumentOutOfRangeException"><i>index</i> is not a valid index in the collection.</exception>
      public virtual void RemoveAt( int index )
      {
         _list.RemoveAt( index );
      }

      /// <summary>
      /// Gets or sets the character at the specified index.
      /// </summary>
      /// <param name="index">A zero-based <see cref="Int32">Int32</see> that specifies the character to get or set.</param>
      /// <returns>The <see cref="OcrCharacter">OcrCharacter</see> object that is located at the specified position.</returns>
      /// <seealso cref="Add">Add</seealso>
      /// <seealso cref="Insert">Insert</seealso>
      /// <seealso cref="IOcrZone.Characters">Characters</seealso>
      /// <exception cref="ArgumentOutOfRangeException"><i>index</i> is not a valid index in the collection.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> the <b>set</b> accessor is not supported in the Advantage Edition Library.</para></remarks>
      public virtual OcrCharacter this[ int index ]
      {
         get
         {
            // No need to check here if ok since this collection
            // can never outlive the parent zone one
            return _list[ index ];
         }
         set
         {
            // Replaces the item in place with no validation; a null value is stored as given.
            _list[ index ] = value;
         }
      }

      /// <summary>
      /// Adds an <see cref="OcrCharacter">OcrCharacter</see> object to the end of the collection.
      /// </summary>
      /// <param name="character">An <see cref="OcrCharacter">OcrCharacter</see> object that specifies the character to add to the collection.</param>
      /// <seealso cref="Insert">Insert</seealso>
      /// <seealso cref="this">Indexer</seealso>
      /// <exception cref="ArgumentNullException"><i>character</i> is null.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
     public virtual  void Add( OcrCharacter character )
      {
        _list.Add(character);
      }

      /// <summary>
      /// Copies the characters in this collection to an array.
      /// </summary>
      /// <param name="array"> An array to which the elements of the collection are to be copied.</param>
      /// <param name="arrayIndex"> A zero-based integer that specifies the zero-based index in <i>array</i> at which copying begins.</param>
      /// <exception cref="ArgumentOutOfRangeException"><i>arrayIndex</i> is less than 0.</exception>
      /// <exception cref="ArgumentNullException"><i>array</i> is null.</exception>
      /// <seealso cref="Count">Count</seealso>
      /// <exception cref="ArgumentException"><i>array</i> is not large enough to contain all the characters in this collection.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual  void CopyTo( OcrCharacter[] array, int arrayIndex )
      {
        _list.CopyTo(array, arrayIndex);
      }

      /// <summary>
      /// Removes all characters from the collection.
      /// </summary>
      /// <seealso cref="IOcrZone.Words">Words</seealso>
      /// <remarks>
      /// <para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual void  Clear()
      {
        _list.Clear();
      }

      /// <summary>
      /// Determines whether the specified character exists in the collection.
      /// </summary>
      /// <param name="character">An <see cref="OcrCharacter">OcrCharacter</see> object that specifies the character to locate.</param>
      /// <returns><b>true</b> if the specified character was found in the collection; otherwise, <b>false</b>.</returns>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool  Contains( OcrCharacter character )
      {
          return _list.Contains(character);
      }

      /// <summary>
      /// Gets the number of characters in the collection.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specifies the number of characters in the collection.</value>
      /// <seealso cref="IOcrZone.Length">Length</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int Count
      {
         get
         {
            return _list.Count;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the collection is read-only.
      /// </summary>
      /// <value><b>false</b>.</value>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool IsReadOnly
      {
        get
        {
          return false;
        }
      }

      /// <summary>
      /// Removes the specified character from the collection.
      /// </summary>
      /// <param name="character">An <see cref="OcrCharacter">OcrCharacter</see> object that specifies the character to remove.</param>
      /// <returns><b>true</b> if the character was successfully removed from the collection; otherwise, <b>false</b>. This method also returns <b>false</b> if <i>character</i> is not found in the collection.</returns>
      /// <seealso cref="Insert">Insert</seealso>
      /// <seealso cref="RemoveAt">RemoveAt</seealso>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual bool Remove( OcrCharacter character )
      {
        return _list.Remove(character);
      }

      /// <summary>
      /// Gets an enumerator that iterates through the characters in the collection.
      /// </summary>
      /// <returns> An <see cref="IEnumerator{OcrCharacter} ">IEnumerator</see> object that can be used to iterate through the collection.</returns>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual IEnumerator<OcrCharacter> GetEnumerator()
      {
        // Each call returns a new enumerator positioned before the first character.
        return new OcrZoneCharactersEnumerator(this);
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new OcrZoneCharactersEnumerator(this);
      }
      

      /// <summary>
      /// Gets the one-based zone index of the zone that owns this set of characters.
      /// </summary>
      /// <value>An <see cref="Int32">Int32</see> value that specified the one-based zone index in the zone collection of this object.</value>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> This method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual int ZoneIndex
      {
         get
         {
            return _zoneIndex;
         }
      }

      /// <summary>
      /// Returns a collection of <see cref="OcrWord">OcrWord</see> objects that represent the characters in this collection grouped as words.
      /// </summary>
      /// <returns>The collection of OCR words.</returns>
      /// <seealso cref="GetWords(double, double, LogicalUnit)">GetWords</seealso>
      /// <exception cref="InvalidOperationException">The object does not belong to a valid OCR engine.</exception>
      /// <exception cref=" OcrException">An OCR Engine error occurred while getting the zone words.</exception>
      /// <remarks><para><b>Note to Advantage Edition Users:</b> the <b>GetWords</b> method is not supported in the Advantage Edition Library.</para></remarks>
      public virtual IList<OcrWord> GetWords()
      {
         // 96 DPI in both directions with Pixels is what this overload passes to the full
         // GetWords.
         return GetWords( 96, 96, LogicalUnit.Pixel );
      }

      //Private
      internal OcrZoneCharacters( int zoneIndex )
      {
        // Every collection built this way starts empty with its own list.
        _list = new List<OcrCharacter>();
        _zoneIndex = zoneIndex;
      }

      /// <summary>
      /// Leaves the list unset; members that touch it need the other constructor.
      /// </summary>
      private OcrZoneCharacters( )
      {
      }

      /// <summary>
      /// Uses the list object itself as a marker in _current meaning no current item.
      /// </summary>
      private class OcrZoneCharactersEnumerator : IEnumerator<OcrCharacter>
      {
        private OcrZoneCharacters _collection;
        private int _index;
        private Object _current;
        private OcrCharacter _currentCharacter;

        public OcrZoneCharactersEnumerator(OcrZoneCharacters collection)
        {
          _collection = collection;
          _current = collection._list;
          // -1 marks an exhausted or empty collection; 0 means the first MoveNext reads item 0.
          _index = collection.Count > 0 ? 0 : -1;
        }

        Object System.Collections.IEnumerator.Current
        {
          get
          {
            var current = _current;
            // The marker is still in place before the first MoveNext or after the end, so there is
            // no current item to return.
            if (current == _collection._list)
              throw new InvalidOperationException();

            return current;
          }
        }

        public virtual OcrCharacter Current
        {
          get
          {
            // Same marker test as the non-generic Current; both throw when no item is current.
            if (_current == _collection._list)
              throw new InvalidOperationException();
            return _currentCharacter;
          }
        }

        public virtual bool MoveNext()
        {
          int i = _index;
          // A negative index means the end was reached or the collection was empty; the marker is
          // restored so Current throws.
          if (i < 0) {
            _current = _collection._list;
            return false;
          }
          // Items are read through the indexer, so changes to the list during enumeration are seen
          // at once.
          _current = _collection[i];
          _currentCharacter = _collection[_index];
          _index++;
          // After the last item the index becomes -1, so the next MoveNext returns false.
          if (_index == _collection.Count) {
            _index = -1;
          }
          return true;
        }
        
        public virtual void Reset()
        {
          // Restores the start state the constructor sets, based on the current count.
          _index = _collection.Count == 0 ? -1 : 0;
          _current = _collection._list;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
          this.Dispose(true);
          GC.SuppressFinalize(this);
        }
      }

      private List<OcrCharacter> _list;
      private int _zoneIndex;

   }
}
#pragma warning restore 1591
