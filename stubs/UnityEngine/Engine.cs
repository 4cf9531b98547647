/*
 * Stand-in for the engine: the scene's objects and the frame step that the start calls. A step
 * sends Awake, then Start, to every component added since the last step, in the order they were
 * made, then Update to the started ones; destroys and a scene load take effect at its end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> fresh = new List<Component>();
        internal static List<Component> started = new List<Component>();
        internal static List<Object> doomed = new List<Object>();
        internal static string nextScene;
        internal static string activeScene = "";

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit;

        /// <summary>
        /// True while a new component waits for its Start, a destroy or a scene load waits.
        /// </summary>
        public static bool Pending
        {
            get { return fresh.Count > 0 || doomed.Count > 0 || nextScene != null; }
        }

        /// <summary>
        /// A fresh engine, as at the program's start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            fresh.Clear();
            started.Clear();
            doomed.Clear();
            nextScene = null;
            activeScene = "";
            quit = false;
            SceneManager.sceneLoaded = null;
        }

        /// <summary>
        /// Takes the object out of the scene: an asset, such as a prefab, that gets no messages.
        /// </summary>
        public static GameObject Asset(GameObject prefab)
        {
            Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Runs one frame; key is down during it.
        /// </summary>
        public static void Step(KeyCode key = KeyCode.None)
        {
            Input.down = key;
            List<Component> woken = fresh.FindAll(c => c.gameObject.inScene);
            fresh.Clear();
            woken.ForEach(c => Send(c, "Awake"));
            woken.ForEach(c => Send(c, "Start"));
            started.AddRange(woken);
            foreach (Component c in started.ToArray())
            {
                if (c.gameObject.activeSelf && (!(c is Behaviour) || ((Behaviour)c).enabled))
                {
                    Send(c, "Update");
                }
            }
            Input.down = KeyCode.None;
            foreach (Object o in doomed)
            {
                if (o is GameObject)
                {
                    Remove((GameObject)o);
                }
                else
                {
                    ((Component)o).gameObject.components.Remove((Component)o);
                    started.Remove((Component)o);
                }
            }
            doomed.Clear();
            if (nextScene != null)
            {
                objects.FindAll(go => !go.kept).ForEach(Remove);
                activeScene = nextScene;
                nextScene = null;
                SceneManager.sceneLoaded?.Invoke(SceneManager.GetActiveScene(), LoadSceneMode.Single);
            }
        }

        internal static void Remove(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            started.RemoveAll(c => c.gameObject == go);
        }

        /// <summary>
        /// Calls a script message by name, private ones too; what the script throws is thrown on.
        /// </summary>
        internal static void Send(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
