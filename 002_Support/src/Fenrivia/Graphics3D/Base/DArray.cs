namespace Fenrivia.Graphics3D.Base
{
    using System;

    /// <summary>
    /// This class is an dynamic array type with unlimited array size and high speed efficiency
    /// </summary>
    public class DArray<T>
    {
        /// <summary>
        /// internal values
        /// </summary>
        internal T[] items = null;
        internal int usedCount = 0;
        internal int capacity = 100;

        /// <summary>
        /// Initializes a new instance of the DArray class
        /// </summary>
        public DArray(int capacity)
        {
            // The backing array's length can exceed usedCount, so only slots below usedCount hold
            // elements.
            this.usedCount = 0;
            // A capacity of zero falls back to 100 so SetSize never grows a zero-length array by
            // multiplying it.
            if (capacity == 0)
                capacity = 100;
            this.capacity = capacity;
            items         = new T[capacity];
        }

        /// <summary>
        /// Initializes a new instance of the DArray class
        /// </summary>
        public DArray()
        {
            this.capacity  = 100;
            this.usedCount = 0;
            items          = new T[capacity];
        }

        #region /***** PUBLIC *******/
        /// <summary>
        /// Adds the specified element to the end of this list
        /// </summary>
        /// <param name="element">Element object to add</param>
        public void Add(T element)
        {
            // The count is raised before growing, so SetSize sees the length that must fit, and
            // the new slot is usedCount - 1.
            usedCount++;
            // Clear leaves a zero-length array rather than null, but a null items is still rebuilt
            // here at the current capacity.
            if (items == null)
                items = new T[capacity];
            this.SetSize(usedCount, ref items);
            items[usedCount - 1] = element;
        }

        /// <summary>
        /// Adds the array of the objects to the end of the list
        /// </summary>
        /// <param name="elements">Array of elements to add to the list</param>
        public void Add(T[] elements)
        {
            for(int index = 0; index < elements.Length; index++)
                this.Add(elements[index]);
        }

        /// <summary>
        /// Inserts the specified element into this list at the specified index
        /// </summary>
        /// <param name="index"> Index at which to insert the specified element</param>
        /// <param name="element">Object to insert</param>
        public void Insert(int index, T element)
        {
            if (index > usedCount)
                throw new ArgumentOutOfRangeException("Index is larger than list length");

            // Growth happens before the shift so the slot at usedCount exists when the tail moves
            // up by one.
            this.SetSize(usedCount + 1, ref this.items);

            // Inserting at the end is an append; Add raises usedCount itself, so this branch
            // returns before the count is raised again.
            if(index == usedCount)
            {
                this.Add(element);
                return;
            }

            // The tail is copied out first because the next step overwrites items[index]; for 5
            // items and index 2 the buffer holds 3.
            T[] ReturnArray = new T[usedCount - index];

            System.Array.Copy(this.items, index, ReturnArray, 0, usedCount - index);
            items[index] = element;
            System.Array.Copy(ReturnArray, 0, items, index + 1, usedCount - index);

            ReturnArray = null;

            usedCount = usedCount + 1;
        }

        /// <summary>
        /// Inserts the specified elements into this list at the specified index
        /// </summary>
        /// <param name="index"> Index at which to insert the specified element</param>
        /// <param name="elements">Elements to insert to the list</param>
        public void Insert(int index, T[] elements)
        {
            if (index > usedCount)
                throw new ArgumentOutOfRangeException("Index is larger than list length");

            // SetSize grows by half again, or further when the batch needs more, so the whole
            // batch fits after this call.
            this.SetSize(usedCount + elements.Length, ref this.items);

            if(index == usedCount)
            {
                // Appending goes through the single-item Add, which grows as needed and raises
                // usedCount per element.
                this.Add(elements);
                return;
            }

            // The tail from index is saved, the new elements are written at index, and the tail
            // lands after them at index + elements.Length.
            T[] ReturnArray = new T[usedCount - index];

            System.Array.Copy(this.items, index, ReturnArray, 0, usedCount - index);
            System.Array.Copy(elements, 0, items, index, elements.Length);
            System.Array.Copy(ReturnArray, 0, items, index + elements.Length, usedCount - index);

            ReturnArray = null;

            usedCount = usedCount + elements.Length;
        }

        /// <summary>
        /// Clips elements from the list that is not used
        /// </summary>
        public void ClipArray()
        {
            if (items == null)
                return;

            // Nothing is trimmed when every slot is already in use.
            if (usedCount >= items.Length)
                return;

            T[] ReturnArray = new T[usedCount];
            System.Array.Copy(items, 0, ReturnArray, 0, usedCount);
            items = null;
            items = ReturnArray;
            
            // After trimming, capacity is zero, so a later growth from an empty array allocates
            // just the slots needed.
            capacity = 0;
        }

        /// <summary>
        /// Removes the element at the specified position in this list
        /// </summary>
        /// <param name="index">The index from where to remove the element</param>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= usedCount)
                throw new ArgumentOutOfRangeException("Index is larger than list length");

            // The elements after index are shifted down by one through a temporary buffer; the
            // last used slot keeps its old value but falls outside usedCount.
            T[] ReturnArray = new T[usedCount - index];
            System.Array.Copy(items, index + 1, ReturnArray, 0, usedCount - index - 1);
            System.Array.Copy(ReturnArray, 0, items, index, usedCount - index - 1);
            ReturnArray = null;
            usedCount = usedCount - 1;
        }

        /// <summary>
        /// Removes the range of elements from the list that starts at 'start' and length is 'length'
        /// </summary>
        /// <param name="start">Start index from where to remove</param>
        /// <param name="length">Length of elements</param>
        public void RemoveRange(int start, int length)
        {
            if (start < 0 || start >= usedCount)
                throw new ArgumentOutOfRangeException("Index is out of range");

            int end = start + length;

            // start + length may equal usedCount, which removes through the last element.
            if (end > usedCount)
                throw new ArgumentOutOfRangeException("Index out of range");

            // The new array is smaller by length but keeps any spare slots; only items below the
            // new count are copied.
            T[] temp = new T[this.items.Length - length];

            System.Array.Copy(items, 0, temp, 0, start);
            System.Array.Copy(items, end, temp, start, usedCount - end);

            items = null;
            items      = temp;
            usedCount -= length;
        }

        /// <summary>
        /// Sets the value at the given index
        /// </summary>
        /// <param name="index">Position of the element</param>
        /// <param name="value">The value to be inserted into the list</param>
        public void SetValue(int index, T value)
        {
            if(index < 0 || index >= usedCount)
                throw new ArgumentOutOfRangeException();

            items[index] = value;
        }

        /// <summary>
        /// Returns the value at the given index
        /// </summary>
        /// <param name="index">The position of the element</param>
        public T GetValue(int index)
        {
            if (index < 0 || index >= usedCount)
                throw new ArgumentOutOfRangeException();

            return items[index];
        }
        #endregion

        #region /! Properties
        /// <summary>
        /// Gets or sets the array holding the elements
        /// </summary>
        public T[] Array
        {
            get { return items;  }
            // Setting the array makes every slot count as used and sets capacity to zero, so
            // capacity no longer seeds growth.
            set { items  = value; usedCount = items.Length; capacity = 0; }
        }

        public T[] Value
        {
            get { return items; }
            set { items = value; usedCount = items.Length; capacity = 0; }
        }

        /// <summary>
        /// Gets the value at the given position
        /// </summary>
        /// <param name="index">Position whose to query</param>
        public T At(int index)
        {
            if (index < 0 || index >= usedCount)
                throw new ArgumentOutOfRangeException();

            return items[index];
        }

        /// <summary>
        /// Gets the number of elements in the list
        /// </summary>
        public int Count
        {
            get { return usedCount; }
        }

        #endregion

        #region /******* OVERRIDES ********/
        /// <summary>
        /// Clears the list by dereferincing the old list and 
        /// creating new one and set count to zero
        /// </summary>
        public void Clear()
        {
            // Clear swaps in an empty array; the next Add grows it from the stored capacity, not
            // by 1.5 times.
            items     = new T[0];
            usedCount = 0;
        }

        /// <summary>
        /// Performs a deep copy of the source array
        /// </summary>
        /// <param name="source">objects to copy from</param>
        public void Copy(object source)
        {
            DArray<T> temp = (DArray<T>)source;
            // The copy holds exactly Count slots, so spare capacity from the source is not carried
            // over.
            this.items	= new T[temp.Count];
            System.Array.Copy(temp.items,this.items, temp.usedCount);
            this.usedCount = temp.usedCount;
        }

        /// <summary>
        /// Performs a deep copy on the object
        /// </summary>
        public object Clone()
        {
            DArray<T> temp = new DArray<T>();
            temp.Copy(this);
            return temp;
        }
        #endregion

        #region /******** INTERNALS ********/
        /// <summary>
        /// Reverse the order of the elements in the list
        /// </summary>
        internal void ReverseItems()
        {
            // Only the slots below Count are reversed; unused slots beyond it stay where they are.
            System.Array.Reverse(items, 0, usedCount);
        }
        #endregion

        #region /******** PRIVATES ***********/
        private void SetSize(int ItemCount, ref T[] ItemList)
        {
            int listLen = ItemList != null ? ItemList.Length : 0;
            // The array is only ever grown here; a length already large enough is left alone.
            if (listLen >= ItemCount)
                return;
            if (listLen == 0)
            {
                this.ChangeSize(System.Math.Max(this.capacity, ItemCount), ref ItemList);
                return;
            }
            // Growth is by half again, and by at least the one slot needed: a length of 100
            // becomes 150, and a length of 1 becomes 2.
            this.ChangeSize(System.Math.Max((int)(listLen * 1.5d), ItemCount), ref ItemList);
        }

        private void ChangeSize(int newSize, ref T[] ItemList)
        {
            int prevSize = ItemList != null ? ItemList.Length : 0;
            if (prevSize == newSize)
                return;
            // Shrinking is refused; only TrimArray and ClipArray make the array smaller.
            if (prevSize > newSize)
                throw new ArgumentOutOfRangeException("Cannot downsize the lits via this method", "newSize");
            T[] tempArray = new T[newSize];
            if (ItemList != null)
            {
                System.Array.Copy(ItemList, 0, tempArray, 0, prevSize);
                ItemList = null;
            }
            ItemList = tempArray;
        }

        private void SetSize(int Height, ref T[,] ItemList)
        {
            int stroki = ItemList != null ? ItemList.GetLength(0) : 0;
            if (stroki >= Height)
                return;
            if (stroki == 0)
            {
                this.ChangeSize(this.capacity, ref ItemList);
                return;
            }
            this.ChangeSize((int)(stroki * 1.5d), ref ItemList);
        }

        private void ChangeSize(int newSize, ref T[,] ItemList)
        {
            int oldHeight = ItemList != null ? ItemList.GetLength(0) : 0;
            if (oldHeight == newSize)
                return;
            if (oldHeight > newSize)
                throw new ArgumentOutOfRangeException("Cannot downsize the lits via this method", "newSize");
            // The width is read from the existing array, so this path needs ItemList to be
            // non-null.
            int width = ItemList.GetLength(1);
            T[,] tempArray = new T[newSize, width];
            if (ItemList != null)
            {
                // Array.Copy treats a two-dimensional array as flat rows, so oldHeight * width
                // elements carry every old row.
                System.Array.Copy(ItemList, 0, tempArray, 0, oldHeight * width);
                ItemList = null;
            }
            ItemList = tempArray;
        }

        private void TrimArray(ref T[] a, int count)
        {
            if (a == null)
                return;
            if (count >= a.Length)
                return;
            T[] tempList = new T[count];
            System.Array.Copy(a, 0, tempList, 0, count);
            a = null;
            a = tempList;
        }

        private void TrimArray(ref T[,] a, int count)
        {
            if (a == null)
                return;
            if (count >= a.GetLength(0))
                return;
            int width = a.GetLength(1);
            T[,] tempList = new T[count, width];
            System.Array.Copy(a, 0, tempList, 0, count * width);
            a = null;
            a = tempList;
        }

        private void AddObj(T obj, ref T[] list, ref int count)
        {
            this.SetSize(count + 1, ref list);
            list[count] = obj;
            count++;
        }

        private void AddObj(T obj, ref T[] list, int index)
        {
            // This writes at index without moving count, overwriting whatever was there.
            this.SetSize(index + 1, ref list);
            list[index] = obj;
        }

        private void AddObj(T[] objs, ref T[] list, ref int count)
        {
            for (int index = 0; index < objs.Length; index++)
                this.AddObj(objs[index], ref list, ref count);
        }

        private void DelObjAt(int index, ref T[] list, ref int count)
        {

            if (index < 0 || index >= count)
                throw new ArgumentOutOfRangeException("Index is larger than list length");

            T[] ReturnArray = new T[count - index];
            System.Array.Copy(list, index + 1, ReturnArray, 0, count - index - 1);
            System.Array.Copy(ReturnArray, 0, list, index, count - index - 1);
            ReturnArray = null;
            count = count - 1;
        }

        private void InsertObj(int index, T obj, ref T[] list, ref int count)
        {
            if (index > count)
                throw new ArgumentOutOfRangeException("Index is larger than list length");

            this.SetSize(count + 1, ref list);

            if (index == count)
            {
                this.AddObj(obj, ref list, ref count);
                return;
            }

            T[] ReturnArray = new T[count - index];

            System.Array.Copy(list, index, ReturnArray, 0, count - index);
            list[index] = obj;
            System.Array.Copy(ReturnArray, 0, list, index + 1, count - index);

            ReturnArray = null;

            count = count + 1;
        }

        private void DelObjAt(int start, int length, ref T[] list, int count)
        {
            // remove the obj from start to end
            int end = start + length;
            T[] temp = new T[list.Length - length];

            System.Array.Copy(list, 0, temp, 0, start);
            System.Array.Copy(list, end, temp, start, count - end);

            list = null;
            list = temp;
        }
        #endregion
    }
}
