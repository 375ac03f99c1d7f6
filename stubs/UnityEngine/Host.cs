// Stand-in for the Unity engine (not Unity itself). Host-only: what the engine itself does, for the
// start (example/) and the tests. No game script calls these.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// What the GUI drew in the last frame, one line a call.
        /// </summary>
        public static List<string> Drawn
        {
            get { return GUI.s_drawn; }
        }

        /// <summary>
        /// An object kept out of the scene, as a prefab is, until it is instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Puts an asset in a Resources folder.
        /// </summary>
        public static void AddAsset(string path, Object asset)
        {
            Resources.s_assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        /// <summary>
        /// A fresh start: every object leaves the scene and is dead, with no script told.
        /// </summary>
        public static void ClearScene()
        {
            foreach (GameObject go in GameObject.s_scene)
            {
                go.m_destroyed = true;
                go.m_components.ForEach((c) => c.m_destroyed = true);
            }
            GameObject.s_scene.Clear();
        }

        /// <summary>
        /// Moves the mouse to a point of the 320x240 GUI space; a click is pending for the next frame.
        /// </summary>
        public static void SetMouse(float x, float y, bool click)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.s_click = click;
        }

        public static void Wait(float seconds)
        {
            Time.time += seconds;
        }

        /// <summary>
        /// One frame: Start once on each enabled behaviour new to it, then Update, then OnGUI.
        /// </summary>
        public static void RunFrame()
        {
            GUI.s_drawn.Clear();
            GUI.s_groups.Clear();
            GUI.s_offset = new Vector2();
            GUI.enabled = true;
            foreach (string method in new string[] { "Start", "Update", "OnGUI" })
            {
                bool start = method == "Start";
                // Behaviours made or enabled by a Start still start before the first Update.
                for (bool again = true; again; )
                {
                    again = false;
                    foreach (GameObject go in GameObject.s_scene.ToArray())
                    {
                        foreach (Component c in go.m_components.ToArray())
                        {
                            MonoBehaviour b = c as MonoBehaviour;
                            if (null == b || !b.enabled || b.m_started == start)
                            {
                                continue;
                            }
                            b.m_started = true;
                            again = start;
                            Call(b, method);
                        }
                    }
                }
            }
            Input.s_click = false;
        }

        /// <summary>
        /// Calls a script's message method by name, private ones and those of base classes too.
        /// </summary>
        internal static void Call(object target, string method)
        {
            for (Type t = target.GetType(); null != t; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (null != m)
                {
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
