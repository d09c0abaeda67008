// Stand-in for the Google Play Games plug-in, written for this project (it is not Google's code).
// There is no Play Games service here: UnityEngine.Social, the engine stand-in's sign-in and
// leaderboards, is always the one in use, so activating changes nothing.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() { }
    }
}
