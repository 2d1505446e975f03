using System.Linq;
using Lordetra.Archivement;
using Lordetra.UserRecord;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArchivementTests : SceneTest
{
    static global::Archivement Archivement => BundlePackage.archivementBundle.value;

    [Fact]
    public void CountingUpPassesEachLevelWithItsRewardNoticeAndSave()
    {
        StartGame();
        for (var i = 0; i < 5; i++) Archivement.OnCheck(ARCHIVEMENT.FailMother);
        Assert.Equal(150, Archivement.stone);
        Assert.Equal("클리어 실패 1회", Text("ArchivementPopup.Description"));
        Assert.True(Shown("ArchivementPopup.Panel"));

        for (var i = 0; i < 6; i++) Archivement.OnCheck(ARCHIVEMENT.FailMother);
        Assert.Equal(350, Archivement.stone);
        Assert.True(Archivement.IsClearAll(ARCHIVEMENT.FailMother));

        Host.Run();
        Assert.Equal("클리어 실패 10회", Text("ArchivementPopup.Description"));
        Assert.False(Shown("ArchivementPopup.Panel"));

        StartGame();
        Assert.Equal(350, Archivement.stone);
        Assert.True(Archivement.IsClearAll(ARCHIVEMENT.FailMother));
    }

    [Fact]
    public void RecordTotalsAreClearedAtInitWithoutNotice()
    {
        StartGame();
        var records = BundlePackage.recordBundle.value.records;
        records.AddRange(Enumerable.Range(0, 30).Select(i => new MusicRecord {
            mode = GAMEMODE.PLUS, state = MUSIC_STATE.Clear, playCount = 1,
            score = new ScoreBase { rootFileName = "song" + i, rank = RANK.Kagae, noteScore = new RecordNote { score = 350000 } } }));
        records.Add(new MusicRecord { mode = GAMEMODE.OFF, state = MUSIC_STATE.Fail, playCount = 100 });
        BundlePackage.recordBundle.Save();

        StartGame();
        Assert.Equal(100 + 300 + 300, Archivement.stone);
        Assert.True(Archivement.IsClearAll(ARCHIVEMENT.PerfectPlay));
        Assert.True(Archivement.IsClearAll(ARCHIVEMENT.WJPlayer));
        Assert.False(Archivement.IsClearAll(ARCHIVEMENT.RankCollector));
        Assert.False(Archivement.IsClearAll(ARCHIVEMENT.RhythmGhost));
        Assert.Null(Text("ArchivementPopup.Description"));
    }

    [Fact]
    public void ResetCounterStartsTheCountAgain()
    {
        StartGame();
        Archivement.OnCheck(ARCHIVEMENT.SuperRepeat);
        Archivement.OnCheck(ARCHIVEMENT.SuperRepeat);
        Archivement.OnResetCounter(ARCHIVEMENT.SuperRepeat);
        Archivement.OnCheck(ARCHIVEMENT.SuperRepeat, false);
        Archivement.OnCheck(ARCHIVEMENT.SuperRepeat, false);
        Assert.Equal(0, Archivement.stone);

        Archivement.OnCheck(ARCHIVEMENT.SuperRepeat, false);
        Assert.Equal(100, Archivement.stone);
        Assert.Null(Text("ArchivementPopup.Description"));
    }

    [Fact]
    public void EventAchievementIsRecordedOnlyByForceAndOnce()
    {
        StartGame();
        Archivement.OnCheck(ARCHIVEMENT.HereIsItLink);
        Assert.Equal(0, Archivement.stone);

        Assert.True(Archivement.OnRecordForce(ARCHIVEMENT.HereIsItLink));
        Assert.Equal("결과창에서 원곡 보러가기", Text("ArchivementPopup.Description"));
        Assert.False(Archivement.OnRecordForce(ARCHIVEMENT.HereIsItLink));
        Assert.Equal(50, Archivement.stone);
    }

    [Fact]
    public void PopupShowsQueuedNoticesOneAfterAnother()
    {
        StartGame();
        var popup = Singleton<ArchivementPopup>.Instance;
        popup.ShowPopup(new ArchiveData(ARCHIVEMENT.Thats_It, false, "바로 이겁니다!", "풀 콤보 {0}회 달성",
            new Condition(10, 100), new Condition(30, 200), new Condition(100, 300)), 1);
        popup.ShowPopup(new ArchiveData(ARCHIVEMENT.ThankYou, false, "감사합니다.", "스토리모드 {0}회 클리어", new Condition(1, 100)), 0);

        Assert.True(popup.IsShowing);
        Assert.Equal("풀 콤보 30회 달성", Text("ArchivementPopup.Description"));
        Assert.Equal("Frame1", Find<Image>("ArchivementPopup.Frame").sprite.name);
        Assert.Equal("Thats_It", Find<Image>("ArchivementPopup.Icon").sprite.name);

        for (var i = 0; i < 150; i++) Host.Frame();
        Assert.Equal("스토리모드 1회 클리어", Text("ArchivementPopup.Description"));
        Assert.Equal("Frame2", Find<Image>("ArchivementPopup.Frame").sprite.name);
        Assert.Equal("ThankYou", Find<Image>("ArchivementPopup.Icon").sprite.name);
        Assert.True(Shown("ArchivementPopup.Panel"));

        Host.Run();
        Assert.False(popup.IsShowing);
        Assert.False(Shown("ArchivementPopup.Panel"));
    }
}
