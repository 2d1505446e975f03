/*
 * Displays a Card and plays its named animation clips. Setup fills the name, icon, grade label and
 * colour, frame and description from the card, and OnChangeNextLevel levels the held card up and
 * reruns Setup to redraw it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CardObject : UIButton {
    [SerializeField] Animation anim = null;
    [SerializeField] Image cardFrameImage  = null;
    [SerializeField] Image iconImage   = null;
    [SerializeField] TMP_Text nameText = null;
    [SerializeField] TMP_Text gradeText = null;
    [SerializeField] TMP_Text contextText = null;

    [SerializeField] GameObject panel = null;
    
    Card card;

    public virtual void Setup(Card card) {
        this.card = card;

        if (card.isLevelCard && card.isMaxLevel) {
            // The rich-text size tag draws MAX smaller; only level cards at their last level get
            // it.
            nameText.text = card.name + " <size=90%>MAX</size>";
        }
        else {
            nameText.text = card.name;
        }
        iconImage.sprite = card.sprite;
        gradeText.text = card.type.ToKorea();
        gradeText.color = BundlePackage.resourceBundle.GetCardTypeColor(card.type);
        cardFrameImage.sprite = BundlePackage.resourceBundle.GetCardFrame(card.type);
        if (card.isLevelCard) {
            // The context's {0} gets the value for the current level.
            contextText.text = string.Format(card.context, card.Value);
        }
        else {
            contextText.text = card.context;
        }
    }

    public void Disable() {
        panel.SetActive(false);
    }

    public void Appear() {
        panel.SetActive(true);
        anim.Play("CardAppear");
    }

    public void Show() {
        anim.Play("CardShow");
    }

    public void Hide() {
        anim.Play("CardHide");
    }

    public void Select() {
        anim.Play("CardSelect");
    }

    public void ShowLevelUp() {
        anim.Play("CardLevelUp");
    }

    public void OnChangeNextLevel() {
        // At max level LevelUp changes nothing, but Setup still redraws.
        card.LevelUp();
        Setup(card);
    }
}
