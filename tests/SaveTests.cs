/*
 * Checks that the story save is not written as plain JSON, that it survives a restart, and that an
 * old story file is taken in when the newer store has none.
 */
using System.IO;
using Xunit;

public class SaveTests : SceneTest
{
    [Fact]
    public void SaveIsEncryptedAndSurvivesANewStart()
    {
        StartGame();
        BundlePackage.storyBundle.value.hp = 42;
        BundlePackage.storyBundle.Save();

        // The field name is absent from PlayerPrefs.json, which shows the saved content is not
        // stored as plain JSON.
        Assert.DoesNotContain("maxHp", File.ReadAllText("PlayerPrefs.json"));
        StartGame();
        Assert.Equal(42, BundlePackage.storyBundle.value.hp);
    }

    [Fact]
    public void SaveIsTakenFromItsOldFileWhenTheKeyHasNone()
    {
        File.WriteAllText(Paths.FILE_STORY, CryptManager.Encrypt("{\"haveCards\":[{\"id\":8,\"level\":2,\"name\":\"BMW\"}],\"maxHp\":120,\"hp\":7}"));
        StartGame();
        Assert.Equal((7, 120, CARD.Bmw), (BundlePackage.storyBundle.value.hp, BundlePackage.storyBundle.value.maxHp, BundlePackage.storyBundle.value.haveCards[0].id));

        // HP still reads 7 after the old file is deleted, so the first start copied its data into
        // the newer store.
        File.Delete(Paths.FILE_STORY);
        StartGame();
        Assert.Equal(7, BundlePackage.storyBundle.value.hp);
        Assert.Equal("7 / 120", Text("StoryLifePanel.Life"));
    }
}
