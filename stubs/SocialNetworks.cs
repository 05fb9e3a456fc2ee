// Stand-in for the share plug-in: prints what it would share.
public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => System.Console.WriteLine("share " + title + ": " + url);
}
