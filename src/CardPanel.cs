/*
 * Lists the story save's held cards in a fixed set of CardObject slots. UpdateCardPanel copies
 * haveCards and passes them to SetupCardList, which fills the first slots from the resource
 * bundle, hides the other slots and the detail panel, and shows noCard when there are no cards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CardPanel : MonoBehaviour {
    [SerializeField] GameObject panel = null;
    [SerializeField] GameObject noCard = null;

    [SerializeField] CardObject[] cardObjects = null;

    protected void Start() {
        UpdateCardPanel();
    }

    public virtual void UpdateCardPanel() {
        var cardList = new List<HaveCard>();

        for (var i=0;i<BundlePackage.storyBundle.value.haveCards.Count;i++) {
            cardList.Add(BundlePackage.storyBundle.value.haveCards[i]);
        }

        SetupCardList(cardList, cardList.Count);
    }

    protected void SetupCardList(List<HaveCard> cardList, int haveCount) {
        for (var i=0;i<cardObjects.Length;i++) {
            // Cards beyond the number of slots are not shown.
            cardObjects[i].gameObject.SetActive(i < haveCount);
            if (i < haveCount) {
                var card = BundlePackage.resourceBundle.GetCard(cardList[i].id, cardList[i].level);
                cardObjects[i].Setup(card);
            }
        }

        if (panel != null) {
            panel.gameObject.SetActive(false);
        }
        
        if (noCard != null) {
            noCard.gameObject.SetActive(haveCount <= 0);
        }
    }

    public void SwitchPanel(bool isShow) {
        panel.gameObject.SetActive(isShow);
    }
}
