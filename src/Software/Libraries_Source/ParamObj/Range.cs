using System;

namespace ParamObj
{
    /// <summary>
    /// A value kept within limits; a value type, so that assigning it copies it
    /// </summary>
    public struct Range
    {
        #region private parameters
        private Type m_Type;
        private bool m_Inclusive;
        private object m_Value;
        #endregion

        /// <summary>
        /// lower limit
        /// </summary>
        public object min;

        /// <summary>
        /// upper limit
        /// </summary>
        public object max;

        #region constructors
        /// <summary>
        /// Range of values of type, between min and max (the limits allowed if inclusive), set to initial
        /// </summary>
        public Range(Type type, object min, object max, bool inclusive, object initial)
        {
            m_Type = type;
            m_Inclusive = inclusive;
            // The limits are converted to the value type, so CompareTo in Set compares like with
            // like; double.CompareTo(object) throws for a non-double.
            this.min = Convert.ChangeType(min, type);
            this.max = Convert.ChangeType(max, type);
            m_Value = null;
            // The initial value is checked like any other, so an initial value outside the limits
            // throws from the constructor.
            Set(initial);
        }
        #endregion // constructors

        #region Methods
        /// <summary>
        /// Gets the value
        /// </summary>
        public object Get()
        {
            return m_Value;
        }

        /// <summary>
        /// Sets the value
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">the value lies outside the limits</exception>
        public void Set(object value)
        {
            IComparable v = (IComparable)Convert.ChangeType(value, m_Type);
            int lower = v.CompareTo(min);
            int upper = v.CompareTo(max);
            // Inclusive accepts values equal to a limit, e.g. 10.0 in 10..2000; exclusive rejects
            // them.
            if (lower < 0 || upper > 0 || (!m_Inclusive && (lower == 0 || upper == 0)))
            {
                throw new ArgumentOutOfRangeException("value", value, "outside " + min + ".." + max);
            }
            // Stored only after the check, so a throw leaves the previous value.
            m_Value = v;
        }
        #endregion
    }
}
