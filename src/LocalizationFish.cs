/*
 * Static helper for the active game language and for locale-style formatting of lengths,
 * distances, dates, times, percentages and currency. The private language field, read through
 * currentLanguage and the Is properties, selects feet and inches for English and metric units
 * otherwise. Text lookups go through LocalizationInEditorMode, whose dictionary ChangeLocalization
 * rebuilds from LocalizationData rows for the chosen language.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocalizationFish
{
	public const char JPY					= '\uFFE5';			// ￥
	public const char KRW					= '\u20A9';			// ₩
	public const char KRW_SS				= '\uFFE6';			// ￦
	public const char POINT					= '·';

	/// <summary>
	/// Starts as China_Hans. ChangeLocalization and SetLocale are the only writers.
	/// </summary>
	private static LANGUAGE_OPTION			language			= LANGUAGE_OPTION.China_Hans;


	/// <summary>
	/// Change Localization language.
	/// </summary>
	public static bool ChangeLocalization(LANGUAGE_OPTION lan)
    {
		#region Local Data

		List<StringData>					listString			= LocalizationData.ListString;
		Dictionary<string, string>			dictionaryNew		= new Dictionary<string, string>();

		// Only China_Hans has a column mapped here, so for any other language the new dictionary
		// stays empty. Dictionary.Add throws on a duplicate key.
		if(lan == LANGUAGE_OPTION.China_Hans)		{ foreach(StringData stringData in listString)	{ dictionaryNew.Add(stringData.m_strKey, stringData.m_strZhHans); } }

		language = lan;

		// The language is recorded before this call, so currentLanguage already names the new
		// language.
		LocalizationInEditorMode.SetDictionary(dictionaryNew, currentLanguage);

		return true;

		#endregion
    }


	#region function Get()

	public static string Get(string key, params object[] args)
	{
		// An empty dictionary is logged, and SetLocale is called with the current language before
		// the lookup.
		if(LocalizationInEditorMode.IsEmpty)
		{
			Debug.LogError("? empty.");
			SetLocale(currentLanguage);
		}

		string strText = LocalizationInEditorMode.Get(key, args);		

		return strText;
	}

	#endregion
	#region function GetDateNow()

	public static string GetDateNow()
	{
		// YYYY/MM/DD로 Format설정
		DateTime date			= DateTime.Today;
		return string.Format("{0:0000}/{1:00}/{2:00}", date.Year, date.Month, date.Day);
	}

	#endregion
	#region function GetLengthOfFish()

	// Fish의 Length단위
	// 일본 : cm			(Current Japan UI explicit cm)
	// 유럽 : 예외처리		(cm; finally fixed cm)
	// 미주 : in & ft
	public static string GetLengthOfFish(float length)
	{		
		return GetLengthOfFish(length, true);
	}

	public static string GetLengthOfFish(float length, bool unit)
	{
		// The input is treated as meters. For English, lengths up to and including 0.30 show in
		// inches: 0.25 gives 25 / 2.54 = 9.84, printed "9.8 in". Longer lengths show in feet: 0.5
		// gives 1.64042, printed "1.64 ft". German, French and Spanish use the same centimeter
		// format as every other language, so 0.25 gives "25.00 cm".
		switch(language)
		{		
			case LANGUAGE_OPTION.English:
			{
				if(length <= 0.30f)
				{
					float	inch	= (length / 0.01f) / 2.54f;
					if(unit == true)
						return string.Format("{0:0.0} in", inch);
					else
						return string.Format("{0:0.0}", inch);						
				}
				else
				{
					float	feet	= length * 3.28084f;
					if(unit == true)
						return string.Format("{0:0.00} ft", feet);
					else
						return string.Format("{0:0.00}", feet);
				}				
			}

			case LANGUAGE_OPTION.German:
			case LANGUAGE_OPTION.French:
			case LANGUAGE_OPTION.Spanish:
			{
				if(unit == true)
					return string.Format("{0:0.00} cm", length * 100);
				else
					return string.Format("{0:0.00}", length * 100);				
			}
		}		

		if(unit == true)
			return string.Format("{0:0.00} cm", length * 100);
		else
			return string.Format("{0:0.00}", length * 100);
	}

	#endregion
	#region function GetLengthOfLineDistance()

	// 낚시대 길이
	// 일본 :	m
	// 유럽 :	m
	// 미주 :	ft
	public static string GetLengthOfLineDistance(float fDist)
	{
		return GetLengthOfLineDistance(fDist, true);
	}

	public static string GetLengthOfLineDistance(float fDist, bool unit)
	{
		if(LocalizationFish.currentLanguage == LANGUAGE_OPTION.English)
		{
			// 3.28084 is feet per meter. The format adds group separators and one decimal, so 1000
			// m gives "3,280.8ft" under an English culture, with no space before the unit.
			fDist = fDist * 3.28084f;

			if(unit == true)
				return string.Format("{0:###,##0.0}ft", fDist);
			else
				return string.Format("{0:###,##0.0}", fDist);
		}
		else
		{
			if(unit == true)
				return string.Format("{0:###,##0.0}m", fDist);
			else
				return string.Format("{0:###,##0.0}", fDist);
		}
	}	

	// 낚시대 길이
	// 일본 : m
	// 유럽 :	m
	// 미주 : ft
	public static string GetLengthOfLineDistanceInt(float fDist)
	{
		if(LocalizationFish.currentLanguage == LANGUAGE_OPTION.English)
		{
			fDist = fDist * 3.28084f;
			// The value is rounded to whole units: 10 m gives 32.8084, printed "33ft".
			return string.Format("{0:###,##0}ft", fDist);
		}
		else
		{
			return string.Format("{0:###,##0}m", fDist);
		}
	}	

	#endregion
	#region function GetMapName()
	
	public static string GetMapName(MapData data)
	{
		// A map's localized name is looked up under its ID followed by "_Name".
		return LocalizationFish.Get(data.m_strID + "_Name");
	}	

	public static string GetMapName(string strMapID)
	{
		return LocalizationFish.Get(strMapID + "_Name");
	}

	#endregion
	#region function GetPercentInt()

	public static string GetPercentInt(int percent)
	{
		// The value is printed as an integer with no group separator: 5 gives "5%" and 0 gives
		// "0%".
		return string.Format("{0:##0}%", percent);
	}

	#endregion
	#region function GetRealCurrency()

	public static string GetRealCurrency(int currency)
	{		
		// n0 inserts the current culture's group separators and no decimals, so 1234567 gives
		// "1,234,567" under an English culture.
		return  string.Format("{0:n0}", currency);		
	}

	public static string GetRealCurrency(float currency)
	{
		return  string.Format("{0:n0}", currency);
	}

	#endregion	
	#region function GetShortDate()

	// YYYY/MM/DD로 Format설정
	public static string GetShortDate(DateTime date)
    {
		return string.Format("{0:0000}/{1:00}/{2:00}", date.Year, date.Month, date.Day);
    }

	// YYYY/MM/DD로 Format설정
	public static string GetShortDate(string date)
	{
		if(date == null)
		{
			if(DebugSwitch.bOn == true)
				Debug.LogError("GetShortDate: date is null");

			return string.Empty;
		}

		// An eight-character string is split into four, two and two characters with no digit
		// check. Because the parts are strings, they print exactly as given and the numeric
		// specifiers do not pad them.
		if(date.Length == 8)
		{
			string year		= date.Substring(0, 4);
			string month	= date.Substring(4, 2);
			string day		= date.Substring(6, 2);

			return string.Format("{0:0000}/{1:00}/{2:00}", year, month, day);
		}
		else
		{
			DateTime	dtRes			= new DateTime(0);
			// Any other length goes through DateTime.TryParse with the current culture. A failed
			// parse returns an empty string, as does null input.
			if(DateTime.TryParse(date, out dtRes) == true)
			{
				return string.Format("{0:0000}/{1:00}/{2:00}", dtRes.Year, dtRes.Month, dtRes.Day);
			}
			else
			{				
				if(DebugSwitch.bOn == true)
					Debug.LogError("GetShortDate: parse fail, date=" + date);

				return string.Empty;
			}
		}
	}

	#endregion
	#region function GetTime()

	public static string GetTime(float time)
	{
		// The fraction is dropped, then the value is split into minutes and seconds: 125.7 gives
		// "2m 05s", 42.3 gives "42s" and 5 gives "05s".
		int nSeconds	= (int)time;
		int nMinute		= nSeconds / 60;
		int nSecond		= nSeconds % 60;

		if(nMinute > 0)			return string.Format("{0}m {1:00}s", nMinute, nSecond);
		else					return string.Format("{0:00}s", nSecond);
	}

	#endregion
	#region function IsExists()	

	public static bool IsExists(string key)
	{
		return LocalizationInEditorMode.IsExists(key);
	}

	#endregion	
	#region function SetLocale()

	public delegate void DelegateLoad(bool result);

	public static void SetLocale(LANGUAGE_OPTION lan, DelegateLoad func = null)
	{
		SetLocale(lan, false, func);
	}

	public static void SetLocale(LANGUAGE_OPTION lan, bool forced, DelegateLoad func)
	{
		// When forced is false and the language is unchanged, the callback, if given, receives
		// true. Otherwise the new language is recorded without calling the callback.
		if (forced == false && language == lan)
		{
			if (func != null)
				func(true);

			return;
		}
		language = lan;
	}

	#endregion


	public static LANGUAGE_OPTION currentLanguage
	{
		get																	{ return language; }
	}

	public static bool IsDE
	{
		get																	{ return (language == LANGUAGE_OPTION.German); }		
	}

	public static bool IsEN
	{
		get																	{ return (language == LANGUAGE_OPTION.English); }
	}

	public static bool IsES
	{
		get																	{ return (language == LANGUAGE_OPTION.Spanish); }
	}

	public static bool IsFR
	{
		get																	{ return (language == LANGUAGE_OPTION.French); }
	}

	public static bool IsJP
	{
		get																	{ return (language == LANGUAGE_OPTION.Japanese); }
	}

	public static bool IsKO
	{
		get																	{ return (language == LANGUAGE_OPTION.China_Hans); }
	}

	public static bool IsPR
	{
		get																	{ return (language == LANGUAGE_OPTION.Portuguese); }
	}

	public static bool IsRU
	{
		get																	{ return (language == LANGUAGE_OPTION.Russian); }
	}

	public static bool IsZhHans
	{
		get																	{ return (language == LANGUAGE_OPTION.China_Hans); }
	}

	public static bool IsZhHant
	{
		get																	{ return (language == LANGUAGE_OPTION.China_Hant); }
	}
}
