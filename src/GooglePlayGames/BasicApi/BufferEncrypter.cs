#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_5 || UNITY_WEBGL || UNITY_PS4 || UNITY_XBOXONE || UNITY_NINTENDO)

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A delegate used to encrypt / decrypt data for use with save game data.
    /// The signature of this delegate allows the same routine to be used for
    /// both encryption and decryption.
    /// </summary>
    public delegate byte[] BufferEncrypter(
        bool encrypt,
        byte[] data);
}
#endif
