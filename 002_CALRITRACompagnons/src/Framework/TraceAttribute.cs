/*
 * PostSharp aspect that traces each method it decorates. RuntimeInitialize builds the entry, exit
 * and exception texts from the declaring type and method name once per method. OnEntry then logs
 * entry, indents and dumps every argument, OnException logs the exception, and OnExit unindents
 * and logs the exit.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using ObjectPrinter;
using PostSharp.Aspects;

namespace CALRITRA.Compagnons.Framework
{
    [Serializable]
    public sealed class TraceAttribute : OnMethodBoundaryAspect
    {
        readonly string category;
        /// <summary>
        /// NonSerialized because these texts are rebuilt in RuntimeInitialize rather than carried
        /// in the serialized aspect.
        /// </summary>
        [NonSerialized] string enteringMessage;
        [NonSerialized] string exitingMessage;
        [NonSerialized] string exceptionMessage;

        public TraceAttribute()
        { this.category = ""; }

        public TraceAttribute(string category)
        { this.category = category; }

        public override void RuntimeInitialize(MethodBase method)
        {
			string location = method.DeclaringType.FullName + "." + method.Name;

            this.enteringMessage = location + ": Entering";
            this.exitingMessage = location + ": Exiting";
            this.exceptionMessage = location + ": Exception";
        }

        public override void OnEntry(MethodExecutionArgs args)
        {
            Trace.TraceWarning(this.enteringMessage, this.category);
            Trace.Indent();
            for (int i = 0; i < args.Arguments.Count; i++)
                Trace.TraceInformation(args.Arguments.GetArgument(i).DumpToString());
        }
        public override void OnExit(MethodExecutionArgs args)
        {
            // Unindent comes first so the exit line lines up with its entry line.
            Trace.Unindent();
            Trace.TraceWarning(this.exitingMessage, this.category);
        }
        /// <summary>
        /// PostSharp calls this before OnExit, so the exception text is written while still
        /// indented.
        /// </summary>
        public override void OnException(MethodExecutionArgs args)
        { Trace.TraceError("{0}{1}{2}", this.exceptionMessage, Environment.NewLine, args.Exception.ToString()); }
    }
}
