using System;

namespace NorleriaDefines
{
    /// <summary>
    /// Marks a property that is accessed only, not kept as a parameter
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AccessOnlyAttribute : Attribute
    {
    }
}
