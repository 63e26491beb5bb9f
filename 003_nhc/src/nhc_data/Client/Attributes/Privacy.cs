using System;

namespace jalreRel.Client.Attributes.AssemblyAttributes
{
    internal class BuildInfoAttribute : Attribute
    {
    }

    internal class BuildStampAttribute : Attribute
    {
    }
}
