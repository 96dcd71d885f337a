#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_5 || UNITY_WEBGL || UNITY_PS4 || UNITY_XBOXONE || UNITY_NINTENDO)

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A delegate that will be called when an invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
#endif
