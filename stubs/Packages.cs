// Stand-in for Unity's events and scenes, TextMesh Pro and the Input System: what the game and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Filled by the example, as the scene files would be.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            Engine.objects.ToList().ForEach(Engine.Kill);
            Time.timeSinceLevelLoad = 0;
            active.name = sceneName;
            scenes[sceneName]();
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public struct CallbackContext
        {
            object value;

            public CallbackContext(object value) => this.value = value;

            public TValue ReadValue<TValue>() where TValue : struct => (TValue)value;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
