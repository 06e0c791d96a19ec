// Stand-in for the UnityScript runtime's global functions parseInt and parseFloat.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The whole number at the start of the text (after spaces, with an optional sign); 0 if there is none.</summary>
        public static int parseInt(string value)
        {
            if (value == null) return 0;
            string s = value.TrimStart();
            int i = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
            long n = 0;
            int start = i;
            while (i < s.Length && s[i] >= '0' && s[i] <= '9' && n <= int.MaxValue) n = n * 10 + (s[i++] - '0');
            if (i == start) return 0;
            if (s[0] == '-') n = -n;
            return n > int.MaxValue ? int.MaxValue : n < int.MinValue ? int.MinValue : (int)n;
        }

        /// <summary>The number with its fraction dropped.</summary>
        public static int parseInt(float value) { return (int)value; }

        public static float parseFloat(int value) { return value; }
    }
}
