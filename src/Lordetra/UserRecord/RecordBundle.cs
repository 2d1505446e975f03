using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lordetra.UserRecord
{
    /// <summary>
    /// The player's result for one song in one GAMEMODE.
    /// </summary>
    [Serializable]
    public class MusicRecord
    {
        public GAMEMODE mode;
        public ScoreBase score = new ScoreBase();
        public MUSIC_STATE state;
        public int playCount;
    }

    [Serializable]
    public class UserRecordData
    {
        public List<MusicRecord> records = new List<MusicRecord>();
    }

    /// <summary>
    /// The score record, kept under Paths.KEY_SAVE_RECORD.
    /// </summary>
    [CreateAssetMenu(fileName = "Record")]
    public class RecordBundle : SaveBundle<UserRecordData>
    {
    }
}
