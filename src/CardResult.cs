/*
 * Plays the result for cards that gained a level, as a coroutine. Each card is shown one level
 * below its stored level with the level-up animation, and a Bmw card adds its value to both the
 * story max hp and current hp. After timed waits a system message appears and every slot hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardResult : MonoBehaviour {
    [SerializeField] StoryLifePanel hpBar  = null;
    [SerializeField] GameObject panel      = null;
    [SerializeField] CardObject[] cardObjects = null;

    void Start() {
        panel.SetActive(false);

        foreach (var obj in cardObjects) {
            obj.gameObject.SetActive(false);
        }
    }

    public IEnumerator IEResult(List<HaveCard> levelUpCard) {
        // An empty list ends the coroutine at once without showing the panel.
        if (levelUpCard.Count > 0) {
            panel.SetActive(true);
            for (int i=0;i<levelUpCard.Count;i++) {
                cardObjects[i].gameObject.SetActive(true);
                var card = BundlePackage.resourceBundle.GetCard(levelUpCard[i].id, levelUpCard[i].level - 1);
                cardObjects[i].Setup(card);
                cardObjects[i].ShowLevelUp();
                if (card.id == CARD.Bmw) {
                    BundlePackage.storyBundle.value.maxHp += card.Value;
                    BundlePackage.storyBundle.value.hp += card.Value;
                    hpBar.UpdateLifeState();
                }
            }

            yield return new WaitForSeconds(1.8f);
            // Shown 1.8 seconds after the level-up animations start, then slots hide 0.6 seconds
            // later.
            Singleton<SystemPopup>.Instance.Show("소지 카드의 레벨이 증가했습니다.");

            yield return new WaitForSeconds(0.6f);
            foreach (var obj in cardObjects) {
                obj.Hide();
            }
        }
    }
}
