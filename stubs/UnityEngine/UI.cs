// Stand-in de l'API du moteur : les éléments d'interface que les scripts de src/ remplissent.
namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Image : Component {
        public Sprite sprite;
        // Quand il est nul, l'image montre son propre sprite
        public Sprite overrideSprite;
    }
}
