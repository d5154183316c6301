/*
 * Base for UI localizers. Awake subscribes UpdateUI to LocalizationData's update event and applies
 * the current language immediately, and OnDestroy unsubscribes. Derived classes override UpdateUI
 * and call this base version last.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
    /// <summary>
    /// UI限定のLocalizer。
    /// </summary>
    public class UILocalizer : MonoBehaviour, LocalizerInterface
    {
        /// <summary>
        /// Awake
        /// </summary>
        protected virtual void Awake()
        {
            // Subscribing before the first UpdateUI means any later ChangeLanguage or SetFont also
            // reaches this component.
            LocalizationData.Entity.OnUpdateLocalizer += UpdateUI;

            UpdateUI();
        }

        /// <summary>
        /// 破棄されたときデリケートの登録を解除する
        /// </summary>
        protected virtual void OnDestroy()
        {
            LocalizationData.Entity.OnUpdateLocalizer -= UpdateUI;
        }

        /// <summary>
        /// Localizeを再度Callするとき用の仮関数
        /// </summary>
        public virtual void UpdateUI()
        {
            if (!Application.isPlaying)
            {
                // Only in the editor, this toggles active twice, which leaves activeSelf unchanged
                // but re-runs the object's enable/disable cycle.
                gameObject.SetActive(!gameObject.activeSelf);
                gameObject.SetActive(!gameObject.activeSelf);
            }
        }
    }
}
