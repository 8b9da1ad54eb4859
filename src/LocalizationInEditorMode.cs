/*
 * Static text lookup for edit mode: SetDictionary stores the string table, font and language, Get
 * turns a key into text, and SetUILabel writes that text to a label. Get handles two shapes. A
 * '|'-prefixed key with no arguments is parsed by LocalizationFormatList into per-language rows,
 * while any other key is looked up and expanded by Format. Most failures return the key or the raw
 * rows instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LocalizationInEditorMode : MonoBehaviour
{
	static Dictionary<string, string> s_dic;

	static UIFont s_textFont;
	static Material s_textMaterial;

    static LANGUAGE_OPTION s_language = LANGUAGE_OPTION.China_Hans;

    /// <summary>
    /// Format
    /// </summary>
    static string Format( Dictionary<string, string> dic, string format, params object[] args )
    {
        // Copies literal text and replaces each brace group. A digit after '{' goes to
        // string.Format with args; anything else is a dictionary key. Example: "Lv {0} {unit}"
        // with arg 5 and unit mapped to "m" gives "Lv 5 m". A key missing from dic throws, and Get
        // catches it.
        int i;
        string str = "";

        for ( int start_index = 0; start_index < format.Length; start_index = i )
        {
            string part;
            int startIndex = format.IndexOf( '{', start_index );
            if ( startIndex < 0 )
            {
                part = format.Substring( start_index );
                return str + part;
            }

            part = format.Substring( start_index, ( startIndex - start_index ) );
            str += part;

            i = format.IndexOf( '}', startIndex );
            if ( i < 0 )
            {
                Debug.LogError( "LocalizationInEditorMode.Format: fail, not found '}', format=" + format );
                // On an unclosed brace, returns the text built so far and drops the rest.
                return str;
            }

            i++;

            part = format.Substring( startIndex, ( i - startIndex ) );
            if ( part[ 1 ] >= '0' && part[ 1 ] <= '9' )
            {
                part = string.Format( part, args );
                str += part;
            }
            else
            {
                part = part.Substring( 1, part.Length - 2 );
                str += dic[ part ];
            }
        }

        return str;
    }

    /// <summary>
    /// Get
    /// </summary>
    public static string Get( string key, params object[] args )
    {
        string s = string.Empty;

        if ( key.Length > 0 && key[0] == '|' && args.Length == 0 )
        {
			LocalizationFormatList formats = new LocalizationFormatList();
			formats.Parsing( key );

			string lang_type = "";

			// Only English and simplified Chinese have tags; other languages use the empty tag,
			// meaning the untagged rows.
			if ( s_language == LANGUAGE_OPTION.English )
			{
				lang_type = "ENG";
			}
			else if ( s_language == LANGUAGE_OPTION.China_Hans )
			{
				lang_type = "ZHS";
			}

            List<string> format = formats.Get( lang_type );
            if ( format == null || format.Count < 1 )
            {
                Debug.Log ( "Not Find Key:" + key );
                return string.Empty;//NOTE:output empty
            }
		
			try
			{
				// Row 0 is the format and later rows are its arguments, each looked up in the
				// table or used as is.
				string format_key = format[ 0 ];
				string format_value = ( s_dic.ContainsKey( format_key ) ) ? s_dic[ format_key ] : format_key;

				List<string> format_args = new List<string>();
				for ( int k=1; k<format.Count; k++ )
				{
					format_key = format[ k ];

					format_args.Add( ( s_dic.ContainsKey( format_key ) ) ? s_dic[ format_key ] : format_key );
				}

				s = string.Format( format_value, format_args.ToArray() );
			}
			catch( System.Exception )
			{
				// デザイン後の形式で使ってもらうフォーマットの時に通る
				s = "";
				// Any failure, including a null table or a bad format string, returns the rows
				// joined back with '|'.
				for ( int k=0; k<format.Count; k++ )
				{
					if ( k > 0 )
					{
						s += "|";
					}

					s += format[ k ];
				}
			}

			return s;
        }

		string strFormat = null;

		try
		{
			// A null table falls through to using the key itself as the format.
			if ( s_dic != null && s_dic.ContainsKey( key ) )
			{
				strFormat = s_dic[ key ];
			}
			else
			{
	            strFormat = key;
			}
		}
		catch ( System.Exception )
		{
            strFormat = key;
            Debug.Log ("nil Excep:" + strFormat);
		}

        try
        {
            // Without a table the key comes back unchanged; a Format failure logs an error and
            // also returns the key.
            if ( s_dic != null )
            {
                return LocalizationInEditorMode.Format( s_dic, strFormat, args );
            }
            else
            {
                return key;
            }
        }
        catch ( System.Exception )
        {
            Debug.LogError( "LocalizationFish Fail key=" + key + ", format=" + strFormat );
            return key;
        }
	}

	public static bool IsExists( string key )
	{
        if ( key == string.Empty )
        {
            return false;
        }

        if ( s_dic == null )
        {
            return false;
        }
        else
        {
            return s_dic.ContainsKey( key );
        }
	}

    public static string RemoveDuplicateColorTag( string s )
    {
        // [#ff99cc][#fffafa]いろどらせ[-2][-]「すいじゅうしりつかんぞうみゅーじあむ

        int i = 0;
        // Needs 18 characters from i to hold two adjacent tags like "[#rrggbb][#rrggbb]"; removing
        // the first 9 keeps only the second colour. Example: "[#ff99cc][#fffafa]x" becomes
        // "[#fffafa]x". Since i is not advanced after a removal, a third adjacent tag is collapsed
        // too.
        while ( i < s.Length )
        {
            if ( s.Length - i < 18 ) break;

            char c0 = s[ i + 0 ];
            if ( c0 != '[' )
            {
                i++;
                continue;
            }

            char c1 = s[ i + 1 ];
            if ( c1 != '#' )
            {
                i++;
                continue;
            }

            string cc = s.Substring( i + 8, 3 );
            if ( cc != "][#" )
            {
                i++;
                continue;
            }

            char c17 = s[ i + 17 ];
            if ( c17 != ']' )
            {
                i++;
                continue;
            }

            s = s.Remove( i, 9 );
        }

        return s;
    }

    /// <summary>
    /// Utility
    /// </summary>
	public static void SetDictionary( Dictionary<string, string> dic, UIFont font, Material mat, LANGUAGE_OPTION language )
	{
		LocalizationInEditorMode.s_dic = dic;

		LocalizationInEditorMode.s_textFont = font;
		LocalizationInEditorMode.s_textMaterial = mat;

        LocalizationInEditorMode.s_language = language;
	}

	/// <summary>
	/// This overload leaves the stored font and material unchanged.
	/// </summary>
	public static void SetDictionary( Dictionary<string, string> dic, LANGUAGE_OPTION language )
	{
		LocalizationInEditorMode.s_dic = dic;

        LocalizationInEditorMode.s_language = language;
	}

    public static void SetUILabel( UILabel spr )
    {
		if ( LocalizationInEditorMode.s_textFont != null )
		{
			spr.bitmapFont = LocalizationInEditorMode.s_textFont;
		}
    }

	/// <summary>
	/// Text is set only when a font was stored; without one, only an error is logged.
	/// </summary>
	public static void SetUILabel( UILabel spr, string key, params object[] args )
	{
		if ( LocalizationInEditorMode.s_textFont != null )
		{
	        spr.bitmapFont = LocalizationInEditorMode.s_textFont;

			string text = LocalizationInEditorMode.RemoveDuplicateColorTag( Get( key, args ) );
			spr.text = text;
		}
		else
		{
			Debug.LogError( ">>>>>>>>>>>>>>>>>>>>>>> " + key );
		}
	}

	public static bool IsEmpty
	{
		get { return s_dic == null; }
	}

    /// <summary>
	/// 英語は SP-font 使用可、14.09.19 現°
    /// </summary>
    public static bool IsSupportSP
    {
		get { return (s_language == LANGUAGE_OPTION.English); }
    }
}
