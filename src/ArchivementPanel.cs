/*
 * Keeps Inspector references for an achievement panel's icon, title, description, rank toggles and
 * ArchivementReward rows.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ArchivementPanel : MonoBehaviour
{
    [SerializeField] Image iconImage = null;
    [SerializeField] TMP_Text titleText = null;
    [SerializeField] TMP_Text descriptionText = null;

    [SerializeField] Toggle[] ranks = null;

    [SerializeField] ArchivementReward[] rewards = null;

    public void Setup()
    {

    }
}
