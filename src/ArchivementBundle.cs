/*
 * Holds the saved Archivement value together with the static table of achievement definitions it
 * looks up. Init runs in a fixed order: the base class sets up value, value.Init receives
 * GetArchiveData and fills in missing Clear entries, InitArchiveData builds datas, and
 * CheckArchivementRecord re-checks the record-total achievements. GetArchiveData reads datas only
 * when called, so value.Init can take it before the table exists, but CheckArchivementRecord has
 * to come after InitArchiveData.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Archivement")]
public class ArchivementBundle : SaveBundle<Archivement>
{
    [SerializeField]
    private Dictionary<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData> datas;

    public override void Init(string key, string beforeFile)
    {
        // Has to come first, since the rest of Init works on value.
        base.Init(key, beforeFile);

        value.Init(GetArchiveData);
        InitArchiveData();
        // Reads BundlePackage.recordBundle, so the record bundle has to be loaded before this Init
        // runs.
        CheckArchivementRecord();
    }

    /// <summary>
    /// Every ARCHIVEMENT id needs an entry here; GetArchiveData throws KeyNotFoundException for a
    /// missing one. Each Condition's first number is filled into the description's {0}, as
    /// ShowPopup does with conditions[level].value. The conditions run in level order, so
    /// IsClearAll counts how many have been cleared. Most entries have three levels, some only one.
    /// The bool marks the hidden ones, the last six.
    /// </summary>
    private void InitArchiveData()
    {
        datas = new Dictionary<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData>();

        // Counted through counter.ninetyNine: from 0, the fifth OnCheck call reaches 5 and records
        // level one, the thirtieth records level two.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Ninety_nine, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Ninety_nine, false,
            "99맥스", "99%이상의 정확도 {0}개 획득",
            new Lordetra.Archivement.Condition(5, 50),
            new Lordetra.Archivement.Condition(30, 100),
            new Lordetra.Archivement.Condition(50, 200)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.RandomPlayer, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.RandomPlayer, false,
            "예열 들어갈게요", "랜덤곡 {0}회 이상 클리어",
            new Lordetra.Archivement.Condition(10, 50),
            new Lordetra.Archivement.Condition(30, 100),
            new Lordetra.Archivement.Condition(50, 200)));

        // The first target is 1, so the first OnCheck for FailMother records a level at once.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.FailMother, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.FailMother, false,
            "실패는 성공의 어머니", "클리어 실패 {0}회",
            new Lordetra.Archivement.Condition(1, 50),
            new Lordetra.Archivement.Condition(5, 100),
            new Lordetra.Archivement.Condition(10, 200)));

        // AlsoWakgood and SoManyMinsu count through clearWakgood and clearMinsu in ArchiveCounter.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.AlsoWakgood, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.AlsoWakgood, false,
            "역시 왁굳님이십니다", "왁굳 난이도 {0}회 클리어",
            new Lordetra.Archivement.Condition(5, 50),
            new Lordetra.Archivement.Condition(30, 100),
            new Lordetra.Archivement.Condition(50, 200)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.SoManyMinsu, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.SoManyMinsu, false,
            "민수가 너무 많아", "민수 난이도 {0}회 클리어",
            new Lordetra.Archivement.Condition(5, 100),
            new Lordetra.Archivement.Condition(10, 200),
            new Lordetra.Archivement.Condition(20, 300)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.HideOnLordetra, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.HideOnLordetra, false,
            "형 은신이야", "히든 브가 {0}회 보기",
            new Lordetra.Archivement.Condition(1, 50),
            new Lordetra.Archivement.Condition(10, 100),
            new Lordetra.Archivement.Condition(30, 200)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Thats_It, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Thats_It, false,
            "바로 이겁니다!", "풀 콤보 {0}회 달성",
            new Lordetra.Archivement.Condition(10, 100),
            new Lordetra.Archivement.Condition(30, 200),
            new Lordetra.Archivement.Condition(100, 300)));

        // SuperRepeat's counter is one OnResetCounter can zero, so its count can start over while
        // levels already recorded stay.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.SuperRepeat, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.SuperRepeat, false,
            "뒤졌어 깰때까지 간다", "같은 노래를 연속으로 {0}회 클리어",
            new Lordetra.Archivement.Condition(3, 100),
            new Lordetra.Archivement.Condition(5, 200),
            new Lordetra.Archivement.Condition(10, 300)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Snail, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Snail, false,
            "깜찍이", "노트 속도 1.0으로 {0}회 클리어",
            new Lordetra.Archivement.Condition(5, 100),
            new Lordetra.Archivement.Condition(10, 200),
            new Lordetra.Archivement.Condition(30, 300)));

        // Snail and Waksrada count through slowSpeed and fastSpeed.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Waksrada, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Waksrada, false,
            "왁스라다", "노트 속도 8.0으로 {0}회 클리어",
            new Lordetra.Archivement.Condition(5, 100),
            new Lordetra.Archivement.Condition(10, 200),
            new Lordetra.Archivement.Condition(30, 300)));

        // Targets fall from 90 to 70 rather than rising, and OhMyEye is in neither of
        // Archivement's count tables, so OnCheck never advances it; only OnRecordForce does.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.OhMyEye, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.OhMyEye, false,
            "어우 눈 빠질 거 같아", "오차 범위 1%내로 정확도 {0}%에 맞춰 클리어",
            new Lordetra.Archivement.Condition(90, 100),
            new Lordetra.Archivement.Condition(80, 300),
            new Lordetra.Archivement.Condition(70, 500)));

        // WhyClear and ThankYou have one level and no count table entry, so a single OnRecordForce
        // call clears each.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.WhyClear, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.WhyClear, false,
            "깨라고 만든거 아닌데...", "스토리모드 히든 스테이지 {0}회 클리어",
            new Lordetra.Archivement.Condition(1, 200)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.ThankYou, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.ThankYou, false,
            "감사합니다.", "스토리모드 {0}회 클리어",
            new Lordetra.Archivement.Condition(1, 100)));

        // Compared with the score total divided by 10,000, so 500 stands for 5,000,000 points and
        // 5000 for 50,000,000.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.PointRich, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.PointRich, false,
            "포인트 부자", "총 획득 점수 {0}만",
            new Lordetra.Archivement.Condition(500, 100),
            new Lordetra.Archivement.Condition(2000, 200),
            new Lordetra.Archivement.Condition(5000, 300)));

        // Each record that is cleared in OFF or PLUS mode counts once.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.WJStreamer, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.WJStreamer, false,
            "종합 왁맥 스트리머", "총 {0}곡의 일반+플러스 모드 클리어",
            new Lordetra.Archivement.Condition(200, 500)));

        // Sums playCount over OFF-mode records, so repeat plays add up, unlike the clear-based
        // totals.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.WJPlayer, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.WJPlayer, false,
            "왁맥 중독자", "일반모드 {0}회 플레이",
            new Lordetra.Archivement.Condition(100, 300)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.RhythmGhost, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.RhythmGhost, false,
            "리듬 왁귀", "{0}곡의 플러스 모드 클리어",
            new Lordetra.Archivement.Condition(100, 300)));

        // Counts records whose rank is RANK.Hacker or later in the enum's order.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.RankCollector, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.RankCollector, false,
            "랭크 수집가", "해커 이상 랭크 {0}개 획득",
            new Lordetra.Archivement.Condition(50, 300)));

        // Counts records whose score.IsPerfect() returns true.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.PerfectPlay, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.PerfectPlay, false,
            "무결점 플레이", "리카게 랭크 {0}개 획득",
            new Lordetra.Archivement.Condition(30, 300)));

        // The six hidden entries each have one level and no count table entry, so they are
        // recorded through OnRecordForce.
        datas.Add(Lordetra.Archivement.ARCHIVEMENT.HereIsItLink, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.HereIsItLink, true,
            "형 여기 링크야", "결과창에서 원곡 보러가기",
            new Lordetra.Archivement.Condition(1, 50)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.HelpMe, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.HelpMe, true,
            "살려주세요!", "갈려나간 사람들 {0}회 확인",
            new Lordetra.Archivement.Condition(1, 50)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Noooo, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Noooo, true,
            "ㄲㅂ", "미스 판정이 {0}개인 상태로 클리어",
            new Lordetra.Archivement.Condition(1, 100)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.Hentai, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.Hentai, true,
            "헨타이", "헨타이 음성 {0}회 듣기",
            new Lordetra.Archivement.Condition(1, 50)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.GoodBye, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.GoodBye, true,
            "침바~", "침바 음성 {0}회 듣기",
            new Lordetra.Archivement.Condition(1, 50)));

        datas.Add(Lordetra.Archivement.ARCHIVEMENT.AreYouThere, new Lordetra.Archivement.ArchiveData(
            Lordetra.Archivement.ARCHIVEMENT.AreYouThere, true,
            "계심?", "일반모드에서 {0}분간 가만히 있기",
            new Lordetra.Archivement.Condition(3, 50)));
    }

    private void CheckArchivementRecord()
    {
        // With isShowPopup false, levels found here are recorded, rewarded and saved without a
        // popup.
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.PointRich, false);
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.WJStreamer, false);
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.WJPlayer, false);
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.RhythmGhost, false);
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.RankCollector, false);
        // These six ids are exactly the keys of recordTotals; a counted id here would instead add
        // one to its counter on every load.
        value.OnCheck(Lordetra.Archivement.ARCHIVEMENT.PerfectPlay, false);
    }

    private Lordetra.Archivement.ArchiveData GetArchiveData(Lordetra.Archivement.ARCHIVEMENT id)
    {
        // Passed to Archivement as its getData.
        return datas[id];
    }
}
