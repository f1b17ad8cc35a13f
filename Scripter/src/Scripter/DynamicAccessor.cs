using System;
using System.Reflection;

namespace Scripter
{
    /// <summary>
    /// Late-bound get and set of one property, used by PropertyBinder.
    /// </summary>
    public class DynamicAccessor
    {
        #region Private fields
        protected PropertyInfo m_PropertyInfo = null;
        #endregion

        #region Constructor
        public DynamicAccessor(PropertyInfo _propertyInfo)
        {
            m_PropertyInfo = _propertyInfo;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the property's value from the target.
        /// </summary>
        public object Get(object _target)
        {
            if (!m_PropertyInfo.CanRead)
            {
                throw new NotSupportedException(String.Format("The property \"{0}\" has no getter!", m_PropertyInfo.Name));
            }
            return m_PropertyInfo.GetValue(_target, null);
        }

        /// <summary>
        /// Writes the value into the target's property.
        /// </summary>
        public void Set(object _target, object _value)
        {
            if (!m_PropertyInfo.CanWrite)
            {
                throw new NotSupportedException(String.Format("The property \"{0}\" has no setter!", m_PropertyInfo.Name));
            }
            m_PropertyInfo.SetValue(_target, _value, null);
        }
        #endregion
    }
}
