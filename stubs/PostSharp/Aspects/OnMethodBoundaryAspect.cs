// Stand-in for PostSharp's OnMethodBoundaryAspect. PostSharp is not served by any registry here and
// its weaver is a build engine: the aspects derived from this stand-in compile and stay on the
// code as attributes, but no weaving calls them.
using System;
using System.Reflection;

namespace PostSharp.Aspects
{
    /// <summary>
    /// An aspect whose methods run at a method's entry, exit and exception once woven.
    /// </summary>
    [Serializable]
    public abstract class OnMethodBoundaryAspect : Attribute
    {
        public virtual void RuntimeInitialize(MethodBase method)
        {
        }

        public virtual void OnEntry(MethodExecutionArgs args)
        {
        }

        public virtual void OnExit(MethodExecutionArgs args)
        {
        }

        public virtual void OnException(MethodExecutionArgs args)
        {
        }
    }
}
