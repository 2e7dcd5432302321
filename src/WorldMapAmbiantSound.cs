/*
 * Keeps the ambient loop in step with the GameManager ambiance setting by polling twice a second
 * from Start, and pauses it whenever the app loses focus. playOnAwake is cleared so playback
 * starts only once a poll finds the setting on.
 */
using UnityEngine;

public class WorldMapAmbiantSound : MonoBehaviour {

	AudioSource m_SelfAudioSource;
	bool m_HasFocus = true;
	
	void Awake () {
		m_SelfAudioSource = this.transform.GetComponent<AudioSource> ();
		m_SelfAudioSource.playOnAwake = false;
	}
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ("CheckVoiceOverState", 0.0f, 0.5f);
	}
	
	void CheckVoiceOverState () {
		if(m_HasFocus && Singleton<GameManager>.Instance.AmbianceAndMusicActivated)
		{
			if(!m_SelfAudioSource.isPlaying)
			{
				m_SelfAudioSource.Play();
			}
		}
		else {
			m_SelfAudioSource.Pause();
		}
	}
	
	void OnApplicationFocus (bool focusStatus) {
		m_HasFocus = focusStatus;
		if (focusStatus) {
			if(Singleton<GameManager>.Instance.AmbianceAndMusicActivated)
			{
				if(!m_SelfAudioSource.isPlaying)
				{
					m_SelfAudioSource.Play();
				}
			}
		}
		else {
			m_SelfAudioSource.Pause();
		}
	}
}
