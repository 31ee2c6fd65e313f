/*
 * Declares the chat message class that ChatMessageDto maps from; as shown, it has only a public
 * parameterless constructor.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Abp;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using Abp.Extensions;

namespace ZalbeTor.DoLI.Chat
{
    public class ChatMessage
    {
        public ChatMessage() { }
    }
}
