// Replacement for the Boo runtime (Boo.Lang.Runtime), which no package registry serves: the
// string addition and the type coercion that the editor's converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, toType);
        }
    }
}
