// Stand-in for Unity's social platforms namespace: MainMenu imports it and uses none of its members.
namespace UnityEngine.SocialPlatforms
{
}
