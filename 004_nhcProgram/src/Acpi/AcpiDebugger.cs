using System;
using System.Collections.Generic;
using DORBEZO.ACPI.AcpiDebuggerCommunication;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The ACPI control system's debugger: records the classes' ACPI accesses and calls while on.</summary>
    public static class AcpiDebugger
    {
        private const string TracingKey = "AcpiControl.Debug.Enabled";
        private const string DetailsKey = "AcpiControl.Debug.ShowDetails";
        private const string OnlyErrorsKey = "AcpiControl.Debug.OnlyErrors";
        private const string PausedKey = "AcpiControl.Debug.Paused";
        private const int Capacity = 5000;

        private static readonly object sync = new object();
        private static readonly List<AcpiDebuggerState.AcpiDebugRequest> requests = new List<AcpiDebuggerState.AcpiDebugRequest>();
        private static int firstIndex;

        /// <summary>The debugger is on: requests are recorded.</summary>
        public static bool Tracing
        {
            get { return Settings.Get(TracingKey, false); }
            set { Settings.Set(TracingKey, value); }
        }

        /// <summary>The page shows each class's programming details.</summary>
        public static bool ShowDetails
        {
            get { return Settings.Get(DetailsKey, false); }
            set { Settings.Set(DetailsKey, value); }
        }

        public static bool OnlyErrors
        {
            get { return Settings.Get(OnlyErrorsKey, false); }
            set { Settings.Set(OnlyErrorsKey, value); }
        }

        /// <summary>The output is paused (the views stop fetching).</summary>
        public static bool Paused
        {
            get { return Settings.Get(PausedKey, false); }
            set { Settings.Set(PausedKey, value); }
        }

        /// <summary>Records a request while the debugger is on; returns its result.</summary>
        public static bool Record(AcpiDebuggerState.AcpiDebugOperation operation, string name, int first, int second, string text, int error, bool result)
        {
            if (!Tracing || (result && OnlyErrors))
                return result;
            var request = new AcpiDebuggerState.AcpiDebugRequest
            {
                Operation = operation,
                Path = name,
                Value = first,
                Argument = second,
                Text = text,
                ErrorCode = error,
                Result = result
            };
            lock (sync)
            {
                requests.Add(request);
                if (requests.Count > Capacity)
                {
                    firstIndex += requests.Count - Capacity;
                    requests.RemoveRange(0, requests.Count - Capacity);
                }
            }
            return result;
        }

        public static bool Record(AcpiDebuggerState.AcpiDebugOperation operation, string name, int first, bool result)
        {
            return Record(operation, name, first, 0, null, 0, result);
        }

        private static int NextIndex
        {
            get { return firstIndex + requests.Count; }
        }

        /// <summary>The requests recorded after index last (-1: all); LastIndex is the last one's index.</summary>
        public static AcpiDebuggerState Since(int last)
        {
            lock (sync)
            {
                int from = last + 1 - firstIndex;
                if (from < 0 || last < 0)
                    from = 0;
                var state = new AcpiDebuggerState { LastIndex = NextIndex - 1 };
                state.Requests = from >= requests.Count ? new AcpiDebuggerState.AcpiDebugRequest[0] : requests.GetRange(from, requests.Count - from).ToArray();
                return state;
            }
        }
            /// <summary>Field options as the debugger shows them: bits (2 hex digits), then access type, lock and update rule.</summary>
        public static string FieldFlags(byte bits, string accessType, string lockRule, string updateRule)
        {
            int access = Array.IndexOf(new[] { "AnyAcc", "ByteAcc", "WordAcc", "DWordAcc", "QWordAcc", "BufferAcc" }, accessType);
            int update = Array.IndexOf(new[] { "Preserve", "WriteAsOnes", "WriteAsZeros" }, updateRule);
            int options = (access < 0 ? 1 : access) | (lockRule == "Lock" ? 0x10 : 0) | ((update < 0 ? 0 : update) << 5);
            return bits.ToString("X2") + options.ToString("X2");
        }

        /// <summary>A method call's arguments and results: length of the first part (4 hex digits), then both.</summary>
        public static string Arguments(int[] arguments, int argumentCount, int[] results, int resultCount)
        {
            string head = "{" + Join(arguments, argumentCount) + "}";
            return head.Length.ToString("X4") + head + "{" + Join(results, resultCount) + "}";
        }

        private static string Join(int[] values, int count)
        {
            var texts = new List<string>();
            for (int i = 0; values != null && i < count && i < values.Length; i++)
                texts.Add(values[i].ToString());
            return string.Join(", ", texts.ToArray());
        }

        /// <summary>Reads an object declared in a method's scope: kind 0 integer Name, 1 buffer byte index, 2 package element.</summary>
        public static bool ReadElement(string method, string name, int kind, int index, string element, ref int value)
        {
            int error = ElementError(method, name);
            bool ok = false;
            string path = method + "." + name;
            if (error == 0)
            {
                ok = kind == 0 ? AcpiObjects.TryReadInteger(path, out value)
                    : kind == 1 ? AcpiObjects.TryReadUnits(path, 1, index, 8, out value)
                    : AcpiObjects.TryReadElement(path, element, out value);
                if (!ok)
                    error = kind == 1 ? -4 : kind == 2 ? -5 : -2;
            }
            return Record(AcpiDebuggerState.AcpiDebugOperation.DNRR_ELEMENT_READ, ElementPath(method, name), value, kind, index.ToString("X4") + element, error, ok);
        }

        public static bool WriteElement(string method, string name, int kind, int index, string element, int value)
        {
            int error = ElementError(method, name);
            bool ok = false;
            string path = method + "." + name;
            if (error == 0)
            {
                ok = kind == 0 ? AcpiObjects.WriteInteger(path, value)
                    : kind == 1 ? AcpiObjects.WriteUnits(path, value, 1, index, 8)
                    : AcpiObjects.WriteElement(path, element, value);
                if (!ok)
                    error = kind == 1 ? -4 : kind == 2 ? -5 : -3;
            }
            return Record(AcpiDebuggerState.AcpiDebugOperation.DNRR_ELEMENT_WRITE, ElementPath(method, name), value, kind, index.ToString("X4") + element, error, ok);
        }

        private static string ElementPath(string method, string name)
        {
            return (method ?? "").Length.ToString("X4") + method + (name ?? "").Length.ToString("X4") + name;
        }

        /// <summary>0, or -1 when the method is not in the namespace, -2 when the object is not in its scope.</summary>
        private static int ElementError(string method, string name)
        {
            INotebookDevice device = NotebookDevice.Current;
            AcpiObject[] objects = device == null ? null : device.AcpiObjects();
            if (objects == null || method == null || name == null)
                return -1;
            string wanted = Normalize(method);
            bool found = false;
            foreach (AcpiObject item in objects)
            {
                string path = Normalize(item.Path);
                if (path == wanted + "." + Normalize(name))
                    return 0;
                found |= path == wanted;
            }
            return found ? -2 : -1;
        }

        private static string Normalize(string path)
        {
            string[] segments = path.TrimStart('\\').Split('.');
            for (int i = 0; i < segments.Length; i++)
                segments[i] = segments[i].TrimEnd('_');
            return string.Join(".", segments).ToUpperInvariant();
        }
    }
}
