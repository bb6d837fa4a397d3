/*
 * Holds the per-language sound sets that the splash level builds, picks one by the enum's index,
 * and maps the machine's language to an enum value.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Sound : MonoBehaviour {
	public static C_Sound instance { get; private set; }

	// One sound set for each C_Enums.me_Local, in the enum's order.
	public List<C_Lang> ml_lang = new List<C_Lang> ();

	void Awake () {
		instance = this;
	}

	public C_Lang f_ChangeLang (C_Enums.me_Local lang) {
		return ml_lang [(int)lang];
	}

	public static C_Enums.me_Local f_GetLang () {
		// French, Spanish, Portuguese and Russian get their own set; any other language, Unknown
		// included, falls to ENG.
		switch (Application.systemLanguage) {
		case SystemLanguage.French:
			return C_Enums.me_Local.FRA;
		case SystemLanguage.Spanish:
			return C_Enums.me_Local.ISP;
		case SystemLanguage.Portuguese:
			return C_Enums.me_Local.PORT;
		case SystemLanguage.Russian:
			return C_Enums.me_Local.RUS;
		default:
			return C_Enums.me_Local.ENG;
		}
	}
}
