/*
 * Evaluates a frame function by calling a CalcPower function defined in an IronPython script.
 * CreateEngine must run first: it reads the file, runs it in a fresh scope and renames the
 * function after the path. Both CalcValue overloads throw until then. Only value evaluation is
 * supported; GetIntersectedObjects and IsOverlappingSelf throw NotSupportedException.
 */
using Geometry;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class CustomFrameFunction : FrameFunction
    {
        private ScriptEngine engine;
        private ScriptScope  scope;
        private string file;

        public CustomFrameFunction()
        {
            Name = FuncName.Custom.ToString();
            FunctionType = FuncType.CPF;
        }

        public string ExecutedFile => file;

        public void CreateEngine(string file)
        {
            Name = file;
            this.file = file;
            string code = File.ReadAllText(file);

            engine = Python.CreateEngine();
            scope = engine.CreateScope();
            // Running the whole script defines its top-level names, CalcPower among them, in the
            // scope. Calling CreateEngine again replaces both the engine and the scope.
            engine.Execute(code, scope);
        }

        public override double CalcValue(Point3D elementCenter)
        {
            if (scope == null)
                throw new System.Exception("Файл " + file + " не скомпилирована");

            dynamic fun = scope.GetVariable("CalcPower");
            // The coordinates are passed in x, y, z order, and whatever the script returns is cast
            // to double.
            return (double)fun(elementCenter._x, elementCenter._y, elementCenter._z);
        }

        public override List<T> GetIntersectedObjects<T>(List<T> elements)
        {
            throw new NotSupportedException();
        }

        public override bool IsOverlappingSelf(float velocity)
        {
            throw new NotSupportedException();
        }

        public override double CalcValue()
        {
            if (scope == null)
                throw new System.Exception("Файл " + file + " не скомпилирована");

            var x = (float)this["X"].GetValue();
            var y = (float)this["Y"].GetValue();
            var z = (float)this["Z"].GetValue();

            dynamic fun = scope.GetVariable("CalcPower");
            return (double)fun(x, y, z);
        }
    }
}
