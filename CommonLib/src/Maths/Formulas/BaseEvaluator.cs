using System;
using System.Collections.Generic;
using CommonLib.ExtendedBaseTypes.Generics;

namespace CommonLib.Maths.Formulas
{
	/// <summary>
	/// Base class for formula evaluators.
	/// </summary>
	public abstract class CBaseEvaluator
	{
		/// <summary>Evaluates a statement and returns the value as an integer</summary>
		public abstract int EvalToInteger(string _sStatement);
        
		/// <summary>Evaluates a statement and returns the value as a double</summary>
		public abstract double EvalToDouble(string _sStatement);
        
		/// <summary>Evaluates a statement and returns the value as an String</summary>
		public abstract string EvalToString(string _sStatement);
        
		/// <summary>Evaluates a statement and returns the value as object</summary>
		public abstract object EvalToObject(string _sStatement);
                
		/// <summary>
		/// Creates the string with variable declarations to insert into the code
		/// </summary>
		/// <returns>Interpolatable code string with variable declarations</returns>
		protected abstract string CreateVariablesDeclarationsInstructions();


		#region Member

		// Liste aller Variablen
		private CCustomList<Variable> m_aVariable = new CCustomList<Variable>();
		#endregion
		
		#region Konstruktor

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public CBaseEvaluator() 
		{
			this.m_aVariable.m_ItemInsertedventHandler += new CCustomList<Variable>.ItemInsertedEventHandler(m_aVariable_m_ItemInsertedventHandler);			
		}
		#endregion

		private void m_aVariable_m_ItemInsertedventHandler(object sender, ItemEventArgs e)
		{
			Variable variable = (Variable)e.Item;
			
			// Prüfe ob Variable bereits vorhanden
            Variable[] aVariable = FindAllOccurrences(variable.Name);
            if (aVariable != null && aVariable.Length > 1)
            {
                throw new DuplicateVariableException(variable);
            }
		}
		
		/// <summary>Lists all the variables that the evaluator 
		/// will have access to upon the next evaluation step</summary>
		public CCustomList<Variable> Variables
		{ 
			get { return this.m_aVariable; }
		}

		/// <summary>Retrieves the variable with the specified name</summary>
		/// <param name="_sVariableName">The variable name</param>
		public Variable this[ string _sVariableName ]
		{
			get
			{
				Variable var = FindVariable(_sVariableName);
				return var;
			}
		}

        /// <summary>
        /// Retrieves the nth occurence of the variable with the specified name
        /// </summary>
        /// <param name="_sVariableName">The variable name</param>
        /// <param name="_nOccurrence">The occurence</param>
        public Variable this[string _sVariableName, int _nOccurrence]
        {
            get
            {
                return FindAllOccurrences(_sVariableName)[_nOccurrence];
            }
        }
		
		/// <summary>Retrieves all the variables with the specified names</summary>
		/// <param name="_asParam">The variable names to retrieve</param>
		public Variable[] this[params string[] _asParam]
		{ 
			get
			{
				List<Variable> aVariable = new List<Variable>();
				foreach (string name in _asParam)
				{
					Variable variable = FindVariable(name);
					if (variable != null)
					{
						aVariable.Add(variable);
					}
				}            
				return aVariable.ToArray();
			}
		}

        public Variable[] FindAllOccurrences(string _sVariableName)
        {
            return FindAll(_sVariableName, false);
        }

        public Variable[] FindByValue(object _oValue)
        {
            List<Variable> lstRetVal = new List<Variable>();

            foreach (Variable variable in this.m_aVariable)
            {
                if (variable.Value == _oValue)
                {
                    lstRetVal.Add(variable);
                }
            }

            return lstRetVal.ToArray();
        }



        public Variable[] FindAll(string _sVariableName, bool _bIgnoreCase)
        {
            List<Variable> lstRetVal = new List<Variable>();

            foreach (Variable variable in this.m_aVariable)
            {
                if (String.Compare(_sVariableName, variable.Name, _bIgnoreCase) == 0)
                {
                    lstRetVal.Add(variable);
                }
            }

            return lstRetVal.ToArray();
        }

        public Variable FindVariable(string _sName)
        {
            return this.m_aVariable.Find(variableTemp => _sName == variableTemp.Name);
        }

	}

    public class CReflectiveEvaluator : CBaseEvaluator
    {
        private Microsoft.CSharp.CSharpCodeProvider m_CSharpCodeProvider = null;
        private System.CodeDom.Compiler.ICodeCompiler m_ICodeCompiler = null;
        private System.CodeDom.Compiler.CompilerParameters m_CompilerParameters = null;
        private string m_sFormulaTemplateClass = CResources.TemplateClass;


        public CReflectiveEvaluator() 
		{
            this.m_CSharpCodeProvider = new Microsoft.CSharp.CSharpCodeProvider();
            this.m_ICodeCompiler = m_CSharpCodeProvider.CreateCompiler();
            this.m_CompilerParameters = new System.CodeDom.Compiler.CompilerParameters();
            this.m_CompilerParameters.GenerateInMemory = true;
            this.m_CompilerParameters.GenerateExecutable = false;
            this.m_CompilerParameters.ReferencedAssemblies.Add("System.dll");
            this.m_CompilerParameters.ReferencedAssemblies.Add("mscorlib.dll");
		}

        /// <summary>
        /// Sets up a class, so that the methods of this class can be evaluated
        /// </summary>
        /// <returns>An object with the Math methods</returns>
        public object GetClassObject()
        {
            string formula = "4+4";
            System.CodeDom.Compiler.CompilerResults compilerResult = RuntimeCompileClass(formula);
            Type compiledType = compilerResult.CompiledAssembly.GetType("CMathEval");

            object instance = Activator.CreateInstance(compiledType);

            return instance;
        }

        /// <summary>
        /// Evaluates the specified formula.
        /// </summary>
        /// <param name="_sFormula"></param>
        /// <returns></returns>
        public object Eval(string _sFormula)
        {
            System.CodeDom.Compiler.CompilerResults compilerResult = RuntimeCompileClass(_sFormula);
            Type compiledType = compilerResult.CompiledAssembly.GetType("CMathEval");
            object instance = Activator.CreateInstance(compiledType);

            object result = instance.GetType().GetMethod("Eval").Invoke(instance, null);

            return result;
        }

        private System.CodeDom.Compiler.CompilerResults RuntimeCompileClass(string _sFormula)
        {
            string strValsToEval = m_sFormulaTemplateClass.Replace("{1}", _sFormula);
            strValsToEval = strValsToEval.Replace("{0}", CreateVariablesDeclarationsInstructions());
            System.CodeDom.Compiler.CompilerResults results = m_ICodeCompiler.CompileAssemblyFromSource(m_CompilerParameters, strValsToEval);
            return results;
        }

        protected override string CreateVariablesDeclarationsInstructions()
        {
            string strRetVal = string.Empty;

            for (int i = 0; i < Variables.Count; i++)
            {
                Variable temp = Variables[i];
                string strTemp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "double {0} = {1};", temp.Name,  temp.Value);
                strRetVal += strTemp;
            }

            return strRetVal;
        }

        // Nur umpacken für benutzerfreundlichkeit
		public override int EvalToInteger(string _sStatement)
		{			
			return (int)Convert.ToDouble(Eval(_sStatement));
		}

		public override double EvalToDouble(string _sStatement)
		{
			return Convert.ToDouble(Eval(_sStatement));
		}

		public override string EvalToString(string _sStatement)
		{
			return Eval(_sStatement).ToString();
		}

		public override object EvalToObject(string _sStatement)
		{			
			return Eval(_sStatement);
		}
    }
}
