// 広告 SDK (Aid と i-mobile) の代用品 (stand-in): 広告は出さず、呼ばれた回数だけ数える
public static class Aid
{
	public static int dialogCount;
	public static void showDialog() { dialogCount++; }
}

public static class IMobileSdkAdsUnityPlugin
{
	public static int showCount;
	public static string lastSpotId;
	public static void show(string spotId)
	{
		showCount++;
		lastSpotId = spotId;
	}
}
