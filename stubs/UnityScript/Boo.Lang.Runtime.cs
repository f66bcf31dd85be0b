// Stand-in for Boo.Lang.Runtime (the UnityScript runtime helpers that the converted scripts call).
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // String concatenation; each side prints with its own ToString (a Vector2 as Unity prints it).
        public static string op_Addition(object lhs, object rhs) => (lhs?.ToString() ?? "") + (rhs?.ToString() ?? "");

        public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }
}
