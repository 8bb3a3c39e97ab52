// Stand-in for the share sheet plug-in: says what it would share.
using UnityEngine;

public class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Debug.Log ("[share] " + title + ": " + url);
	}
}
