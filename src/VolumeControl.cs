/*
 * Keeps the music volume and the global sound volume in PlayerPrefs, in step with two optional
 * sliders. Awake starts this object's AudioSource and puts each saved value, defaulting to 1, onto
 * its slider. Update then writes the slider values back to the AudioSource, the AudioListener and
 * PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{

    public Slider MusicSlider;
    public Slider soundSlider;
    void Awake()
    {
        GetComponent<AudioSource>().Play();
        // Restoring in Awake, before Update's first read, makes each slider start at the saved
        // value instead of overwriting it with the slider's own default.
        if (MusicSlider)
        {
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("CurVol", 1.0f);
            MusicSlider.value = GetComponent<AudioSource>().volume;

        }
        else
        {
            Debug.Log("No Slider Dectected");
        }

        if (soundSlider)
        {
            AudioListener.volume = PlayerPrefs.GetFloat("Sound", 1f);
            soundSlider.value = AudioListener.volume;

        }
    }
    void Update()
    {
        if (MusicSlider)
        {
            VolumControl(MusicSlider.value);
        }
        if (soundSlider)
        {
            SoundControl(soundSlider.value);
        }
    }
    public void VolumControl(float volumControl)
    {
        GetComponent<AudioSource>().volume = volumControl;
        PlayerPrefs.SetFloat("CurVol", volumControl);

    }

    public void SoundControl(float SoundControl)
    {
        AudioListener.volume = SoundControl;
        PlayerPrefs.SetFloat("Sound", SoundControl);



    }
    void OnApplicationQuit()
    {
        PlayerPrefs.SetFloat("CurVol", GetComponent<AudioSource>().volume);
        PlayerPrefs.Save();
        PlayerPrefs.SetFloat("Sound", AudioListener.volume);
        PlayerPrefs.Save();



        PlayerPrefs.Save();
    }
}
