/*
 * Re-encodes music data files in one batch and then quits. For each folder directly under the
 * Music folder in the data path, each .txt sheet and .info file is read, decrypted when needed,
 * parsed, and written back encrypted under the same name in an output subfolder, one file per
 * frame. After two short random waits it shows the file total and quits three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using TMPro;

public class Converter : MonoBehaviour {
    const string folder = "Music";

    [SerializeField] TMP_Text commantText = null;
    [SerializeField] GameObject loading = null;

    IEnumerator Start() {
        yield return StartCoroutine(ConvertSheet());
    }

    IEnumerator ConvertSheet() {
        var totalCount = 0;
        var directories = Directory.GetDirectories(Application.dataPath + "/" + folder);

        for (var index=0;index<directories.Length;index++) {
            var rootDirectory = directories[index];

            // GetFiles searches the top level only, so files already in output are not read again.
            var sheetPaths = Directory.GetFiles(rootDirectory, "*.txt");
            totalCount += sheetPaths.Length;
            for (var i=0;i<sheetPaths.Length;i++) {
                var sheet = Load<MusicSheet.SheetData>(sheetPaths[i]);
                var fileName = Path.GetFileName(sheetPaths[i]);
                var outputDirectory = rootDirectory + "/output";
                if (!Directory.Exists(outputDirectory)) {
                    Directory.CreateDirectory(outputDirectory);
                }
                Save(outputDirectory + "/" + fileName, sheet);
                yield return null;
            }

            var infoPaths = Directory.GetFiles(rootDirectory, "*.info");
            totalCount += infoPaths.Length;
            for (var i=0;i<infoPaths.Length;i++) {
                var info = Load<MusicInfo>(infoPaths[i]);
                var fileName = Path.GetFileName(infoPaths[i]);
                var outputDirectory = rootDirectory + "/output";
                if (!Directory.Exists(outputDirectory)) {
                    Directory.CreateDirectory(outputDirectory);
                }
                Save(outputDirectory + "/" + fileName, info);
                yield return null;
            }
        }

        yield return new WaitForSeconds(Random.Range(1.6f, 2.2f));
        commantText.text = "암호화 진행중...";

        yield return new WaitForSeconds(Random.Range(1.6f, 2.2f));
        loading.SetActive(false);
        commantText.text = string.Format("총 {0}의 파일을\n성공적으로 변환했습니다.", totalCount);

        yield return new WaitForSeconds(3f);
        // Application.Quit has no effect in the Unity Editor.
        Application.Quit();
    }

    IEnumerator ConvertCategory() {
        yield return null;
    }

    public T Load<T>(string path) {
        using (var reader = new StreamReader(path)) {
            var json = reader.ReadToEnd().Trim();
            // Text holding none of these field names is taken as encrypted, so plain and encrypted
            // files both load.
            if (!json.Contains("title") && !json.Contains("beatMeter") && !json.Contains("fileName") && !json.Contains("mode")) {
                json = CryptManager.Decrypt(json);
            }
            return JsonUtility.FromJson<T>(json);
        }
    }

    public void Save<T>(string path, T data) {
        using (var writer = new StreamWriter(path, false)) {
            // Pretty-printed JSON is encrypted before writing, replacing any existing file.
            var json = JsonUtility.ToJson(data, true);
            json = CryptManager.Encrypt(json);
            writer.Write(json);
        }
    }
}
