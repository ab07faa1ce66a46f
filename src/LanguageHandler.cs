using System;
using System.Collections.Generic;
using UnityEngine;
using Localization;

/// <summary>
/// Holds the game's texts in every language (read from the data file Languages,
/// data/Languages.json) and the chosen language, saved under GameConstants_CaltaVo.LANGUAGE_INDEX.
/// Observers register themselves and are told when the language changes. The language order is
/// the order of the language dropdown. Instance is set in Awake.
/// </summary>
public class LanguageHandler : MonoBehaviour
{
    public static LanguageHandler Instance;

    public static List<Observer> observers = new List<Observer>();

    public static int currentLanguageIndex;

    /// <summary>
    /// True while the texts are being read. Observers that register meanwhile don't ask for their
    /// text; they are all told once the texts are there.
    /// </summary>
    public static bool isSceneLoading;

    static List<Language> languages;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        if (languages == null)
            LoadLanguages();
    }

    static void LoadLanguages()
    {
        isSceneLoading = true;
        languages = new List<Language>();
        TextAsset asset = Resources.Load<TextAsset>("Languages");
        if (asset != null)
        {
            LanguageFile file = JsonUtility.FromJson<LanguageFile>(asset.text);
            foreach (string name in file.languages)
                languages.Add(new Language(name));
            foreach (LanguageText text in file.texts)
            {
                for (int i = 0; i < languages.Count && i < text.values.Length; i++)
                {
                    if (!string.IsNullOrEmpty(text.values[i]))
                        languages[i].SetKeyValue(text.key, text.values[i]);
                }
            }
        }
        else
        {
            Debug.Log("Language texts not found");
        }
        currentLanguageIndex = Mathf.Clamp(PlayerPrefs.GetInt(GameConstants_CaltaVo.LANGUAGE_INDEX, 0), 0, Mathf.Max(0, languages.Count - 1));
        isSceneLoading = false;
        NotifyObservers();
    }

    /// <summary>
    /// The key's text in the chosen language, else in English (the first language), else the key
    /// itself.
    /// </summary>
    public static string GetCurrentLanguageText(string key)
    {
        if (string.IsNullOrEmpty(key))
            return string.Empty;
        if (languages == null)
            LoadLanguages();
        if (languages.Count == 0)
            return key;
        string value = languages[currentLanguageIndex].ValueOfKey(key);
        if (value.Length == 0)
            value = languages[0].ValueOfKey(key);
        return value.Length == 0 ? key : value;
    }

    /// <summary>Chooses the language by its name as the dropdown shows it, saves it and tells every observer.</summary>
    public void SetLanguageIndex(string caption)
    {
        if (languages == null)
            LoadLanguages();
        string name = caption.ToUpper().Trim();
        int index = languages.FindIndex(language => language.name == name);
        if (index < 0)
        {
            Debug.Log("No texts for language " + caption);
            return;
        }
        currentLanguageIndex = index;
        PlayerPrefs.SetInt(GameConstants_CaltaVo.LANGUAGE_INDEX, index);
        PlayerPrefs.Save();
        NotifyObservers();
    }

    static void NotifyObservers()
    {
        // A copy, because an observer may enable or disable others while it changes.
        foreach (Observer observer in observers.ToArray())
        {
            if (observer)
                observer.OnLanguageChanged(GetCurrentLanguageText(observer.key));
        }
    }

    [Serializable]
    class LanguageFile
    {
        public string[] languages = new string[0];
        public LanguageText[] texts = new LanguageText[0];
    }

    /// <summary>One key's text in each language, in the languages' order; empty for no translation.</summary>
    [Serializable]
    class LanguageText
    {
        public string key;
        public string[] values = new string[0];
    }
}
