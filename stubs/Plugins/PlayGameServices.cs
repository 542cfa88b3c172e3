// Stand-in for Prime31's Google Play Games sign-in plug-in: nobody is ever signed in.
using System;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool isSignedIn() => false;
		public static void authenticate() => Console.WriteLine("PlayGameServices: authenticate requested");
	}
}
