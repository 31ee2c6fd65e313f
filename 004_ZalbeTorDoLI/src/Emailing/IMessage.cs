/*
 * Contracts for emailed message data: a message record, an entry in its history, per-recipient
 * delivery counters, and a status enum shared by the first two. Message and history expose status
 * without a setter, so its value comes from the implementation.
 */
using System;

namespace ZalbeTor.DoLI.Emailing
{
    public interface IMessage
    {
        long ID { get; set; }

        string From { get; set; }

        string Subject { get; set; }

        DateTime ArrivedAt { get; set; }

        int AttachmentCount { get; set; }

        int AttemptCount { get; set; }

        bool IsHTMLPartIncluded { get; set; }

        bool IsTextPartIncluded { get; set; }

        int MessageSize { get; set; }

        MessageStatus MessageStatus { get; }
    }

    public interface IMessageHistory
    {
        string Comment { get; set; }

        DateTime EventAt { get; }

        string State { get; set; }

        string Useragent { get; set; }

        MessageStatus MessageStatus { get; }
    }

    /// <summary>
    /// Counts of delivery events by outcome, plus the time of the latest activity.
    /// </summary>
    public interface IRecipientStatistics
    {
        int BlockedCount { get; set; }

        int BouncedCount { get; set; }

        int ClickedCount { get; set; }

        int DeferredCount { get; set; }

        int DeliveredCount { get; set; }

        DateTime LastActivityAt { get; set; }

        int OpenedCount { get; set; }

        int ProcessedCount { get; set; }

        int QueuedCount { get; set; }

        int SpamComplaintCount { get; set; }

        int UnsubscribedCount { get; set; }
    }

    /// <summary>
    /// Unknown is 0, so a default status reads as Unknown; the other states run from 1 to 9.
    /// </summary>
    public enum MessageStatus
    {
        Unknown = 0,

        Arrival = 1,

        Sent = 2,

        Opened = 3,

        Clicked = 4,

        Bounced = 5,

        Blocked = 6,

        Spam = 7,

        Unsub = 8,

        Downloaded = 9
    }
}
