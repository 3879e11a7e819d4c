/*
 * Drives the sound toggle button on the start screen. On Start it loads the stored BGM flag
 * through OperatingDB into DataInfo, sets the shared DataInfo.isBGM, and shows the matching sprite
 * and mute state. Each click flips isBGM, updates the button and writes the new flag back to the
 * database. The Escape key quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginController : MonoBehaviour
{
	/// サウンドボタン
	private Button buttonMusic;
	/// BGM有無
	private string StartSound;
	private void Start ()
	{
		// The sound button is taken as the fifth child of this object, so reordering the children
		// in the hierarchy changes which object is used.
		buttonMusic = transform.GetChild (4).GetComponent<Button> ();
		if (buttonMusic != null) {
			buttonMusic.onClick.AddListener (() => {
				OnClickSound ();
			});
		}
		AudioSource aus = buttonMusic.GetComponent<AudioSource> ();
		aus.Play ();

		// BGM有無読み込み
		MonoSingleton<OperatingDB>.instance.StartSoundRead ();
		// OperatingDB.StartSoundRead has to run first, because it is what fills
		// DataInfo.StartSoundRead with the Sound column copied here.
		StartSound = MonoSingleton<DataInfo>.instance.StartSoundRead;

		// Only the exact string "1" turns BGM on; "0", an empty string or any other stored value
		// leaves it off.
		if (StartSound == "1") {
			MonoSingleton<DataInfo>.instance.isBGM = true;
		} else {
			MonoSingleton<DataInfo>.instance.isBGM = false;
		}
		if (MonoSingleton<DataInfo>.instance.isBGM == true) {
			buttonMusic.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Common/SoundYes");
			buttonMusic.GetComponent<AudioSource> ().mute = false;
		} else {
			buttonMusic.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Common/SoundNo");
			buttonMusic.GetComponent<AudioSource> ().mute = true;
		}


	}
	/// BGM
	public void OnClickSound ()
	{
		// Flips the shared flag first and then matches the UI to it: for example, true becomes
		// false, so the SoundNo sprite is shown, the source is muted and "0" is stored.
		MonoSingleton<DataInfo>.instance.isBGM = !MonoSingleton<DataInfo>.instance.isBGM;
		if (MonoSingleton<DataInfo>.instance.isBGM == true) {
			buttonMusic.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Common/SoundYes");
			buttonMusic.GetComponent<AudioSource> ().mute = false;
			// The value is placed in DataInfo before calling StartSoundWrite, because that method
			// reads what it writes from this field.
			MonoSingleton<DataInfo>.instance.StartSoundWrite = "1";
			MonoSingleton<OperatingDB>.instance.StartSoundWrite ();
		} else {
			buttonMusic.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Common/SoundNo");
			buttonMusic.GetComponent<AudioSource> ().mute = true;
			MonoSingleton<DataInfo>.instance.StartSoundWrite = "0";
			MonoSingleton<OperatingDB>.instance.StartSoundWrite ();
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}	
	}
}
