using System;

namespace ParamObj
{
    /// <summary>
    /// Marks a property as a parameter of its object
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParamAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property as reported; see ParamObject.GetReportParamName
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReportAttribute : Attribute
    {
    }
}
