// Stand-in for the Boo runtime (Boo.Lang), which NuGet does not serve, so that taf_mail.cs runs without it.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        }
    }
}
