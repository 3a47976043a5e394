using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The text table of the current language (Resources/Language/&lt;language&gt;.json, key to text).
/// </summary>
public class LanguageManager
{
    private const string LANGUAGE_PATH = "Language/";
    private const string DEFAULT_LANGUAGE = "en";

    private static LanguageManager instance;

    private string language = DEFAULT_LANGUAGE;
    private Dictionary<string, string> texts;

    public static LanguageManager GetInstance()
    {
        if (instance == null)
        {
            instance = new LanguageManager();
        }
        return instance;
    }

    public bool IsEnglish
    {
        get { return language == "en"; }
    }

    /// <summary>
    /// The text of key; a key the table lacks comes back as itself.
    /// </summary>
    public string GetText(string key)
    {
        if (texts == null)
        {
            TextAsset asset = Resources.Load<TextAsset>(LANGUAGE_PATH + language);
            texts = asset == null ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text);
        }
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
