// The host example's scene files: builds the objects of each scene, and the prefabs, that the scripts look up, switch
// on or read fields of. Art is blank placeholders. World units: the camera shows x from -2.8 to 2.8, y from -5 to 5.
using System;
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static GameObject[] bombs;
    static GameObject hitTrigger;

    public static void Build(string scene)
    {
        var camera = Make("Main Camera", null, 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        switch (scene)
        {
            case "MainMenu":
                MainMenu();
                break;
            case "EndlessMode":
                EndlessMode();
                break;
            case "FAQMenu":
                FAQMenu();
                break;
            case "LanguageMenu":
                LanguageMenu();
                break;
        }
    }

    static void MainMenu()
    {
        Make("MainMenu").AddComponent<MainMenu>();
        var title = Make("Title").AddComponent<ImageLocalizer>();
        title.SetSprite(AvailableLanguage.English, Art("TitleEnglish"));
        title.SetSprite(AvailableLanguage.Japanese, Art("TitleJapanese"));
        Button("Play", 0, 1.5f);
        Localized(LocalizedTextKey.PLAY);
        Button("Tutorial", 0, 0.5f);
        Localized(LocalizedTextKey.TUTORIAL);
        Button("LanguageButton", 0, -0.5f);
        Localized(LocalizedTextKey.Language);
        Button("Exit", 0, -1.5f);
        Localized(LocalizedTextKey.EXIT);
        Button("ShareRating", -1.8f, -4);
        Button("NoAdsButton", 1.8f, -4);
        Localized(LocalizedTextKey.RemoveAds);
        Localized(LocalizedTextKey.BestScore);
        Label("BestScore").gameObject.AddComponent<BestScore>();
        Localized(LocalizedTextKey.BestWaveCount);
        Label("BestWaveCount").gameObject.AddComponent<BestWaveCount>();
    }

    static void FAQMenu()
    {
        var pages = Make("FAQpages");
        pages.AddComponent<FAQpages>();
        Label("page1", "", pages.transform).gameObject.AddComponent<AboutAbilities>();
        Label("page2", "", pages.transform).gameObject.AddComponent<AboutBomb>();
        Localized(LocalizedTextKey.TapPage);
        Button("MainMenu", 0, -4.2f);
    }

    static void LanguageMenu()
    {
        Localized(LocalizedTextKey.SelectLang);
        var languages = Enum.GetNames(typeof(AvailableLanguage));
        for (int i = 0; i < languages.Length; i++)
        {
            var button = Body(languages[i], i % 2 == 0 ? -1.2f : 1.2f, 3.5f - i / 2 * 1.3f, 0.5f).AddComponent<LanguageButtons>();
            button.layer_normal = Art(languages[i]);
            button.layer_pressed = Art(languages[i] + "Pressed");
        }
        Button("MainMenu", 0, -4.2f);
    }

    static void EndlessMode()
    {
        var canvas = Make("Canvas");
        var game = canvas.AddComponent<EndlessModeGame>();
        var hud = canvas.transform;
        game.AutoStart = true;
        game.Bomb1 = bombs[0];
        game.Bomb2 = bombs[1];
        game.Bomb3 = bombs[2];
        game.Bomb4 = bombs[3];
        game.Bomb5 = bombs[4];
        game.Bomb6 = bombs[5];
        game.hitTrigger = hitTrigger;
        Label("BaseHP", "", hud).gameObject.AddComponent<BaseHP>();
        Make("BunkerBar", hud).AddComponent<RectTransform>();
        Label("KillStreak", "", hud).gameObject.AddComponent<KillStreak>();
        Label("Score", "", hud).gameObject.AddComponent<Score>();
        Label("Timer", "", hud).gameObject.AddComponent<Timer>();
        Label("WaveCount", "", hud).gameObject.AddComponent<WaveCount>();
        Label("WaveCountMessage", "", hud).gameObject.AddComponent<WaveCountMessage>();

        string[] abilities = { "EnergyShield", "AutoTurret", "EMP", "Repair" };
        int[] costs = { 10, 20, 30, 10 };
        for (int i = 0; i < abilities.Length; i++)
        {
            var ability = Body(abilities[i], -2.1f + 1.4f * i, -4.2f, 0.5f, hud).AddComponent<AbilitiesButtons>();
            ability.abilityCost = costs[i];
            ability.layer_normal = Art(abilities[i]);
            ability.layer_pressed = Art(abilities[i] + "Pressed");
            ability.layer_deactivated = Art(abilities[i] + "Deactivated");
            if (i < 3)
            {
                Label("AbilityCount" + (i + 1), costs[i].ToString(), hud);
            }
        }
        var shieldCount = Make("EnergyShieldCount", hud).AddComponent<Image>();
        shieldCount.fillAmount = 0;
        GameObject.Find("EnergyShield").GetComponent<AbilitiesButtons>().EnergyShieldCount = shieldCount.gameObject;
        Label("AutoTurretCount", "", hud).gameObject.AddComponent<AutoTurretCount>();
        Sprite("AutoTurretBG", 2.4f, -3.3f, hud).AddComponent<AutoTurretCount>();
        Sprite("AttackIcon", 0, 0, hud).AddComponent<AttackIcon>();
        Sprite("Turret", 0, -2.6f, null).AddComponent<Turret>();
        Button("Pause", 2.4f, 4.5f, hud);

        game.PanelPause = Make("PanelPause", hud);
        Button("Continue", 0, 1, game.PanelPause.transform);
        Button("Restart", 0, 0, game.PanelPause.transform);
        Button("MainMenu", 0, -1, game.PanelPause.transform);

        game.PanelLoose = Make("PanelLoose", hud);
        Label("SessionText", "", game.PanelLoose.transform).gameObject.AddComponent<SessionText>();
        Localized(LocalizedTextKey.GameOver, game.PanelLoose.transform);
        Button("Restart", 0, -0.5f, game.PanelLoose.transform);
        Button("MainMenu", 0, -1.5f, game.PanelLoose.transform);
    }

    /// <summary>The prefabs, made assets: six bombs that reach the base at y = -2, the tap trigger, the shards and
    /// blasts, and the ability objects that Resources serves by name.</summary>
    public static void BuildPrefabs()
    {
        var explosion = Asset(Make("Explosion"));
        var explosionStandart = Asset(Make("ExplosionStandart"));
        var shard = Body("Shard", 0, 0, 0.1f);
        shard.AddComponent<Shard>();
        var blast = Make("EMPBlast");
        blast.AddComponent<EMP>();
        blast.AddComponent<CircleCollider2D>().radius = 1.8f;

        string[] kinds = { "Bomb_Standart", "Bomb_Deton", "Bomb_Frag", "Bomb_EMP", "Bomb_Cumul", "Bomb_Cass" };
        bombs = new GameObject[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            bombs[i] = Body(kinds[i], 0, 0, 0.35f);
            bombs[i].tag = "Respawn";
            bombs[i].AddComponent<Rigidbody2D>();
            var bomb = bombs[i].AddComponent<Bomb>();
            bomb.Damage = 100;
            bomb.sprite_disabled = Art(kinds[i] + "Disabled");
            bomb.explosion = explosion;
            bomb.explosionStandart = explosionStandart;
            Asset(bombs[i]);
        }
        bombs[2].GetComponent<Bomb>().shardCount = 7;
        bombs[2].GetComponent<Bomb>().onDieObjects = Asset(shard);
        bombs[3].GetComponent<Bomb>().onDieObjects = Asset(blast);

        hitTrigger = Make("HitParticle");
        hitTrigger.AddComponent<HitParticle>();
        hitTrigger.AddComponent<CircleCollider2D>().radius = 0.3f;
        Asset(hitTrigger);

        var shield = Body("EnergyShieldObject", 0, 0, 3).AddComponent<EnergyShield>();
        shield.layer_normal = Art("EnergyShieldObject");
        shield.layer_damaged = Art("EnergyShieldDamaged");
        Asset(shield.gameObject);
        Asset(Sprite("AutoTurretObject", 0, 0, null)).AddComponent<AutoTurret>();
        var emp = Make("EMPObject");
        emp.AddComponent<EMP>();
        emp.AddComponent<CircleCollider2D>().radius = 6;
        Asset(emp);
        Asset(Make("EMPWaves"));
    }

    static GameObject Asset(GameObject prefab)
    {
        Resources.Register(prefab.name, prefab);
        return prefab;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.parent = parent;
        return go;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject Sprite(string name, float x, float y, Transform parent)
    {
        var go = Make(name, parent, x, y, -1);
        go.AddComponent<SpriteRenderer>().sprite = Art(name);
        return go;
    }

    /// <summary>A sprite with a collider: what taps and triggers reach.</summary>
    static GameObject Body(string name, float x, float y, float radius, Transform parent = null)
    {
        var go = Sprite(name, x, y, parent);
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    static void Button(string name, float x, float y, Transform parent = null)
    {
        var button = Body(name, x, y, 0.45f, parent).AddComponent<Buttons>();
        button.layer_normal = Art(name);
        button.layer_pressed = Art(name + "Pressed");
        button.layer_disabled = Art(name + "Disabled");
    }

    static Text Label(string name, string text = "", Transform parent = null)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Localized(LocalizedTextKey key, Transform parent = null) => Make(key + "Text", parent).AddComponent<TextLocalizer>().Key = key;
}
