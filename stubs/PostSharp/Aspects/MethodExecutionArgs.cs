// Stand-in for PostSharp's MethodExecutionArgs. PostSharp is not served by any registry here; the
// stand-in's aspects are not woven, so these arguments are only what an aspect's methods read.
using System;

namespace PostSharp.Aspects
{
    /// <summary>
    /// The call an OnMethodBoundaryAspect method is run for.
    /// </summary>
    public class MethodExecutionArgs
    {
        public MethodExecutionArgs(Arguments arguments)
        {
            Arguments = arguments;
        }

        /// <summary>The arguments of the call.</summary>
        public Arguments Arguments { get; private set; }

        /// <summary>The exception the method threw, in OnException.</summary>
        public Exception Exception { get; set; }
    }
}
