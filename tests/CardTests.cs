/*
 * Checks card data and the UI that shows it. The first test drives Card on its own. The others
 * call StartGame, find scene objects by dotted path and read their text, visibility and sprites.
 * Each test starts from its own empty save folder, given by the SceneTest base. Assertions placed
 * before Host.Run check the state the scene is in first, and those after it check the state the
 * run leaves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardTests : SceneTest
{
    [Fact]
    public void CardLevelsUpToItsCapAndPromotesPassives()
    {
        // The three trailing numbers are the values for each level: level 1 reads 10, and each
        // LevelUp moves to the next value.
        var card = new Card(CARD.Break, CARD_TYPE.Passive1, null, true, 1f, "브레이크", "{0}%", 10, 20, 30);
        Assert.Equal((1, 10, false), (card.level, card.Value, card.isMaxLevel));

        // While the card is below its cap, LevelUp returns true and moves a passive card up one
        // passive type, from Passive1 to Passive2 to Passive3.
        Assert.True(card.LevelUp());
        Assert.Equal((CARD_TYPE.Passive2, 20), (card.type, card.Value));
        Assert.True(card.LevelUp());
        Assert.Equal((CARD_TYPE.Passive3, 30, true), (card.type, card.Value, card.isMaxLevel));
        // With three values the cap is level 3, so this LevelUp returns false and the level stays
        // at 3.
        Assert.False(card.LevelUp());
        Assert.Equal(3, card.level);

        // GetCopy yields a card reading the first value, 10, even though the source card is maxed.
        Assert.Equal(10, card.GetCopy().Value);
        Assert.Equal("에픽", card.type.ToKorea());
        Assert.Equal("꽝", CARD_TYPE.Nothing.ToKorea());
    }

    [Fact]
    public void CardObjectShowsTheCardAndLevelsUpOnItsAnimationEvent()
    {
        StartGame();
        var slot = Find<CardObject>("CardResult.Card0");

        // Level 3 is Bmw's cap, so the name gets a sized MAX suffix and the grade text, color and
        // frame all follow Passive3.
        slot.Setup(BundlePackage.resourceBundle.GetCard(CARD.Bmw, 3));
        Assert.Equal("BMW <size=90%>MAX</size>", Text("CardResult.Card0.Name"));
        Assert.Equal("에픽", Text("CardResult.Card0.Grade"));
        Assert.Equal(BundlePackage.resourceBundle.GetCardTypeColor(CARD_TYPE.Passive3), Find<TMPro.TMP_Text>("CardResult.Card0.Grade").color);
        Assert.Equal("Passive3", Find<Image>("CardResult.Card0.Frame").sprite.name);
        Assert.Equal("Bmw", Find<Image>("CardResult.Card0.Icon").sprite.name);
        Assert.Equal("최대 체력이 30 증가합니다.", Text("CardResult.Card0.Context"));

        // The same slot is set up again to check that Setup replaces the name and context, and
        // that a level-1 card gets no MAX suffix.
        slot.Setup(BundlePackage.resourceBundle.GetCard(CARD.Water, 1));
        Assert.Equal("물", Text("CardResult.Card0.Name"));
        Assert.Equal("체력을 20 회복합니다.", Text("CardResult.Card0.Context"));

        slot.Setup(BundlePackage.resourceBundle.GetCard(CARD.Break, 1));
        // ShowLevelUp alone leaves the card as it is; the level up comes from its animation event,
        // so the context and grade change only after Host.Run.
        slot.ShowLevelUp();
        Host.Run();
        Assert.Equal("노트 속도가 20% 느려집니다.", Text("CardResult.Card0.Context"));
        Assert.Equal("레어", Text("CardResult.Card0.Grade"));
    }

    [Fact]
    public void CardPanelShowsTheStorySaveCards()
    {
        StartGame();
        Assert.True(Shown("CardPanel.NoCard"));
        Assert.False(Shown("CardPanel.Card0"));

        // The cards are put in the story save and saved before StartGame, because the panel shows
        // what the save holds when the scene starts.
        BundlePackage.storyBundle.value.haveCards.Add(new HaveCard { id = CARD.Noobpro, level = 2, name = "눕프로" });
        BundlePackage.storyBundle.value.haveCards.Add(new HaveCard { id = CARD.Pop, level = 1, name = "팝" });
        BundlePackage.storyBundle.Save();
        StartGame();

        Assert.False(Shown("CardPanel.NoCard"));
        Assert.False(Shown("CardPanel.Panel"));
        Assert.Equal("미스 판정을 2회 무시합니다.", Text("CardPanel.Card0.Context"));
        Assert.Equal("팝", Text("CardPanel.Card1.Name"));
        Assert.True(Shown("CardPanel.Card1"));
        Assert.False(Shown("CardPanel.Card2"));

        // The detail panel stays hidden even when cards exist, until SwitchPanel(true) opens it.
        Find<CardPanel>("CardPanel").SwitchPanel(true);
        Assert.True(Shown("CardPanel.Panel"));
    }

    [Fact]
    public void CardResultShowsTheOldLevelLevelsUpAndAddsBmwHp()
    {
        StartGame();
        var result = Find<CardResult>("CardResult");
        // A level-2 card is passed in, so the card first shows its old level's text, and the max
        // and current HP already read 110 before the run.
        result.StartCoroutine(result.IEResult(new List<HaveCard> { new HaveCard { id = CARD.Bmw, level = 2, name = "BMW" } }));

        Assert.True(Shown("CardResult.Panel"));
        Assert.Equal("최대 체력이 10 증가합니다.", Text("CardResult.Card0.Context"));
        Assert.Equal((110, 110), (BundlePackage.storyBundle.value.maxHp, BundlePackage.storyBundle.value.hp));
        Assert.Equal("110 / 110", Text("StoryLifePanel.Life"));
        Assert.Null(Text("SystemPopup.Message"));

        // After the run the card shows the next level's text and the popup appears; only slot 0 is
        // shown for a single card.
        Host.Run();
        Assert.Equal("최대 체력이 20 증가합니다.", Text("CardResult.Card0.Context"));
        Assert.Equal("소지 카드의 레벨이 증가했습니다.", Text("SystemPopup.Message"));
        Assert.True(Shown("SystemPopup.Panel"));
        Assert.False(Shown("CardResult.Card1"));
    }

    [Fact]
    public void CardActivatorFillsTheFirstFreePanel()
    {
        StartGame();
        var activator = Find<CardActivator>("CardActivator");
        // Each ActivateCard fills the first panel that is not active, so Water takes panel 0 and
        // Pop panel 1.
        activator.ActivateCard(new HaveCard { id = CARD.Water, name = "물" });
        activator.ActivateCard(new HaveCard { id = CARD.Pop, name = "팝" });
        activator.ActivateCard(new HaveCard { id = CARD.Thief, name = "도둑" });

        Assert.True(Shown("CardActivePanel0.Panel"));
        Assert.Equal("물", Text("CardActivePanel0.Text"));
        Assert.Equal("Water", Find<Image>("CardActivePanel0.Image").sprite.name);
        Assert.Equal("팝", Text("CardActivePanel1.Text"));

        // Once the run ends, panel 0 is inactive again, so the next activation goes back to panel
        // 0.
        Host.Run();
        Assert.False(Find<CardActivePanel>("CardActivePanel0").isActive);
        activator.ActivateCard(new HaveCard { id = CARD.Thief, name = "도둑" });
        Assert.Equal("도둑", Text("CardActivePanel0.Text"));
    }
}
