/*
 * Plays menu, speech, tutorial and game sounds through this object's AudioSource, and keeps a
 * static IsPlaying flag that other scripts poll to hold actions until a clip ends. PlayBtn and
 * PlayLine set the flag and start a timer at the clip's length, and Update clears it when that
 * time passes. PlayAudio is silent while the flag is set, and PlayTutorial neither checks nor sets
 * it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Shared by every AudioManager; StopAudio does not clear it, so it stays set until Update's
    /// timer runs past Delay.
    /// </summary>
    public static bool IsPlaying = false;
    private float Timer = 0;
    private float Delay;

    private int CurrentNum = 0;

    public AudioClip StampModeBtn;
    public AudioClip AdventureModeBtn;

    public AudioClip RewardAudio;
    public AudioClip RetryAudio;
    public AudioClip ExitAudio;
    public AudioClip JumpSfx;
    public AudioClip[] HitSfx;

    public AudioClip[] TutorialClips;

    public AudioClip[] SpeachClips;
    #endregion

    // Use this for initialization
    void Start()
    {
    }

    public void PlayBtn(int num)
    {
        if (!IsPlaying)
        {
            // Numbers other than 1 and 2 play nothing and leave the flag clear.
            switch (num)
            {
                case 1:
                    audio.PlayOneShot(StampModeBtn);
                    Delay = StampModeBtn.length;
                    Timer = 0;
                    IsPlaying = true;
                    break;
                case 2:
                    audio.PlayOneShot(AdventureModeBtn);
                    Delay = AdventureModeBtn.length;
                    Timer = 0;
                    IsPlaying = true;
                    break;
            }
        }
    }

    public void PlayLine(int LineNum)
    {
        if (LineNum < SpeachClips.Length)
        {
            // Unlike PlayBtn, a speech line cuts off the current sound and restarts the timer even
            // while IsPlaying is set.
            audio.Stop();
            Delay = SpeachClips[LineNum].length;
            Timer = 0;
            gameObject.audio.PlayOneShot(SpeachClips[LineNum]);
            IsPlaying = true;
        }
    }


    public void PlayTutorial(int num)
    {
        if (num < TutorialClips.Length)
        {
            audio.Stop();
            gameObject.audio.PlayOneShot(TutorialClips[num]);
        }
    }

    public void StopAudio()
    {
        audio.Stop();
    }


    public void PlayAudio(AudioName audioName)
    {
        if (!IsPlaying)
        {
            switch (audioName)
            {
                case AudioName.JumpSfx:
                    audio.PlayOneShot(JumpSfx);
                    break;
                case AudioName.HitSfx:
                    audio.PlayOneShot(HitSfx[CurrentNum]);
                    CurrentNum++;

                    // Cycles through the hit clips in turn: with three clips the order is 0, 1, 2,
                    // 0.
                    if (CurrentNum >= HitSfx.Length)
                    {
                        CurrentNum = 0;
                    }
                    break;
                case AudioName.Retry:
                    audio.PlayOneShot(RetryAudio);
                    break;
                case AudioName.Reward:
                    audio.PlayOneShot(RewardAudio);
                    break;
                case AudioName.Exit:
                    audio.PlayOneShot(ExitAudio);
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Check if theres any sound playing
        if (IsPlaying)
        {
            Timer += Time.deltaTime;
            // Example: for a 1.5 second clip the flag clears on the first frame whose summed delta
            // time exceeds 1.5.
            if (Timer > Delay)
            {
                IsPlaying = false;
            }
        }
    }
}
