using System.IO;
using UnityEngine;

/// <summary>
/// A save kept in PlayerPrefs under its key, as JSON encrypted by CryptManager.
/// </summary>
public class SaveBundle<T> : ScriptableObject where T : new()
{
    public T value;

    private string key;

    /// <summary>
    /// Loads value from key. A key that holds nothing yet takes the save from beforeFile under
    /// persistentDataPath, where an older version kept it in the same encoding; failing that, a new T.
    /// </summary>
    public virtual void Init(string key, string beforeFile)
    {
        this.key = key;
        var beforePath = Path.Combine(Application.persistentDataPath, beforeFile);
        if (PlayerPrefs.HasKey(key))
        {
            Load();
        }
        else
        {
            SetValue(File.Exists(beforePath) ? Read(File.ReadAllText(beforePath)) : new T());
        }
        Save();
    }

    public void Save()
    {
        PlayerPrefs.SetString(key, CryptManager.Encrypt(JsonUtility.ToJson(value)));
        PlayerPrefs.Save();
    }

    private void Load()
    {
        SetValue(Read(PlayerPrefs.GetString(key)));
    }

    private void SetValue(T value)
    {
        this.value = value;
        if (value is IBundle bundle)
        {
            bundle.RegestedEvent(Save, Load);
        }
    }

    private static T Read(string text)
    {
        return JsonUtility.FromJson<T>(CryptManager.Decrypt(text));
    }
}
