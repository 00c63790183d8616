using UnityEngine;

public static class Util
{
	/// <summary>
	/// The device language as a two-letter code, e.g. "ko" on a Korean device.
	/// </summary>
	public static string GetLanguage()
	{
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Korean: return "ko";
		case SystemLanguage.Japanese: return "ja";
		case SystemLanguage.Chinese: return "zh";
		case SystemLanguage.French: return "fr";
		case SystemLanguage.German: return "de";
		case SystemLanguage.Spanish: return "es";
		case SystemLanguage.Italian: return "it";
		case SystemLanguage.Portuguese: return "pt";
		case SystemLanguage.Russian: return "ru";
		default: return "en";
		}
	}
}
