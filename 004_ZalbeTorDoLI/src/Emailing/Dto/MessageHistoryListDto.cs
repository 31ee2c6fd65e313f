/*
 * One history event of a message, mapped both ways with IMessageHistory. It has the time, status
 * and status label, and a comment, state and user agent.
 */
using System;
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.Emailing.Dto
{
    [AutoMap(typeof (IMessageHistory))]
    public class MessageHistoryListDto
    {
        public string Comment { get; set; }

        public DateTime EventAt { get; set; }

        public MessageStatus MessageStatus { get; set; }

        public string MessageStatusLabel { get; set; }

        public string State { get; set; }

        public string Useragent { get; set; }
    }
}
