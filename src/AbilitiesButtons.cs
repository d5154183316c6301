/*
 * Drives one ability button. Each frame, Update enables the button only when the Canvas
 * EndlessModeGame KillStreak covers abilityCost and no spawned copy of the ability is in the
 * scene, and it picks the sprite to match. A click is routed by the GameObject's name to one
 * ability method. That method checks its own fixed cost, takes it from KillStreak, and then heals
 * the base or spawns a prefab from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilitiesButtons : MonoBehaviour
{
    public Sprite layer_normal;
    public Sprite layer_pressed;
    public Sprite layer_deactivated;
    [HideInInspector]
    public bool Enabled;
    public float abilityCost;
    /// <summary>
    /// These per-ability prices are the ones actually deducted. abilityCost is used only to decide
    /// whether the button looks enabled.
    /// </summary>
    private int energyShieldCost = 10;
    private int autoTurretCost = 20;
    private int empCost = 30;
    private int repairCost = 10;
    /// <summary>
    /// Each reference holds the spawned instance. Unity treats a destroyed object as null, so the
    /// null checks let the ability be bought again once its object is gone.
    /// </summary>
    private GameObject energyShield;
    private GameObject EMPGameObject;
    private GameObject EMPWavesObject;
    private GameObject AutoTurretGameObject;
    public GameObject EnergyShieldCount;

    void Update()
    {
        if (EnergyShieldCount != null)
        {
            if (EnergyShieldCount.GetComponent<Image>().fillAmount > 0)
            {
                // Drains 0.1 per second, so a bar set to 1 by EnergyShield empties in about 10
                // seconds.
                EnergyShieldCount.GetComponent<Image>().fillAmount -= Time.deltaTime * 0.1f;
            }
        }

        // Unity names instantiated copies with "(Clone)", so the button named "EMP" looks for
        // "EMPObject(Clone)", the copy that EMP() creates from the "EMPObject" resource.
        Enabled = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak >= abilityCost && GameObject.Find(gameObject.name + "Object(Clone)") == null;

        if (Enabled)
        {
            // A held button keeps the pressed sprite until OnMouseUp.
            if (GetComponent<SpriteRenderer>().sprite != layer_pressed)
            {
                GetComponent<SpriteRenderer>().sprite = layer_normal;
            }
        }
        else
        {
            // Runs every frame while disabled, so it overrides the pressed sprite set by
            // OnMouseDown.
            GetComponent<SpriteRenderer>().sprite = layer_deactivated;
        }
    }

    private void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = layer_pressed;
    }

    private void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = layer_normal;
    }

    private void OnMouseUpAsButton()
    {
        // Unity calls OnMouseUpAsButton only when the release happens over the same collider that
        // was pressed. Names other than the four cases do nothing.
        switch (gameObject.name)
        {
            case "EnergyShield":
                EnergyShield();
                break;

            case "AutoTurret":
                AutoTurret();
                break;

            case "EMP":
                EMP();
                break;

            case "Repair":
                Repair();
                break;
        }
    }

    void Repair()
    {
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak >= repairCost)
        {
            // Healing is refused at 0 HP and at 1000 or more. From 950 it still adds 100 and gives
            // 1050, which BaseHP caps at 1000 only in its display.
            if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP > 0 && GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP < 1000)
            {
                GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP + 100;
                GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak -= repairCost;
            }
        }
    }

    void EnergyShield()
    {
        // Refuses while a shield spawned by this button still exists, even if enough kills are
        // stored.
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak >= energyShieldCost && energyShield == null)
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak -= energyShieldCost;
            GameObject.Find("AbilityCount1").GetComponent<Text>().text = energyShieldCost.ToString();
            // Loads the prefab by name from a Resources folder and places it at a fixed scene
            // position.
            energyShield = Instantiate(Resources.Load("EnergyShieldObject") as GameObject, new Vector3(0, -3.33f, 0), transform.rotation);
            // Restarts the countdown bar that Update drains.
            EnergyShieldCount.GetComponent<Image>().fillAmount = 1;
        }
    }

    void AutoTurret()
    {
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak >= autoTurretCost && AutoTurretGameObject == null)
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak -= autoTurretCost;
            GameObject.Find("AbilityCount2").GetComponent<Text>().text = autoTurretCost.ToString();
            AutoTurretGameObject = Instantiate(Resources.Load("AutoTurretObject") as GameObject, new Vector3(1.85f, -2.8f, 0), transform.rotation);
        }
    }

    void EMP()
    {
        // Both EMP objects must be gone before another EMP can be bought.
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak >= empCost && EMPGameObject == null && EMPWavesObject == null)
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak -= empCost;
            GameObject.Find("AbilityCount3").GetComponent<Text>().text = empCost.ToString();
            EMPGameObject = Instantiate(Resources.Load("EMPObject") as GameObject, Vector3.zero, transform.rotation);
            EMPWavesObject = Instantiate(Resources.Load("EMPWaves") as GameObject, Vector3.zero, transform.rotation);
        }
    }
}
