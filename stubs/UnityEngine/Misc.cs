// Plain stand-in for the Unity engine: time, cursor, prefs, quitting, scenes, and the parts that only record what they are given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        internal static double now;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time => (float)now;
        /// <summary>
        /// A fixed step of 0.02 scaled seconds, where Unity measures each real frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor {
        public static CursorLockMode lockState;
        public static bool visible;
    }

    /// <summary>Int and float values by key, kept in a text file in the working folder.</summary>
    public static class PlayerPrefs {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, object>();
                    // Entries live in a tab-separated text file read once on first use, where
                    // Unity keeps them in the platform's own storage.
                    foreach (string[] line in File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t')) : new string[0][]) {
                        values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void DeleteKey(string key) => Values.Remove(key);

        public static void Save() {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Reset() {
            values = null;
        }
    }

    public static class Application {
        public static event Action quitting;

        public static void Quit() {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    public class Camera : Behaviour {
        /// <summary>60° field of view, square; the centre of the viewport is straight ahead.</summary>
        public Ray ViewportPointToRay(Vector3 position) {
            float spread = 2 * (float)Math.Tan(Math.PI / 6);
            return new Ray(transform.position, transform.rotation * new Vector3((position.x - 0.5f) * spread, (position.y - 0.5f) * spread, 1));
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public int plays;
        public static int playsAtPoint;

        public void PlayOneShot(AudioClip clip, float volumeScale) {
            // Only counts the call; no sound plays, unlike Unity.
            plays++;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
            playsAtPoint++;
        }
    }

    public class ParticleSystem : Component {
        public int plays;

        public void Play() {
            plays++;
        }
    }

    public class Animator : Behaviour {
        public string state;

        public void Play(string stateName) {
            state = stateName;
        }
    }

    public class Light : Behaviour {
        public float intensity, bounceIntensity, range;
        public Color color;
    }

    public class LineRenderer : Component {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) {
            return positions[index];
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) {
            if (Engine.scenes.ContainsKey(sceneName)) {
                // The old scene goes and the new one is built at once, inside this call, where
                // Unity finishes the load in the next frame.
                Engine.LoadScene(sceneName);
            } else {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            }
        }
    }
}
