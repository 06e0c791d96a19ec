// Stand-in for the UnityScript runtime's extension helpers (the .length of built-in arrays).
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }
}
