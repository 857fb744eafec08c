// Stand-in for Noesis.Javascript (the V8 wrapper): hands the scripts on to the Jint interpreter.
// One engine per context, so variables defined by one Run are seen by the next.
using System;
using Jint;

namespace Noesis.Javascript
{
    public class JavascriptContext : IDisposable
    {
        private readonly Engine engine = new Engine();

        public void SetParameter(string name, object value)
        {
            engine.SetValue(name, value);
        }

        // Syntax errors and uncaught script errors come out as Jint's .NET exceptions.
        public object Run(string script)
        {
            return engine.Evaluate(script).ToObject();
        }

        public void Dispose()
        {
            engine.Dispose();
        }
    }
}
