/*
 * Keeps a static registry of types per assembly and resolves type names against it and against
 * three framework assemblies. Lookups first try strong names built with tokens from
 * PublicKeyDummyCreationFactory, then plain Type.GetType forms; the short-name overload finally
 * scans registered types by suffix. The namespace list is rebuilt from the registry only by
 * CreateNamespaceList, which must run before IsNamespace can find anything. Every field is static,
 * so all callers share one registry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using ScriptCompiler2;

namespace Scripter
{
    public class TypeCreationFactory
    {
        static List<Assembly> m_aAssembly = null;
        /// <summary>
        /// Alle Typen die mittels AddAssemblyTypes hinzugefügt wurden
        /// </summary>
        static Dictionary<Assembly, List<Type>> m_aAssemblyType = new Dictionary<Assembly, List<Type>>();

        /// <summary>
        /// Returns the live dictionary, so callers can change the registry directly.
        /// </summary>
        public static Dictionary<Assembly, List<Type>> AssemblyTypes
        {
            get { return m_aAssemblyType; }
        }

        /// <summary>
        /// Alle Assemblies, die für die Typeninformationen verwendet werden
        /// </summary>
        public List<Assembly> Assemblies
        {
            // An instance accessor over a static list that starts null, so every instance shares
            // it.
            get { return m_aAssembly; }
            set { m_aAssembly = value; }
        }

        /// <summary>
        /// Alle Namespaces, die geladen sind
        /// </summary>
        static List<string> m_aNamespace = new List<string>();
        public static List<string> Namespaces
        {
            get { return m_aNamespace; }
        }



        /// <summary>
        /// Replaces any earlier entry for the same assembly; if GetTypes throws, the registry stays
        /// unchanged.
        /// </summary>
        public static void AddAssemblyTypes(Assembly _assembly)
        {
            var types = new List<Type>();
            types.AddRange(_assembly.GetTypes());
            m_aAssemblyType[_assembly] = types;
        }

        /// <summary>
        /// Reads the list from the last CreateNamespaceList call, empty until then.
        /// </summary>
        public static bool IsNamespace(string _sString)
        {
            return m_aNamespace.Contains(_sString);
        }

        public static void RemoveAssemblyTypes(Assembly _assembly)
        {
            m_aAssemblyType.Remove(_assembly);
        }



        /// <summary>
        /// Everything before the last dot becomes the prefix: "System.Drawing.Bitmap" gives
        /// "System.Drawing" and "Bitmap"; a name without dots gives an empty prefix.
        /// </summary>
        public static Type GetType(string _sFullQualifiedTypeName)
        {
            var aTypeNames = new List<string>();
            aTypeNames.AddRange(Regex.Split(_sFullQualifiedTypeName, @"\."));
            var sAssemblyName = string.Join(".", aTypeNames.ToArray(), 0, aTypeNames.Count - 1).TrimEnd(new char[] { '.' });
            var sTypeName = aTypeNames[aTypeNames.Count - 1];
            return GetType(sAssemblyName, sTypeName);
        }


        public static Type GetType(string _sFullQualifiedAssemblyName, string _sTypeName)
        {
           
            Type type = null;
            string sAssemblyName = string.Empty;
            // Only the three known names have tokens; for them a strong name is built with the
            // version and neutral culture fixed in the format string.
            if (PublicKeyDummyCreationFactory.PublicKeys.ContainsKey(_sFullQualifiedAssemblyName))
            {
                var sPublicKeyToken = PublicKeyDummyCreationFactory.PublicKeys[_sFullQualifiedAssemblyName];
                sAssemblyName = string.Format("{0}.{1}, {0}, Version=2.0.0.0, Culture=neutral, PublicKeyToken={2}", _sFullQualifiedAssemblyName, _sTypeName, sPublicKeyToken);
                type = Type.GetType(sAssemblyName);
            }
            // Falls back to the dotted name, which Type.GetType finds only in the calling assembly
            // or the core library; exceptions are swallowed.
            if (type == null)
            {
                sAssemblyName = string.Empty;
                sAssemblyName = string.Format("{0}.{1}", _sFullQualifiedAssemblyName, _sTypeName);

                try
                {
                    type = Type.GetType(sAssemblyName);
                }
                catch (Exception)
                { }

                // Last attempt treats the prefix as an assembly name, matched case-insensitively,
                // returning null instead of throwing when not found.
                if (type == null)
                {
                    sAssemblyName = string.Empty;
                    sAssemblyName = string.Format("{0}, {1}", _sTypeName, _sFullQualifiedAssemblyName);
                    type = Type.GetType(sAssemblyName, false, true);
                }
            }


            return type;
        }

        /// <summary>
        /// Checks the known framework assemblies first, then the registered types. The suffix match
        /// must start at a name boundary and the first hit in any assembly is returned. The
        /// ambiguity flag is not used.
        /// </summary>
        public static Type GetType(string _sOnlyTypeName, bool _bExceptionOnAmbiguousTypes)
        {
            // Each known assembly name serves as prefix, so "Bitmap" is tried as
            // System.Drawing.Bitmap by strong name.
            Type type = null;
            foreach (var sAssemblyName in PublicKeyDummyCreationFactory.AssemblyNames)
            {
                type = GetType(sAssemblyName, _sOnlyTypeName);
                if (type != null) break;
            }

            if (type == null)
            {
                foreach (KeyValuePair<Assembly, List<Type>> pair in m_aAssemblyType)
                {
                    foreach (Type t in pair.Value)
                    {
                        // "Inner" matches a nested "Outer+Inner" through the '+' test, while "Map"
                        // does not match "Bitmap" because a dot or plus must precede it.
                        if (t.FullName == _sOnlyTypeName || t.FullName.EndsWith("." + _sOnlyTypeName) || t.FullName.EndsWith("+" + _sOnlyTypeName))
                        {
                            type = t;
                            break;
                        }
                    }
                    if (type != null) break;
                }
            }
            return type;
        }

        /// <summary>
        /// Null when the short name resolves nowhere.
        /// </summary>
        public static string GetNamespaceFromType(string _sType)
        {
            var t = GetType(_sType, false);
            return t != null ? t.Namespace : null;
        }

        public static List<string> CreateNamespaceList()
        {
            return CreateNamespaceList(true);
        }

        /// <summary>
        /// Each namespace appears once, in order of first occurrence; types in the global namespace
        /// add a single null entry.
        /// </summary>
        public static List<string> CreateNamespaceList(bool _bRecreate)
        {
            var list = new List<string>();
            var s = string.Empty;
            foreach (var pair in m_aAssemblyType)
            {
                var sAssemblyName = pair.Key.FullName;
                foreach (var t in pair.Value)
                {
                    s = t.Namespace;
                    if (!list.Contains(s))
                    {
                        list.Add(s);
                    }
                }
            }
            // Replaces rather than clears the old list, so lists obtained earlier from Namespaces
            // keep their old contents.
            m_aNamespace = list;
            return list;
        }
    }
}
