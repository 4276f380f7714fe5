/*
 * Plays three one-shot clips through this object's AudioSource with throttling: the squirt at most
 * once per 0.2 s, the brush sound once per 1 s of real time, and the win sound once per instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip toothpasteSquirtSound;
    public AudioClip acheivedToothpasteOnBrushSound;
    public AudioClip yayWinSound;
    AudioSource source;

    float squirtToothpasteLastFireTime;
    float brushingToothpasteLastFireTime;
    bool yayWinSoundHasPlayed;

    void Awake() {
        source = GetComponent<AudioSource>();
    }

	public void SFXSqirtToothpaste() {
		// Fires once the stored next-allowed time has passed, so a squirt at 3.0 s blocks further
		// calls until 3.2 s. Uses unscaled real time.
		if (squirtToothpasteLastFireTime - Time.realtimeSinceStartup < 0) {
			squirtToothpasteLastFireTime = Time.realtimeSinceStartup + 0.2f;
			source.PlayOneShot(toothpasteSquirtSound, 0.75f);
		}
	}

	public void SFXToothpasteOnBrush() {
		if (brushingToothpasteLastFireTime - Time.realtimeSinceStartup < 0) {
			brushingToothpasteLastFireTime = Time.realtimeSinceStartup + 1f;
			source.PlayOneShot(acheivedToothpasteOnBrushSound, 1f);
		}
	}

    public void SFXWinSound() {
		if (yayWinSoundHasPlayed == false) {
			yayWinSoundHasPlayed = true;
			source.PlayOneShot (yayWinSound, 1f);
		}
    }

}
