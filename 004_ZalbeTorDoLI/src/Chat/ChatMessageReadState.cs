/*
 * Chat message read state; Unread is 1, Read is 2, and 0 is unnamed.
 */
namespace ZalbeTor.DoLI.Chat
{
    public enum ChatMessageReadState
    {
        Unread = 1,

        Read = 2
    }
}
