// Stand-in for the phone's share sheet: what is shared is written to the console.
using System;

public class ShareBunch
{
	static readonly ShareBunch instance = new ShareBunch();

	public static ShareBunch GetInstance() => instance;

	public void ShareText(string text) => Console.WriteLine("Shared: " + text);
}
