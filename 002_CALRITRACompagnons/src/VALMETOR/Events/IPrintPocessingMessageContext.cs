/*
 * Shared state of one print processing run, clonable so that messages can carry snapshots.
 * PrintingResourceName and the Variables and Actions lists are get-only, so the lists are changed
 * in place.
 */
using System;
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public interface IPrintPocessingMessageContext : ICloneable
    {
        string PrintingResourceName { get; }
        DateTime PrintingDateTime { get; set; }
        string PrintingName { get; set; }
        string PrintingUser { get; set; }
        string ProcedureName { get; set; }
        int PageFrom { get; set; }
        int PageTo { get; set; }
        int Documents { get; set; }
        List<PrintProcessingVariable> Variables { get; }
        List<PrintProcessingAction> Actions { get; }
    }
}
