// Stand-in for PostSharp's Arguments. PostSharp is not served by any registry here; the stand-in
// holds the argument values of a call.
namespace PostSharp.Aspects
{
    /// <summary>
    /// The argument values of a call.
    /// </summary>
    public class Arguments
    {
        private readonly object[] values;

        public Arguments(params object[] values)
        {
            this.values = values;
        }

        public int Count
        {
            get { return values.Length; }
        }

        public object GetArgument(int index)
        {
            return values[index];
        }
    }
}
