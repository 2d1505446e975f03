/*
 * Shows an activated card's sprite and name with an animation. isActive stays true from Active
 * until the animation event calls OnEndActive, which is how CardActivator finds a free panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CardActivePanel : MonoBehaviour
{
    [SerializeField] private GameObject panel;
    [SerializeField] private Animation anim;

    [SerializeField] private Image cardImage;
    [SerializeField] private TMP_Text cardText;

    public bool isActive { get; private set; }

    private void Start()
    {
        panel.SetActive(false);
    }

    public void Active(HaveCard card)
    {
        panel.SetActive(true);
        // The sprite comes from the resource bundle by id.
        cardImage.sprite = BundlePackage.resourceBundle.GetCardSprite(card.id);
        cardText.text = card.name;

        isActive = true;
        anim.Play();
    }

    /// <summary>
    /// Called by an event at the end of the panel's animation.
    /// </summary>
    public void OnEndActive()
    {
        isActive = false;
    }
}
