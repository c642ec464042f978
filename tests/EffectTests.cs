/*
 * Tests for the audio and effect components. SoundTests covers background music across scene
 * changes and the settings toggles that switch voice, effects and music with their icons.
 * EffectTests covers the timed effects: the win-pattern preview, the two countdowns, the popup,
 * the floating score and the connection log. Each test registers a scene whose build creates the
 * component, loads it, and then advances the simulated clock with Host.Run, checking sprites,
 * texts, active flags and Host.log along the way.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : GameTest
{
    /// <summary>
    /// Builds a music object with its own AudioSource; gameplay decides whether it acts as menu
    /// music or as music for a single play scene.
    /// </summary>
    static backGroundMusic Music(bool gameplay)
    {
        var go = new GameObject("music");
        var music = go.AddComponent<backGroundMusic>();
        music.isGamplayScene = gameplay;
        music.backGroundSoundSource = go.AddComponent<AudioSource>();
        return music;
    }

    /// <summary>
    /// Loads a scene and steps twice, as Load does, but without registering a build for it.
    /// </summary>
    static void Go(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Run(0);
        Host.Run(0);
    }

    [Fact]
    public void MenuMusicKeepsOneCopyFollowsTheSettingAndStopsElsewhere()
    {
        backGroundMusic second = null;
        // Both menu scenes build a music object; second records whether the copy from the second
        // scene survives.
        Host.Scene("Lobby", () => Music(false));
        Host.Scene("levelSelectionScene", () => second = Music(false));
        Go("Lobby");
        var first = Object.FindObjectOfType<backGroundMusic>();
        Assert.True(first.backGroundSoundSource.isPlaying && first.backGroundSoundSource.loop);

        Go("levelSelectionScene");
        // The first copy lives on through the scene change and the new copy is destroyed, so only
        // one plays.
        Assert.True(first != null && second == null);
        // Turning the music setting off stops playback at the next step without a scene change.
        gameAudioMangement.playMusic = false;
        Host.Run(0);
        Assert.False(first.backGroundSoundSource.isPlaying);

        gameAudioMangement.playMusic = true;
        // The menu music is silent in cardSelection even with the setting on, and it plays again
        // on the return to the Lobby.
        Go("cardSelection");
        Assert.False(first.backGroundSoundSource.isPlaying);
        Go("Lobby");
        Assert.True(first.backGroundSoundSource.isPlaying);
    }

    [Fact]
    public void GameplayMusicFollowsTheSettingAndStaysInItsScene()
    {
        backGroundMusic music = null;
        Load("playScene_4card", () => music = Music(true));
        // The setting is changed only after load, so playback follows it on each later step.
        gameAudioMangement.playMusic = false;
        Host.Run(0);
        Assert.False(music.backGroundSoundSource.isPlaying);
        gameAudioMangement.playMusic = true;
        Host.Run(0);
        Assert.True(music.backGroundSoundSource.isPlaying);

        Go("summeryScene");
        // Gameplay music does not outlive its scene: Unity's null check reports the destroyed
        // component as null.
        Assert.True(music == null);
    }

    [Fact]
    public void SettingsToggleVoiceEffectsAndMusicWithTheirIcons()
    {
        // Music is off before the scene loads, so its button starts on the mute icon while voice
        // and effects start unmuted.
        gameAudioMangement.playMusic = false;
        gameAudioMangement settings = null;
        Load("Lobby", () =>
        {
            settings = Make<gameAudioMangement>("settings");
            settings.VoiceBtn = Make<Image>("voice").gameObject.AddComponent<Button>();
            settings.soundEffectBtn = Make<Image>("effects").gameObject.AddComponent<Button>();
            settings.musicBtn = Make<Image>("music").gameObject.AddComponent<Button>();
            settings.voiceMute = new Sprite();
            settings.voiceUnmute = new Sprite();
            settings.soundMute = new Sprite();
            settings.soundUnmute = new Sprite();
            settings.musicMute = new Sprite();
            settings.musicUnmute = new Sprite();
        });
        Assert.Same(settings.voiceUnmute, settings.VoiceBtn.image.sprite);
        Assert.Same(settings.soundUnmute, settings.soundEffectBtn.image.sprite);
        Assert.Same(settings.musicMute, settings.musicBtn.image.sprite);

        settings.toggelPlayVoice();
        settings.toggelPlaySoundEffects();
        settings.toggelPlayMusic();

        // Each toggle flips its static flag and swaps its button's sprite: voice and effects go
        // off, music comes on.
        Assert.False(gameAudioMangement.playVoice || gameAudioMangement.playSoundEffects);
        Assert.True(gameAudioMangement.playMusic);
        Assert.Same(settings.voiceMute, settings.VoiceBtn.image.sprite);
        Assert.Same(settings.soundMute, settings.soundEffectBtn.image.sprite);
        Assert.Same(settings.musicUnmute, settings.musicBtn.image.sprite);
    }
}

public class EffectTests : GameTest
{
    [Fact]
    public void WinPatternPreviewCyclesThePatternsAndWraps()
    {
        cardPatternShow preview = null;
        Load("cardSelection", () =>
        {
            preview = Make<cardPatternShow>("preview");
            preview.cardPreview = Make<Image>("card");
            preview.timeDelay = 0.5f;
        });

        // The first pattern is recorded straight after load, and then one more after each 0.5 s
        // delay.
        var shown = new[] { preview.cardPreview.sprite.name }.ToList();
        for (int i = 0; i < 3; i++)
        {
            Host.Run(0.5f);
            shown.Add(preview.cardPreview.sprite.name);
        }

        // Three steps past pattern_1 land on pattern_1 again: the preview wraps after pattern_3.
        Assert.Equal(new[] { "pattern_1", "pattern_2", "pattern_3", "pattern_1" }, shown);
    }

    [Fact]
    public void LoserPanelCountsDownThenHides()
    {
        countDownTimer4LoserPanel timer = null;
        Load("summeryScene", () =>
        {
            timer = Make<countDownTimer4LoserPanel>("loser panel");
            timer.countDownTxt = Make<Text>("count");
        });
        timer.StartCountDown();
        // At 0.875 s the text still reads 00:05, and by 4.375 s it has counted down to 00:01.
        Host.Run(0.875f);
        Assert.Equal("00:05", timer.countDownTxt.text);
        Host.Run(3.5f);
        Assert.Equal("00:01", timer.countDownTxt.text);
        Assert.True(timer.gameObject.activeSelf);
        // The panel is still active at 00:01 and hides itself within the next 0.6 s.
        Host.Run(0.6f);
        Assert.False(timer.gameObject.activeSelf);
    }

    [Fact]
    public void BingoCountdownPulsesThenLoadsThePlayScene()
    {
        countDownTimer4bingo timer = null;
        Load("loadingGui", () =>
        {
            timer = Make<countDownTimer4bingo>("countdown");
            timer.countDownTxt = Make<Text>("count");
            timer.textToScale = new GameObject("pulse");
        });
        // The countdown text is already 00:05 right after load, before any time has passed.
        Assert.Equal("00:05", timer.countDownTxt.text);
        // onIndex is set to a non-zero value so that the assertion below shows the countdown
        // resets it.
        BallMovementManager.onIndex = 7;
        Host.Run(0.875f);
        Assert.Equal("00:05", timer.countDownTxt.text);
        // Two seconds in, the text reads 00:03 and onIndex is back to 0.
        Host.Run(1.125f);
        Assert.Equal("00:03", timer.countDownTxt.text);
        Assert.Equal(0, BallMovementManager.onIndex);
        // The pulse scales x to about 1.05 and leaves z at 1.
        Assert.InRange(timer.textToScale.transform.localScale.x, 1.04f, 1.06f);
        Assert.Equal(1f, timer.textToScale.transform.localScale.z);

        // When the countdown ends, 5 s after load, the play scene is loaded.
        Host.Run(3);
        Assert.Equal("playScene_4card", Application.loadedLevelName);
    }

    /// <summary>
    /// Set by OpenPopup and read by the popup tests.
    /// </summary>
    popUpManagement popup;

    void OpenPopup(bool animated)
    {
        Load("Lobby", () =>
        {
            new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
            popup = Make<popUpManagement>("popup");
            popup.popUpPanel = Hidden("panel");
            // The Animator is optional, so both the animated and the plain hide paths can be
            // tested.
            if (animated)
                popup.popUpPanel.AddComponent<Animator>();
            // The clips are named so that the log lines in Host.log can name them.
            popup.openPopUpSoundClip = new AudioClip { name = "open" };
            popup.closeSoundClip = new AudioClip { name = "close" };
        });
    }

    [Fact]
    public void PopupShowsAndHidesWithSoundsAndTheOffTrigger()
    {
        OpenPopup(true);
        popup.showThePanel();
        Assert.True(popup.popUpPanel.activeSelf);
        Assert.Equal("PlayClipAtPoint open", Host.log.Last());

        // Hiding plays the close clip and fires the Animator's off trigger, but the panel stays
        // active until 0.5 s later.
        popup.hideThePanel();
        Assert.Equal(new[] { "PlayClipAtPoint close", "panel Animator trigger off" }, Host.log.TakeLast(2));
        Assert.True(popup.popUpPanel.activeSelf);
        Host.Run(0.5f);
        Assert.False(popup.popUpPanel.activeSelf);
    }

    [Fact]
    public void PopupIsSilentWithEffectsOffAndHidesWithoutAnimator()
    {
        // With effects off, neither sound plays; without an Animator, no trigger is logged, so the
        // log stays empty while the panel still hides on its timer.
        gameAudioMangement.playSoundEffects = false;
        OpenPopup(false);
        popup.showThePanel();
        popup.hideThePanel();
        Host.Run(0.5f);
        Assert.False(popup.popUpPanel.activeSelf);
        Assert.Empty(Host.log);
    }

    [Fact]
    public void FloatingScoreRisesOnTheMainCanvasThenGoes()
    {
        GameObject canvas = null;
        scoreTextEffect effect = null;
        Load("playScene_4card", () =>
        {
            // The label is placed under the object tagged canvasMain, so the test finds it there
            // rather than under the effect.
            canvas = new GameObject("Canvas") { tag = "canvasMain" };
            var prefab = new GameObject("score");
            prefab.AddComponent<RectTransform>();
            prefab.AddComponent<Text>();
            effect = Make<scoreTextEffect>("effect");
            effect.txtPreFab = prefab;
            effect.scoretoShow = 7;
            effect.speedY = 2f;
            effect.destroyTime = 1f;
        });
        // Exactly one child is expected under the canvas: the label made from the prefab.
        Text label = canvas.transform.Cast<Transform>().Single().GetComponent<Text>();
        Assert.Equal("7", label.text);
        Host.Run(0.5f);
        // speedY 2 over 0.5 s moves it about 1 unit up, so the check allows a little slack below
        // that.
        Assert.True(label.transform.position.y > 0.9f);

        Host.Run(0.5f);
        // With destroyTime 1, both the label and the effect are gone after 1 s in total; Unity's
        // overloaded == reports destroyed objects as null.
        Assert.True(label == null && effect == null);
    }

    [Fact]
    public void ConnectionCheckLogsTheState()
    {
        Online();
        Load("Lobby", () => Make<InternetConnectionCheck>("check"));
        Host.Run(0);
        Assert.Equal("--------Connected------", Host.log.Last());

        // The same component logs the no-connection line once checks point at the closed port
        // again.
        Offline();
        Load("Lobby", () => Make<InternetConnectionCheck>("check"));
        Host.Run(0);
        Assert.Equal("-------NO Connection------", Host.log.Last());
    }
}
