using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Only the one dictionary matching locatorType is ever created; the other three stay null and
    /// are serialized as such.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class ItemDictionary
    {
        [System.Runtime.Serialization.DataMember()]
        private LocatorType locatorType;
        [System.Runtime.Serialization.DataMember()]
        private Dictionary<int, Item> contentsByIndex;
        [System.Runtime.Serialization.DataMember()]
        private Dictionary<Point, Item> contentsByPoint;
        [System.Runtime.Serialization.DataMember()]
        private Dictionary<string, Item> contentsByNamedLocation;
        [System.Runtime.Serialization.DataMember()]
        private Dictionary<DsTuple<int,int>, Item> contentsByRowCol;

        public LocatorType LocatorType { get { return locatorType; } }

        /// <summary>
        /// For LocatorType.Unknown or any other value no dictionary is created, so every lookup or
        /// add then throws.
        /// </summary>
        public ItemDictionary(LocatorType type)
        {
            this.locatorType = type;

            switch (locatorType)
            {
                case LocatorType.Indexed:
                    contentsByIndex = new Dictionary<int, Item>();
                    break;
                case LocatorType.XY:
                    contentsByPoint = new Dictionary<Point, Item>();
                    break;
                case LocatorType.Enumerated:
                    contentsByNamedLocation = new Dictionary<string, Item>();
                    break;
                case LocatorType.RowColumn:
                    contentsByRowCol = new Dictionary<DsTuple<int, int>, Item>();
                    break;
            }
        }

        //We want someone to be able to create this class easily, as we create stuff like "container.Contents" and want it to just add new stuff.
        /// <summary>
        /// Add an item to an ItemDictionary of Indexed LocatorType.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Indexed.
        /// </summary>
        public void Add(int index, Item item)
        {
            checkTypeAndThrowException(LocatorType.Indexed);
            // Dictionary.Add throws ArgumentException on a duplicate key; the indexer setter
            // replaces an existing item instead.
            contentsByIndex.Add(index, item);
        }

        /// <summary>
        /// Add an item to an ItemDictionary of XY LocatorType.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.XY.
        /// </summary>
        public void Add(Point point, Item item)
        {
            checkTypeAndThrowException(LocatorType.XY);
            contentsByPoint.Add(point, item);
        }

        /// <summary>
        /// Add an item to an ItemDictionary of Enumerated LocatorType.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Enumerated.
        /// </summary>
        public void Add(string locationName, Item item)
        {
            checkTypeAndThrowException(LocatorType.Enumerated);
            contentsByNamedLocation.Add(locationName, item);
        }

        /// <summary>
        /// Add an item to an ItemDictionary of RowColumn LocatorType.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.RowColumn.
        /// </summary>
        public void Add(DsTuple<int, int> rowCol, Item item)
        {
            checkTypeAndThrowException(LocatorType.RowColumn);
            contentsByRowCol.Add(rowCol, item);
        }

        /// <summary>
        /// Get an item in an ItemDictionary.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Indexed.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                checkTypeAndThrowException(LocatorType.Indexed);
                return contentsByIndex[index];
            }
            // The setter checks the locator type and replaces any item already stored at the key.
            set
            {
                checkTypeAndThrowException(LocatorType.Indexed);
                contentsByIndex[index] = value;
            }
        }

        /// <summary>
        /// Get an item in an ItemDictionary.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.XY.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public Item this[Point point]
        {
            get
            {
                checkTypeAndThrowException(LocatorType.XY);
                return contentsByPoint[point];
            }
            set
            {
                checkTypeAndThrowException(LocatorType.XY);
                contentsByPoint[point] = value;
            }
        }

        /// <summary>
        /// Get an item in an ItemDictionary.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Enumerated.
        /// </summary>
        public Item this[string location]
        {
            get
            {
                checkTypeAndThrowException(LocatorType.Enumerated);
                return contentsByNamedLocation[location];
            }
            set
            {
                checkTypeAndThrowException(LocatorType.Enumerated);
                contentsByNamedLocation[location] = value;
            }
        }

        /// <summary>
        /// Get an item in an ItemDictionary.
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.RowColumn.
        /// </summary>
        public Item this[DsTuple<int, int> rowCol]
        {

            get
            {
                checkTypeAndThrowException(LocatorType.RowColumn);
                return contentsByRowCol[rowCol];
            }
            set
            {
                checkTypeAndThrowException(LocatorType.RowColumn);
                contentsByRowCol[rowCol] = value;
            }
        }

        /// <summary>
        /// Gets a count of the total items contained in this dictionary
        /// </summary>
        public int Count
        {
            get
            {
                // Returns 0 for Unknown, so enumeration over an uninitialized dictionary simply
                // yields nothing.
                switch (locatorType)
                {
                    case LocatorType.Indexed:
                        return contentsByIndex.Count;
                    case LocatorType.XY:
                        return contentsByPoint.Count;
                    case LocatorType.Enumerated:
                        return contentsByNamedLocation.Count;
                    case LocatorType.RowColumn:
                        return contentsByRowCol.Count;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Returns all the keys of the underlying dictionary. 
        /// Used by the wrapper ItemDictionaryEnumerator.
        /// We're purposefully returning "object" rather than strongly-typed stuff.
        /// </summary>
        internal object GetKeys()
        {
            switch (locatorType)
            {
                case LocatorType.Indexed:
                    return this.contentsByIndex.Keys;
                case LocatorType.XY:
                    return this.contentsByPoint.Keys;
                case LocatorType.Enumerated:
                    return this.contentsByNamedLocation.Keys;
                case LocatorType.RowColumn:
                    return contentsByRowCol.Keys;
                default:
                    return null;
            }
        }

        /// <summary>
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.XY.
        /// </summary>
        /// <returns></returns>
        public Point[] GetPoints()
        {
            checkTypeAndThrowException(LocatorType.XY);

            // Returns a copy of the keys, so the array stays valid if the dictionary changes
            // afterward.
            var toReturn = new Point[contentsByPoint.Count];
            contentsByPoint.Keys.CopyTo(toReturn, 0);
            return toReturn;
        }

        /// <summary>
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.RowColumn.
        /// </summary>
        /// <returns></returns>
        public DsTuple<int, int>[] GetRowCols()
        {
            checkTypeAndThrowException(LocatorType.RowColumn);

            var toReturn = new DsTuple<int, int>[contentsByRowCol.Count];
            contentsByRowCol.Keys.CopyTo(toReturn, 0);
            return toReturn;
        }

        public Item GetItem(DsTuple<int, int> rowCol)
        {
            checkTypeAndThrowException(LocatorType.RowColumn);

            // The new Item is overwritten by TryGetValue, so a missing key returns null, not an
            // empty Item.
            var item = new Item();
            contentsByRowCol.TryGetValue(rowCol, out item);
            return item;
        }

        /// <summary>
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Indexed.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(int key)
        {
            checkTypeAndThrowException(LocatorType.Indexed);
            return contentsByIndex.ContainsKey(key);
        }

        /// <summary>
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.XY.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(Point key)
        {
            checkTypeAndThrowException(LocatorType.XY);
            return contentsByPoint.ContainsKey(key);
        }

        /// <summary>
        /// This method throws an InvalidOperationException if the method is called on an ItemDictionary whose locator type is not LocatorType.Enumerated.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(string key)
        {
            checkTypeAndThrowException(LocatorType.Enumerated);
            return contentsByNamedLocation.ContainsKey(key);
        }

        public bool ContainsKey(DsTuple<int, int> key)
        {
            checkTypeAndThrowException(LocatorType.RowColumn);
            return contentsByRowCol.ContainsKey(key);
        }

        public IEnumerator GetEnumerator()
        {
            return new ItemDictionaryEnumerator(this);
        }

        //Implement a check that will throw an exception...
        private void checkTypeAndThrowException(LocatorType locatorTypeToCheck)
        {
            // Thrown only when the types differ; a matching type returns without doing anything.
            string exceptionMessage = null;

            if (this.locatorType != locatorTypeToCheck)
            {
                //This is easier to read, more extensible, etc. than an if-else describing all the different locator type options.
                switch (locatorTypeToCheck)
                {
                    case LocatorType.XY:
                        exceptionMessage = "This method can only be called on an ItemDictionary with LocatorType = XY";
                        break;
                    case LocatorType.Enumerated:
                        exceptionMessage = "This method can only be called on an ItemDictionary with LocatorType = Enumerated";
                        break;
                    case LocatorType.Indexed:
                        exceptionMessage = "This method can only be called on an ItemDictionary with LocatorType = Index";
                        break;
                    case LocatorType.RowColumn:
                        exceptionMessage = "This method can only be called on an ItemDictionary with LocatorType = RowColumn";
                        break;
                    case LocatorType.Unknown:
                        exceptionMessage = "This method cannot be called when LocatorType = Unknown";
                        break;
                }
                // A locatorTypeToCheck not listed above throws with a null message.
                throw new InvalidOperationException(exceptionMessage);
            }
        }
    }
    
    /// <summary>
    /// Key arrays are snapshots taken at construction; items added afterward are not visited,
    /// though Count is read live in MoveNext.
    /// </summary>
    internal class ItemDictionaryEnumerator : IEnumerator
    {
        ItemDictionary itemDictionary;
        Point[] points;
        string[] locationNames;
        DsTuple<int, int>[] locationRowCol;
        int[] indices;
        /// <summary>
        /// Starts before the first element, as IEnumerator requires MoveNext before Current.
        /// </summary>
        int index = -1;


        public ItemDictionaryEnumerator(ItemDictionary itemDictionary)
        {
            this.itemDictionary = itemDictionary;
            switch (itemDictionary.LocatorType)
            {
                case LocatorType.Indexed:
                    {
                        indices = new int[itemDictionary.Count];
                        ((Dictionary<int, Item>.KeyCollection)itemDictionary.GetKeys()).CopyTo(indices, 0);
                        break;
                    }
                case LocatorType.XY:
                    {
                        points = new Point[itemDictionary.Count];
                        ((Dictionary<Point, Item>.KeyCollection)itemDictionary.GetKeys()).CopyTo(points, 0);
                        break;
                    }
                case LocatorType.Enumerated:
                    {
                        locationNames = new string[itemDictionary.Count];
                        ((Dictionary<string, Item>.KeyCollection)itemDictionary.GetKeys()).CopyTo(locationNames, 0);
                        break;
                    }
                case LocatorType.RowColumn:
                    {
                        locationRowCol = new DsTuple<int, int>[itemDictionary.Count];
                        ((Dictionary<DsTuple<int, int>, Item>.KeyCollection)itemDictionary.GetKeys()).CopyTo(locationRowCol, 0);
                        break;
                    }
            }
        }

        public bool MoveNext()
        {
            index++;
            // Compared to the live Count, so adding items mid-enumeration lets index pass the
            // snapshot array and Current then throws.
            if (index >= itemDictionary.Count)
                return false;

            return true;
        }

        public void Reset()
        {
            index = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                switch (itemDictionary.LocatorType)
                {
                    case LocatorType.XY:
                        return itemDictionary[points[index]];
                    case LocatorType.Indexed:
                        // Indexed contents are looked up through the snapshot of their keys.
                        return itemDictionary[indices[index]];
                    case LocatorType.Enumerated:
                        return itemDictionary[locationNames[index]];
                    case LocatorType.RowColumn:
                        return itemDictionary[locationRowCol[index]];
                    default:
                        return null;
                }
            }
        }
    }
}
