/*
 * Message that lists procedures, each with a Targeted flag that starts false. It always expects a
 * reply and starts with an empty list.
 */
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingSelectProceduresMessage : PrintProcessingMessage
    {
        public PrintProcessingSelectProceduresMessage(IPrintPocessingMessageContext context)
            : base(context, true)
        {
            Procedures = new List<TargetProcedure>();
        }

        public List<TargetProcedure> Procedures { get; set; }

        public class TargetProcedure
        {
            /// <summary>
            /// Targeted starts false, and Name can only be set here.
            /// </summary>
            public TargetProcedure(string name)
            {
                Name = name;
                Targeted = false;
            }

            public string Name { get; private set; }
            public bool Targeted { get; set; }
        }
    }
}
