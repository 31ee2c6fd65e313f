/*
 * Friendship state, Accepted 1 or Blocked 2; 0 is not a named state.
 */
namespace ZalbeTor.DoLI.Friendships
{
    public enum FriendshipState
    {
        Accepted = 1,

        Blocked = 2
    }
}
