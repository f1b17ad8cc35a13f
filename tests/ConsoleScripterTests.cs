using System;
using System.Text;
using Scripter;
using ScriptCompiler2;
using Xunit;

namespace Tests
{
    public class ConsoleScripterTests
    {
        [Fact]
        public void EvaluatorRunsTheMethodThatFitsTheArguments()
        {
            var evaluator = new CReflectiveEvaluator();
            bool bSuccess = false;
            evaluator.CompilerSuccess += (s, e) => bSuccess = true;
            object result = evaluator.Eval("public class T { public int Twice(int i) { return 2 * i; } public int Twice(string s) { return 0; } }", "T", "Twice", 21);
            Assert.True(bSuccess);
            Assert.Equal(42, result);
        }

        [Fact]
        public void EvaluatorRaisesCompilerErrorWithTheSource()
        {
            var evaluator = new CReflectiveEvaluator();
            CompilerErrorEventArgs args = null;
            evaluator.CompilerError += (s, e) => args = e;
            Assert.Null(evaluator.Eval("public class T { x }", "T", "Run"));
            Assert.Equal("public class T { x }", args.Source);
            Assert.NotEmpty(args.CompilerErrorCollection);
        }

        [Fact]
        public void PropertyBinderSetsAndGetsAndRejectsUnknownNames()
        {
            var builder = new StringBuilder("abcdef");
            var binder = new PropertyBinder(builder, "Length");
            binder.Value = 3;
            Assert.Equal("abc", builder.ToString());
            Assert.Equal(3, binder.Value);
            Assert.Throws<ArgumentException>(() => new PropertyBinder(builder, "Nope"));
        }
    }
}
