/*
 * Plays background music picked at random from two tracks loaded in Start, with 5 s of silence
 * between tracks. Nothing plays until PlayMusic is called, because Start sets Stopped. After that,
 * Update starts a pause whenever the source goes quiet. When the pause ends, another random track
 * plays, and it may be the same one as before.
 */
using UnityEngine;

public class MusicController : MonoBehaviour 
{
    public AudioClip[] Melodies;
    private int count;
    private int current;
    private bool inPause;
    private float pauseTime;
    
    public AudioSource SceneAudio;
    public bool Stopped = false;
	// Use this for initialization
	void Start () 
    {
        Stopped = true;
        inPause = false;
        SceneAudio = GetComponent<AudioSource>();
        Melodies = new AudioClip[] {
            Resources.Load("Sound/Tracks/theme0", typeof(AudioClip)) as AudioClip,
            Resources.Load("Sound/Tracks/theme2", typeof(AudioClip)) as AudioClip
        };
        count = Melodies.Length;
        current = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (inPause)
        {
            pauseTime = pauseTime - Time.deltaTime;
            if (pauseTime < 0)
            {
                pauseTime = 0;
                inPause = false;
                PlayMusic();
            }
        }
        else if (!inPause && !Stopped && !SceneAudio.isPlaying)
        {
           SetPause(5f);
        }
	}
    private void SetPause(float sec)
    {
        pauseTime = sec;
        inPause = true;
    }
    public void PlayMusic(int _num = -1)
    {
        inPause = false;
        Stopped = false;
        // -1 picks Random.Range(0, count), which gives 0 or 1 with two tracks; any other _num must
        // be below count.
        if (_num == -1)
        {
            _num = Random.Range(0, count);
        }
        SceneAudio.clip = Melodies[_num];
        SceneAudio.Play();
        current = _num;
    }
}
