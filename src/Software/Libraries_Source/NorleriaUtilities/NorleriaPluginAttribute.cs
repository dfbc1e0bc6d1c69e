using System;

namespace NorleriaUtilities
{
    /// <summary>
    /// Marks a class that the application loads as a plug-in
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NorleriaPluginAttribute : Attribute
    {
    }
}
