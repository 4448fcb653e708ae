/*
 * Sells two critical-hit upgrades for gold and keeps their shop panel current, with all values
 * stored on the shared DataCtrl.dataCtrl instance. The two public purchase methods check gold,
 * deduct the cost, raise the stat and its level, and grow the next cost. Update then redraws the
 * cost labels, the level and info text and the lock overlays from that shared state on every
 * frame. Critical chance is stored in tenths of a percent and capped at 1000, which is 100%.
 */
using UnityEngine;
using UnityEngine.UI;

public class CriticalUpgrade : MonoBehaviour
{
    public Text CriticalPowerUpgradeText;
    public Text CriticalPercentageUpgradeText;

    //치명타 파워
    public Text CriticalPowerLvText;
    public Text CriticalPowerInfoText;

    //치명타 확률
    public Text CriticalPercentageLvText;
    public Text CriticalPercentageInfoText;

    public GameObject LockImage04;
    public GameObject LockImage05;

    public void PurchaseCriticalPowerUpgrade()
    {
        if (DataCtrl.dataCtrl.gold >= DataCtrl.dataCtrl.criticalPowerCostLong)
        {
            DataCtrl.dataCtrl.gold -= DataCtrl.dataCtrl.criticalPowerCostLong;
            // Each purchase adds 0.1 to the damage multiplier, matching the before and after
            // preview built in UpdateText.
            DataCtrl.dataCtrl.criticalPower += 0.1f;
            DataCtrl.dataCtrl.criticalPowerLv += 1;
            // The cost step itself grows by 100 per purchase, so costs rise quadratically. For
            // example, cost 500 with step 100 becomes 600 with step 200, and then 800 with step
            // 300.
            DataCtrl.dataCtrl.criticalPowerCostLong += DataCtrl.dataCtrl.criticalPowerCostPow;
            DataCtrl.dataCtrl.criticalPowerCostPow += 100;
            AudioManager.audioManager.btnOKEffectPlay();
        }
        else
        {
            GameObject.FindWithTag("challangeManager").GetComponent<ChallangeMananger>().MessageGoldLackOn();
            AudioManager.audioManager.btnNoEffectPlay();
        }
    }

    public void PurchaseCriticalPercentageUpgrade()
    {
        // At the 1000 cap no gold is spent, even if the player can afford it.
        if (DataCtrl.dataCtrl.gold >= DataCtrl.dataCtrl.criticalPercentageCost && DataCtrl.dataCtrl.criticalPercentage < 1000)
        {
            DataCtrl.dataCtrl.gold -= DataCtrl.dataCtrl.criticalPercentageCost;
            DataCtrl.dataCtrl.criticalPercentage += 1;
            DataCtrl.dataCtrl.criticalPercentageLv += 1;
            DataCtrl.dataCtrl.criticalPercentageCost += DataCtrl.dataCtrl.criticalPercentageCostPow;
            DataCtrl.dataCtrl.criticalPercentageCostPow += 100;
            AudioManager.audioManager.btnOKEffectPlay();
        }
        else if (DataCtrl.dataCtrl.gold < DataCtrl.dataCtrl.criticalPercentageCost && DataCtrl.dataCtrl.criticalPercentage < 1000)
        {
            GameObject.FindWithTag("challangeManager").GetComponent<ChallangeMananger>().MessageGoldLackOn();
            AudioManager.audioManager.btnNoEffectPlay();
        }
        else if (DataCtrl.dataCtrl.criticalPercentage == 1000)
        {
            AudioManager.audioManager.btnNoEffectPlay();
        }
    }

    void UpdateCriticalPowerUpgradeBtnUI()
    {
        // The "#,###0" format adds thousands separators and still prints a single zero, so 12345
        // shows as "12,345" and 0 shows as "0".
        CriticalPowerUpgradeText.text = string.Format("{0:#,###0}", DataCtrl.dataCtrl.criticalPowerCostLong);
    }

    void UpdateCriticalPercentageUpgradeBtnUI()
    {
        if (DataCtrl.dataCtrl.criticalPercentage < 1000)
        {
            CriticalPercentageUpgradeText.text = string.Format("{0:#,###0}", DataCtrl.dataCtrl.criticalPercentageCost);
        }
        else if (DataCtrl.dataCtrl.criticalPercentage >= 1000)
        {
            // Once capped, the cost label is replaced by a fixed maximum-reached message.
            CriticalPercentageUpgradeText.text = "최대 확률 도달!!";
        }
    }

    void UpdateText()
    {
        //치명타 파워
        CriticalPowerLvText.text = "치명타 파워 LV." + DataCtrl.dataCtrl.criticalPowerLv;
        CriticalPowerInfoText.text = "치명타 파워가 증가합니다.\n" +
         "(파워x" + DataCtrl.dataCtrl.criticalPower.ToString("0.0") + " -> " + "파워x" + (DataCtrl.dataCtrl.criticalPower + 0.1f).ToString("0.0") + ")";

        //치명타 확률
        if (DataCtrl.dataCtrl.criticalPercentageLv <= 991)
        {
            CriticalPercentageLvText.text = "치명타 확률 LV." + DataCtrl.dataCtrl.criticalPercentageLv;
        }
        else if (DataCtrl.dataCtrl.criticalPercentageLv > 991)
        {
            CriticalPercentageLvText.text = "치명타 확률 LV.991";
        }

        if (DataCtrl.dataCtrl.criticalPercentage < 1000)
        {
            // Multiplying by .1 turns tenths into percent, so 250 shows as "25.0% -> 25.1%".
            CriticalPercentageInfoText.text = "치명타가 발생할 확률이 증가합니다.\n" +
                "(" + (DataCtrl.dataCtrl.criticalPercentage * .1f).ToString("0.0") + "% -> " + ((DataCtrl.dataCtrl.criticalPercentage * .1f) + 0.1f).ToString("0.0") + "%)";
        }
        else if (DataCtrl.dataCtrl.criticalPercentage >= 1000)
        {
            // This writes the cap back to the shared data, so any overshoot is clamped each frame.
            DataCtrl.dataCtrl.criticalPercentage = 1000;
            CriticalPercentageInfoText.text = "치명타가 발생할 확률이 증가합니다.\n" +
                            "(100% 치명타 발생)";
        }
    }

    void LockImageOnOff()
    {
        // A lock overlay is shown exactly when the matching purchase method would refuse for lack
        // of gold or because of the cap.
        if(DataCtrl.dataCtrl.gold >= DataCtrl.dataCtrl.criticalPowerCostLong)
        {
            LockImage04.SetActive(false);     
        }
        else
        {
            LockImage04.SetActive(true);
        }

        if(DataCtrl.dataCtrl.gold >= DataCtrl.dataCtrl.criticalPercentageCost && DataCtrl.dataCtrl.criticalPercentage < 1000)
        {
            LockImage05.SetActive(false);
        }
        else
        {
            LockImage05.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every frame. UpdateText may clamp criticalPercentage before LockImageOnOff reads it.
    /// </summary>
    void Update()
    {
        UpdateCriticalPowerUpgradeBtnUI();
        UpdateCriticalPercentageUpgradeBtnUI();
        UpdateText();
        LockImageOnOff();
    }
}
