// Replacement for the Boo and UnityScript runtime helpers that the converted scripts call
// (Boo.Lang is not served by any registry): value coercion and the script Array.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {
public static class RuntimeServices {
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
