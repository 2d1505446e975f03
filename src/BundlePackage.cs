using UnityEngine;

/// <summary>
/// Sits in the first scene and loads every bundle for the others to read.
/// </summary>
public class BundlePackage : MonoBehaviour
{
    public static ResourceBundle resourceBundle;
    public static Lordetra.UserRecord.RecordBundle recordBundle;
    public static StoryBundle storyBundle;
    public static ArchivementBundle archivementBundle;

    [SerializeField] ResourceBundle resource = null;
    [SerializeField] Lordetra.UserRecord.RecordBundle record = null;
    [SerializeField] StoryBundle story = null;
    [SerializeField] ArchivementBundle archivement = null;

    /// <summary>
    /// The record is loaded before the achievements, whose Init checks the record's totals.
    /// </summary>
    void Awake()
    {
        resourceBundle = resource;
        resourceBundle.Init();

        recordBundle = record;
        recordBundle.Init(Paths.KEY_SAVE_RECORD, Paths.FILE_RECORD);

        storyBundle = story;
        storyBundle.Init(Paths.KEY_SAVE_STORY, Paths.FILE_STORY);

        archivementBundle = archivement;
        archivementBundle.Init(Paths.KEY_SAVE_ARCHIVEMENT, Paths.FILE_ARCHIVEMENT);
    }
}
