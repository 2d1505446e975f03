/*
 * Runs the converter and the release-encryption scenes against files written into the test's own
 * folder, then decrypts and parses what they wrote.
 */
using System.IO;
using Lordetra.UserRecord;
using UnityEngine;
using Xunit;

public class ProgramTests : SceneTest
{
    [Fact]
    public void ConverterEncryptsPlainAndEncryptedSheetsIntoOutput()
    {
        Directory.CreateDirectory("Assets/Music/A");
        Directory.CreateDirectory("Assets/Music/B");
        // One sheet is plain JSON and the other is already encrypted, so the converter must take
        // both; with the info file that makes the 3 files counted.
        File.WriteAllText("Assets/Music/A/hard.txt", "{\"mode\":2,\"beatMeter\":1}");
        File.WriteAllText("Assets/Music/A/song.info", "{\"title\":\"노래\",\"fileName\":\"a.ogg\"}");
        File.WriteAllText("Assets/Music/B/easy.txt", CryptManager.Encrypt("{\"mode\":1,\"beatMeter\":0}"));

        Scenes.ConverterScene();
        Host.Run();

        Assert.Equal("총 3의 파일을\n성공적으로 변환했습니다.", Text("Converter.Text"));
        Assert.False(Shown("Converter.Loading"));
        // Each folder's results go to an output subfolder, encrypted; the numeric mode and
        // beatMeter read back as the enum members asserted.
        var sheet = JsonUtility.FromJson<MusicSheet.SheetData>(CryptManager.Decrypt(File.ReadAllText("Assets/Music/A/output/hard.txt")));
        Assert.Equal((MODE.Wakgood, BEAT_METER.BEAT4), (sheet.mode, sheet.beatMeter));
        var info = JsonUtility.FromJson<MusicInfo>(CryptManager.Decrypt(File.ReadAllText("Assets/Music/A/output/song.info")));
        Assert.Equal("노래", info.title);
        sheet = JsonUtility.FromJson<MusicSheet.SheetData>(CryptManager.Decrypt(File.ReadAllText("Assets/Music/B/output/easy.txt")));
        Assert.Equal(MODE.Angel, sheet.mode);
    }

    [Fact]
    public void EncryptReleaseWritesTheDecryptedRecord()
    {
        StartGame();
        // The record is saved through the bundle, and the release scene is expected to write it
        // out as plain JSON to UserRecord.lordetra.
        BundlePackage.recordBundle.value.records.Add(new MusicRecord { score = new ScoreBase { rootFileName = "song" }, playCount = 3 });
        BundlePackage.recordBundle.Save();

        // Host is reset so the release scene starts on its own, with the saved record still on
        // disk.
        Host.Reset();
        Scenes.EncryptReleaseScene();
        Host.Run();

        var record = JsonUtility.FromJson<UserRecordData>(File.ReadAllText("UserRecord.lordetra"));
        Assert.Equal(("song", 3), (record.records[0].score.rootFileName, record.records[0].playCount));
    }
}
