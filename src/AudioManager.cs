/*
 * Publishes the last awakened instance statically so other scripts can play its two button sounds.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager audioManager;

    public AudioSource btnOKEffect;
    public AudioSource btnNoEffect;

    void Awake()
    {
        audioManager = this;
    }

    public void btnOKEffectPlay()
    {
        btnOKEffect.Play();
    }

    public void btnNoEffectPlay()
    {
        btnNoEffect.Play();
    }
}
