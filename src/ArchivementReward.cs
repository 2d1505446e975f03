/*
 * Keeps Inspector references for one reward row: description, progress text and fill, completion
 * image and reward text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ArchivementReward : MonoBehaviour
{
    [SerializeField] TMP_Text descriptionText = null;
    [SerializeField] TMP_Text progressText = null;
    [SerializeField] Image progressFill = null;
    [SerializeField] Image completeImage   = null;
    [SerializeField] TMP_Text rewardText = null;

    public void Setup() {
    }
}
