// Does the engine's part for the critical upgrade panel: builds its scene in code, runs a frame at the
// start and one after each input line ("power" and "percent" press the two buttons), and prints the panel.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

CriticalUpgrade panel = PanelScene.Build(long.Parse(args[0]));
GameObject.Frame();
PanelScene.Print(panel);
for (string line; (line = Console.ReadLine()) != null;)
{
    if (line == "power")
        panel.PurchaseCriticalPowerUpgrade();
    else if (line == "percent")
        panel.PurchaseCriticalPercentageUpgrade();
    GameObject.Frame();
    PanelScene.Print(panel);
}

public static class PanelScene
{
    // The panel's six texts and two lock images, filled by name as the scene's Inspector would.
    static readonly FieldInfo[] panelFields = typeof(CriticalUpgrade).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    public static CriticalUpgrade Build(long gold)
    {
        GameObject.NewScene();
        new GameObject("DataCtrl").AddComponent<DataCtrl>().gold = gold;
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.btnOKEffect = new GameObject("btnOKEffect").AddComponent<AudioSource>();
        audio.btnNoEffect = new GameObject("btnNoEffect").AddComponent<AudioSource>();
        ChallangeMananger challange = new GameObject("ChallangeManager") { tag = "challangeManager" }.AddComponent<ChallangeMananger>();
        challange.messageGoldLack = new GameObject("MessageGoldLack");
        challange.messageGoldLack.SetActive(false);
        CriticalUpgrade panel = new GameObject("CriticalUpgrade").AddComponent<CriticalUpgrade>();
        foreach (FieldInfo field in panelFields)
            field.SetValue(panel, field.FieldType == typeof(Text) ? new GameObject(field.Name).AddComponent<Text>() : new GameObject(field.Name));
        return panel;
    }

    public static bool GoldLackShown => GameObject.FindWithTag("challangeManager").GetComponent<ChallangeMananger>().messageGoldLack.activeSelf;

    public static void Print(CriticalUpgrade panel)
    {
        Console.WriteLine("gold: " + DataCtrl.dataCtrl.gold + ", gold-lack message: " + OnOff(GoldLackShown));
        foreach (FieldInfo field in panelFields)
            Console.WriteLine("  " + field.Name + ": " + (field.GetValue(panel) is Text text ? text.text.Replace('\n', ' ') : OnOff(((GameObject)field.GetValue(panel)).activeSelf)));
    }

    static string OnOff(bool on) => on ? "on" : "off";
}
