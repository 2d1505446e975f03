/// <summary>
/// The save keys in PlayerPrefs, and the files under persistentDataPath where an older version kept
/// the same saves.
/// </summary>
public static class Paths
{
    public const string KEY_SAVE_RECORD = "SaveRecord";
    public const string KEY_SAVE_STORY = "SaveStory";
    public const string KEY_SAVE_ARCHIVEMENT = "SaveArchivement";

    public const string FILE_RECORD = "record.dat";
    public const string FILE_STORY = "story.dat";
    public const string FILE_ARCHIVEMENT = "archivement.dat";
}
