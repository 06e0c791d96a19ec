// Stand-in for the UnityScript runtime's dynamic Array (a list of objects).
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public Array() { }

        /// <summary>A copy of the items of a built-in array; null gives an empty Array.</summary>
        public static implicit operator Array(System.Array items)
        {
            Array result = new Array();
            if (items != null) result.InnerList.AddRange(items);
            return result;
        }

        public object this[int index]
        {
            get { return InnerList[index]; }
            set { InnerList[index] = value; }
        }

        public int length { get { return Count; } }
    }
}
