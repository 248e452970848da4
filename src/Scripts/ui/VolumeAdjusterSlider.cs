/*
 * A ScrollBar whose thumb position stands for a saved FX or music volume, loaded before the thumb
 * is placed and saved on touch up.
 */
using UnityEngine;

public class VolumeAdjusterSlider 
    : ScrollBar
{
    public MusicType musicType = MusicType.FX;

    public float Volume
    {
        get
        {
            // Inverts pos into a volume and caps it at 0.9.
            return Mathf.Min(0.9f, 1.0f - this.pos);
        }
    }

    private AudioSource _audio;
    protected override void Start()
    {
        // pos must be set before base.Start, which positions the thumb from it.
        if (musicType == MusicType.FX)
            pos = 1.0f - Saver.instance.GetFX();

        if (musicType == MusicType.Music)
            pos = 1.0f - Saver.instance.GetVolume();



        _audio = GameObject.Find("GUIAudioSource").GetComponent<AudioSource>();

        base.Start();
    }

    public void SaveValue()
    {
        if (musicType == MusicType.FX)
            Saver.instance.SetFX(1.0f - pos);

        if (musicType == MusicType.Music)
            Saver.instance.SetVolume(1.0f - pos);
    }

    public override void onTouchUp()
    {
        base.onTouchUp();
		// Plays the GUI audio source on release for FX sliders only.
		if(musicType== MusicType.FX && _audio!=null)
		{
			_audio.Play();	
		}
        SaveValue();
    }
}
