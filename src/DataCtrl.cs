/*
 * Keeps gold and both critical upgrades' values, levels, costs and cost steps, publishing the last
 * awakened instance in a static field for shared use.
 */
using UnityEngine;

public class DataCtrl : MonoBehaviour
{
    public static DataCtrl dataCtrl;

    public long gold;

    //치명타 파워
    public float criticalPower = 2.0f;
    public int criticalPowerLv = 1;
    public long criticalPowerCostLong = 500;
    public long criticalPowerCostPow = 100;

    //치명타 확률, in tenths of a percent
    public int criticalPercentage = 10;
    public int criticalPercentageLv = 1;
    public long criticalPercentageCost = 1000;
    public long criticalPercentageCostPow = 100;

    void Awake()
    {
        dataCtrl = this;
    }
}
