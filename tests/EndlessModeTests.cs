/*
 * Drives the EndlessMode scene through typed tap, key and wait commands, checking waves, bomb
 * kinds, scoring, the kill streak, base damage, pause, game over and the abilities bought with the
 * streak. Each test starts from GameTest's fresh main menu. It then either taps Play to get real
 * waves, or calls Quiet and drops chosen bomb prefabs by hand so that positions and timings are
 * known. Bombs are counted among all GameObjects by their Respawn tag and clone suffix. TapAt
 * turns a world point into a screen point before tapping it. In these asserts each PageUp press
 * adds five to the streak.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndlessModeTests : GameTest
{
    /// <summary>
    /// Looked up on every read, so after a restart or reload it returns the new Canvas's component
    /// and not the one that was replaced.
    /// </summary>
    static EndlessModeGame Endless => Find<EndlessModeGame>("Canvas");

    /// <summary>
    /// FindObjectsOfTypeAll also returns the registered prefabs, which share the tag but lack the
    /// "(Clone)" suffix that instantiation adds, so only spawned bombs are counted.
    /// </summary>
    static GameObject[] Bombs() => Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>()
        .Where(go => go.tag == "Respawn" && go.name.EndsWith("(Clone)")).ToArray();

    /// <summary>The game with no waves: only the bombs that the test drops fall.</summary>
    static void Quiet()
    {
        // Reloading lets a test call Quiet again midway for a second, separate setup, as the
        // two-part tests do.
        SceneManager.LoadScene("EndlessMode");
        Endless.AutoStart = false;
    }

    /// <summary>A bomb of that prefab at a point of the world, as a wave spawns it.</summary>
    static Bomb Drop(string prefab, float x, float y) =>
        Object.Instantiate(Resources.Load(prefab) as GameObject, new Vector3(x, y), Quaternion.identity).GetComponent<Bomb>();

    /// <summary>
    /// The tap command takes screen coordinates, so the point goes through the main camera;
    /// InvariantCulture keeps the decimal separator a dot whatever culture is set.
    /// </summary>
    static string TapAt(float x, float y)
    {
        var point = Camera.main.WorldToScreenPoint(new Vector3(x, y));
        return Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", point.x, point.y));
    }

    /// <summary>
    /// Each press is its own command; with PageUp this builds the streak that the abilities cost.
    /// </summary>
    static void Keys(string key, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Run("key " + key);
        }
    }

    [Fact]
    public void WavesDropTwiceTheirNumberOfBombsOnTheGridAndComeWhenAllAreGone()
    {
        Tap("Play");
        Assert.Equal(1, Endless.WaveCount);
        // Wave 1 drops 2 bombs, twice its number, all spawned above y 13 at whole-number x.
        Assert.Equal(2, Bombs().Length);
        Assert.All(Bombs(), bomb => Assert.True(bomb.transform.position.y > 13 && bomb.transform.position.x % 1 == 0));
        // After 12 seconds the first bombs are gone and wave 2 has come, with 4 bombs;
        // WaveBombCount reports the same 4.
        Run("wait 12");
        Assert.Equal(2, Endless.WaveCount);
        Assert.Equal(4, Bombs().Length);
        Assert.Equal(4, Endless.WaveBombCount);
        Assert.Equal("Wave: 2\nRockets: 4\nSpeed: 1x", Text("WaveCount"));
        Assert.Equal("Wave 2", Text("WaveCountMessage"));
        var kinds = new[] { "Bomb_Standart", "Bomb_Deton", "Bomb_Frag", "Bomb_EMP", "Bomb_Cumul", "Bomb_Cass" };
        // The clone suffix is stripped so that each name can be matched against the six prefab
        // kinds.
        Assert.All(Bombs(), bomb => Assert.Contains(bomb.name.Replace("(Clone)", ""), kinds));
    }

    [Fact]
    public void SpeedGrowsEveryFifteenWaves()
    {
        SceneManager.LoadScene("EndlessMode");
        // Set before any wave, so the next wave is the 15th: it drops 30 bombs and raises
        // SpeedCount to 1, which is shown as 1.1x.
        Endless.WaveCount = 14;
        Run("wait 0.1");
        Assert.Equal(30, Bombs().Length);
        Assert.Equal(1, Endless.SpeedCount);
        Assert.EndsWith("Speed: 1.1x", Text("WaveCount"));
        var bomb = Bombs()[0].transform;
        float y = bomb.position.y;
        Run("wait 0.5");
        // Expected fall over 0.5 s is 30 × 0.049 = 1.47 world units, compared to three decimals.
        Assert.Equal(30 * 0.049f, y - bomb.position.y, 3);
    }

    [Fact]
    public void TappingABombScoresAndTheStreakDrainsAfterItsCountdown()
    {
        Quiet();
        var bomb = Drop("Bomb_Standart", 0, 3);
        TapAt(0, 3);
        // A destroyed object is tested with == null because the bomb reference itself is kept and
        // only compares equal to null.
        Assert.True(bomb == null);
        Assert.Equal(100, Endless.Score);
        Assert.Equal(1, Endless.KillStreak);
        // The values are checked at once, but the texts only after half a second of frames.
        Run("wait 0.5");
        Assert.Equal("100", Text("Score"));
        Assert.Equal("X1", Text("KillStreak"));
        // The streak still stands 4.5 s after the kill and is gone by 5.5 s.
        Run("wait 4");
        Assert.Equal(1, Endless.KillStreak);
        Run("wait 1");
        Assert.Equal(0, Endless.KillStreak);
    }

    [Fact]
    public void ABombThatReachesTheBaseHurtsItAndCutsTheStreak()
    {
        Quiet();
        // Starting at 5 makes the cut visible: the bomb reaching the base takes 100 HP and 2
        // streak, leaving 900 and 3.
        Run("key PageUp");
        Drop("Bomb_Standart", 0, -1.5f);
        Run("wait 0.5");
        Assert.Equal(900, Endless.BaseHP);
        Assert.Equal(3, Endless.KillStreak);
        Assert.Equal(0, Endless.Score);
        Assert.Equal("900/1000", Text("BaseHP"));
        // The bar's right anchor is the HP fraction, 900/1000 = 0.9.
        Assert.Equal(0.9f, Find<RectTransform>("BunkerBar").anchorMax.x, 3);

        // Tapped in the frame that it reaches the base: it explodes once.
        Drop("Bomb_Standart", 1, -1.97f);
        // One more 100 HP is lost and the streak goes from 3 to 1 with no score; WaveBombCount
        // falls once per bomb, to -2.
        TapAt(1, -2);
        Assert.Equal(800, Endless.BaseHP);
        Assert.Equal(1, Endless.KillStreak);
        Assert.Equal(0, Endless.Score);
        Assert.Equal(-2, Endless.WaveBombCount);
    }

    [Fact]
    public void DetonatingAndCassetteBombsSetOffTheirNeighbours()
    {
        Quiet();
        Drop("Bomb_Deton", 0, 2);
        var near = Drop("Bomb_Standart", 1, 2);
        var far = Drop("Bomb_Standart", -2, 2);
        // The neighbour 1 unit away is destroyed and the one 2 units away is not; the two kills
        // bring the score to 300.
        TapAt(0, 2);
        Assert.True(near == null);
        Assert.False(far == null);
        Assert.Equal(300, Endless.Score);

        Quiet();
        Drop("Bomb_Cass", 0, 2);
        var beside = Drop("Bomb_Standart", 1, 2);
        var above = Drop("Bomb_Standart", 0.3f, 2.8f);
        // The bomb beside it, 1 unit away, is destroyed, while the one offset by (0.3, 0.8), about
        // 0.85 units away, survives.
        TapAt(0, 2);
        Assert.True(beside == null);
        Assert.False(above == null);
    }

    [Fact]
    public void FragmentationShardsAndTheEMPBombReachTheBombsAroundThem()
    {
        Quiet();
        Drop("Bomb_Frag", 0, 2);
        var below = Drop("Bomb_Standart", 0, 0.5f);
        TapAt(0, 2);
        // Seven shards are spawned; the bomb 1.5 units below is only gone after 0.2 s.
        Assert.Equal(7, Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(go => go.name == "Shard(Clone)"));
        Run("wait 0.2");
        Assert.True(below == null);

        Quiet();
        Drop("Bomb_EMP", 0, 2);
        var near = Drop("Bomb_Deton", 2, 1.5f);
        var far = Drop("Bomb_Standart", -2.5f, 2);
        // The detonating bomb at offset (2, -0.5), about 2.06 units away, is disabled, while the
        // one 2.5 units away stays enabled; its sprite then switches to the disabled variant.
        TapAt(0, 2);
        Assert.False(near.Enabled);
        Assert.True(far.Enabled);
        Run("wait 0.1");
        Assert.Equal("Bomb_DetonDisabled", near.GetComponent<SpriteRenderer>().sprite.name);
        Run("wait 2");
        Assert.Equal(900, Endless.BaseHP);
        Assert.Equal(300, Endless.Score);
    }

    [Fact]
    public void GameOverShowsTheSessionAndSavesTheBestResults()
    {
        Tap("Play");
        Run("wait 4.5");
        // After 4.5 s the first wave's bombs are on screen; one is tapped for 100 points, and the
        // loop then waits up to 60 s for the loss panel.
        Tap("Bomb_Standart(Clone)");
        for (int i = 0; i < 60 && GameObject.Find("PanelLoose") == null; i++)
        {
            Run("wait 1");
        }
        // Escape while the loss panel shows must not open the pause panel.
        Run("key Escape");
        Assert.Null(GameObject.Find("PanelPause"));
        Assert.Equal(0, Endless.BaseHP);
        Assert.Equal(4, Endless.WaveCount);
        // Both results beat the cleared PlayerPrefs, so each line carries the record mark.
        Assert.Equal("Score: 100\n **NEW RECORD!**\nWave: 4 **NEW RECORD!**", Text("SessionText"));
        Assert.Equal(100, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(4, PlayerPrefs.GetInt("BestWaveCount"));
    }

    [Fact]
    public void BestResultsAreWrittenOnlyWhenReached()
    {
        PlayerPrefs.SetInt("BestScore", 5000);
        Tap("Play");
        // X ends the game at once with score 0 and wave 1. The stored 5000 is not beaten, so its
        // record line is blank and the key keeps 5000, while BestWaveCount is written.
        Run("key X");
        Assert.Equal("Score: 0\n\nWave: 1 **NEW RECORD!**", Text("SessionText"));
        Assert.Equal(5000, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("BestWaveCount"));
    }

    [Fact]
    public void PauseStopsTimeAndBombsUntilResumedAndKeysAct()
    {
        Tap("Play");
        Run("wait 5");
        var bomb = Bombs()[0].transform;
        // First the Pause and Continue buttons are used, then Escape both ways. Each time, time
        // scale must be 0, and the bomb and timer text must not move over 2 s.
        foreach (var resume in new[] { "Continue", "Escape" })
        {
            if (resume == "Continue")
            {
                Tap("Pause");
            }
            else
            {
                Run("key Escape");
            }
            Assert.Equal(0, Time.timeScale);
            Assert.NotNull(GameObject.Find("Continue"));
            float y = bomb.position.y;
            string timer = Text("Timer");
            Run("wait 2");
            Assert.Equal(y, bomb.position.y);
            Assert.Equal(timer, Text("Timer"));
            if (resume == "Continue")
            {
                Tap("Continue");
            }
            else
            {
                Run("key Escape");
            }
            Run("wait 1");
            Assert.True(bomb.position.y < y);
            Assert.NotEqual(timer, Text("Timer"));
            Assert.Null(GameObject.Find("Continue"));
        }
        // R reloads the scene, giving a new Canvas object and resetting the 5 streak to 0; X then
        // shows the loss panel.
        Run("key PageUp");
        Assert.Equal(5, Endless.KillStreak);
        var canvas = GameObject.Find("Canvas");
        Run("key R");
        Assert.NotSame(canvas, GameObject.Find("Canvas"));
        Assert.Equal(0, Endless.KillStreak);
        Run("key X");
        Assert.NotNull(GameObject.Find("PanelLoose"));
    }

    [Fact]
    public void AbilitiesAreBoughtWithTheStreak()
    {
        Quiet();
        // At 10 streak the shield shows its active sprite while the turret still shows its
        // deactivated one; buying the shield spends all 10.
        Keys("PageUp", 2);
        Assert.Equal("EnergyShield", Sprite("EnergyShield"));
        Assert.Equal("AutoTurretDeactivated", Sprite("AutoTurret"));
        Tap("EnergyShield");
        Assert.NotNull(GameObject.Find("EnergyShieldObject(Clone)"));
        Assert.Equal(0, Endless.KillStreak);
        Assert.True(Find<Image>("EnergyShieldCount").fillAmount > 0.9f);

        // Four presses give 20 for the turret. Within 0.6 s it has shot the dropped bomb, its
        // count going from X10 to X9, with the attack icon shown at the bomb's x of 1.
        Keys("PageUp", 4);
        Tap("AutoTurret");
        Assert.NotNull(GameObject.Find("AutoTurretObject(Clone)"));
        var bomb = Drop("Bomb_Standart", 1, 2);
        Run("wait 0.3");
        Assert.Equal("X10", Text("AutoTurretCount"));
        Assert.Equal(1, Find<SpriteRenderer>("AutoTurretBG").color.a);
        Assert.Equal(1, GameObject.Find("AttackIcon").transform.position.x);
        Assert.Equal(1, Find<SpriteRenderer>("AttackIcon").color.a);
        Run("wait 0.3");
        Assert.True(bomb == null);
        Assert.Equal("X9", Text("AutoTurretCount"));

        // Six presses, 30, buy the EMP, which disables the bomb at (-1, 4) and spawns its waves.
        Keys("PageUp", 6);
        var target = Drop("Bomb_Standart", -1, 4);
        Tap("EMP");
        Assert.False(target.Enabled);
        Assert.NotNull(GameObject.Find("EMPWaves(Clone)"));

        // Repair raises HP by 100, 800 to 900, and spends the 10 streak.
        Endless.BaseHP = 800;
        Keys("PageUp", 2);
        Tap("Repair");
        Assert.Equal(900, Endless.BaseHP);
        Assert.Equal(0, Endless.KillStreak);
    }

    [Fact]
    public void AbilityRulesStreakCostRepairLimitShieldAndTurretCounts()
    {
        Quiet();
        // At 5 the shield is not bought and the streak stays. At 10, Repair at full HP changes
        // neither HP nor streak.
        Run("key PageUp");
        Tap("EnergyShield");
        Assert.Null(GameObject.Find("EnergyShieldObject(Clone)"));
        Assert.Equal(5, Endless.KillStreak);
        Run("key PageUp");
        Tap("Repair");
        Assert.Equal(1000, Endless.BaseHP);
        Assert.Equal(10, Endless.KillStreak);

        // With the shield up, five bombs in a row at y 0 and one at y 3 fall. The shield object is
        // gone within 1 s, and after another 1.5 s the score is 1000 and the base has lost one
        // 100.
        Tap("EnergyShield");
        for (int x = -2; x <= 2; x++)
        {
            Drop("Bomb_Standart", x, 0);
        }
        Drop("Bomb_Standart", 0, 3);
        Run("wait 1");
        Assert.Null(GameObject.Find("EnergyShieldObject(Clone)"));
        Run("wait 1.5");
        Assert.Equal(1000, Endless.Score);
        Assert.Equal(900, Endless.BaseHP);

        Keys("PageUp", 4);
        Tap("AutoTurret");
        // Fourteen bombs dropped half a second apart outlast the turret's shots; its object is
        // gone and the score reaches 3000.
        for (int i = 0; i < 14; i++)
        {
            Drop("Bomb_Standart", 0, 4);
            Run("wait 0.5");
        }
        Assert.Null(GameObject.Find("AutoTurretObject(Clone)"));
        Assert.Equal(3000, Endless.Score);
    }

    [Fact]
    public void TheTurretTurnsTowardEachTap()
    {
        Quiet();
        var turret = GameObject.Find("Turret").transform;
        // A tap level with the turret on its left turns its up vector to (-1, 0); one up and to
        // the right makes both components positive.
        TapAt(-2, turret.position.y);
        Assert.Equal(-1, turret.up.x, 3);
        TapAt(1, 2);
        Assert.True(turret.up.x > 0 && turret.up.y > 0);
    }
}
