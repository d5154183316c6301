/*
 * Runs the endless mode and holds its shared state: score, base HP, kill streak, wave, and the
 * count of bombs still alive, which bombs and UI read and write through the object named "Canvas".
 * Start builds a grid of spawn slots and the list of bomb prefabs. Each frame, Update spawns a hit
 * object at a click, applies pause, clamps values, decays the streak, and calls nextWave once
 * WaveBombCount reaches 0. Bombs lower that count as they explode. The game is lost once BaseHP
 * reaches 0, and best results are then saved to PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndlessModeGame : MonoBehaviour {

    public bool AutoStart;

    [HideInInspector]
    public float WaveCount;
    [HideInInspector]
    public float WaveBombCount;

    public GameObject Bomb1;
    public GameObject Bomb2;
    public GameObject Bomb3;
    public GameObject Bomb4;
    public GameObject Bomb5;
    public GameObject Bomb6;

    public GameObject PanelLoose;
    public GameObject PanelPause;
    public GameObject hitTrigger;
    public GameObject hitParticle;

    public bool GamePaused;
    /// <summary>
    /// Set by PlayerLose; it stops clicks and new waves.
    /// </summary>
    private bool playerLoose;

    [HideInInspector]
    public float Score;
    [HideInInspector]
    public float KillStreak;
    [HideInInspector]
    public float killStreakCD;

    /// <summary>
    /// The z = 0 plane that clicks are projected onto.
    /// </summary>
    Plane plane = new Plane(Vector3.back, Vector3.zero);

    [HideInInspector]
    public float SpeedCount = 1;

    public System.Collections.ArrayList startPosList = new System.Collections.ArrayList();
    public System.Collections.ArrayList bombsList = new System.Collections.ArrayList();
    /// <summary>
    /// Static, so it keeps counting losses while "NoAds" is not "yes" across scene reloads.
    /// </summary>
    private static int advCount = 0;

    /// <summary>
    /// Columns and rows of spawn slots: 5 by 100.
    /// </summary>
    private Vector2 spawnCage = new Vector2(5, 100);

    [HideInInspector]
    public float BaseHP = 1000;

    // Use this for initialization
    void Start() {
        PanelLoose.SetActive(false);
        // Rows at y = 14, 16, ... 212 and columns at x = -2 to 2 give 500 slots, added row by row
        // from the bottom; nextWave fills them in this order.
        for (int i = 0; i < spawnCage.y * 2; i += 2)
        {
            for (int j = 0; j < spawnCage.x; j++)
            {
                startPosList.Add(new Vector3(j - 2, i + 14));
            }
        }

        // Order matters: index 0 is the type nextWave places after any other type.
        bombsList.Add(Bomb1);
        bombsList.Add(Bomb2);
        bombsList.Add(Bomb3);
        bombsList.Add(Bomb4);
        bombsList.Add(Bomb5);
        bombsList.Add(Bomb6);
    }

    Vector3 IntersectionPos(Plane plane, Camera camera)
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        // Raycast overwrites the initial value; if the ray misses the plane, the click maps to the
        // origin.
        float distance = 25.0f;

        if (plane.Raycast(ray, out distance))
        {
            return ray.GetPoint(distance);
        }

        return Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !playerLoose)
        {
            Vector3 mousePos = IntersectionPos(plane, Camera.main);
            // z is set to 0 so the hit object lies in the bombs' plane.
            Instantiate(hitTrigger, new Vector3(mousePos.x, mousePos.y, 0), this.transform.rotation);
        }
        if (Input.backButtonLeavesApp || Input.GetKeyDown(KeyCode.Escape))
        {
            GamePaused = !GamePaused;
        }
        if (WaveBombCount <= 0 && AutoStart && !playerLoose)
        {
            nextWave();
        }
        if (BaseHP <= 0 && !playerLoose)
        {
            PlayerLose();
        }
        // The clamp runs after the loss check, so a negative BaseHP still triggers the loss.
        if (BaseHP < 0)
        {
            BaseHP = 0;
        }
        if (KillStreak < 0)
        {
            KillStreak = 0;
        }
        // The streak is held within 0 to 99.
        if (KillStreak >= 99)
        {
            KillStreak = 99;
        }
        if(killStreakCD > 0)
        {
            killStreakCD -= Time.deltaTime;
        }
        // Once the countdown has run out, the streak drains.
        if (KillStreak > 0 && killStreakCD <= 0)
        {
            KillStreak -= 1;
        }

        // Pause works through timeScale, which bombs check before moving.
        if (GamePaused == true)
        {
            Time.timeScale = 0;
        } else
        {
            Time.timeScale = 1;
        }

        // The pause panel is hidden whenever the lose panel is up.
        if(PanelLoose.activeInHierarchy == false)
        {
            PanelPause.SetActive(GamePaused);
        } else
        {
            PanelPause.SetActive(false);
        }

        // R reloads the scene, X forces a loss, and PageUp adds 5 streak points with a fresh
        // countdown.
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name, LoadSceneMode.Single);    
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            this.PlayerLose();
        }
        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().killStreakCD = 5;
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak += 5;
        }
    }
    void nextWave()
    {
        this.WaveCount += 1;
        // Wave n needs 2n bombs, at most the 500 grid slots, and SpeedCount rises by one every 15
        // waves.
        WaveBombCount = Mathf.Min(this.WaveCount * 2, startPosList.Count);
        SpeedCount = (int)(this.WaveCount / 15);
        if (startPosList.Count > 0 && startPosList.Count >= WaveBombCount)
        {
            int bombsLeftToSpawn = (int)WaveBombCount;
            int lastBomb = 0;
            foreach (Vector3 pos in startPosList)
            {
                float random = Random.value;
                // Chance to skip a slot is 0.6 - 0.1·wave, with a floor of 0.2. For wave 1 that is
                // 0.5, and from wave 4 on it is 0.2. If a pass ends early, WaveBombCount drops to
                // the bombs that spawned.
                float skipChance = 0.6f - this.WaveCount * 0.1f;
                if (skipChance < 0.2f)
                {
                    skipChance = 0.2f;
                }

                if (random >= skipChance)
                {
                    // A randomly picked type is followed by a forced type 0. If the random pick is
                    // 0 itself, the next pick is random again: for example 3, then 0, then random.
                    if (lastBomb == 0)
                    {
                        int BombSelector;
                        BombSelector = Random.Range(0, bombsList.Count);
                        Instantiate((GameObject)bombsList[BombSelector], pos, this.transform.rotation);
                        lastBomb = BombSelector;
                        bombsLeftToSpawn--;
                    }
                    else
                    {
                        Instantiate((GameObject)bombsList[0], pos, this.transform.rotation);
                        lastBomb = 0;
                        bombsLeftToSpawn--;
                    }

                }

                // Stops once the quota is met; otherwise the pass ends after the last slot.
                if (bombsLeftToSpawn == 0)
                {
                    break;
                }

            }
            WaveBombCount -= bombsLeftToSpawn;
        }
    }
    /// <summary>
    /// Update reaches this only while playerLoose is false; the X key calls it directly.
    /// </summary>
    void PlayerLose()
    {
        playerLoose = true;
        PanelLoose.SetActive(true);
        if (PlayerPrefs.GetString("NoAds") != "yes")
        {
            advCount++;
        }
        // GetInt gives 0 for a missing key, so a first score of 0 or more is stored; scores are
        // truncated to int.
        if (PlayerPrefs.GetInt("BestScore") <= this.Score)
        {
            PlayerPrefs.SetInt("BestScore", (int)this.Score);
        }
        if (PlayerPrefs.GetInt("BestWaveCount") <= this.WaveCount)
        {
            PlayerPrefs.SetInt("BestWaveCount", (int)this.WaveCount);
        }
    }
}
