using System;

namespace Lordetra.OldUserRecord
{
    /// <summary>
    /// The older high-score format, which ScoreBase converts from.
    /// </summary>
    public class OldHighScoreData
    {
        [Serializable]
        public class OldHighScoreRecord
        {
            public RANK rank;
            public bool isFullCombo;
            /// <summary>
            /// Judge counts indexed by JUDGE, Perfect to Miss.
            /// </summary>
            public int[] noteScore;
            public float rate;
            public int score;
        }
    }
}
