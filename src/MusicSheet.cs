using System;

public class MusicSheet {
    [Serializable]
    public class SheetData {
        public MODE mode;
        public BEAT_METER beatMeter;
    }
}

[Serializable]
public class MusicInfo {
    public string title;
    public string fileName;
}
