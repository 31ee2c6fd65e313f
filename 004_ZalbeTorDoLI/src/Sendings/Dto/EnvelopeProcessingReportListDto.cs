/*
 * One timestamped processing event of an envelope, with its event type and a comment.
 */
using System;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class EnvelopeProcessingReportListDto
    {
        public DateTime EventAt { get; set; }
        public EnvelopeProcessingEventType EventType { get; set; }
        public string Comment { get; set; }
    }
}
