using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    GameManager game;

    void Play(int level)
    {
        Engine.Reset();
        game = Scene.Build(level);
        Run(0.1f);
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Engine.Frame();
        }
    }

    static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Time.deltaTime)
        {
            Engine.Frame();
        }
        return done();
    }

    static void Down(Vector2 point, float hold = 0.02f)
    {
        Input.mouseHeld = true;
        Input.mousePosition = point;
        Run(hold);
    }

    static void Up()
    {
        Input.mouseHeld = false;
        Run(0.04f);
    }

    static void Click(Vector2 point)
    {
        Down(point);
        Up();
    }

    static Vector2 ScreenOf(GameObject go) => new Vector2(500 + go.transform.position.x * 100, 300 + go.transform.position.y * 100);

    GameObject Find(string name) => game.currentLevel.transform.Find(name).gameObject;

    float[] Bars => game.levelManager.barValues;

    [Fact]
    public void StartLoadsTheGivenLevelOnTheScreenCamera()
    {
        Play(3);
        Assert.Same(game.cameras[1], GameManager.currentCamera);
        Assert.False(game.cameras[0].gameObject.activeSelf);
        Assert.IsType<LevelManager_3>(game.levelManager);
        Assert.Equal(new Vector3(0, 0, -30), game.currentLevel.transform.position);
        Assert.True(GameManager.startedLevel && !Cursor.visible);
        Assert.True(PlayerManager.Instance != null && UIManager.Instance != null);
    }

    [Fact]
    public void TouchesClickLikeTheMouse()
    {
        Play(4);
        Input.touches = new[] { new Touch { position = ScreenOf(Find("LoadingBar0")) }, new Touch { position = ScreenOf(Find("LoadingBar8")) } };
        Run(0.04f);
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Input.touches = new Touch[0];
        Run(0.04f);
        Console.SetOut(console);
        Assert.Equal(new float[] { 1, 0, 1, 0, 0, 1, 1, 1, 0 }, Bars);
        Assert.Contains("Mosue Up Position (-2.50, 1.50, -30.00)", output.ToString());
        Assert.Contains("Mosue Up Position (2.50, -1.50, -30.00)", output.ToString());
    }

    [Fact]
    public void CursorFollowsTheMouseAndShowsItsState()
    {
        Play(7);
        SpriteRenderer cursor = UIManager.Instance.cursor.GetComponent<SpriteRenderer>();
        Down(new Vector2(900, 550));
        Assert.Equal(new Vector3(4, 2.5f, -30), UIManager.Instance.cursor.transform.position);
        Assert.Same(UIManager.Instance.cursorClicked, cursor.sprite);
        Up();
        Assert.Same(UIManager.Instance.cursorOriginal, cursor.sprite);
        Down(ScreenOf(Find("Box")));
        Assert.Same(UIManager.Instance.cursorDragging, cursor.sprite);
    }

    [Fact]
    public void CompletedLevelTransitsToTheNext()
    {
        Play(6);
        Down(new Vector2(500, 300));
        Down(new Vector2(480, 300));
        Assert.True(GameManager.startedLevel);
        Down(new Vector2(470, 280));
        Up();
        Assert.False(GameManager.startedLevel);
        Assert.Equal("Complete", game.levelManager.loadingText.text);
        bool covered = false, zoomed = false;
        RunUntil(() =>
        {
            covered |= UIManager.Instance.transitCover.color.a > 0.99f;
            zoomed |= GameManager.currentCamera == game.cameras[0] && Camera.main == game.cameras[0];
            return GameManager.startedLevel;
        }, 12);
        Assert.True(covered && zoomed);
        Assert.Equal(7, game.level);
        Assert.IsType<LevelManager_End>(game.levelManager);
        Assert.True(game.computerGroup.transform.position.x < -19.9f);
        Assert.Same(game.cameras[1], GameManager.currentCamera);
        Assert.True(UIManager.Instance.transitCover.color.a < 0.01f);
    }

    [Fact]
    public void GameOverReplaysTheLevel()
    {
        Play(1);
        GameObject first = game.currentLevel;
        Assert.True(RunUntil(() => !GameManager.startedLevel, 40));
        Assert.True(Bars[0] <= 0);
        Assert.True(RunUntil(() => GameManager.startedLevel, 3));
        Assert.True(first == null);
        Assert.Equal(1, game.level);
        Assert.True(Bars[0] > 0);
    }

    [Fact]
    public void Level0LoadsOnFastHits()
    {
        Play(0);
        GameObject hitter = Find("Hitter");
        LoadingBar_0_HitToLoad bar = Find("LoadingBar").GetComponent<LoadingBar_0_HitToLoad>();
        Down(ScreenOf(hitter));
        Down(new Vector2(290, 300), 1.5f);
        float loaded = Bars[0];
        Assert.True(loaded > 0.19f && loaded < 0.21f);
        Down(new Vector2(290, 300), 1);
        Assert.Equal(loaded, Bars[0]);
        Assert.False(bar.contactSound.isPlaying);
        Down(new Vector2(200, 450), 0.5f);
        for (int i = 0; i < 40 && GameManager.startedLevel; i++)
        {
            Down(new Vector2(500, i % 2 == 0 ? 150 : 450), 0.5f);
        }
        Assert.False(GameManager.startedLevel);
        Assert.True(bar.contactSound.isPlaying);
        Assert.Equal("Complete", game.levelManager.loadingText.text);
    }

    [Fact]
    public void Level1MonstersDieAndTheBarIsRepaired()
    {
        Play(1);
        LevelManager_1 manager = (LevelManager_1)game.levelManager;
        GameObject monster = null;
        RunUntil(() => (monster = manager.enemyList.Find(m => m.GetComponent<Collider>().enabled
            && Math.Abs(m.transform.position.x) < 4.5f && Math.Abs(m.transform.position.y) < 2.5f)) != null, 10);
        Click(ScreenOf(monster));
        Assert.Null(monster.GetComponent<EatingMonster>());
        for (int i = 0; i < 300 && GameManager.startedLevel; i++)
        {
            Click(new Vector2(320, 300));
        }
        Assert.True(Bars[0] >= 1);
        Run(3);
        Assert.True(monster == null);
    }

    [Fact]
    public void Level2BrokenBarsAreRepaired()
    {
        Play(2);
        LevelManager_2 manager = (LevelManager_2)game.levelManager;
        int repaired = 0;
        for (int frame = 0; frame < 3000 && GameManager.startedLevel; frame++)
        {
            Run(0.02f);
            for (int i = 0; i < manager.bars.Count; i++)
            {
                if (Bars[i] == 0)
                {
                    Assert.False(manager.bars[i].transform.Find("Content").gameObject.activeSelf);
                    Click(ScreenOf(manager.bars[i]));
                    Assert.True(manager.bars[i].transform.Find("Content").gameObject.activeSelf);
                    repaired++;
                }
            }
        }
        Assert.False(GameManager.startedLevel);
        Assert.Equal(30, manager.bars.Count);
        Assert.True(repaired > 0);
    }

    [Fact]
    public void Level3PiecesConnectToTheBar()
    {
        Play(3);
        for (int i = 0; i < 3; i++)
        {
            GameObject piece = Find("Piece" + i);
            Down(ScreenOf(piece));
            Down(new Vector2(500, 300), 2);
            Assert.False(piece.GetComponent<Collider>().enabled);
            Up();
            Assert.True(piece.GetComponent<Collider>().enabled);
        }
        Assert.Equal(3, ((LevelManager_3)game.levelManager).connectedPointer);
        Assert.True(RunUntil(() => !GameManager.startedLevel, 3));
    }

    [Fact]
    public void Level4FlipsNeighboursUntilAllAreFull()
    {
        Play(4);
        Click(ScreenOf(Find("LoadingBar0")));
        Assert.Equal(new float[] { 1, 0, 1, 0, 0, 0, 1, 0, 1 }, Bars);
        Click(ScreenOf(Find("Content")));
        Assert.False(GameManager.startedLevel);
        Assert.All(((LevelManager_4)game.levelManager).loadingBars, text => Assert.Equal("Complete", text.text));
    }

    [Fact]
    public void Level5PlugSplashesAndPit()
    {
        Play(5);
        GameObject splash = Find("WaterSplash0");
        Click(ScreenOf(splash));
        Assert.False(splash.transform.Find("Particle System").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(splash.GetComponent<Collider>().enabled);
        LoadingBar_5 bar = Find("LoadingBar").GetComponent<LoadingBar_5>();
        Down(ScreenOf(Find("Loading")));
        Down(ScreenOf(Find("LoadingPlugTrigger")), 1);
        Assert.True(bar.sucking && !bar.waterLeak.isPlaying);
        Down(new Vector2(500, 200), 1);
        Assert.True(!bar.sucking && bar.waterLeak.isPlaying);
        Down(ScreenOf(Find("LoadingPlugTrigger")), 1);
        Assert.True(splash == null);
        Up();
        Assert.True(RunUntil(() => !GameManager.startedLevel, 4));
        Assert.True(Bars[0] >= 1);

        Play(5);
        GameObject level = game.currentLevel;
        Down(ScreenOf(Find("Loading")));
        Down(ScreenOf(Find("Pit")), 1);
        Assert.False(GameManager.startedLevel);
        Up();
        Assert.True(RunUntil(() => GameManager.startedLevel, 3));
        Assert.True(level == null);
        Assert.Equal(5, game.level);
    }

    [Fact]
    public void EndFadesTheTitleInAndStillDrags()
    {
        Play(7);
        LevelManager_End manager = (LevelManager_End)game.levelManager;
        Assert.False(manager.title.gameObject.activeSelf);
        GameObject box = Find("Box");
        Down(ScreenOf(box));
        Down(new Vector2(800, 150), 1);
        Assert.True(box.transform.position.x > 2);
        Up();
        Run(4);
        Assert.True(manager.tobeContinued.color.a < 0.01f);
        Assert.True(manager.title.gameObject.activeSelf);
        Assert.True(manager.title.color.a > 0.99f);
    }

    [Fact]
    public void RoomTurnsAndReportsHits()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Play(6);
        Assert.Equal(5, Scene.room[0].transform.localEulerAngles.y);
        Input.keysHeld.Add(KeyCode.W);
        Run(1);
        Console.SetOut(console);
        Assert.Equal(55, Scene.room[0].transform.localEulerAngles.y);
        Assert.Equal(50, Scene.room[1].transform.localEulerAngles.y);
        Assert.Equal(50, Scene.room[2].transform.localEulerAngles.y);
        Assert.Contains("Hit!!FallingBox", output.ToString());
        Assert.Contains("Hit!!Box", output.ToString());
    }
}
