// Stand-in for the game engine (UnityEngine): scene loading. A scene is engine art and is not
// written, so loading one drops the objects of the last scene (all but DontDestroyOnLoad ones),
// makes the named scene the active one and adds nothing; sceneLoaded then goes to its listeners (a
// test that stands for the scene's art adds the scene's named objects there).
using System;

namespace UnityEngine
{
    /// <summary>A load that finishes on a later frame; yielding it waits until isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly Action complete;
        bool finished;

        internal AsyncOperation(Action complete)
        {
            this.complete = complete;
            EngineLoop.AddOperation(this);
        }

        public bool isDone { get { return finished; } }

        public float progress { get { return finished ? 1f : 0.9f; } }

        /// <summary>Called once a frame by EngineLoop until the operation is done.</summary>
        internal bool Step()
        {
            if (finished) return finished;
            finished = true;
            complete?.Invoke();
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single = 0,
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = string.Empty };

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return new AsyncOperation(() => LoadScene(sceneName));
        }

        public static void LoadScene(string sceneName)
        {
            EngineLoop.UnloadSceneObjects();
            active = new Scene { name = sceneName };
            Debug.Log("Scene loaded: " + sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
