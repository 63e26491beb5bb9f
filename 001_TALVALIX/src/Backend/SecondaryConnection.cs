using System;
using System.Reflection;

namespace TALVALIX.Backend
{
    /// <summary>The user interface's channel into nhc.exe: the Try… entry points of nhc.exe's form type.</summary>
    public static partial class SecondaryConnection
    {
        private static MethodInfo dispatchCall;
        private static MethodInfo dispatchQuery;

        public static bool IsActive { get { return dispatchCall != null && dispatchQuery != null; } }

        /// <summary>Connects to nhc.exe's form type.</summary>
        public static void Connect(Transport transport, Type formType)
        {
            if (formType == null)
                return;
            dispatchCall = formType.GetMethod("TryDispatchCall", BindingFlags.Public | BindingFlags.Static);
            dispatchQuery = formType.GetMethod("TryDispatchQuery", BindingFlags.Public | BindingFlags.Static);
        }

        /// <summary>Disconnects.</summary>
        public static void Disconnect()
        {
            dispatchCall = null;
            dispatchQuery = null;
        }

        /// <summary>Sends a request (category 0x05) with a value.</summary>
        internal static bool Call(uint request, object value)
        {
            if (dispatchCall == null)
                return false;
            var parameters = dispatchCall.GetParameters();
            return (bool)dispatchCall.Invoke(null, new object[] { Enum.ToObject(parameters[0].ParameterType, request), value });
        }

        /// <summary>Sends a render/notify id (category 0x06).</summary>
        internal static bool Query(uint render)
        {
            if (dispatchQuery == null)
                return false;
            var parameters = dispatchQuery.GetParameters();
            return (bool)dispatchQuery.Invoke(null, new object[] { Enum.ToObject(parameters[0].ParameterType, render) });
        }
    }
}
