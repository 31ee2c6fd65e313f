/*
 * Side of a chat, Sender 1 or Receiver 2, with 0 unnamed.
 */
namespace ZalbeTor.DoLI.Chat
{
    public enum ChatSide
    {
        Sender = 1,

        Receiver = 2
    }
}
