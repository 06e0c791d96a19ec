// Stand-in for the UnityScript runtime's for-in loop helpers.
using System.Collections;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Walks a list by index so Update can write the loop variable back into it.</summary>
        class ListEnumerator : IEnumerator
        {
            public readonly IList List;
            public int Index = -1;
            public ListEnumerator(IList list) { List = list; }
            public bool MoveNext() { return ++Index < List.Count; }
            public object Current { get { return List[Index]; } }
            public void Reset() { Index = -1; }
        }

        public static IEnumerator GetEnumerator(object obj)
        {
            IList list = obj as IList;
            return list != null ? new ListEnumerator(list) : ((IEnumerable)obj).GetEnumerator();
        }

        /// <summary>Stores the loop variable's value back into the current slot of the list being walked.</summary>
        public static void Update(IEnumerator enumerator, object newValue)
        {
            ListEnumerator e = enumerator as ListEnumerator;
            if (e != null && e.Index >= 0 && e.Index < e.List.Count && !Equals(e.List[e.Index], newValue)) e.List[e.Index] = newValue;
        }
    }
}
