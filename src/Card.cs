/*
 * Defines a card whose effect value grows with its level, plus an extension that turns a CARD_TYPE
 * into its display label. A card's level runs from 1 to the length of its values array; LevelUp
 * moves it up one step and shifts Passive1 to Passive2 to Passive3.
 */
using UnityEngine;

[System.Serializable]
public class Card {
    public string name;
    public string context;
    public CARD id;
    public CARD_TYPE type;
    public int level;
    public int maxLevel;
    public bool isPassive;
    public float weight;
    public Sprite sprite;
    public int[] values;

    public bool isMaxLevel {
        get {
            return level >= maxLevel;
        }
    }
    public bool isLevelCard {
        get {
            return maxLevel > 1;
        }
    }
    public int Value {
        get {
            // level is 1-based: at level 2 this reads values[1].
            return values[level - 1];
        }
    }
    public Card (CARD id, CARD_TYPE type, Sprite sprite, bool isPassive, float weight, string name, string context, params int[] values) {
        this.id = id;
        this.type = type;
        this.sprite = sprite;
        this.isPassive = isPassive;
        this.weight = weight;
        this.name = name;
        this.context = context;
        this.values = values;

        this.level = 1;
        this.maxLevel = values.Length;
    }

    public Card GetCopy() {
        // The copy starts back at level 1 and shares this card's values array.
        return new Card(id, type, sprite, isPassive, weight, name, context, values);
    }

    public bool LevelUp() {
        if (this.level < this.maxLevel) {
            this.level = Mathf.Clamp(level + 1, 0, this.maxLevel);
            switch (type) {
                case CARD_TYPE.Passive1:
                    type = CARD_TYPE.Passive2;
                    break;
                case CARD_TYPE.Passive2:
                    type = CARD_TYPE.Passive3;
                    break;
            }
            return true;
        }
        return false;
    }
}

public static class CardConvert {
    static string[] typeKorea = new string[] { "노말", "레어", "에픽", "약화", "아이템", "제니훈", "꽝" };

    public static string ToKorea(this CARD_TYPE type) {
        // Indexes by the enum's numeric value, so the table's seven labels must follow the enum's
        // order.
        return typeKorea[(int)type];
    }
}
