/*
 * Tracks achievement progress for the save: a Clear per id holding its current level, event counts
 * in counter, and a stone total that level rewards add to. Init must run first to set getData and
 * give each id in its span a Clear, and RegestedEvent supplies the save callback that each change
 * here calls. OnCheck turns a count into levels by calling the private OnRecordForce until the
 * next condition is out of reach or all are done. The public OnRecordForce grants one level
 * directly for ids that have no count.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Archivement : IBundle
{
    #region Inspector
    [SerializeField]
    private List<Lordetra.Archivement.Clear> clearList;

    [SerializeField]
    private Lordetra.Archivement.ArchiveCounter counter = null;
    #endregion

    public int stone;
    /// <summary>
    /// Set by RegestedEvent; calling it before registration throws NullReferenceException.
    /// </summary>
    private Action onSave;
    private Action onLoad;
    private Func<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData> getData;

    /// <summary>
    /// Returns a reference to one int field of ArchiveCounter, so the caller can read, increment or
    /// zero that field in place.
    /// </summary>
    private delegate ref int CounterField(Lordetra.Archivement.ArchiveCounter counter);

    /// <summary>
    /// The achievements that count their own events, each in its ArchiveCounter field.
    /// </summary>
    private static readonly Dictionary<Lordetra.Archivement.ARCHIVEMENT, CounterField> counterFields = new Dictionary<Lordetra.Archivement.ARCHIVEMENT, CounterField>
    {
        { Lordetra.Archivement.ARCHIVEMENT.Ninety_nine, counter => ref counter.ninetyNine },
        { Lordetra.Archivement.ARCHIVEMENT.RandomPlayer, counter => ref counter.randomClear },
        { Lordetra.Archivement.ARCHIVEMENT.FailMother, counter => ref counter.fail },
        { Lordetra.Archivement.ARCHIVEMENT.AlsoWakgood, counter => ref counter.clearWakgood },
        { Lordetra.Archivement.ARCHIVEMENT.SoManyMinsu, counter => ref counter.clearMinsu },
        { Lordetra.Archivement.ARCHIVEMENT.HideOnLordetra, counter => ref counter.hiddenVga },
        { Lordetra.Archivement.ARCHIVEMENT.Thats_It, counter => ref counter.fullCombo },
        { Lordetra.Archivement.ARCHIVEMENT.SuperRepeat, counter => ref counter.repeat },
        { Lordetra.Archivement.ARCHIVEMENT.Snail, counter => ref counter.slowSpeed },
        { Lordetra.Archivement.ARCHIVEMENT.Waksrada, counter => ref counter.fastSpeed },
    };

    /// <summary>
    /// The achievements whose count is a total of the score record. PointRich is in units of 10,000.
    /// </summary>
    private static readonly Dictionary<Lordetra.Archivement.ARCHIVEMENT, Func<List<Lordetra.UserRecord.MusicRecord>, int>> recordTotals = new Dictionary<Lordetra.Archivement.ARCHIVEMENT, Func<List<Lordetra.UserRecord.MusicRecord>, int>>
    {
        { Lordetra.Archivement.ARCHIVEMENT.PointRich, records => records.Sum(record => record.score.noteScore.score) / 10000 },
        { Lordetra.Archivement.ARCHIVEMENT.WJStreamer, records => records.Count(record => record.state == MUSIC_STATE.Clear && (record.mode == GAMEMODE.OFF || record.mode == GAMEMODE.PLUS)) },
        { Lordetra.Archivement.ARCHIVEMENT.WJPlayer, records => records.Where(record => record.mode == GAMEMODE.OFF).Sum(record => record.playCount) },
        { Lordetra.Archivement.ARCHIVEMENT.RhythmGhost, records => records.Count(record => record.state == MUSIC_STATE.Clear && record.mode == GAMEMODE.PLUS) },
        { Lordetra.Archivement.ARCHIVEMENT.RankCollector, records => records.Count(record => record.score.rank >= RANK.Hacker) },
        { Lordetra.Archivement.ARCHIVEMENT.PerfectPlay, records => records.Count(record => record.score.IsPerfect()) },
    };

    /// <summary>
    /// Counts one more for a counted id, or takes a record total, then records every level that the
    /// count reaches. Ids with neither advance through OnRecordForce alone.
    /// </summary>
    public void OnCheck(Lordetra.Archivement.ARCHIVEMENT id, bool isShowPopup = true)
    {
        int count;
        if (counterFields.TryGetValue(id, out var field))
        {
            // The pre-increment writes through the ref into counter and yields the new count, e.g.
            // ninetyNine going from 4 to 5.
            count = ++field(counter);
        }
        else if (recordTotals.TryGetValue(id, out var total))
        {
            // Recomputed from all records on each call, so calling again never double counts.
            // Example: PointRich with scores summing to 52,345,678 gives 5234.
            count = total(BundlePackage.recordBundle.value.records);
        }
        else
        {
            // Ids in neither table, such as OhMyEye, WhyClear, ThankYou and the hidden ones, leave
            // here without saving.
            return;
        }

        var data = getData(id);
        // First throws InvalidOperationException when clearList has no entry for id.
        var clear = clearList.Where(clear => clear.id == id).First();
        // IsClearAll is tested first so conditions is never indexed past its end. Continuing
        // PointRich at level 0 with 5234: 500, 2000 and 5000 are all reached, so three levels are
        // recorded in this one call and stone gains all three rewards.
        while (!IsClearAll(data, clear) && data.conditions[clear.currentLevel].value <= count)
        {
            OnRecordForce(data, clear, isShowPopup);
        }
        // Saves even when no level was reached, which keeps the incremented counter.
        onSave();
    }

    public void OnResetCounter(Lordetra.Archivement.ARCHIVEMENT id)
    {
        // Zeroing leaves recorded levels as they are; ids without a counter return without saving.
        if (counterFields.TryGetValue(id, out var field))
        {
            field(counter) = 0;
            onSave();
        }
    }

    public bool OnRecordForce(Lordetra.Archivement.ARCHIVEMENT id, bool isShowPopup = true)
    {
        return OnRecordForce(getData(id), clearList.Where(clear => clear.id == id).First(), isShowPopup);
    }

    /// <summary>
    /// Records the next level: its reward goes to stone and, when asked, its popup is shown.
    /// </summary>
    bool OnRecordForce(Lordetra.Archivement.ArchiveData data, Lordetra.Archivement.Clear clear, bool isShowPopup = true)
    {
        if (IsClearAll(data, clear))
        {
            return false;
        }

        // The reward is taken before currentLevel moves on, so it belongs to the level just
        // reached.
        stone += data.conditions[clear.currentLevel].reward;
        if (isShowPopup)
        {
            // The popup gets currentLevel before the increment, so it shows the condition just
            // met.
            Singleton<ArchivementPopup>.Instance.ShowPopup(data, clear.currentLevel);
        }
        clear.currentLevel++;
        onSave();
        return true;
    }

    public bool IsClearAll(Lordetra.Archivement.ARCHIVEMENT id)
    {
        var data = getData(id);
        var clear = clearList.Where(clear => clear.id == id).First();
        return IsClearAll(data, clear);
    }

    private bool IsClearAll(Lordetra.Archivement.ArchiveData data, Lordetra.Archivement.Clear clear)
    {
        // currentLevel equals the number of recorded levels, and reaches conditions.Length once
        // all are done.
        return data.conditions.Length <= clear.currentLevel;
    }

    /// <summary>
    /// getData has to be set before IsClearAll is called. clearList and counter may arrive null from
    /// a save that never had them.
    /// </summary>
    public void Init(Func<Lordetra.Archivement.ARCHIVEMENT, Lordetra.Archivement.ArchiveData> getData)
    {
        this.getData = getData;
        if (clearList == null)
        {
            clearList = new List<Lordetra.Archivement.Clear>();
        }
        if (counter == null)
        {
            counter = new Lordetra.Archivement.ArchiveCounter();
        }

        // enum 추가시 바로 추가됨 그러나 조건에 해당하는 data를 추가해야함
        for (var id = Lordetra.Archivement.ARCHIVEMENT.WJPlayer; id <= Lordetra.Archivement.ARCHIVEMENT.AreYouThere; ++id)
        {
            // Adds a new Clear only for ids in the WJPlayer to AreYouThere span that lack one, so
            // saved progress for existing ids is kept.
            if (clearList.Where(clear => clear.id == id).Count() == 0)
            {
                clearList.Add(new Lordetra.Archivement.Clear(id));
            }
        }
    }

    void IBundle.RegestedEvent(Action save, Action load)
    {
        // OnCheck, OnResetCounter and OnRecordForce all call onSave, so this has to run before any
        // of them.
        onSave = save;
        onLoad = load;
    }
}
