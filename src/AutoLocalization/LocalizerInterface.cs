/*
 * Extends IEventSystemHandler so components can be reached through Unity's event system and told
 * to refresh UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
    public interface LocalizerInterface : IEventSystemHandler
    {
        void UpdateUI();
    }
}
