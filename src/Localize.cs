/*
 * Loads the text for the chosen language from a bundled comma-separated resource and lets the rest
 * of the game look up strings by key, where each key is the name of a field in Messages. The first
 * instance becomes the shared Instance and survives scene loads; any later copy is destroyed. On
 * start it picks the saved language, or else the device language if it is supported, or else
 * English. ChangeLanguage then rebuilds the key-to-text table, and GetTextValue and
 * GetTextWithVariableKey read from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq.Expressions;
using System;
using System.Runtime.CompilerServices;

public class Localize : MonoBehaviour
{
    public static Localize Instance;

    public enum Languages
    {
        English,
        Chinese,
        Portuguese,
        Indonesian,
        Korean,
        Italian,
        Dutch,
        German,
        Urdu,
        Japanese,
        Spanish,
        Swedish,
        Russian,
        Hebrew,
        Turkish,
        Vietnamese,
        Arabic,
        Romanian,
        Polish,
        Greek,
        French
    }

    /// <summary>
    /// Static, so it is shared by every instance. It is used as the resource name under Languages/
    /// and as the saved preference value.
    /// </summary>
    private static string currentLanguage = Languages.English.ToString();
    
    void Awake()
    {
        Init();
    }

    private const string LANGUAGE_KEY = "LOCALIZE_KEY";
    private bool isSaved;
    private List<string> availableLanguages = new List<string>();
    /// <summary>
    /// Only SaveDefaultLanguage fills this list, and it is never cleared, so each call adds more
    /// rows.
    /// </summary>
    private List<string[]> keyValuePair = new List<string[]>();

    private void Init()
    {
        if(Instance == null)
        {
            // This must run before GetAvailableLanguage below, because that method checks against
            // this list.
            InitAvailableLanguages();
            DontDestroyOnLoad(gameObject);
            Instance = this;
            if (!isSaved)
            {
                isSaved = true;
                // When no language has been stored, the stored-language lookup comes back empty
                // and the device language is used instead. For example, a device set to German
                // loads Languages/German, and a device set to a language that is not in the list
                // loads English.
                currentLanguage = PlayerPrefs.GetString(LANGUAGE_KEY) == string.Empty ? GetAvailableLanguage() : PlayerPrefs.GetString(LANGUAGE_KEY);
                ChangeLanguage(currentLanguage);
            }
            
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private string GetAvailableLanguage()
    {
        // Matches by enum name, so a device language counts as supported only if its
        // SystemLanguage name is spelled exactly like an entry in Languages.
        return availableLanguages.Contains(Application.systemLanguage.ToString()) ? Application.systemLanguage.ToString() : Languages.English.ToString();
    }

    private void InitAvailableLanguages()
    {
        availableLanguages.Add(Languages.English.ToString());
        availableLanguages.Add(Languages.Chinese.ToString());
        availableLanguages.Add(Languages.Portuguese.ToString());
        availableLanguages.Add(Languages.Indonesian.ToString());
        availableLanguages.Add(Languages.Korean.ToString());
        availableLanguages.Add(Languages.Italian.ToString());
        availableLanguages.Add(Languages.Dutch.ToString());
        availableLanguages.Add(Languages.German.ToString());
        availableLanguages.Add(Languages.Urdu.ToString());
        availableLanguages.Add(Languages.Japanese.ToString());
        availableLanguages.Add(Languages.Spanish.ToString());
        availableLanguages.Add(Languages.Swedish.ToString());
        availableLanguages.Add(Languages.Russian.ToString());
        availableLanguages.Add(Languages.Hebrew.ToString());
        availableLanguages.Add(Languages.Turkish.ToString());
        availableLanguages.Add(Languages.Vietnamese.ToString());
        availableLanguages.Add(Languages.Arabic.ToString());
        availableLanguages.Add(Languages.Romanian.ToString());
        availableLanguages.Add(Languages.Polish.ToString());
        availableLanguages.Add(Languages.Greek.ToString());
        availableLanguages.Add(Languages.French.ToString());
    }

    /// <summary>
    /// Writes each Messages field as a "name,value" line to &lt;language&gt;.csv in persistent
    /// storage, overwriting any older file. It then reloads the lookup table from the bundled
    /// resource, not from the file it just wrote.
    /// </summary>
    private void SaveDefaultLanguage()
    {
        for (int i = 0; i < typeof(Messages).GetFields().Length; i++)
        {
            // Messages holds static fields, so GetValue(null) reads them without an instance.
            System.Reflection.FieldInfo info = typeof(Messages).GetFields()[i];
            string[] temp = new string[2];
            temp[0] = info.Name;
            temp[1] = info.GetValue(null).ToString();
            keyValuePair.Add(temp);
        }
    
        string[][] output = new string[keyValuePair.Count][];

        for (int i = 0; i < output.Length; i++)
        {
            output[i] = keyValuePair[i];
        }

        int length = output.GetLength(0);
        string delimiter = ",";


        StringBuilder sb = new StringBuilder();

        for (int index = 0; index < length; index++)
            sb.AppendLine(string.Join(delimiter, output[index]));

        string path = GetPath();
   
        StreamWriter outStream = File.CreateText(path);
        outStream.WriteLine(sb);
        outStream.Close();

        ChangeLanguage(currentLanguage);
    }

	private Dictionary<string, string> currentLanguageKeyPair = new Dictionary<string, string>();

    /// <summary>
    /// Clears the table and saves the new language to preferences before loading, so a failed load
    /// still leaves the new choice stored. Lines are split on the running platform's newline
    /// sequence, and empty lines are dropped.
    /// </summary>
    public void ChangeLanguage(string languageKey)
    {
        currentLanguageKeyPair.Clear();
        currentLanguage = languageKey;
        PlayerPrefs.SetString(LANGUAGE_KEY, currentLanguage);

        string[] linesData = GetAllText().Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < linesData.Length; i++)
        {
            string line = linesData[i];
            // The split stops at the first comma, so commas inside the text are kept. For example,
            // "if_you_like_this_game,If you like the game, would you please leave a review?" gives
            // that key and the whole sentence as its value.
            string[] keyValuePair = line.Split(new char[] { ',' }, 2);
            try
            {
                // A line with no comma yields one element, so reading index 1 throws and the line
                // is skipped. Keys must be unique within a file, because Add throws a different
                // exception for duplicates and this catch does not handle it.
                currentLanguageKeyPair.Add(keyValuePair[0], keyValuePair[1]);
            }
            catch (System.IndexOutOfRangeException e)
            {
                Console.Write(e);
            }
        }
    }

    public string GetTextWithVariableKey(string key)
    {
        Debug.Log(key);
        // Unlike GetTextValue, a missing key throws here instead of returning an empty string.
        return currentLanguageKeyPair[key];
    }

    public string GetTextValue(string key)
    {
        return currentLanguageKeyPair.ContainsKey(key) ? currentLanguageKeyPair[key] : string.Empty;
    }

    /// <summary>
    /// The compiler fills in expression with the caller's source text for the argument, and
    /// everything after the last dot is returned. For example, GetVariablesName(Messages.oops)
    /// gives "oops". With no dot, LastIndexOf returns -1, so the whole text is returned.
    /// </summary>
    public static string GetVariablesName(string variable, [CallerArgumentExpression("variable")] string expression = null)
    {
        return expression.Substring(expression.LastIndexOf('.') + 1);
    }

    /// <summary>
    /// The lambda body must be a member access such as () =&gt; Messages.oops, which gives "oops";
    /// any other body makes the cast throw. Callers use this to turn Messages fields into lookup
    /// keys.
    /// </summary>
    public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
    {
        MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
        return expressionBody.Member.Name;
    }

    private string GetAllText()
    {
        // The resource Languages/<currentLanguage> must exist; if it does not, the load returns
        // null and reading .text throws.
        var textAssets = (TextAsset)Resources.Load("Languages/" + currentLanguage);
        return textAssets.text;
    }

    private string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, currentLanguage + ".csv");
    }
}
