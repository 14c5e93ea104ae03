// Stand-in de l'API du moteur : sprites, sons et animations, sans image ni son ni rendu ; chacun garde
// ce qu'il montre ou joue pour que le départ l'écrive. Seulement ce que src/ et le départ appellent.
using System.Collections.Generic;

namespace UnityEngine {
    public class Sprite : Object {
        public Sprite(string name) {
            this.name = name;
        }
    }

    public class AudioClip : Object {
        public AudioClip(string name) {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class AudioSource : Component {
        public AudioClip clip;
        // Les clips lancés, dans l'ordre
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() {
            played.Add(clip);
        }
    }

    public class AnimationState {
        public float normalizedTime;
        public float speed = 1;
    }

    public class Animation : Component {
        #region Variables
        readonly Dictionary<string, AnimationState> mesEtats = new Dictionary<string, AnimationState>();
        string sClipJoue;
        #endregion

        #region Methods
        public AnimationState this[string name] {
            get {
                return mesEtats.TryGetValue(name, out AnimationState etat) ? etat : null;
            }
        }

        // Le premier clip ajouté est celui par défaut, qui joue tout seul jusqu'à un Stop
        public void AddClip(string newName) {
            mesEtats[newName] = new AnimationState();
            sClipJoue ??= newName;
        }

        public bool IsPlaying(string name) {
            return sClipJoue == name;
        }

        public void Play(string animation) {
            sClipJoue = animation;
        }

        public void CrossFade(string animation) {
            sClipJoue = animation;
        }

        public void Stop() {
            sClipJoue = null;
        }
        #endregion
    }
}
