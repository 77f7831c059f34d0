/*
 * Each test builds a fresh scene with Program.BuildScene, calls AdsManager methods or raises the
 * billing stub's events directly, then steps time with Engine.Frame and checks what was printed or
 * stored in PlayerPrefs. The constructor first clears every static list, dictionary and event that
 * outlives a test, and Count reads the redirected console text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

// The stand-ins share static state: the tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();
	AdsManager ads;
	string[] skus = InAppPurchaseManager.allSkus;

	public GameTests()
	{
		// xUnit makes a new instance for each test, so each test's captured output starts empty.
		Console.SetOut(output);
		Engine.time = 0;
		Engine.components.Clear();
		Engine.invokes.Clear();
		PlayerPrefs.values.Clear();
		GoogleIAB.owned.Clear();
		GoogleIAB.products.Clear();
		// Clearing every event field drops handlers that earlier scenes' components added, so only
		// this scene's handlers fire.
		foreach(FieldInfo handlers in typeof(GoogleIABManager).GetFields())
			handlers.SetValue(null, null);
		PlayGameServices.signedInEvent = null;
		// signOut resets the stub's static signed-in flag, and the event is cleared first because
		// GameConfigs2015.Start adds a handler in every scene.
		PlayGameServices.signOut();
		ads = Program.BuildScene();
	}

	int Count(string text)
	{
		// This counts non-overlapping matches: "x a x" split on "x" gives three pieces, so the
		// count is two.
		return output.ToString().Split(text).Length - 1;
	}

	[Fact]
	public void SceneStartsOnFirstFrame()
	{
		Assert.True(Engine.components.OfType<Status>().Single().Active);
	}

	[Fact]
	public void AdsShowAtOnceOrAfterTheDelayAndOnlyOnAndroid()
	{
		ads.MenuAd(3);
		ads.IngameAd(4);
		Assert.Equal(1, Count("Ad shown: menu page, level 3"));
		Assert.Equal(1, Count("Ad shown: in-game page, level 4"));
		ads.LevelCompAd(5);
		// BuildScene left time at 0, so at 0.25 seconds the delayed ad has not run, and by 0.35 it
		// has.
		Engine.Frame(0.25f);
		Assert.Equal(0, Count("level complete"));
		Engine.Frame(0.1f);
		Assert.Equal(1, Count("Ad shown: level complete page, level 5"));
		ads.LevelFailAd(6);
		Engine.Frame(0.35f);
		Assert.Equal(1, Count("Ad shown: level fail page, level 6"));

		// BuildScene sets Android again, so this change lasts only for the rest of this test.
		Application.platform = RuntimePlatform.LinuxEditor;
		ads.MenuAd(7);
		ads.LevelCompAd(7);
		Engine.Frame(1);
		Assert.Equal(0, Count("level 7"));
	}

	[Fact]
	public void AdmobRateMeAndHideGplusButtons()
	{
		ads.loadAdmobNow();
		ads.rateMeURL();
		ads.HideGplus();
		Assert.Equal(1, Count("AdMob loaded for the menu"));
		Assert.Equal(1, Count("Open URL market://details?id=com.pelvivik.tstg"));
		Assert.False(PlusButtonsAPIExample.mee.gameObject.activeSelf);
	}

	[Fact]
	public void AchievementsAndLeaderboardShowOnceAfterSignIn()
	{
		ads.ShowAchievements();
		Assert.True(PlayGameServices.isSignedIn());
		Assert.EndsWith("signed in\nPlay Games: achievements shown\n", output.ToString());
		ads.ShowAchievements();
		ads.Authenticate();
		ads.ShowLeaderBoard();
		// These later sign-ins show nothing more, since signedInEvent clears each flag once it has
		// acted on it.
		ads.Authenticate();
		ads.Authenticate();
		Assert.Equal(2, Count("achievements shown"));
		Assert.Equal(1, Count("leaderboard " + GSConfig.LeaderBoardID + " shown"));
	}

	[Fact]
	public void AuthenticateTogglesSignIn()
	{
		ads.Authenticate();
		Assert.True(PlayGameServices.isSignedIn());
		ads.Authenticate();
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal(0, Count("shown"));
	}

	[Fact]
	public void ScoreAndAchievementUnlock()
	{
		ads.PushLeaderBoardScore(1200);
		ads.UnlockAchivement("ach_1");
		Assert.Equal(1, Count("score 1200 submitted to " + GSConfig.LeaderBoardID));
		Assert.Equal(1, Count("achievement ach_1 unlocked"));
	}

	[Fact]
	public void StoreStartSavesPricesAndGrantsOwnedPacksOnce()
	{
		GoogleIAB.products.Add(new GoogleSkuInfo { productId = skus[2], price = "$1.99" });
		GoogleIAB.owned.Add(new GooglePurchase { productId = skus[1] });
		// After 4.9 seconds no price is saved yet, and the next 0.1 brings time to 5, by which
		// point the price has been stored.
		Engine.Frame(4.9f);
		Assert.Equal("", PlayerPrefs.GetString(skus[2]));
		Engine.Frame(0.1f);
		Assert.Equal("$1.99", PlayerPrefs.GetString(skus[2]));
		Assert.Equal(30000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Empty(GoogleIAB.owned);
		// Ten more seconds leave the money unchanged, since the owned pack has already been
		// consumed.
		Engine.Frame(10);
		Assert.Equal(30000, PlayerPrefs.GetInt("TotalMoney"));
	}

	[Fact]
	public void PurchasesRemoveAdsAndUnlockAllTrains()
	{
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = skus[0] });
		ads.MenuAd(1);
		Assert.Equal(0, Count("Ad shown"));
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = skus[7] });
		for(int train = 1; train <= 8; train++)
			Assert.Equal(1, PlayerPrefs.GetInt("train" + train));
	}

	[Fact]
	public void FailedPurchaseQueriesAgainAndUnknownIdIsConsumed()
	{
		GoogleIAB.owned.Add(new GooglePurchase { productId = skus[5] });
		// A failed purchase must lead to an inventory query that grants the owned skus[5] pack.
		GoogleIABManager.purchaseFailedEvent("cancelled", 1);
		Assert.Equal(300000, PlayerPrefs.GetInt("TotalMoney"));

		GoogleIAB.owned.Add(new GooglePurchase { productId = "other" });
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "other" });
		Assert.Empty(GoogleIAB.owned);
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "other" });
		Assert.Equal(1, Count("consumePurchaseFailedEvent: other is not owned"));
	}
}
