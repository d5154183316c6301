/*
 * Single asset that holds every localized string and font and the active language. Rows from the
 * spreadsheet are stored as string lists with the key in column 0. The numeric value of the
 * current language picks the column to read. Init loads the saved language or the device language
 * once, on the first access through Entity. ChangeLanguage and SetFont then push the change out
 * through UpdateLocalizer, to event subscribers in play mode and to every LocalizerInterface
 * object in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
    [CreateAssetMenu(fileName = "LocalizationData", menuName = "AutoLocalization/LocalizationData")]
    public class LocalizationData : SingletonScriptableObject<LocalizationData>
    {
        // Editor上で追加したフォント
        public List<FontData> FontDataList = new List<FontData>();

        // Excelの全データが格納される。
        public List<ExcelData> ExcelDataList = new List<ExcelData>();

        // 現在の使用言語の参照用変数
        private AvailableLanguage _currentLanguage;
        public AvailableLanguage CurrentLanguage { get { return _currentLanguage; } }

        /// <summary>
        /// ゲーム開始時に毎回使用言語を取得してくる保存データ
        /// </summary>
        const string CURRENT_LANGUAGE_SAVE_KEY = "UNI_LOCALIZATION_CURRENT_LANGUAGE_SAVE_KEY";

        /// <summary>
        /// Starts with an empty handler, so invoking the event never finds it null even with no
        /// subscribers.
        /// </summary>
        public event Action OnUpdateLocalizer = () => { };

        /// <summary>
        /// デフォルトの使用言語を与える
        /// </summary>
        public AvailableLanguage DefaultLanguage
        {
            // Resolves to whichever AvailableLanguage member has the underlying value 1.
            get { return (AvailableLanguage)Enum.ToObject(typeof(AvailableLanguage), 1); }
        }

        protected override void Init()
        {
            base.Init();

            // デバイス上の使用言語を取得してくる
            var loadedLanguageName = PlayerPrefs.GetString(CURRENT_LANGUAGE_SAVE_KEY, Application.systemLanguage.ToString());
            // The stored name must match an enum member name exactly. If a system language such as
            // SystemLanguage.Unknown has no matching member, the default language is used, so the
            // Enum.Parse that follows receives a valid name.
            if (!IsAvailableLanguage(loadedLanguageName))
            {
                // デバイスの使用言語が設定されていない場合デフォルトの使用言語を使用する。
                loadedLanguageName = DefaultLanguage.ToString();
            }

            // 使用言語を設定する
            _currentLanguage = (AvailableLanguage)Enum.Parse(typeof(AvailableLanguage), loadedLanguageName);
        }

        /// <summary>
        /// 設定されている言語に対応しているか確認する
        /// </summary>
        private bool IsAvailableLanguage(string languageName)
        {
            // Compares names as plain strings, so the comparison is case-sensitive.
            foreach (AvailableLanguage language in Enum.GetValues(typeof(AvailableLanguage)))
            {
                if (language.ToString() == languageName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// キーからローカライズで使用するExcelDataを返す
        /// </summary>
        private ExcelData GetExcelData(string key)
        {
            // Linear scan in list order. When two rows share a key, the first one wins.
            foreach (var excelData in ExcelDataList)
            {
                // Excelの1行の一番上の要素はキーになっているので、リストの最初の要素とキーを比較する
                if (excelData.DataList[0] == key)
                {
                    return excelData;
                }
            }

            // データが見つからないとき
            Debug.LogError(string.Format("No data found.(Key : {0}, DataName : {1})", key, name));
            return null;
        }

        /// <summary>
        /// 指定したキーのテキストの全言語を返す
        /// </summary>
        public List<string> GetAllText(LocalizedTextKey key)
        {
            // Returns the stored row list itself rather than a copy, key cell included.
            return GetExcelData(key.ToString()).DataList;
        }

        /// <summary>
        /// すべて言語のテキストから指定したキーと使用言語に対応したテキストを返す
        /// </summary>
        public string GetLocalizedText(LocalizedTextKey key)
        {
            var dataList = GetAllText(key);

            // The enum's numeric value is the column index. A language with underlying value 2
            // reads DataList[2], the third cell, because cell 0 holds the key.
            return dataList[(int)_currentLanguage];
        }

        /// <summary>
        /// 渡した言語のフォントを返す
        /// </summary>
        public Font GetFont(AvailableLanguage language)
        {
            // Returns the first font registered for the language, or null if there is none.
            foreach (var fontData in FontDataList)
            {
                if (fontData.Language == language)
                {
                    return fontData.Font;
                }
            }

            return null;
        }

        /// <summary>
        /// 使用言語のフォントを返す
        /// </summary>
        public Font GetLocalizedFont()
        {
            var localizedFont = GetFont(CurrentLanguage);
            if (localizedFont == null)
            {
                return GetFont(DefaultLanguage);
            }
            return localizedFont;
        }

        /// <summary>
        /// 指定言語にフォントを登録する
        /// </summary>
        public void SetFont(AvailableLanguage language, Font font)
        {
            FontData data = null;

            // Keeps scanning after a match, so every entry for the language receives the new font.
            foreach (var fontData in FontDataList)
            {
                if (fontData.Language == language)
                {
                    data = fontData;
                    data.Font = font;
                }
            }

            if (data == null)
            {
                // dataがnullのときは指定言語に設定されたフォントが無い
                FontDataList.Add(new FontData(language, font));
            }

            // Pushes the new font to the localizers straight away.
            UpdateLocalizer();
        }

        /// <summary>
        /// 使用言語を変更する。
        /// </summary>
        public void ChangeLanguage(AvailableLanguage newLanguage)
        {
            // Saved under the same key Init reads, so the choice survives to the next launch.
            _currentLanguage = newLanguage;

            // 使用言語を保存
            PlayerPrefs.SetString(CURRENT_LANGUAGE_SAVE_KEY, _currentLanguage.ToString());

            UpdateLocalizer();
        }

        /// <summary>
        /// Localizerを更新する
        /// </summary>
        public void UpdateLocalizer()
        {
            // In play mode only the localizers subscribed through UILocalizer.Awake are refreshed.
            if (Application.isPlaying)
            {
                OnUpdateLocalizer();
            }
            else
            {
                // Editor上では全てのオブジェクトのLocalizerを更新する。
                var objects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
                foreach (GameObject go in objects)
                {
                    // ExecuteEvents calls UpdateUI on every component of the object that
                    // implements LocalizerInterface. Objects without one are skipped.
                    ExecuteEvents.Execute<LocalizerInterface>(go, null,
                        (reciever, eventData) => { reciever.UpdateUI(); });
                }
            }
        }
    }
}
