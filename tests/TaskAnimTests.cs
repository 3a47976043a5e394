/*
 * These tests cover the task banner animation while the guide is active, and the language popup.
 * The first starts a game, disables the task button's collider and plays the banner forward and
 * back with time steps. It checks positions, visibility, the guide step, that the button is
 * re-enabled and that the end callback fires once. The second needs no server, only a reset
 * engine.
 */
using UnityEngine;
using Xunit;

public class TaskAnimTests
{
    [Fact]
    public void TheBannerSlidesInAndDuringTheGuideMovesItOn()
    {
        using (TestGame game = TestGame.Start())
        {
            BoxCollider taskBt = MainUIController.instance.taskBtCompelete.GetComponent<BoxCollider>();
            // The collider starts disabled so the test can see the forward play re-enable it.
            taskBt.enabled = false;
            int step = GuideManager.GetInstance().GetStep();
            // The guide must be running for the forward play to advance its step.
            Assert.True(GuideManager.GetInstance().IsGuiding());
            GameObject banner = Object.Instantiate(Resources.Load("GuiPrefab/TaskBanner")) as GameObject;
            TaskAnim anim = banner.GetComponent<TaskAnim>();

            anim.PlayForward();
            // 3.6 s covers the whole forward play, so the final values can be checked.
            Engine.Step(3.6f);
            Assert.Equal(640f, banner.transform.localPosition.x, 2);
            Assert.True(anim.taskIcon.activeSelf);
            Assert.Equal(14f, anim.taskIcon.transform.localPosition.y, 2);
            Assert.Equal(1f, anim.taskIcon.GetComponent<UISprite>().alpha, 2);
            Assert.False(anim.ImgAnim.activeSelf);
            Assert.Equal(step + 1, GuideManager.GetInstance().GetStep());
            Assert.True(taskBt.enabled);

            int ended = 0;
            // The end callback fires between 0.9 s and 1.2 s, leaving the banner at x = 169.
            anim.PlayReverse(() => ended++);
            Engine.Step(0.9f);
            Assert.Equal(0, ended);
            Engine.Step(0.3f);
            Assert.Equal(1, ended);
            Assert.Equal(169f, banner.transform.localPosition.x, 2);
            // Further time must not call the callback again.
            Engine.Step(1);
            Assert.Equal(1, ended);
        }
    }

    [Fact]
    public void TheLanguageListShowsTheKnownLanguagesAndSetsTheChosenOne()
    {
        // Only the engine is reset here, since the popup needs no server or profile.
        Engine.Reset();
        GameObject view = Object.Instantiate(Resources.Load("GuiPrefab/LanguageSelection")) as GameObject;
        // One frame lets the popup fill its items from Localization.
        Engine.Frame();
        UIPopupList list = view.GetComponent<UIPopupList>();
        Assert.Equal(Localization.knownLanguages, list.items.ToArray());
        Assert.Equal(Localization.language, list.value);
        // Setting the popup's value writes straight through to Localization.language.
        list.value = "French";
        Assert.Equal("French", Localization.language);
        list.value = "English";
        Assert.Equal("English", Localization.language);
    }
}
