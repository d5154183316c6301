// A plain stand-in for the Unity engine: sprites, canvas renderers, UI texts and images, and the event system's Execute.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        /// <summary>Calls the function on each component of the object that implements T.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = target.components.OfType<T>().ToList();
            handlers.ForEach(handler => functor(handler, eventData));
            return handlers.Count > 0;
        }
    }
}
