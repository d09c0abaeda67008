/*
 * Covers ads, store purchases, an automatic offer and the promotion server. Banners and
 * full-screen ads depend on the launch count and stop once NO_ADS is set. Purchases only deliver
 * through the purchase callback. The campaign and cross-promotion read JSON that Serve writes into
 * this test's temporary folder, which a PromoServer serves while http_proxy points the game at it.
 * Start runs Main several times with the same preferences, so launch counts add up within one
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Batch;
using Promo;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    /// <summary>
    /// Each test gets its own folder, removed in Dispose together with the server.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    PromoServer server;

    /// <summary>The promotion server on a free loopback port over this test's folder, reached through http_proxy.</summary>
    void Serve(string campaign = null, string promotions = null)
    {
        // Each file is written only when given, so a test can serve only the campaign or only the
        // promotions.
        if (campaign != null) File.WriteAllText(Path.Combine(folder, "campain.txt"), campaign);
        if (promotions != null) File.WriteAllText(Path.Combine(folder, "data2.txt"), promotions);
        // A 200 x 150 PNG header is all the engine reads of an image.
        File.WriteAllBytes(Path.Combine(folder, "icon.png"), new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13,
            (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 200, 0, 0, 0, 150, 8, 2, 0, 0, 0 });
        server = new PromoServer(folder);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
    }

    public override void Dispose()
    {
        // The server is null when the test never called Serve.
        server?.Dispose();
        Directory.Delete(folder, true);
        base.Dispose();
    }

    static AD_Controller Ads => Get<AD_Controller>("AD_Controller");

    /// <summary>One run of the start with these commands on its standard input.</summary>
    string Start(string commands)
    {
        // Runs Main directly, so the preferences of earlier Start calls in the same test remain
        // and the launch count grows.
        Console.SetIn(new StringReader(commands));
        Program.Main(new string[0]);
        return Printed();
    }

    [Fact]
    public void BannersAndFullScreenAdsFollowTheLaunchCountUntilNoAds()
    {
        // Launch 1 shows a banner and no full-screen ad, launch 2 shows the interstitial on
        // leaving Settings, launch 3 shows no banner and launch 4 shows one again, which leaves
        // waslaunched at 4.
        string first = Start("wait 5\nclick Settings\nwait 60\n");
        Assert.Contains("[ads] banner shown", first);
        Assert.DoesNotContain("full-screen", first);
        Assert.Contains("[ads] full-screen ad shown: YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Start("wait 5\nclick Settings\nwait 60\nescape\nwait 20\n"));
        Assert.DoesNotContain("banner shown", Start("wait 5\n"));
        Assert.Contains("[ads] banner shown", Start("wait 5\n"));
        Assert.Equal(4, PlayerPrefs.GetInt("waslaunched"));

        // With NO_ADS saved as 1, the same commands that showed an interstitial print nothing from
        // ads.
        PlayerPrefs.SetInt("NO_ADS", 1);
        PlayerPrefs.Save();
        string printed = Start("wait 5\nclick Settings\nwait 60\nescape\nwait 20\n");
        Assert.DoesNotContain("[ads]", printed);
    }

    [Fact]
    public void ShopPurchasesAreAskedUnpaidAndOnlyAPaidPurchaseDelivers()
    {
        Launch("wait 30", "click Unlock", "wait 70", "click zombie");
        Printed();
        // YES on the zombie dialog, the noads button and the 2000 button each only ask the store;
        // the dialog closes and no hearts or NO_ADS arrive.
        Run("click YES", "click noads", "click 2000");
        Assert.Equal(new[] { "10 Muffins (com.zalretec.highdive.2000, 1.99)", "No Ads (com.zalretec.highdive.removeads, 0.99)", "10 Muffins (com.zalretec.highdive.2000, 1.99)" },
            Printed().Split('\n').Where(l => l.StartsWith("[store]")).Select(l => l.Split(": ")[1]));
        Assert.Null(Find("Confirm"));
        Assert.Equal((0, 0, "0"), (PlayerPrefs.GetInt("NO_ADS"), PlayerPrefs.GetInt("Diamond"), Text("Hearts")));

        // Calling the purchase callback directly delivers: NO_ADS becomes 1, the hearts reach
        // 2000, and the noads button and its label are removed.
        Ads.onMarketPurchase(MuffinRushAssets.NO_ADS_LTVG, "", new Dictionary<string, string>());
        Ads.onMarketPurchase(MuffinRushAssets.TENMUFF_PACK, "", new Dictionary<string, string>());
        Assert.Equal((1, 2000, "2000"), (PlayerPrefs.GetInt("NO_ADS"), PlayerPrefs.GetInt("Diamond"), Text("Hearts")));
        Assert.Null(Find("noads"));
        Assert.Null(Find("noadsLabel"));

        Printed();
        // Two quick clicks on 100 add 100 once and show the video ad once; after 2 waits another
        // click adds 100, giving 2100 + 100 = 2200.
        Run("click 100", "click 100");
        Assert.Equal("2100", Text("Hearts"));
        Assert.Single(Printed().Split('\n'), l => l == "[ads] full-screen ad shown: YOUR_ADMOB_VIDEO_UNIT_ID");
        Run("wait 2", "click 100");
        Assert.Equal(2200, PlayerPrefs.GetInt("Diamond"));
    }

    [Fact]
    public void ABatchOfferOfNoAdsHidesTheBannerAndShowsItsMessageUntilATap()
    {
        Launch("wait 30", "click Settings", "wait 60");
        Printed();
        var offer = new Offer();
        offer.AdditionalParameters["reward_message"] = "No more ads!";
        offer.Features.Add(new Feature { Reference = "NO_ADS" });
        // An offer with a NO_ADS feature, redeemed automatically, sets NO_ADS, hides the banner
        // and shows reward_message until the next tap.
        Ads.BatchPlugin.Unlock.OnRedeemAutomaticOffer(offer);

        Assert.Equal(1, PlayerPrefs.GetInt("NO_ADS"));
        Assert.Equal("[ads] banner hidden\n", Printed());
        Run("show");
        Assert.Contains("AD_Controller/Message: No more ads!", Printed());
        Run("tap left", "show");
        Assert.DoesNotContain("Message", Printed());
    }

    [Theory]
    [InlineData("yes", "yes", 0, 1)]
    [InlineData("yes", "yes", 1, 0)]
    [InlineData("yes", "no", 1, 1)]
    [InlineData("no", "no", 0, 0)]
    public void TheCampaignGivesNoAdsToThisGamesAvailableEntry(string available, string isNew, int old, int noAds)
    {
        // Only the entry with this game's id counts. The rows show that an available entry grants
        // NO_ADS when new is "no" or when old is 0, and every row ends with old at 1. The message
        // is shown exactly when NO_ADS is granted.
        Serve(campaign: "{\"data\":[{\"id\":\"other\",\"available\":\"yes\",\"new\":\"no\",\"message\":\"not ours\"}," +
            $"{{\"id\":\"com.zalretec.miaohighdive\",\"available\":\"{available}\",\"new\":\"{isNew}\",\"message\":\"Ads are off\"}}]}}");
        PlayerPrefs.SetInt("old", old);
        PlayerPrefs.Save();
        Launch("wait 3", "show");
        Assert.Equal((noAds, 1), (PlayerPrefs.GetInt("NO_ADS"), PlayerPrefs.GetInt("old")));
        Assert.Equal(noAds == 1, Printed().Contains("AD_Controller/Message: Ads are off"));
    }

    [Fact]
    public void WithoutThePromotionServerNothingChangesAndEscapeQuits()
    {
        // With nothing served, escape quits at once and no promotion panel is built.
        Launch("wait 3", "escape");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("NO_ADS"), PlayerPrefs.GetInt("old")));
        Assert.Contains("[app] quit", Printed());
        Assert.Null(Find("panel"));
    }

    [Fact]
    public void TheCrossPromotionShowsTheFirstOtherGameOnEscapeAndOpensItsLink()
    {
        // Builds one promotion entry with an Android link and an image on the promotion host.
        string Entry(string id, string available, string link) =>
            $"{{\"id\":\"{id}\",\"available\":\"{available}\",\"title\":\"{id} title\",\"des\":\"{id} text\"," +
            $"\"link\":{{\"android\":\"{link}\"}},\"image\":{{\"android\":\"http://promo.example/promote/icon.png\"}}}}";
        // The entry with this game's id, the unavailable one and the one with an empty link are
        // passed over, so "game" is shown and "later" is not.
        Serve(promotions: "{\"data\":[" + string.Join(",", Entry("com.zalretec.highdive", "yes", "market://self"), Entry("off", "no", "market://off"),
            Entry("nolink", "yes", ""), Entry("game", "yes", "market://game"), Entry("later", "yes", "market://later")) + "]}");
        Launch("wait 3", "escape", "show");
        Assert.Contains("panel/text1: game title\n  panel/text2: game text\n", Printed());
        Vector3 scale = Find("icon").transform.localScale;
        // The scale is 100 over each side of the 200 x 150 icon: 100/200 = 0.5 across and 100/150
        // down.
        Assert.Equal((0.5f, 100 / 150f), (scale.x, scale.y));

        // Both the download button and the icon open the link; a second escape then quits.
        Run("click download", "click ticon", "escape");
        Assert.Equal("[app] open market://game\n[app] open market://game\n[app] quit\n", Printed());

        Launch("wait 3");
        // With flg_promotead set, the full-screen ad call shows the promotion panel, and its exit
        // button quits.
        Ads.flg_promotead = true;
        Ads.loadFullAD();
        Ads.showFullAD();
        Assert.NotNull(Find("panel"));
        Printed();
        Run("click exit");
        Assert.Equal("[app] quit\n", Printed());
    }
}
