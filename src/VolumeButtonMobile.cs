/*
 * Toggles sound between off and on from one button, storing the volume in AppConfig and showing
 * the matching sprite. Start applies the saved volume, and each tap switches between 0 and 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeButtonMobile : MonoBehaviour
{
    [SerializeField]
    private Image soundImage;
    [SerializeField]
    private Sprite onSprite;
    [SerializeField]
    private Sprite offSprite;

    private void Start()
    {
        int volume = AppConfig.Instance.GetVolume(); 
        // The saved level is kept as it is, so a stored 5 stays 5 with the on sprite.
        SetVolume(volume);
    }

    public void ChangeVolume()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        int volume = AppConfig.Instance.GetVolume();
        // Any nonzero volume counts as on, so one tap always mutes; unmuting restores 10, not the
        // earlier level.
        if(volume == 0)
        {
            SetVolume(10); 
        }
        else
        {
            SetVolume(0);
        }
    }

    private void SetVolume(int vol)
    {
        // 0 is the only value that shows the off sprite; every other value shows the on sprite.
        if(vol == 0)
        {
            AppConfig.Instance.SetVolume(0);
            soundImage.sprite = offSprite;
        }
        else
        {
            AppConfig.Instance.SetVolume(vol);
            soundImage.sprite = onSprite;
        }
    }
}
