/*
 * Builds the bomb reference text once at Start. It fetches six localized descriptions for the
 * current language from LocalizationData and joins them in a fixed order into this object's Text
 * component. Later language changes are not applied, because nothing here subscribes to
 * OnUpdateLocalizer.
 */
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;

public class AboutBomb : MonoBehaviour
{
    void Start()
    {
        string standartBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.StandartBomb);
        string cassetteBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.CassetteBomb);
        string cumulativeBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.CumulativeBomb);
        string detonatingBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.DetonatingBomb);
        string empBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.EMPBomb);
        string fragmentationBomb = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.FragmentationBomb);

        // The "\n\n\n" separators leave two blank lines between consecutive bomb descriptions.
        GetComponent<Text>().text = standartBomb + "\n\n\n" + cassetteBomb + "\n\n\n" + cumulativeBomb + "\n\n\n" + detonatingBomb + "\n\n\n" + empBomb + "\n\n\n" + fragmentationBomb;
    }
}
