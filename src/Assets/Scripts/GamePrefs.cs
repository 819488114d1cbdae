/*
 * Keeps string key/value preferences in one lazily created dictionary that is saved to prefs.dat
 * in the persistent data folder. The first call to any public method runs Setup, which builds the
 * shared instance and fills the dictionary from that file. Getters read the dictionary and return
 * a default when the key is absent. Setters replace the entry and then rewrite the whole file
 * through Save. The file holds one "<k>key</k><v>value</v>" record per line, with every character
 * shifted by Scramble before writing and shifted back on load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class GamePrefs
{
    public GamePrefs()
    {
    }

    private Dictionary<string, string> prefs = new Dictionary<string, string>();
    private static GamePrefs instance = null;

    /// <summary>
    /// Creates and loads the shared instance only on the first call; every later call returns at
    /// once.
    /// </summary>
    private static void Setup()
    {
        if ( instance != null )
        {
            return;
        }
        instance = new GamePrefs();
        instance.Load();
    }

    public static void DeleteAll()
    {
        Setup();
        // This clears memory only; the file keeps the old entries until the next Save or setter
        // call.
        instance.prefs.Clear();
    }

    public static void DeleteKey( string key )
    {
        Setup();
        // Like DeleteAll, this does not write the file.
        instance.prefs.Remove( key );
    }

    public static float GetFloat( string key, float defaultValue )
    {
        Setup();
        string s;
        if ( !instance.prefs.TryGetValue( key, out s ) )
        {
            return defaultValue;
        }
        float f = defaultValue;
        // TryParse sets f to 0 when the stored text does not parse, so defaultValue applies only
        // to a missing key.
        float.TryParse( s, out f );
        return f;
    }

    public static float GetFloat( string key )
    {
        float a = 0;
        return GetFloat( key, a );
    }

    public static int GetInt( string key )
    {
        int a = 0;
        return GetInt( key, a );
    }

    public static int GetInt( string key, int defaultValue )
    {
        Setup();
        string s;
        if ( !instance.prefs.TryGetValue( key, out s ) )
        {
            return defaultValue;
        }
        int i = defaultValue;
        // As in GetFloat, unparseable text yields 0 rather than defaultValue.
        int.TryParse( s, out i );
        return i;
    }

    public static string GetString( string key )
    {
        string a = string.Empty;
        return GetString( key, a );
    }

    public static string GetString( string key, string defaultValue )
    {
        Setup();
        string s;
        if ( !instance.prefs.TryGetValue( key, out s ) )
        {
            return defaultValue;
        }
        return s;
    }

    public static bool GetBool( string key )
    {
        bool a = false;
        return GetBool( key, a );
    }

    public static bool GetBool( string key, bool defaultValue )
    {
        Setup();
        string s;
        if ( !instance.prefs.TryGetValue( key, out s ) )
        {
            return defaultValue;
        }
        // Only exactly "0" or "false" read as false; any other stored text, including "", "1" or
        // "False", reads as true.
        if (s == "0" || s == "false")
        {
            return false;
        }
        return true;

    }

    public static bool HasKey( string key )
    {
        Setup();
        return instance.prefs.ContainsKey( key );
    }

    public static void Save()
    {
        Setup();
        string path = Application.persistentDataPath + "/prefs.dat";

        if ( Application.platform == RuntimePlatform.WindowsPlayer )
        {
            // In the Windows player build, the forward slashes become backslashes.
            path = path.Replace( "/", "\\" );
        }

        string text = string.Empty;
        foreach ( KeyValuePair<string, string> pair in instance.prefs)
        {
            // Keys a and b with values 1 and x give "<k>a</k><v>1</v>\n<k>b</k><v>x</v>\n", in
            // dictionary enumeration order.
            text += "<k>" + pair.Key + "</k><v>" + pair.Value + "</v>\n";
        }

        text = instance.Scramble( text, 42 );

        // Write errors are logged, not thrown, so the calling setter returns normally with only
        // memory updated.
        try 
        {
            System.IO.File.WriteAllText( path, text );
        }
        catch (Exception e)
        {
            Debug.LogError( e.ToString() );
        }
    }

    private void Load()
    {
        // The instance is assigned before Load runs, so this Setup returns immediately.
        Setup();
        string path = Application.persistentDataPath + "/prefs.dat";

        if ( Application.platform == RuntimePlatform.WindowsPlayer )
        {
            path = path.Replace( "/", "\\" );
        }

        if ( !File.Exists( path ) )
        {
            return;
        }
        Debug.Log( "Loading GamePrefs from " + path );
        string text = System.IO.File.ReadAllText( path );
        text = instance.Scramble( text, -42 );

        // Splitting on the value terminator leaves records like "<k>a</k><v>1". Substring(3) then
        // drops "<k>", and the next split separates the key from the value. Records that do not
        // split into exactly two parts are skipped.
        string[] split = text.Split( new string[] { "</v>\n" }, System.StringSplitOptions.RemoveEmptyEntries );
        prefs.Clear();
        for ( int i = 0; i < split.Length; i++ )
        {
            string s = split[ i ];
            s = s.Substring( 3 );
            string[] split2 = s.Split( new string[] { "</k><v>" }, System.StringSplitOptions.None );
            if ( split2.Length == 2 )
            {
                prefs.Add( split2[ 0 ], split2[ 1 ] );
            }
        }
    }

    public static void SetFloat( string key, float value )
    {
        Setup();
        // Removing the key first lets Add replace an existing entry instead of throwing on a
        // duplicate key.
        instance.prefs.Remove( key );
        instance.prefs.Add( key, value.ToString() );
        // Each setter rewrites the whole file at once.
        GamePrefs.Save();
    }

    public static void SetInt( string key, int value )
    {
        Setup();
        instance.prefs.Remove( key );
        instance.prefs.Add( key, value.ToString() );
        GamePrefs.Save();
    }

    public static void SetString( string key, string value )
    {
        Setup();
        instance.prefs.Remove( key );
        instance.prefs.Add( key, value );
        GamePrefs.Save();
    }

    public static void SetBool( string key, bool value )
    {
        Setup();
        instance.prefs.Remove( key );
        if ( value )
        {
            instance.prefs.Add( key, "1" );
        }
        else
        {
            instance.prefs.Add( key, "0" );
        }
        GamePrefs.Save();
    }

    /// <summary>
    /// Shifts every char code by shift, so 'A' (65) with shift 42 becomes 107 ('k'), and a shift of
    /// -42 restores it.
    /// </summary>
    private string Scramble( string source, int shift )
    {
        char maximum = (char)65535;
        char minimum = (char)0;

        char[] array = source.ToCharArray();
        for ( int i = 0; i < array.Length; i++ )
        {
            int val = (int)array[i];
            val += shift;
            // Wrapping is by 65535. For example, 65530 + 42 = 65572 wraps to 37, and on load 37 -
            // 42 = -5 wraps back to 65530, so Load's -42 undoes Save's 42.
            if ( val > maximum )
            {
                val -= maximum;
            }
            else if ( val < minimum )
            {
                val += maximum;
            }
            array[i] = (char)val;
        }

        return new string( array );
    }
}
