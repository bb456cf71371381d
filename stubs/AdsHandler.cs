// Stand-in for the game's AdMob and Chartboost ad services: it prints what was asked and shows nothing.
using System;

public class AdsHandler
{
	public static AdsHandler Instance { get; } = new AdsHandler();

	public void InitializeAdmobInterstitial() => Console.WriteLine("ads: AdMob interstitial asked to load");
	public void ShowAdmobInterstitial() => Console.WriteLine("ads: AdMob interstitial asked for, none shown");
	public void ShowChartboost() => Console.WriteLine("ads: Chartboost ad asked for, none shown");
}
