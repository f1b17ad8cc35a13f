/*
 * Binds one named public property of one object to an accessor built at construction, so Value
 * reads and writes that property without naming it at compile time.
 */
using System;
using System.Reflection;

namespace Scripter
{
    /// <summary>
    /// This class is used for generic access using late bind.
    /// </summary>
    public class PropertyBinder
    { 
        #region Private fields

        protected object m_Object = null;
        protected string m_sPropertyName = String.Empty;
        protected BindingFlags m_Bindingflags = BindingFlags.DeclaredOnly |
                                                BindingFlags.Instance |
                                                BindingFlags.Public;
        protected DynamicAccessor m_DynamicAccessor = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Throws ArgumentException for a null object or when GetProperty finds no public property
        /// of that exact, case-sensitive name.
        /// </summary>
        public PropertyBinder(object _object, string _sPropertyName)
        {
            m_Object = _object;
            m_sPropertyName = _sPropertyName;

            if (m_Object == null)
            {
                throw new ArgumentException("Object cannot be nothing!");
            }

            PropertyInfo pinfo = m_Object.GetType().GetProperty(m_sPropertyName);

            if (pinfo == null)
            {
                throw new ArgumentException(String.Format("The specified property name \"{0}\" of object {1} is invalid!", m_sPropertyName, m_Object.ToString()));
            }

            m_DynamicAccessor = new DynamicAccessor(pinfo);
        }

        #endregion

        #region Public fields


        /// <summary>
        /// Changing Object or PropertyName later does not rebuild the accessor; it stays tied to
        /// the property found in the constructor.
        /// </summary>
        public object Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }

        public virtual string PropertyName
        {
            get { return m_sPropertyName; }
            set { m_sPropertyName = value; }
        }

        /// <summary>
        /// Both directions go through the accessor, with the current Object as target.
        /// </summary>
        public virtual object Value
        {
            get
            {
                return m_DynamicAccessor.Get(m_Object);
            }
            set
            {
                m_DynamicAccessor.Set(m_Object, value);
            }
        }
        #endregion
    }
}
