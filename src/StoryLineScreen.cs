/// <summary>
/// Plays a three-panel intro, each panel a sprite, a typed line from storyText and a sound,
/// advancing on Invoke timers and finally pushing the map screen. storyCounter holds the panel
/// shown (0 to 2, and 3 once the map is pushed), and SkipBtnCallBack uses it to cancel the pending
/// timer and jump one step ahead. storyText needs at least three entries.
/// </summary>
public class StoryLineScreen : BaseMenu
{
    public UnityEngine.Sprite story1;
    public UnityEngine.Sprite story2;
    public UnityEngine.Sprite story3;
    public UnityEngine.GameObject previousStoryGO;
    public UnityEngine.UI.Image bg;
    private int storyCounter;
    public string[] storyText;
    public UITextTypeWriter storyTextLabel;

    private void Start()
    {
        this.Invoke("ShowBG", 0.1f);
    }

    private void ShowBG()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.scene1);
        this.previousStoryGO.SetActive(false);
        this.bg.gameObject.SetActive(true);
        this.ShowStory1();
    }

    public void SkipBtnCallBack()
    {
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.click);
        // Example: during panel one (counter 0), a skip makes the counter 1, cancels the pending
        // ShowStory2 and does its work directly, then schedules ShowStory3 after 5.5 s instead of
        // 6. Past 3 no case matches, so further skips do nothing.
        ++this.storyCounter;
        switch (this.storyCounter)
        {
            case 1:
                this.CancelInvoke("ShowStory2");
                this.Invoke("ShowStory3", 5.5f);
                this.bg.sprite = this.story2;
                this.storyTextLabel.StartTyping(this.storyText[1]);
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.scene2);
                break;
            case 2:
                this.CancelInvoke("ShowStory3");
                this.Invoke("PushMapScreen", 7f);
                this.bg.sprite = this.story3;
                this.storyTextLabel.StartTyping(this.storyText[2]);
                SoundManager.Instance.Play_OneShot(SoundManager.Instance.scene3);
                break;
            case 3:
                // Stops any panel sound still playing before leaving for the map.
                SoundManager.Instance.oneshot.Stop();
                this.CancelInvoke("PushMapScreen");
                MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
                break;
        }
    }

    private void ShowStory1()
    {
        this.storyCounter = 0;
        this.storyTextLabel.StartTyping(this.storyText[0]);
        this.Invoke("ShowStory2", 4.5f);
    }

    private void ShowStory2()
    {
        this.storyCounter = 1;
        this.bg.sprite = this.story2;
        this.storyTextLabel.StartTyping(this.storyText[1]);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.scene2);
        this.Invoke("ShowStory3", 6f);
    }

    private void ShowStory3()
    {
        this.storyCounter = 2;
        this.bg.sprite = this.story3;
        this.storyTextLabel.StartTyping(this.storyText[2]);
        SoundManager.Instance.Play_OneShot(SoundManager.Instance.scene3);
        this.Invoke("PushMapScreen", 7f);
    }

    private void PushMapScreen()
    {
        this.storyCounter = 3;
        MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
    }
}
