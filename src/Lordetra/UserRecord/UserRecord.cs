/*
 * Holds play results for one chart and builds them during play. ScoreBase carries a file name,
 * rank, full-combo flag and a RecordNote of judgment counts, rate and score, and can be copied,
 * compared and subtracted. Record extends it: each AddJudge call updates counts, combo, rate and
 * score. GetScoreBase then returns a copy with hit count and rank filled in. Per-judgment score
 * values are fixed in the Record constructor from the chart's note count.
 */
using System;
using System.Text;
using UnityEngine;
using SharpDX.XAudio2;
using Debug = UnityEngine.Debug;
using Lordetra.OldUserRecord;
using Lordetra.Archivement;


namespace Lordetra.UserRecord
{
    [Serializable]
    public class ScoreBase
    {
        public string rootFileName;

        // enum
        public RANK rank;
        public bool isFullCombo;

        // data
        public RecordNote noteScore;


        public ScoreBase()
        {
            rootFileName = string.Empty;
            rank = RANK.None;
            isFullCombo = false;
            noteScore = new RecordNote();
        }

        public ScoreBase(string rootFileName, OldHighScoreData.OldHighScoreRecord old)
        {
            this.rootFileName = rootFileName;

            // Rank, full-combo flag, note counts, rate and score are carried over from the older
            // record format.
            rank = old.rank;
            isFullCombo = old.isFullCombo;
            noteScore.Convert(old.noteScore);
            noteScore.rate = old.rate;
            noteScore.score = old.score;
        }

        /// <summary>
        /// Record.GetScoreBase adjusts the copy returned here, so the live record's rank and hit
        /// count stay as they are.
        /// </summary>
        public ScoreBase GetCopy()
        {
            var score = new ScoreBase();

            score.rootFileName = rootFileName;

            score.rank = rank;
            score.isFullCombo = isFullCombo;

            // RecordNote is a struct, so the copy gets its own note counts.
            score.noteScore = noteScore;

            return score;
        }

        /// <summary>
        /// Overwrites this instance's fields from value, the reverse of GetCopy.
        /// </summary>
        public void Setup(ScoreBase value)
        {
            rootFileName = value.rootFileName;
            rank = value.rank;
            isFullCombo = value.isFullCombo;
            noteScore = value.noteScore;
        }

        public bool IsArchiveNooo(bool isPlusMode) => noteScore.IsArchiveNooo(isPlusMode);

        /// <summary>
        /// A record with a score of zero or less never reports a full combo, whatever the stored
        /// flag says.
        /// </summary>
        public bool IsFullCombo()
        {
            if (noteScore.score <= 0) return false;
            return isFullCombo;
        }

        public bool IsPerfect() => rank == RANK.Kagae;

        public bool IsFullCombo(bool isPlusMode)
        {
            if (!noteScore.IsValid()) return false;
            // Misses always break a full combo; in plus mode Bads do too. Example: miss 0, bad 2
            // gives false in plus mode and true otherwise.
            return noteScore.miss + (isPlusMode ? noteScore.bad : 0) <= 0;
        }

        protected void JudgeFullCombo(bool isPlusMode) => isFullCombo = IsFullCombo(isPlusMode);

        /// <summary>
        /// Ordering looks only at score; rank, rate and counts are ignored.
        /// </summary>
        public static bool operator <(ScoreBase value, ScoreBase target)
            => value.noteScore.score < target.noteScore.score;


        public static bool operator >(ScoreBase value, ScoreBase target)
            => value.noteScore.score > target.noteScore.score;

        /// <summary>
        /// Counts come from RecordNote's own subtraction, then rate and score are set explicitly;
        /// rank is fixed to Noob, and the name and full-combo flag keep their defaults.
        /// </summary>
        public static ScoreBase operator -(ScoreBase value, ScoreBase target)
        {
            ScoreBase newScore = new ScoreBase();
            newScore.rank = RANK.Noob;
            newScore.noteScore = value.noteScore - target.noteScore;
            newScore.noteScore.rate = value.noteScore.rate - target.noteScore.rate;
            newScore.noteScore.score = value.noteScore.score - target.noteScore.score;
            return newScore;
        }
    }

    public class Record : ScoreBase
    {
        /// <summary>
        /// The score reached when every note is Perfect.
        /// </summary>
        private static readonly double MAX_SCORE = 350000;

        /// <summary>
        /// Indexed by JUDGE: Perfect 10, Great 7, Good 4, Bad 1, Miss 0. These are rate points and
        /// also tenths of a note's full score.
        /// </summary>
        private static readonly int[] JUDGE_PER_RATE = new int[] { 10, 7, 4, 1, 0 };
        /// <summary>
        /// Rate thresholds; the index of the first threshold above the rate becomes the RANK.
        /// </summary>
        private static readonly float[] GRADE_VALUE = new float[] { 75, 86, 91, 97, 100, 200 };

        readonly double[] JUDGE_PER_SCORE;
        readonly int MAX_NOTE, MAX_COMBO;

        public int Combo { get; private set; }

        int ratePoint;
        double scorePoint;
        JUDGE cutJudge;
        /// <summary>
        /// Counts the calls that carried an end judgment; it sets the rate's denominator.
        /// </summary>
        int endHitCount;

        public Record(JUDGE cutJudge, int maxNote, int maxCombo)
        {
            MAX_NOTE = maxNote;
            MAX_COMBO = maxCombo;

            Combo = 0;
            ratePoint = 0;
            scorePoint = 0;

            // Zero notes gives zero per note instead of dividing by zero. Example: 1000 notes
            // gives 350 per note, so Perfect 350, Great about 245, Good 140, Bad 35, Miss 0.
            double scorePerNote = MAX_NOTE <= 0 ? 0 : MAX_SCORE / MAX_NOTE;
            JUDGE_PER_SCORE = new double[(int)JUDGE.Count];
            for (int i = 0; i < JUDGE_PER_SCORE.Length; i++)
                JUDGE_PER_SCORE[i] = scorePerNote * (JUDGE_PER_RATE[i] * 0.1f);

            this.cutJudge = cutJudge;
        }

        /// <summary>
        /// judge updates counts and combo. Only an endJudge other than None changes rate and score.
        /// </summary>
        public void AddJudge(JUDGE judge, JUDGE endJudge)
        {
            switch (judge)
            {
                case JUDGE.Perfect: noteScore.perfect++; break;
                case JUDGE.Great: noteScore.great++; break;
                case JUDGE.Good: noteScore.good++; break;
                case JUDGE.Bad: noteScore.bad++; break;
                case JUDGE.Miss: noteScore.miss++; break;
            }


            // Any judgment at or worse than cutJudge resets the combo: with cutJudge Bad, Bad and
            // Miss reset it; with Miss, only Miss does.
            if (judge >= cutJudge) Combo = 0;
            else Combo++;

            if (noteScore.highCombo < Combo) noteScore.highCombo = Combo;

            if (endJudge != JUDGE.None)
            {
                endHitCount++;
                ratePoint += JUDGE_PER_RATE[(int)endJudge];
                float maxRatePoint = endHitCount * JUDGE_PER_RATE[(int)JUDGE.Perfect];
                // Rate is a percent with two decimals. Example: end judgments Perfect, Great and
                // Good give 21/30 = 0.7, then 7000, then 70.00.
                noteScore.rate = Mathf.RoundToInt((ratePoint / maxRatePoint) * 10000) * 0.01f;

                scorePoint += JUDGE_PER_SCORE[(int)endJudge];
                // Once Perfects reach MAX_COMBO, the score is forced to exactly 350000, so
                // fractional per-note values cannot leave it short.
                if (noteScore.perfect >= MAX_COMBO) scorePoint = MAX_SCORE;
                noteScore.score = Mathf.RoundToInt((float)scorePoint);

            }

            int noteCount = noteScore.Sum;
            // Once judged notes reach MAX_COMBO the full-combo flag is recomputed, with plus mode
            // taken to mean cutJudge is Bad.
            if (noteCount > 0 && noteCount >= MAX_COMBO) JudgeFullCombo(cutJudge == JUDGE.Bad);
        }

        public ScoreBase GetScoreBase()
        {
            ScoreBase score = GetCopy();

            score.noteScore.hitCount = score.noteScore.perfect;
            score.noteScore.hitCount += score.noteScore.great;
            score.noteScore.hitCount += score.noteScore.good;
            // Bads count as hits only when cutJudge is Miss, the case where a Bad does not break
            // combo.
            if (cutJudge > JUDGE.Bad) score.noteScore.hitCount += score.noteScore.bad;

            score.rank = RANK.Noob;
            // Example: rate 92.5 passes 75, 86 and 91 and is below 97 at index 3, giving Bob; a
            // rate of 100 reaches index 5, Kagae.
            for (int i = 0; i < GRADE_VALUE.Length; i++)
            {
                if (score.noteScore.rate < GRADE_VALUE[i])
                {
                    score.rank = (RANK)i;
                    break;
                }
            }

            return score;
        }

    }
}
