#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_5 || UNITY_WEBGL || UNITY_PS4 || UNITY_XBOXONE || UNITY_NINTENDO)

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate that will be called when a multiplayer match (room) is received.
    /// </summary>
    public delegate void MatchDelegate(
        TurnBasedMatch match,
        bool shouldAutoLaunch);
}
#endif
