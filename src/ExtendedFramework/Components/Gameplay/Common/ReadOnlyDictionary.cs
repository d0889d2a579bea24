/*
 * Read-only view over an existing IDictionary. Lookups, Count and enumeration go straight to the
 * wrapped dictionary, while the indexer setter, Add, Remove and Clear all throw
 * NotSupportedException. The constructor keeps the given reference instead of copying it, so later
 * changes made through the original dictionary show up in this view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RalneVik.ExtendedFramework.Components.Gameplay.Common
{
    public class ReadOnlyDictionary<T, V> : IDictionary<T, V>
    {
        /// <summary>
        /// Message shared by the interface indexer setter and both Add and both Remove overloads.
        /// </summary>
        private static readonly string _readOnlyException = "Collection is read-only!";
        private readonly IDictionary<T, V> _items;

        /// <summary>
        /// Through the IDictionary interface, Keys and Values return the same read-only copies as
        /// the public Keys and Values below.
        /// </summary>
        V IDictionary<T, V>.this[T key] { get { return _items[key]; } set { throw new NotSupportedException( _readOnlyException ); } }
        ICollection<T> IDictionary<T, V>.Keys { get { return Keys; } }
        ICollection<V> IDictionary<T, V>.Values { get { return Values; } }

        /// <summary>
        /// Get-only, so no assignment compiles through the class type; an absent key throws
        /// KeyNotFoundException from the wrapped dictionary.
        /// </summary>
        public V this[T key] { get { return _items[key]; } }
        /// <summary>
        /// Each access copies the current keys into a new list, which costs O(n) and gives a
        /// snapshot that does not track later changes; Values works the same way.
        /// </summary>
        public ReadOnlyCollection<T> Keys { get { return new ReadOnlyCollection<T>( new List<T>( _items.Keys ) ); } }
        public ReadOnlyCollection<V> Values { get { return new ReadOnlyCollection<V>( new List<V>( _items.Values ) ); } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return true; } }

        public ReadOnlyDictionary( IDictionary<T, V> dictionary )
        {
            // Without this check a null would only surface later, as a NullReferenceException on
            // the first lookup.
            if( dictionary == null )
                throw new ArgumentNullException( "dictionary" );

            _items = dictionary;
        }

        /// <summary>
        /// Explicit, so it is reachable only through ICollection. With 3 entries and a 5-slot
        /// array, index 3 fails because only 2 slots are left, and index 2 fills slots 2 to 4.
        /// </summary>
        void ICollection<KeyValuePair<T, V>>.CopyTo( KeyValuePair<T, V>[] array, Int32 arrayIndex )
        {
            // Throws when the array is null, the index is negative, or the space left is too small
            // for every entry.
            if( array == null || arrayIndex < 0 || array.Length - arrayIndex < _items.Count )
                throw new ArgumentException( "The array is null or too small from that index.", "array" );

            _items.CopyTo( array, arrayIndex );
        }

        void ICollection<KeyValuePair<T, V>>.Clear() { throw new NotSupportedException(); }
        public Boolean Contains( KeyValuePair<T, V> item ) { throw new NotSupportedException(); }

        void ICollection<KeyValuePair<T, V>>.Add( KeyValuePair<T, V> item ) { throw new NotSupportedException( _readOnlyException ); }
        void IDictionary<T, V>.Add( T key, V value ) { throw new NotSupportedException( _readOnlyException ); }
        Boolean ICollection<KeyValuePair<T, V>>.Remove( KeyValuePair<T, V> item ) { throw new NotSupportedException( _readOnlyException ); }
        Boolean IDictionary<T, V>.Remove( T key ) { throw new NotSupportedException( _readOnlyException ); }

        /// <summary>
        /// For an absent key, ContainsKey and TryGetValue return false instead of throwing.
        /// </summary>
        public Boolean ContainsKey( T key ) { return _items.ContainsKey( key ); }
        public Boolean TryGetValue( T key, out V value ) { return _items.TryGetValue( key, out value ); }

        /// <summary>
        /// The public GetEnumerator is non-generic, so foreach with var yields object items;
        /// declaring the loop variable as KeyValuePair&lt;T, V&gt;, or enumerating through
        /// IDictionary, gives typed pairs.
        /// </summary>
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator<KeyValuePair<T, V>> IEnumerable<KeyValuePair<T, V>>.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
