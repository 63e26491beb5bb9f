using System.Reflection;

// the program's version (as dorbeZo's Definition.cs): the update check compares it (Application.ProductVersion)
[assembly: AssemblyVersion("2.4.3.0")]
