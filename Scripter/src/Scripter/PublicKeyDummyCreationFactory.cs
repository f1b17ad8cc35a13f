/*
 * Gets the public key tokens of three framework assemblies by creating an object of a type from
 * each and cutting the token off that type's assembly-qualified name. The static constructor fills
 * the shared PublicKey table, which TypeCreationFactory reads to build strong type names.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

namespace Scripter
{
    public class PublicKeyDummyCreationFactory
    {
        static PublicKey key = new PublicKey();

        static List<string> _aAssemblyName;
        static public List<string> AssemblyNames
        { get { return _aAssemblyName; } }

        static  PublicKeyDummyCreationFactory()
        {
            _aAssemblyName = new List<string>() {
                "System.Windows.Forms",
                "System.Drawing",
                "System"
            };


            foreach (string s in _aAssemblyName)
            {
                key.Add(s, Create(s));
            }
        }
        static public PublicKey PublicKeys
        { get { return key; } }

        /// <summary>
        /// Supported names are each paired with one type from that assembly: a Form, a SolidBrush
        /// and a boxed int.
        /// </summary>
        static public string Create(string _sAssemblyName)
        {
            object s = null;
            if (_sAssemblyName == "System.Windows.Forms")
            {
                s = new Form();
            }
            else if (_sAssemblyName == "System.Drawing")
            {
                s = new SolidBrush(Color.Red);
            }
            else if (_sAssemblyName == "System")
            {
                s = 0;
            }
            else if (_sAssemblyName == "")
            {
            }

            return GetPublicKeyTokenPart(s.GetType().AssemblyQualifiedName);
        }

        /// <summary>
        /// Takes the last comma-separated part and returns what follows '='; "T, A, Version=v,
        /// Culture=neutral, PublicKeyToken=k" gives "k".
        /// </summary>
        static string GetPublicKeyTokenPart(string _sAssemblyName)
        {
            var a = Regex.Split(_sAssemblyName, ",");
            string result = a[a.Length - 1].Split(new char[] { '=' })[1];
            return result; ;
        }
    }

    public class PublicKey : Dictionary<string, string>
    {
        public PublicKey()
        {
        }

        /// <summary>
        /// The token comes from Create, so only names Create knows can be added.
        /// </summary>
        public void Add(string _sAssemblyName)
        {
            base.Add(_sAssemblyName, PublicKeyDummyCreationFactory.Create(_sAssemblyName));
        }
    }

}
