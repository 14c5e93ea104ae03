// Stand-in de l'API du moteur (pas le moteur) : les objets de la scène, leurs composants, et la boucle
// de pas fixes que le départ fait tourner. Seulement ce que les scripts de src/ et le départ appellent.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
    }

    public class GameObject : Object {
        #region Variables
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> mesComposants = new List<Component>();
        #endregion

        #region Methods
        // L'objet entre dans la scène dès sa création, avec son Transform
        public GameObject(string name) {
            this.name = name;
            FrameLoop.objets.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            T monComposant = new T { gameObject = this };
            mesComposants.Add(monComposant);
            if (monComposant is MonoBehaviour script) {
                FrameLoop.scripts.Add(script);
            }
            return monComposant;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component monComposant in mesComposants) {
                if (monComposant is T trouve) {
                    return trouve;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FrameLoop.objets.Find(objet => objet.tag == tag);
        }
        #endregion
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get {
                return gameObject.transform;
            }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class MonoBehaviour : Component {
        internal bool bStarted;

        // La méthode nommée est appelée au premier pas qui atteint time + secondes
        public void Invoke(string methodName, float time) {
            FrameLoop.appels.Add((this, methodName, Time.time + time));
        }
    }

    /// <summary>
    /// La boucle du moteur : Start une fois avant le premier pas, puis à chaque pas de 0.02 s
    /// les contacts (OnTriggerEnter), FixedUpdate, Update, et les Invoke arrivés à échéance.
    /// Les messages sont privés dans les scripts : ils sont appelés par leur nom.
    /// </summary>
    public static class FrameLoop {
        #region Variables
        internal static readonly List<GameObject> objets = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour script, string methode, float echeance)> appels = new List<(MonoBehaviour, string, float)>();
        static readonly List<GameObject> contacts = new List<GameObject>();
        #endregion

        #region Methods
        // Une scène neuve : ni objets, ni appels en attente, temps à 0, manettes au repos
        public static void Clear() {
            objets.Clear();
            scripts.Clear();
            appels.Clear();
            contacts.Clear();
            Time.time = 0;
            Input.Clear();
            Application.hasQuit = false;
        }

        // L'objet touche un déclencheur : ses scripts reçoivent OnTriggerEnter au pas suivant
        public static void TriggerEnter(GameObject objet) {
            contacts.Add(objet);
        }

        public static void Step() {
            MonoBehaviour[] mesScripts = scripts.ToArray();
            foreach (MonoBehaviour script in mesScripts) {
                if (!script.bStarted) {
                    script.bStarted = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in mesScripts) {
                if (contacts.Contains(script.gameObject)) {
                    Call(script, "OnTriggerEnter");
                }
            }
            contacts.Clear();
            foreach (MonoBehaviour script in mesScripts) {
                Call(script, "FixedUpdate");
            }
            foreach (MonoBehaviour script in mesScripts) {
                Call(script, "Update");
            }
            Time.time += Time.deltaTime;
            // Un appel est dû au pas le plus proche de son échéance
            foreach (var appel in appels.FindAll(a => a.echeance <= Time.time + Time.deltaTime / 2)) {
                appels.Remove(appel);
                Call(appel.script, appel.methode);
            }
        }

        static void Call(MonoBehaviour script, string methode) {
            BindingFlags drapeaux = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(methode, drapeaux, System.Type.EmptyTypes)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        #endregion
    }
}
