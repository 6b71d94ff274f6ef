// Replacement for the Boo and UnityScript runtime helpers that the converted scripts call
// (Boo.Lang is not served by any registry): text joining, value coercion and the script Array.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {
public static class RuntimeServices {
    /// <summary>Joins the two operands as text, as the script "+" does with a string.</summary>
    public static string op_Addition(object left, object right) {
        return Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);
    }
    public static object Coerce(object value, Type toType) {
        return toType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
    }
}
}

namespace UnityScript.Lang {
public class Array {
    object[] items;
    public Array(object[] items) { this.items = items; }
    public object this[int index] { get { return items[index]; } set { items[index] = value; } }
    public int length { get { return items.Length; } }
}
}
