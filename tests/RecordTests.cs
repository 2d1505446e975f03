/*
 * Checks scoring, combo rules and comparisons of ScoreBase, built by replaying judges through
 * Record, and the conversion from an old high-score record. No scene is needed, so the class does
 * not derive from SceneTest.
 */
using Lordetra.OldUserRecord;
using Lordetra.UserRecord;
using Xunit;

public class RecordTests
{
    /// <summary>
    /// Passes the judge count for both Record counts and feeds each judge as both arguments of
    /// AddJudge.
    /// </summary>
    static ScoreBase Play(JUDGE cutJudge, params JUDGE[] judges)
    {
        var record = new Lordetra.UserRecord.Record(cutJudge, judges.Length, judges.Length);
        foreach (var judge in judges) record.AddJudge(judge, judge);
        return record.GetScoreBase();
    }

    [Fact]
    public void AllPerfectIsFullScoreKagaeAndFullCombo()
    {
        var score = Play(JUDGE.Bad, JUDGE.Perfect, JUDGE.Perfect, JUDGE.Perfect);

        // With every note Perfect the score reaches 350000 and the rate 100.
        Assert.Equal(350000, score.noteScore.score);
        Assert.Equal(100f, score.noteScore.rate);
        Assert.Equal(RANK.Kagae, score.rank);
        Assert.Equal(3, score.noteScore.hitCount);
        Assert.Equal(3, score.noteScore.highCombo);
        Assert.True(score.isFullCombo);
        Assert.True(score.IsPerfect());
    }

    [Fact]
    public void CutJudgeDecidesComboHitsAndFullCombo()
    {
        // With Bad as the cut judge, the Bad breaks the combo and is not a hit: the combo is 2
        // before it and 1 after, and the hits are 3 of 4. The score is the rate share of the full
        // score: 55% of 350000 is 192500.
        var plus = Play(JUDGE.Bad, JUDGE.Perfect, JUDGE.Great, JUDGE.Bad, JUDGE.Good);
        Assert.Equal(2, plus.noteScore.highCombo);
        Assert.Equal(3, plus.noteScore.hitCount);
        Assert.Equal(55f, plus.noteScore.rate);
        Assert.Equal(RANK.Noob, plus.rank);
        Assert.Equal(192500, plus.noteScore.score);
        Assert.False(plus.isFullCombo);

        // With Miss as the cut judge, Bad keeps the combo, so all four notes hit and the full
        // combo holds.
        var off = Play(JUDGE.Miss, JUDGE.Perfect, JUDGE.Great, JUDGE.Bad, JUDGE.Good);
        Assert.Equal(4, off.noteScore.highCombo);
        Assert.Equal(4, off.noteScore.hitCount);
        Assert.True(off.isFullCombo);
    }

    [Fact]
    public void ScoreBaseRulesAndOldRecordConversion()
    {
        // The old noteScore array is read in the order perfect, great, good, bad, miss, so Sum is
        // 5+4+3+2+1 = 15.
        var old = new ScoreBase("song", new OldHighScoreData.OldHighScoreRecord {
            rank = RANK.Pro, isFullCombo = true, noteScore = new[] { 5, 4, 3, 2, 1 }, rate = 80.5f, score = 200000 });
        Assert.Equal("song", old.rootFileName);
        Assert.Equal(RANK.Pro, old.rank);
        Assert.Equal((5, 4, 3, 2, 1, 15), (old.noteScore.perfect, old.noteScore.great, old.noteScore.good, old.noteScore.bad, old.noteScore.miss, old.noteScore.Sum));
        Assert.Equal((80.5f, 200000), (old.noteScore.rate, old.noteScore.score));
        Assert.True(old.IsFullCombo());
        // IsFullCombo(false) is false here even though the stored flag is true.
        Assert.False(old.IsFullCombo(false));

        var best = Play(JUDGE.Bad, JUDGE.Perfect, JUDGE.Perfect, JUDGE.Perfect);
        Assert.True(best > old);
        Assert.True(old < best);
        // Subtraction is field by field: 3 − 5 = −2 perfect, 350000 − 200000 = 150000, 100 − 80.5
        // = 19.5, and the rank difference comes out as Noob.
        var difference = best - old;
        Assert.Equal((-2, 150000, 19.5f, RANK.Noob), (difference.noteScore.perfect, difference.noteScore.score, difference.noteScore.rate, difference.rank));

        // The flag alone is not enough; a score with no notes is not a full combo.
        Assert.False(new ScoreBase { isFullCombo = true }.IsFullCombo());

        var oneMiss = Play(JUDGE.Miss, JUDGE.Perfect, JUDGE.Bad, JUDGE.Miss);
        // With Miss as the cut judge and one Miss, IsArchiveNooo(false) is true but
        // IsArchiveNooo(true) is false, and a miss-free score gives false.
        Assert.True(oneMiss.IsArchiveNooo(false));
        Assert.False(oneMiss.IsArchiveNooo(true));
        Assert.False(best.IsArchiveNooo(false));
    }
}
