/*
 * Lazy global access to a ScriptableObject asset of type T. The first read of Entity loads every T
 * asset found in any Resources folder. It accepts the asset only if exactly one exists, and runs
 * that asset's Init once through InitIfNeeded before returning it.
 */
namespace AutoLocalization
{
    /// <summary>
    /// 派生クラスを Attach した ScriptableObject が、プロジェクト上に 1 つだけ存在していることを保証するクラス
    /// AutoLocalizationを読み込んだScriptableObjectをResources内から検索するようにしています。
    /// </summary>
    public class SingletonScriptableObject<T> : ScriptableObjectWithInit where T : ScriptableObjectWithInit
    {
        private static T _entity;

        public static T Entity
        {
            get
            {
                // When no asset or more than one is found, _entity stays null. The error is then
                // logged and the search repeated on every access, and callers receive null.
                if (_entity == null)
                {
                    // An empty path makes LoadAll search the root of every Resources folder.
                    T[] results = UnityEngine.Resources.LoadAll<T>(string.Empty);

                    if (results.Length == 0)
                    {
                        UnityEngine.Debug.LogError(typeof(T) + " is null!");
                    }
                    else if (results.Length > 1)
                    {
                        UnityEngine.Debug.LogError(typeof(T) + " is duplicate！");
                    }
                    else
                    {
                        _entity = results[0];
                        // Initializes before the first caller receives the asset, so
                        // Init-dependent state such as the current language is ready.
                        _entity.InitIfNeeded();
                    }
                }

                return _entity;
            }
        }
    }

    public class ScriptableObjectWithInit : UnityEngine.ScriptableObject
    {
        private bool _isInitialized;

        public void InitIfNeeded()
        {
            // Guards against running Init again when InitIfNeeded is called more than once on the
            // same instance.
            if (_isInitialized)
            {
                return;
            }

            Init();
            _isInitialized = true;
        }

        protected virtual void Init()
        {
        }
    }
}
