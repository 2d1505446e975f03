using System;

namespace Lordetra.UserRecord
{
    /// <summary>
    /// Judge counts, combo, rate and score of one play. A struct, so a copy never shares its counts.
    /// </summary>
    [Serializable]
    public struct RecordNote
    {
        public int perfect, great, good, bad, miss;
        public int highCombo;
        public int hitCount;
        public float rate;
        public int score;

        public int Sum => perfect + great + good + bad + miss;

        public bool IsValid() => Sum > 0;

        /// <summary>
        /// Cleared with exactly one miss; in plus mode a bad counts as one too, as in IsFullCombo.
        /// </summary>
        public bool IsArchiveNooo(bool isPlusMode) => IsValid() && miss + (isPlusMode ? bad : 0) == 1;

        public void Convert(int[] oldNoteScore)
        {
            perfect = oldNoteScore[(int)JUDGE.Perfect];
            great = oldNoteScore[(int)JUDGE.Great];
            good = oldNoteScore[(int)JUDGE.Good];
            bad = oldNoteScore[(int)JUDGE.Bad];
            miss = oldNoteScore[(int)JUDGE.Miss];
        }

        public static RecordNote operator -(RecordNote value, RecordNote target)
        {
            var note = new RecordNote();
            note.perfect = value.perfect - target.perfect;
            note.great = value.great - target.great;
            note.good = value.good - target.good;
            note.bad = value.bad - target.bad;
            note.miss = value.miss - target.miss;
            note.highCombo = value.highCombo - target.highCombo;
            note.hitCount = value.hitCount - target.hitCount;
            return note;
        }
    }
}
