// Stand-in de l'API du moteur : la manette et le clavier (que le départ tient), le temps, la sortie
// du jeu et le journal. Seulement ce que les scripts de src/ et le départ appellent.
using System.Collections.Generic;

namespace UnityEngine {
    public enum KeyCode { Escape }

    public static class Input {
        static readonly Dictionary<string, float> mesAxes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> mesTouches = new HashSet<KeyCode>();

        // Un axe que rien n'a bougé est au repos
        public static float GetAxis(string axisName) {
            return mesAxes.TryGetValue(axisName, out float valeur) ? valeur : 0;
        }

        public static bool GetKey(KeyCode key) {
            return mesTouches.Contains(key);
        }

        // Le départ tient un axe à une valeur jusqu'au prochain changement
        public static void SetAxis(string axisName, float value) {
            mesAxes[axisName] = value;
        }

        public static void SetKey(KeyCode key, bool held) {
            if (held) {
                mesTouches.Add(key);
            }
            else {
                mesTouches.Remove(key);
            }
        }

        internal static void Clear() {
            mesAxes.Clear();
            mesTouches.Clear();
        }
    }

    public static class Time {
        public static float time { get; internal set; }

        public static float deltaTime {
            get {
                return 0.02f;
            }
        }
    }

    public static class Application {
        // Le départ s'arrête quand le jeu a demandé à quitter
        public static bool hasQuit { get; internal set; }

        public static void Quit() {
            hasQuit = true;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }
}
