/*
 * Plays the shop's error sound at the volume saved under "sfxvol", and Overthree also flashes the
 * red object for 0.1 seconds. ShopUI calls Lackmoney whenever gold falls short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopUI2 : MonoBehaviour
{
    public GameObject red;
    public AudioClip sfx;
    public AudioSource audioSource;
    private float sfxvolume;
    void Awake(){
        this.sfxvolume = PlayerPrefs.GetFloat("sfxvol", 0f);
        this.audioSource.volume = this.sfxvolume;
    }

    /// <summary>
    /// The volume is re-read every frame so a saved change takes effect at once; a missing key
    /// means silence.
    /// </summary>
    void Update()
    {
        this.sfxvolume = PlayerPrefs.GetFloat("sfxvol", 0f);
        audioSource.volume = sfxvolume;
    }

    public void Overthree()
    {
        StartCoroutine(RedOn());
    }


    IEnumerator RedOn()
    {
        audioSource.PlayOneShot(sfx,0.18f);
        red.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        red.SetActive(false);
    }

    public void Lackmoney()
    {
        audioSource.PlayOneShot(sfx,0.18f);
    }

   
}
