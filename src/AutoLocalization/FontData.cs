/*
 * Serializable pair that ties one AvailableLanguage to the Font used for it. LocalizationData
 * keeps a list of these.
 */
using UnityEngine;

namespace AutoLocalization
{
    /// <summary>
    /// ローカライズフォントデータ
    /// </summary>
    [System.Serializable]
    public class FontData
    {
        // 言語タイプ
        public AvailableLanguage Language;
        // フォント
        public Font Font;

        public FontData(AvailableLanguage language, Font font)
        {
            Language = language;
            Font = font;
        }
    }
}
