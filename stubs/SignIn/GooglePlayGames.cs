// Stand-in for the Google Play Games plug-in and Prime31's GameCenter: sign-in goes through the
// Social stand-in in UnityEngine.
namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static void Activate()
        {
        }
    }
}

namespace Prime31
{
}

public class GameCenter
{
}
