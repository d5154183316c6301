/*
 * Language picker buttons: pressing and releasing swap between the pressed and normal sprites. A
 * click passes the language named by the object's own name to
 * LocalizationData.Entity.ChangeLanguage. The ten cases cover English, Japanese, German, French,
 * Italian, Russian, Spanish, Chinese, Korean and Arabic; an object with any other name only
 * changes its sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using AutoLocalization;

public class LanguageButtons : MonoBehaviour
{
    public Sprite layer_normal;
    public Sprite layer_pressed;
    public Sprite layer_deactivated;

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = layer_pressed;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = layer_normal;
    }

    /// <summary>
    /// The match is on the exact name, so a copy renamed by Instantiate would not select a
    /// language.
    /// </summary>
    void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "English":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.English);
                break;
            case "Japanese":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Japanese);
                break;
            case "German":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.German);
                break;
            case "French":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.French);
                break;
            case "Italian":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Italian);
                break;
            case "Russian":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Russian);
                break;
            case "Spanish":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Spanish);
                break;
            case "Chinese":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Chinese);
                break;
            case "Korean":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Korean);
                break;
            case "Arabic":
                LocalizationData.Entity.ChangeLanguage(AvailableLanguage.Arabic);
                break;
        }
    }

}
