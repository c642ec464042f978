// What each scene of the run holds, as Unity's scene files would: the game's own scripts with the
// fields they read set. The scenes themselves are not written; the host registers these builders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scene names must match the strings the scripts pass to SceneManager.LoadScene. The play
    /// scene holds only the ball caller, whose autoDubbing flag Program polls to end the run.
    /// </summary>
    public static void Register()
    {
        Register("Lobby", () => Lobby());
        Register("levelSelectionScene", () => LevelSelection());
        Register("cardSelection", () => CardSelectionScene());
        Register("playScene_4card", () => Make<BallMovementManager>("BallMovementManager"));
    }

    static void Register(string name, Action build)
    {
        // The host stores this wrapper rather than build itself, so each load prints a header
        // before the scene's objects are made.
        Host.Scene(name, () =>
        {
            Console.WriteLine("== scene " + name);
            build();
        });
    }

    /// <summary>
    /// The persistent objects (SDK hub, sounds, simulator) and the lobby's controller.
    /// </summary>
    public static simulatorScript Lobby()
    {
        // masterSdkClass and SoundManager both call DontDestroyOnLoad in Awake, so these two
        // objects outlive the later scene loads while the lobby controller and simulator are
        // removed.
        Make<masterSdkClass>("masterSdk");
        var sound = new GameObject("SoundManager");
        // Fields set inside a builder are in place before Awake, because objects made while a
        // scene builds wake only after the builder returns.
        sound.AddComponent<SoundManager>().sfxSource = sound.AddComponent<AudioSource>();
        Make<LobbyController>("LobbyController");
        return Make<simulatorScript>("simulator");
    }

    public static ScrollSystem4LevelUnlock LevelSelection()
    {
        var screen = new GameObject("room screen");
        Make<Text>("room name").transform.SetParent(screen.transform);
        // The template stays inactive so it never shows itself; each copy keeps it inactive until
        // ShowScreen activates the shown room.
        screen.SetActive(false);
        var rooms = Make<ScrollSystem4LevelUnlock>("rooms");
        rooms.levelScreenPrefab = screen;
        return rooms;
    }

    public static CardSelection CardSelectionScene()
    {
        Console.WriteLine("room: " + GameState.currentCity);
        var canvas = new GameObject("Canvas") { tag = "canvasMain" };
        var cards = canvas.AddComponent<CardSelection>();
        cards.BG = Make<Image>("BG");
        cards.floater = Make<Image>("floater");
        cards.roomNameText = Make<Text>("room name");
        cards.notEnoughBT = new GameObject("not enough tickets");
        cards.cardCostTexts = new Text[4];
        cards.cardButtons = new Button[4];
        cards.cardButtonLocks = new Button[4];
        // Index i holds card i + 1 in all three arrays, so a cost text, its button and its lock
        // share an index.
        for (int i = 0; i < 4; i++)
        {
            cards.cardCostTexts[i] = Make<Text>("cost " + (i + 1));
            cards.cardButtons[i] = Make<Button>("card " + (i + 1));
            cards.cardButtonLocks[i] = Make<Button>("lock " + (i + 1));
        }
        cards.cardSelectionSound = new AudioClip { name = "cardSelection" };
        cards.storyUi = new GameObject("story");
        cards.storyUi.AddComponent<StoryPopUpAnim>();
        Make<Text>("story text").transform.SetParent(cards.storyUi.transform);
        return cards;
    }

    public static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
