/*
 * Activates the gold-lack message object it holds when asked.
 */
using UnityEngine;

public class ChallangeMananger : MonoBehaviour
{
    public GameObject messageGoldLack;

    public void MessageGoldLackOn()
    {
        messageGoldLack.SetActive(true);
    }
}
