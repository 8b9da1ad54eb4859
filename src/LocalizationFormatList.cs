/*
 * Parses a '|'-separated string into per-language row lists. A row starting with '@' opens a new
 * language, and rows before any tag go under the empty key. Get falls back to that empty key when
 * the requested language is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationFormatList
{
    public Dictionary<string, List<string>> langs = new Dictionary<string, List<string>>();

    public LocalizationFormatList()
    {
    }

    public List<string> Get( string lang_type )
    {
        if ( langs.ContainsKey( lang_type ) )
        {
            return langs[ lang_type ];
        }

        if ( langs.ContainsKey( "" ) )
        {
            return langs[ "" ];
        }

        return null;
    }

    public void Parsing( string script )
    {
        langs.Clear();

        int row_counter = 0;
        string lang = "";
        List<string> format = new List<string>();

        var tmp = script.Split( '|' );
        // Starts at 1 because the string begins with '|'. For example, "|A|B|@ENG|C" gives "" →
        // [A, B] and ENG → [C].
        for ( int k = 1; k < tmp.Length; k ++ )
        {
            string s = tmp[k];
            if ( s.Length > 0 && s[ 0 ] == '@' )
            {
                Debug.LogError( "add lang=" + lang + ", cur=" + format.Count );

                langs[lang] = format;
                format = new List<string>();

                lang = s.Substring( 1 );
                row_counter = 0;
            }
            else
            {
                row_counter ++;
                format.Add( s );
            }
        }

        // A last tag with no rows after it is not stored.
        if ( format.Count > 0 )
        {
            langs[lang] = format;
        }
    }
}
