/*
 * Fills this object's Text once at Start with the localized descriptions of the four abilities, in
 * the order shield, turret, EMP and repair. Each pair of entries is separated by three newlines,
 * which leaves two empty lines between them.
 */
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;

public class AboutAbilities : MonoBehaviour
{
    void Start()
    {
        var energyShield = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.EnergyShield);
        var autoTurret = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.AutoTurret);
        var empAbility = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.EMP);
        var repairAbility = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.Repair);
        GetComponent<Text>().text = energyShield + "\n\n\n" + autoTurret + "\n\n\n" + empAbility + "\n\n\n" + repairAbility;
    }
}
