// Stand-in for the dimeRocker web platform SDK: keeps the signed-in user's info, and answers a
// fetch of the user's bought items with none (unpaid).
using System;

public static class dimeRocker
{
	public static string UserInfo { get; private set; }

	public static void SetUserInfo(string json) { UserInfo = json; }

	public static string[] CanvasFetchItems()
	{
		Console.WriteLine("dimeRocker: no items bought");
		return new string[0];
	}
}
