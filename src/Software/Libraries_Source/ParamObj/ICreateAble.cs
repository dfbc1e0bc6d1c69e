namespace ParamObj
{
    /// <summary>
    /// An object that makes copies and blank objects of its own kind
    /// </summary>
    public interface ICreateAble
    {
        /// <summary>
        /// Creates a new object that is a copy of this instance
        /// </summary>
        object Clone();

        /// <summary>
        /// Creates a new blank object, not a copy of this instance
        /// </summary>
        object CreateNewObject();
    }
}
