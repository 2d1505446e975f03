/*
 * On start, reads the saved record string from PlayerPrefs, decrypts it and writes the result as
 * plain text to UserRecord.lordetra in the working directory, replacing any existing file.
 */
using System.IO;
using UnityEngine;

public class EncryptRelease : MonoBehaviour {
    void Start() {
        var path = Path.Combine(Directory.GetCurrentDirectory(), "UserRecord.lordetra");
        Debug.Log(path);

        using (var writer = new StreamWriter(path, false)) {
            var record = PlayerPrefs.GetString(Paths.KEY_SAVE_RECORD);
            record = CryptManager.Decrypt(record);
            writer.Write(record);
        }
    }
}
