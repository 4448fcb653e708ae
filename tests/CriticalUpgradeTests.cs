/*
 * Each test builds a fresh scene with a set gold amount and captures console output to record
 * sounds. It then presses purchase buttons or runs frames and checks the DataCtrl fields, panel
 * texts, lock images and played sounds.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CriticalUpgradeTests
{
    readonly StringWriter sound = new StringWriter();
    CriticalUpgrade panel;
    DataCtrl data => DataCtrl.dataCtrl;
    /// <summary>
    /// Strips each "sound: " prefix, leaving the played sources' names one per line.
    /// </summary>
    string Played => sound.ToString().Replace("sound: ", "").Trim();

    void Build(long gold)
    {
        panel = PanelScene.Build(gold);
        // Clearing the buffer drops sounds from an earlier build within the same test.
        sound.GetStringBuilder().Clear();
        System.Console.SetOut(sound);
    }

    [Fact]
    public void PowerPurchaseSpendsCostAndGrowsCostByStep()
    {
        // Two buys: 2000-500=1500, then the cost becomes 600 with step 200; 1500-600=900, then the
        // cost becomes 800 with step 300; power goes 2.0 to 2.2.
        Build(2000);
        panel.PurchaseCriticalPowerUpgrade();
        panel.PurchaseCriticalPowerUpgrade();
        Assert.Equal((900L, 3, 800L, 300L), (data.gold, data.criticalPowerLv, data.criticalPowerCostLong, data.criticalPowerCostPow));
        Assert.Equal(2.2f, data.criticalPower, 4);
        Assert.Equal("btnOKEffect\nbtnOKEffect", Played);
    }

    [Fact]
    public void PurchaseWithoutGoldShowsMessageAndPlaysNo()
    {
        // One gold short of each cost changes nothing, shows the message and plays only the No
        // sound.
        Build(499);
        panel.PurchaseCriticalPowerUpgrade();
        Assert.Equal((499L, 1, 500L), (data.gold, data.criticalPowerLv, data.criticalPowerCostLong));
        Assert.True(PanelScene.GoldLackShown);
        Assert.Equal("btnNoEffect", Played);

        Build(999);
        panel.PurchaseCriticalPercentageUpgrade();
        Assert.Equal((999L, 10, 1000L), (data.gold, data.criticalPercentage, data.criticalPercentageCost));
        Assert.True(PanelScene.GoldLackShown);
        Assert.Equal("btnNoEffect", Played);
    }

    [Fact]
    public void ChancePurchaseAddsATenthBelowTheCapOnly()
    {
        // Exactly 1000 gold is enough: gold 0, chance 10 to 11 tenths, cost 1100, step 200.
        Build(1000);
        panel.PurchaseCriticalPercentageUpgrade();
        Assert.Equal((0L, 11, 2, 1100L, 200L), (data.gold, data.criticalPercentage, data.criticalPercentageLv, data.criticalPercentageCost, data.criticalPercentageCostPow));

        // At the 1000 cap even 5000 gold buys nothing and shows no gold-lack message; the capture
        // still holds the earlier OK sound.
        data.gold = 5000;
        data.criticalPercentage = 1000;
        panel.PurchaseCriticalPercentageUpgrade();
        Assert.Equal((5000L, 1000, 2), (data.gold, data.criticalPercentage, data.criticalPercentageLv));
        Assert.False(PanelScene.GoldLackShown);
        Assert.Equal("btnOKEffect\nbtnNoEffect", Played);
    }

    [Fact]
    public void FrameShowsCostsLevelsAndInfo()
    {
        // A cost of zero prints "0", and chance 255 tenths shows as 25.5%.
        Build(0);
        data.criticalPowerCostLong = 0;
        data.criticalPercentageCost = 12345;
        data.criticalPercentage = 255;
        data.criticalPowerLv = 7;
        GameObject.Frame();
        Assert.Equal("0", panel.CriticalPowerUpgradeText.text);
        Assert.Equal("12,345", panel.CriticalPercentageUpgradeText.text);
        Assert.EndsWith("LV.7", panel.CriticalPowerLvText.text);
        Assert.EndsWith("(파워x2.0 -> 파워x2.1)", panel.CriticalPowerInfoText.text);
        Assert.EndsWith("(25.5% -> 25.6%)", panel.CriticalPercentageInfoText.text);
    }

    [Fact]
    public void FrameCapsChanceAtOneThousand()
    {
        // Chance 1003 is cut to 1000; the level text then reads 991, three below 994.
        Build(0);
        data.criticalPercentage = 1003;
        data.criticalPercentageLv = 994;
        GameObject.Frame();
        Assert.Equal(1000, data.criticalPercentage);
        Assert.Equal("최대 확률 도달!!", panel.CriticalPercentageUpgradeText.text);
        Assert.EndsWith("LV.991", panel.CriticalPercentageLvText.text);
        Assert.EndsWith("(100% 치명타 발생)", panel.CriticalPercentageInfoText.text);
    }

    [Fact]
    public void LockImagesFollowGoldAndTheCap()
    {
        // LockImage04 follows the 500 power cost and LockImage05 the 1000 chance cost; at the
        // chance cap, 05 stays on even with 5000 gold.
        Build(999);
        GameObject.Frame();
        Assert.False(panel.LockImage04.activeSelf);
        Assert.True(panel.LockImage05.activeSelf);

        data.gold = 1000;
        GameObject.Frame();
        Assert.False(panel.LockImage05.activeSelf);

        data.gold = 499;
        data.criticalPercentage = 1000;
        GameObject.Frame();
        Assert.True(panel.LockImage04.activeSelf);
        data.gold = 5000;
        GameObject.Frame();
        Assert.True(panel.LockImage05.activeSelf);
    }
}
