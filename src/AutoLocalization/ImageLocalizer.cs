/*
 * Swaps an Image's sprite for the current language. It keeps a serialized list of language–sprite
 * pairs. UpdateUI looks up the current language and falls back to the default language when no
 * sprite is registered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AutoLocalization
{
    [RequireComponent(typeof(Image))]
    public class ImageLocalizer : UILocalizer
    {
        /// <summary>
        /// Fetched lazily in UpdateUI, because UILocalizer.Awake can call UpdateUI before any other
        /// setup.
        /// </summary>
        private Image _image;

        [SerializeField]
        private List<SpriteData> _spriteDataList = new List<SpriteData>();

        public Sprite GetSprite(AvailableLanguage language)
        {
            foreach (var spriteData in _spriteDataList)
            {
                // The first pair for the language wins. Returns null if the language has no entry.
                if (spriteData.Language == language)
                {
                    return spriteData.Sprite;
                }
            }

            return null;
        }

        public void SetSprite(AvailableLanguage language, Sprite sprite)
        {
            SpriteData data = null;

            // If several pairs share the language, only the last one found is removed, so earlier
            // duplicates stay in the list.
            foreach (var spriteData in _spriteDataList)
            {
                if (spriteData.Language == language)
                {
                    data = spriteData;
                }
            }

            if (data != null)
            {
                _spriteDataList.Remove(data);
            }

            // The new pair goes to the end of the list whether it replaces an entry or not.
            _spriteDataList.Add(new SpriteData(language, sprite));
        }

        public override void UpdateUI()
        {
            if (_image == null)
            {
                _image = GetComponent<Image>();
            }

            _image.sprite = GetSprite(LocalizationData.Entity.CurrentLanguage);
            if (_image.sprite == null)
            {
                // Falls back to the default language. The sprite is still null if neither language
                // has an entry.
                _image.sprite = GetSprite(LocalizationData.Entity.DefaultLanguage);
            }

            base.UpdateUI();
        }

        [System.Serializable]
        public class SpriteData
        {
            public AvailableLanguage Language;
            public Sprite Sprite;

            public SpriteData(AvailableLanguage language, Sprite sprite)
            {
                Language = language;
                Sprite = sprite;
            }
        }
    }
}
