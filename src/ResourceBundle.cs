using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The card table and its art. Sprites come in by CARD, frames by CARD_TYPE, in the enums' order.
/// </summary>
[CreateAssetMenu(fileName = "Resource")]
public class ResourceBundle : ScriptableObject
{
    [SerializeField] Sprite[] cardSprites = null;
    [SerializeField] Sprite[] cardFrames = null;

    /// <summary>
    /// In CARD_TYPE order: 노말, 레어, 에픽, 약화, 아이템, 제니훈, 꽝.
    /// </summary>
    static readonly Color[] typeColors = new Color[] {
        new Color(1f, 1f, 1f), new Color(0.3f, 0.6f, 1f), new Color(0.7f, 0.3f, 1f),
        new Color(1f, 0.3f, 0.3f), new Color(0.4f, 0.9f, 0.4f), new Color(1f, 0.8f, 0.2f), new Color(0.5f, 0.5f, 0.5f)
    };

    private Dictionary<CARD, Card> cards;

    /// <summary>
    /// One card per CARD. A card with several values levels up to their count, and its context has
    /// {0} for the level's value; Bmw's values are the HP it adds.
    /// </summary>
    public void Init()
    {
        cards = new Dictionary<CARD, Card>();

        AddCard(CARD.Break, CARD_TYPE.Passive1, true, 1f, "브레이크", "노트 속도가 {0}% 느려집니다.", 10, 20, 30);
        AddCard(CARD.Tree, CARD_TYPE.Passive1, true, 1f, "세계수", "곡을 클리어하면 체력을 {0} 회복합니다.", 1, 2, 3);
        AddCard(CARD.Noobpro, CARD_TYPE.Passive1, true, 1f, "눕프로", "미스 판정을 {0}회 무시합니다.", 1, 2, 3);
        AddCard(CARD.Snail, CARD_TYPE.Debuff, false, 0.8f, "달팽이", "다음 곡의 노트 속도가 느려집니다.", 1);
        AddCard(CARD.TrueEye, CARD_TYPE.Passive1, true, 1f, "진실의 눈", "판정 범위가 {0}% 넓어집니다.", 5, 10, 15);
        AddCard(CARD.FalseEye, CARD_TYPE.Debuff, false, 0.8f, "거짓의 눈", "다음 곡의 판정 범위가 좁아집니다.", 1);
        AddCard(CARD.Penchi, CARD_TYPE.Item, false, 0.6f, "펜치", "다음 곡의 미스 판정 1회를 무시합니다.", 1);
        AddCard(CARD.Tool, CARD_TYPE.Equip, true, 0.4f, "연장", "그레이트 판정이 {0}% 확률로 퍼펙트가 됩니다.", 5, 10, 15);
        AddCard(CARD.Bmw, CARD_TYPE.Passive1, true, 1f, "BMW", "최대 체력이 {0} 증가합니다.", 10, 20, 30);
        AddCard(CARD.Water, CARD_TYPE.Item, false, 0.6f, "물", "체력을 20 회복합니다.", 20);
        AddCard(CARD.Gomem, CARD_TYPE.Passive1, true, 1f, "고멤", "콤보 보너스가 {0}% 증가합니다.", 5, 10, 15);
        AddCard(CARD.Subscribe, CARD_TYPE.Item, false, 0.6f, "구독", "다음 곡의 점수가 2배가 됩니다.", 2);
        AddCard(CARD.Pop, CARD_TYPE.Debuff, false, 0.8f, "팝", "다음 곡의 노트가 갑자기 나타납니다.", 1);
        AddCard(CARD.Thief, CARD_TYPE.Debuff, false, 0.8f, "도둑", "소지 카드 1장을 잃습니다.", 1);
        AddCard(CARD.Drops, CARD_TYPE.Nothing, false, 1f, "물방울", "아무 일도 일어나지 않습니다.", 0);
        AddCard(CARD.Wakcho, CARD_TYPE.Equip, true, 0.4f, "왁초", "체력 감소량이 {0}% 줄어듭니다.", 10, 20, 30);
        AddCard(CARD.Tree2, CARD_TYPE.Passive2, true, 0.5f, "세계수+", "곡을 클리어하면 체력을 {0} 회복합니다.", 3, 5);
        AddCard(CARD.Snail2, CARD_TYPE.Debuff, false, 0.5f, "달팽이+", "다음 곡의 노트 속도가 크게 느려집니다.", 1);
        AddCard(CARD.Break2, CARD_TYPE.Passive2, true, 0.5f, "브레이크+", "노트 속도가 {0}% 느려집니다.", 30, 40);
        AddCard(CARD.Tool2, CARD_TYPE.Equip, true, 0.2f, "연장+", "그레이트 판정이 {0}% 확률로 퍼펙트가 됩니다.", 20, 30);
        AddCard(CARD.Bmw2, CARD_TYPE.Passive2, true, 0.5f, "BMW+", "최대 체력이 {0} 증가합니다.", 30, 50);
        AddCard(CARD.Noobpro2, CARD_TYPE.Passive2, true, 0.5f, "눕프로+", "미스 판정을 {0}회 무시합니다.", 3, 5);
        AddCard(CARD.TrueEye2, CARD_TYPE.Passive2, true, 0.5f, "진실의 눈+", "판정 범위가 {0}% 넓어집니다.", 15, 20);
        AddCard(CARD.Wakcho2, CARD_TYPE.Equip, true, 0.2f, "왁초+", "체력 감소량이 {0}% 줄어듭니다.", 30, 40);
    }

    private void AddCard(CARD id, CARD_TYPE type, bool isPassive, float weight, string name, string context, params int[] values)
    {
        cards.Add(id, new Card(id, type, GetCardSprite(id), isPassive, weight, name, context, values));
    }

    /// <summary>
    /// A copy of the card, levelled up to level.
    /// </summary>
    public Card GetCard(CARD id, int level)
    {
        var card = cards[id].GetCopy();
        for (var i = 1; i < level; i++)
        {
            card.LevelUp();
        }
        return card;
    }

    public Sprite GetCardSprite(CARD id)
    {
        return cardSprites[(int)id];
    }

    public Sprite GetCardFrame(CARD_TYPE type)
    {
        return cardFrames[(int)type];
    }

    public Color GetCardTypeColor(CARD_TYPE type)
    {
        return typeColors[(int)type];
    }
}
