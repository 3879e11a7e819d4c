using System;
using UnityEngine;

/// <summary>
/// Flies this object toward YaoGuai each frame; on arrival plays the catch sounds once and destroys
/// itself.
/// </summary>
public class Dashu : MonoBehaviour {

    private Vector3 vec;
    public GameObject YaoGuai;

    private AudioSource[] audios;
    private AudioSource audioOne;
    private AudioSource audioTwo;

    private string StartSound;
    bool isAudio = true;
	// Use this for initialization
	void Start () {

        // The read fills DataInfo.StartSound2Read, so it must run before that field is copied.
        MonoSingleton<OperatingDB>.instance.StartSound2Read();//读取开启游戏时是否开启音效
        StartSound = MonoSingleton<DataInfo>.instance.StartSound2Read;
        if(StartSound == "1")
        {
            MonoSingleton<DataInfo>.instance.isBGM = true;
        }
        else
        {
            MonoSingleton<DataInfo>.instance.isBGM = false;
        }

        // Needs at least two AudioSource components on this object: [0] gets the catch clip, [1]
        // plays as background.
        audios = GetComponents<AudioSource>();
        audioOne = audios[0];
        audioTwo = audios[1];
    }

    // Update is called once per frame
    void Update () {

        vec = (YaoGuai.transform.position - this.transform.position).normalized;
        // Moves 400 units per second regardless of frame rate, but never past the target, so a
        // large step still ends in range.
        this.transform.position += vec * Math.Min(Time.deltaTime * 400, Vector3.Magnitude(YaoGuai.transform.position - this.transform.position));
        // 20 squared units is about 4.5 units of real distance.
        if(Vector3.SqrMagnitude(YaoGuai.transform.position - this.transform.position) <=20)
        {
            // Guards the sounds so they start only once, since this branch runs every frame until
            // destroyed.
            if(isAudio)
            {
                isAudio = false;
                audioOne.clip = Resources.Load<AudioClip>("Audio/HP/GetDashu");
                audioOne.Play();//播放音效
                audioTwo.Play();//播放背景音乐

                if (MonoSingleton<DataInfo>.instance.isBGM)
                {
                    audioOne.mute = false;
                    audioTwo.mute = false;
                    Debug.Log("true");
                }
                else{
                    audioOne.mute = true;
                    audioTwo.mute = true;
                    Debug.Log("false");
                }
            }

            // Runs on every frame in range, so several DelayDis calls can queue up before the
            // object is gone.
            Invoke("DelayDis",0.2f);
        }
        
	}

    private void DelayDis()
    {
        Destroy(this.gameObject);
    }
}
