// Stand-in for the Unity engine's SceneManager: a load takes effect at the end of the frame, through the
// builder that the host registered under the scene's name.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
        static Scene active = new Scene { name = "" };
        static string pending;
        static AsyncOperation operation;

        /// <summary>The host's builder, which creates the scene's objects.</summary>
        public static void AddBuilder(string name, System.Action build)
        {
            builders[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string name)
        {
            pending = name;
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            return operation = new AsyncOperation();
        }

        internal static void Apply()
        {
            if (pending == null)
            {
                return;
            }
            foreach (Transform root in active.roots.ToArray())
            {
                Engine.Kill(root.gameObject);
            }
            active = new Scene { name = pending };
            pending = null;
            builders[active.name]();
            if (operation != null)
            {
                operation.isDone = true;
                operation = null;
            }
        }
    }
}
