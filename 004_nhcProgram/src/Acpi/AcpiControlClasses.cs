using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DORBEZO;
using DORBEZO.ACPI.AcpiDebuggerCommunication;
using NHC_PROGRAM.Devices;
using Op = DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiDebuggerState.AcpiDebugOperation;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The ACPI control classes: the setup's class file compiled and loaded (see README).</summary>
    public static partial class AcpiControlSystem
    {
        public const string ClassNamespace = "AcpiControlSystem";
        public const string Folder = "acpi";
        public const string ValueVariable = "value";
        private const string ClassStateKey = "AcpiControl.Classes.";

        private static readonly object classSync = new object();
        private static readonly List<ControlClass> classes = new List<ControlClass>();
        private static bool classesLoaded;
        private static bool loadFailed;
        private static string author;

        private sealed class ControlClass
        {
            public Type Type;
            public Definitions.ClassTable.ClassEntry Entry;
            public Type[] Values;
            public MethodInfo Init, Close, Refresh, HighspeedRefresh;
            public DateTime NextRefresh, NextHighspeedRefresh;
            public bool Started;
            public bool Failed;
            public string Key;
        }

        static AcpiControlSystem()
        {
            Host.Released += () => { lock (classSync) UnloadClasses(); };
        }

        /// <summary>The loaded control classes (none when no setup, no class file or it did not compile).</summary>
        public static Definitions.ClassTable.ClassEntry[] GetEntries()
        {
            lock (classSync)
            {
                EnsureClasses();
                return Entries.ToArray();
            }
        }

        public static Definitions.ClassTable.ClassEntry GetEntry(int index)
        {
            lock (classSync)
            {
                EnsureClasses();
                return index >= 0 && index < Entries.Count ? Entries[index] : null;
            }
        }

        /// <summary>The author the manufacturer class names (const string author), or null.</summary>
        public static string Author
        {
            get
            {
                lock (classSync)
                {
                    EnsureClasses();
                    return author;
                }
            }
        }

        /// <summary>The current values of a class's members (its refresh runs first when it is due).</summary>
        public static double[] GetValues(int index)
        {
            lock (classSync)
            {
                ControlClass item = Process(index);
                if (item == null)
                    return null;
                Definitions.ClassTable.ClassEntry.ClassDefinition.Element[] elements = item.Entry.Definition.Elements;
                var values = new double[elements.Length];
                for (int i = 0; i < values.Length; i++)
                    values[i] = elements[i].Value;
                return values;
            }
        }

        /// <summary>A class's status text (its status member), or null.</summary>
        public static string GetStatusText(int index)
        {
            lock (classSync)
            {
                ControlClass item = Process(index);
                object status = item == null ? null : Read(item.Type, "status");
                return status == null ? null : status.ToString();
            }
        }

        /// <summary>A member value for monitoring (NaN when there is none).</summary>
        public static double GetValue(int index, int element)
        {
            double[] values = GetValues(index);
            return values != null && element >= 0 && element < values.Length ? values[element] : double.NaN;
        }

        /// <summary>Switches a class on (stored values written, then init) or off (close); the choice is kept.</summary>
        public static void SetSelection(int index, bool enabled)
        {
            lock (classSync)
            {
                EnsureClasses();
                if (index < 0 || index >= classes.Count)
                    return;
                ControlClass item = classes[index];
                item.Entry.Definition.Enabled = enabled;
                Settings.Set(item.Key + ".Enabled", enabled);
                Process(index);
            }
        }

        /// <summary>Writes a member's value through nhc_write, then nhc_on_write; false when refused.</summary>
        public static bool SetValue(int index, int element, double value)
        {
            lock (classSync)
            {
                ControlClass item = Process(index);
                if (item == null || !item.Started || element < 0 || element >= item.Values.Length)
                    return false;
                Definitions.ClassTable.ClassEntry.ClassDefinition.Element member = item.Entry.Definition.Elements[element];
                if (!member.Writable || value < member.Limits.Minimum || value > member.Limits.Maximum)
                    return false;
                if (!Write(item, element, value))
                    return false;
                Settings.Set(item.Key + "." + member.Name, value);
                if (member.Limits.HasOnWrite)
                    Call(item, Function(item.Values[element], "nhc_on_write"), Op.DNRR_ON_WRITE, item.Type.Name + "." + member.Name);
                UpdateValues(item);
                return true;
            }
        }

        /// <summary>The control system's state for the status box and the debugger window.</summary>
        public static AcpiStatusFlags GetStatus()
        {
            lock (classSync)
            {
                EnsureClasses();
                var flags = AcpiStatusFlags.None;
                INotebookDevice device = NotebookDevice.Current;
                if (device != null && device.AcpiTables != null && device.AcpiTables.Length > 0 && Settings.Get<string>(FileKey, null) != null)
                    flags |= AcpiStatusFlags.ACPI_DEBUGGER_VALID_STATUS;
                if (Enabled)
                    flags |= AcpiStatusFlags.ACPI_DEBUGGER_HAS_DBG_FLAGS;
                if (loadFailed || classes.Exists(c => c.Failed))
                    flags |= AcpiStatusFlags.ACPI_DEBUGGER_ERROR;
                if (AcpiDebugger.Tracing)
                    flags |= AcpiStatusFlags.ACPI_DEBUGGER_AVAILABLE;
                return flags;
            }
        }

        /// <summary>Compiles a class file (TryCompile), its warnings listed only with errors; the classes are loaded again when it is the setup's file and compiled.</summary>
        public static bool CompileClasses(string source, string library, out List<CompilerError> errors)
        {
            bool compiled = TryCompile(source, library, out errors);
            if (!errors.Exists(e => !e.IsWarning))
                errors.Clear(); // the callers read any entry as failure: warnings are listed beside errors only
            string file = Settings.Get<string>(FileKey, null);
            if (compiled && errors.Count == 0 && file != null
                && Path.GetFullPath(source) == Path.GetFullPath(Path.Combine(Path.Combine(Host.Directory, Folder), file)))
                ReloadClasses();
            return compiled;
        }

        /// <summary>The classes are loaded again when next asked for (new setup, class file compiled).</summary>
        public static void ReloadClasses()
        {
            lock (classSync)
                UnloadClasses();
        }

        private static void UnloadClasses()
        {
            foreach (ControlClass item in classes)
                Stop(item);
            classes.Clear();
            Entries.Clear();
            classesLoaded = false;
        }

        private static void EnsureClasses()
        {
            if (classesLoaded)
                return;
            classesLoaded = true;
            loadFailed = false;
            author = null;
            string file = Settings.Get<string>(FileKey, null);
            string className = Settings.Get<string>(ClassKey, null);
            if (string.IsNullOrEmpty(file) || string.IsNullOrEmpty(className))
                return;
            string source = Path.Combine(Path.Combine(Host.Directory, Folder), file);
            string library = Path.ChangeExtension(source, "dll");
            Type manufacturer = null;
            try
            {
                if (!File.Exists(source))
                    return;
                if (!File.Exists(library) || File.GetLastWriteTimeUtc(library) < File.GetLastWriteTimeUtc(source))
                {
                    List<CompilerError> errors;
                    if (!TryCompile(source, library, out errors) || errors.Exists(e => !e.IsWarning))
                    {
                        loadFailed = true;
                        return;
                    }
                }
                manufacturer = Assembly.Load(File.ReadAllBytes(library)).GetType(ClassNamespace + "." + className);
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is UnauthorizedAccessException)
            {
            }
            if (manufacturer == null)
            {
                loadFailed = true;
                return;
            }
            author = Read(manufacturer, "author") as string;
            foreach (Type type in Nested(manufacturer))
                classes.Add(NewClass(type, className, classes.Count));
            foreach (ControlClass item in classes)
                Entries.Add(item.Entry);
        }

        private static ControlClass NewClass(Type type, string className, int index)
        {
            var item = new ControlClass { Type = type, Values = Nested(type), Key = ClassStateKey + className + "." + type.Name };
            item.Init = Function(type, "init");
            item.Close = Function(type, "close");
            item.Refresh = Function(type, "refresh");
            item.HighspeedRefresh = Function(type, "highspeed_refresh");
            var entry = new Definitions.ClassTable.ClassEntry { Group = index };
            item.Entry = entry;
            Definitions.ClassTable.ClassEntry.ClassDefinition definition = entry.Definition;
            definition.Name = type.Name;
            definition.Description = Text(type, "description") ?? type.Name;
            definition.ToolTip = Text(type, "tooltip");
            definition.Icon = (int)Number(type, "icon", 0);
            definition.DefaultEnable = Read(type, "default_enable") as bool? ?? true;
            definition.Enabled = Settings.Get(item.Key + ".Enabled", definition.DefaultEnable);
            definition.UseInitialisation = Member(type, "initialisation") != null;
            definition.HasInit = item.Init != null;
            definition.HasClose = item.Close != null;
            definition.HasRefresh = item.Refresh != null;
            definition.RefreshInterval = (int)Number(type, "refresh_interval", 1);
            definition.HasHighspeedRefresh = item.HighspeedRefresh != null;
            definition.HighspeedRefreshInterval = (int)Number(type, "highspeed_refresh_interval", 100);
            definition.HasStatus = Member(type, "status") != null;
            definition.ConfirmMessage = Text(type, "confirm_message");
            definition.ConfirmEnable = definition.ConfirmMessage != null;
            definition.HasMembers = item.Values.Length > 0;
            definition.Elements = new Definitions.ClassTable.ClassEntry.ClassDefinition.Element[item.Values.Length];
            for (int i = 0; i < item.Values.Length; i++)
            {
                Type value = item.Values[i];
                var element = new Definitions.ClassTable.ClassEntry.ClassDefinition.Element();
                element.Name = value.Name;
                element.VariableName = Member(value, ValueVariable) != null ? ValueVariable : null;
                element.Description = Text(value, "description") ?? value.Name;
                element.ToolTip = Text(value, "tooltip");
                element.Icon = (int)Number(value, "icon", 0);
                element.Unit = Text(value, "unit");
                element.Writable = WriteFunction(value) != null;
                element.Limits.Minimum = Number(value, "nhc_minimum_value", int.MinValue);
                element.Limits.Maximum = Number(value, "nhc_maximum_value", int.MaxValue);
                element.Limits.Increment = Number(value, "nhc_increment_value", 1);
                element.Limits.DefaultValue = Number(value, "nhc_default_value", 0);
                element.Limits.HasOnWrite = Function(value, "nhc_on_write") != null;
                element.Value = Number(value, ValueVariable, 0);
                definition.Elements[i] = element;
            }
            return item;
        }

        /// <summary>Brings a class in line with the switches (start or stop it), runs its due refreshes; null: no such class.</summary>
        private static ControlClass Process(int index)
        {
            EnsureClasses();
            if (index < 0 || index >= classes.Count)
                return null;
            ControlClass item = classes[index];
            bool run = Enabled && item.Entry.Definition.Enabled;
            if (run && !item.Started)
                Start(item);
            else if (!run && item.Started)
                Stop(item);
            if (!item.Started)
                return item;
            DateTime now = DateTime.UtcNow;
            if (now >= item.NextRefresh)
            {
                item.NextRefresh = now.AddSeconds(Math.Max(1, item.Entry.Definition.RefreshInterval));
                item.Failed = false;
                if (item.Refresh != null)
                    Call(item, item.Refresh, Op.DNRR_REFRESH, item.Type.Name);
                foreach (Type value in item.Values)
                {
                    MethodInfo read = Function(value, "nhc_read");
                    if (read != null)
                        Call(item, read, Op.DNRR_REFRESH, null);
                }
            }
            if (item.HighspeedRefresh != null && now >= item.NextHighspeedRefresh)
            {
                item.NextHighspeedRefresh = now.AddMilliseconds(Math.Max(10, item.Entry.Definition.HighspeedRefreshInterval));
                Call(item, item.HighspeedRefresh, Op.DNRR_HIGHSPEEDREFRESH, item.Type.Name);
            }
            UpdateValues(item);
            return item;
        }

        private static void Start(ControlClass item)
        {
            item.Started = true;
            item.Failed = false;
            MemberInfo initialisation = Member(item.Type, "initialisation");
            Store(item.Type, initialisation, true);
            Definitions.ClassTable.ClassEntry.ClassDefinition.Element[] elements = item.Entry.Definition.Elements;
            for (int i = 0; i < elements.Length; i++)
            {
                string key = item.Key + "." + elements[i].Name;
                if (elements[i].Writable && Settings.Contains(key))
                {
                    double stored = Settings.Get(key, elements[i].Limits.DefaultValue);
                    if (stored >= elements[i].Limits.Minimum && stored <= elements[i].Limits.Maximum)
                        Write(item, i, stored);
                }
            }
            if (item.Init != null)
                Call(item, item.Init, Op.DNRR_INIT, item.Type.Name);
            Store(item.Type, initialisation, false);
            item.NextRefresh = DateTime.MinValue;
            item.NextHighspeedRefresh = DateTime.MinValue;
        }

        private static void Stop(ControlClass item)
        {
            if (!item.Started)
                return;
            item.Started = false;
            if (item.Close != null)
                Call(item, item.Close, Op.DNRR_CLOSE, item.Type.Name);
        }

        private static bool Write(ControlClass item, int element, double value)
        {
            MethodInfo write = WriteFunction(item.Values[element]);
            Type parameter = write.GetParameters()[0].ParameterType;
            bool ok;
            try
            {
                ok = (bool)write.Invoke(null, new[] { Convert.ChangeType(parameter == typeof(double) ? value : Math.Round(value), parameter) });
            }
            catch (Exception ex) when (ex is TargetInvocationException || ex is InvalidCastException || ex is OverflowException)
            {
                ok = false;
            }
            item.Failed |= !ok;
            if (ok)
                Store(item.Values[element], Member(item.Values[element], ValueVariable), value);
            return ok;
        }

        /// <summary>Calls a class function; false or an exception marks the class failed (name null: not recorded).</summary>
        private static bool Call(ControlClass item, MethodInfo function, Op operation, string name)
        {
            bool ok;
            try
            {
                ok = (bool)function.Invoke(null, null);
            }
            catch (TargetInvocationException)
            {
                ok = false;
            }
            item.Failed |= !ok;
            return name == null ? ok : AcpiDebugger.Record(operation, name, 0, ok);
        }

        private static void UpdateValues(ControlClass item)
        {
            for (int i = 0; i < item.Values.Length; i++)
                item.Entry.Definition.Elements[i].Value = Number(item.Values[i], ValueVariable, item.Entry.Definition.Elements[i].Value);
        }

        private static Type[] Nested(Type type)
        {
            Type[] types = type.GetNestedTypes(BindingFlags.Public);
            Array.Sort(types, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return types;
        }

        private static MemberInfo Member(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly;
            return (MemberInfo)type.GetField(name, flags) ?? type.GetProperty(name, flags);
        }

        private static object Read(Type type, string name)
        {
            MemberInfo member = Member(type, name);
            try
            {
                return member is FieldInfo ? ((FieldInfo)member).GetValue(null) : member is PropertyInfo ? ((PropertyInfo)member).GetValue(null, null) : null;
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        private static void Store(Type type, MemberInfo member, object value)
        {
            var field = member as FieldInfo;
            try
            {
                if (field != null && !field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, Convert.ChangeType(value is double && field.FieldType != typeof(double) ? Math.Round((double)value) : value, field.FieldType));
                else if (member is PropertyInfo && ((PropertyInfo)member).CanWrite)
                    ((PropertyInfo)member).SetValue(null, Convert.ChangeType(value, ((PropertyInfo)member).PropertyType), null);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException || ex is ArgumentException || ex is TargetInvocationException)
            {
            }
        }

        private static string Text(Type type, string name)
        {
            return Read(type, name) as string;
        }

        private static double Number(Type type, string name, double fallback)
        {
            object value = Read(type, name);
            try
            {
                return value is IConvertible && !(value is string) ? Convert.ToDouble(value) : fallback;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException)
            {
                return fallback;
            }
        }

        /// <summary>A public static bool function without parameters, or null.</summary>
        private static MethodInfo Function(Type type, string name)
        {
            MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return method != null && method.ReturnType == typeof(bool) ? method : null;
        }

        /// <summary>The member's bool nhc_write(int or double), or null.</summary>
        private static MethodInfo WriteFunction(Type type)
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == "nhc_write" && method.ReturnType == typeof(bool) && parameters.Length == 1 && parameters[0].ParameterType.IsPrimitive)
                    return method;
            }
            return null;
        }
    }
}
