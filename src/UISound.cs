/*
 * Plays its attached audio once on start unless the saved SE mute flag is set, and destroys its
 * GameObject when muted later or when playback ends.
 */
using UnityEngine;

public class UISound : MonoBehaviour {

    // Use this for initialization
    void Start () {
        int val = PlayerPrefs.GetInt(Property.SaveVersion() + "SOUND_SE_MUTE", 0);
        if (val == 0)
        {
            audio.Play();
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
        int val = PlayerPrefs.GetInt(Property.SaveVersion() + "SOUND_SE_MUTE", 0);
        if (val == 1)
        {
            Destroy(this.gameObject);
            return;
        }

        if ( !audio.isPlaying )
        {
            Destroy(this.gameObject);
        }
	}
}
