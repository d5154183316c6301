/*
 * Replaces a Text component's string and font with the LocalizationData entry for the chosen key.
 * The refresh runs through UILocalizer, both at Awake and whenever the language or font changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AutoLocalization
{
    /// <summary>
    /// Textコンポーネント用Localizer
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextLocalizer : UILocalizer
    {
        // Textコンポーネント参照用
        private Text _text;
        // 置き換えるテキストのキー
        public LocalizedTextKey Key;

        /// <summary>
        /// UIを更新する。
        /// </summary>
        public override void UpdateUI()
        {
            if (_text == null)
            {
                _text = GetComponent<Text>();
            }

            // An unknown Key is logged by GetExcelData as missing data.
            _text.text = LocalizationData.Entity.GetLocalizedText(Key);
            // Uses the font of the current language, or the default language's font if none is
            // set.
            _text.font = LocalizationData.Entity.GetLocalizedFont();

            base.UpdateUI();
        }
    }
}
