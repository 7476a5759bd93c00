/*
 * GradientStop pairs a color with an offset that the setter clamps into the range 0 to 1.
 * GradientStopCollection is a list of such stops that forwards each IList member to a private
 * List. Add, Insert and Remove reject a null stop with ArgumentNullException, while the indexer
 * setter passes its value straight to the list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorriTia.Styles
{
    public class GradientStop
    {
        private float offset;

        public float Offset
        {
            get => offset;
            set
            {
                // Out-of-range values are clamped rather than rejected: 1.5 is stored as 1, -0.2
                // as 0, and 0.4 stays 0.4. A NaN fails both comparisons and is stored unchanged.
                if (value > 1)
                    value = 1;
                else if (value < 0)
                    value = 0;

                offset = value;
            }
        }

        public Color Color { get; set; }
    }
    public class GradientStopCollection : IList<GradientStop>
    {
        /// <summary>
        /// Created once in the constructor and never replaced. Stops stay in the order they were
        /// added or inserted, and nothing sorts them by offset.
        /// </summary>
        private readonly IList<GradientStop> _internalList;

        public int Count => _internalList.Count;

        public bool IsReadOnly => false;

        public GradientStop this[int index]
        {
            get => _internalList[index];
            set => _internalList[index] = value;
        }

        public GradientStopCollection()
        {
            this._internalList = new List<GradientStop>();
        }

        public int IndexOf(GradientStop item)
        {
            return _internalList.IndexOf(item);
        }

        public void Insert(int index, GradientStop item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            _internalList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _internalList.RemoveAt(index);
        }

        public void Add(GradientStop item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            _internalList.Add(item);
        }

        public void Clear()
        {
            _internalList.Clear();
        }

        public bool Contains(GradientStop item)
        {
            return _internalList.Contains(item);
        }

        public void CopyTo(GradientStop[] array, int arrayIndex)
        {
            _internalList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// A null item throws before any search is made. A stop that is not in the list returns
        /// false.
        /// </summary>
        public bool Remove(GradientStop item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            return _internalList.Remove(item);
        }

        public IEnumerator<GradientStop> GetEnumerator()
        {
            return _internalList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _internalList.GetEnumerator();
        }
    }
}
