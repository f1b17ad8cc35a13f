/*
 * Builds a typed list of objects by reflection over the running assembly's own types. It creates
 * an instance of each non-abstract type whose full name starts with a namespace prefix and ends
 * with a given suffix, and exposes the list by index and as Items.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace ImageRecognition2
{   
    public class AssemblyHelperTool<T>
    {
            public AssemblyHelperTool(string _sNameSpace, string _sEndsWidth, object[] _aObject)
            {
                m_aT = new List<T>();
                Type[] aType = System.Reflection.Assembly.Load(
                    Assembly.GetExecutingAssembly().GetName()).GetTypes();
                CreateInstances(aType, _sNameSpace, _sEndsWidth, _aObject);
            }

            public AssemblyHelperTool(string _sNameSpace, Type _type)
            {
                m_aT = new List<T>();

                // This overload loads the types but creates nothing, so Items stays empty.
                Type[] aType = System.Reflection.Assembly.Load(
                    Assembly.GetExecutingAssembly().GetName()).GetTypes();
            }
        /// <summary>
        /// Creates instances of the command objects that are represented
        /// by the array aType
        /// </summary>
        /// <param name="aType"></param>
        private void CreateInstances(Type[] aType, string _sNameSpace, string _sEndsWith, object[] _aObject)
        {
            for(int index = 0;index<aType.Length;index++)
            {
                string sFullname = aType[index].FullName;
                // Prefix matching is a plain string comparison, so a prefix of "A.B" also matches
                // types under "A.Bc".
                if(sFullname.StartsWith(_sNameSpace) &&
                    !aType[index].IsAbstract &&
                    sFullname.EndsWith(_sEndsWith))
                    m_aT.Add((T)Activator.CreateInstance(aType[index], _aObject));
            }
        }

        public T this[int _nIndex]
        {
            get { return m_aT[_nIndex]; }
        }

        public List<T> Items { get { return m_aT; }}

        private List<T> m_aT = null;
    }
}
