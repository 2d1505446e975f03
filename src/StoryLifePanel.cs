using UnityEngine;
using TMPro;

public class StoryLifePanel : MonoBehaviour {
    [SerializeField] TMP_Text lifeText = null;

    void Start() {
        UpdateLifeState();
    }

    public void UpdateLifeState() {
        var story = BundlePackage.storyBundle.value;
        lifeText.text = string.Format("{0} / {1}", story.hp, story.maxHp);
    }
}
