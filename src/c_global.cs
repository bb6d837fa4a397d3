/*
 * A singleton that lives across scene loads. Awake stores the instance and keeps the screen awake.
 * Start logs the screen, picks the sound set for the device language and loads scene 1 after 2.5
 * s. After 1 s, f_soundInvoke maps that set to a str_lang key. f_showReklama acts at most once
 * every 30 s, using timer_flag.
 */
using UnityEngine;
using System.Collections;

public class c_global : MonoBehaviour {
	public static c_global instance { get; private set; }

	public C_Lang p_sound;
	public bool endGame;
	public bool timer_flag;

	public string str_lang;
	public bool b_lang;

	void Awake () {
		
		instance = this;
		GameObject.DontDestroyOnLoad (gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	// Use this for initialization
	void Start () {
		GoogleAnalytics.Instance.LogScreen ("Start Hippo Car Game");
		p_sound = C_Sound.instance.f_ChangeLang (C_Sound.f_GetLang ());

		StartCoroutine (f_loadFirstPage ());
		Invoke ("f_soundInvoke",1f);
	
	}
	IEnumerator f_loadFirstPage ()
	{
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel(1);
	}

	// Update is called once per frame
	void Update () {
	}

	public void f_soundInvoke(){
		// Each check asks C_Sound for one language's set and compares it with p_sound. If nothing
		// matches, str_lang keeps its old value.
		if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ENG)) {
			instance.str_lang = "langEn";
		}
		if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.FRA)) {
			instance.str_lang = "langFr";
		}
		if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.ISP)) {
			instance.str_lang = "langSp";
		}
		if(p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.PORT)){
			instance.str_lang = "langPt";
		}
		if (p_sound == C_Sound.instance.f_ChangeLang (C_Enums.me_Local.RUS)) {
			instance.str_lang = "langRus";
		}
	}
	public IEnumerator timerFlag()
	{
		yield return new WaitForSeconds (30f);
		timer_flag = false;
	}

	public void f_showReklama()
	{
		// timer_flag stays true until timerFlag clears it 30 s later, so calls made in between do
		// nothing.
		if (timer_flag == false) {
			print ("REKLAMA");
			timer_flag = true;
			StartCoroutine ("timerFlag");
		}
	}

}
