// Le départ du jeu : il fait la part du moteur. Il crée les objets de la scène avec leurs scripts,
// donne les entrées tapées à la boucle de pas fixes du stand-in (stubs/), et écrit après chaque ligne
// ce que le joueur verrait et entendrait. Sprites, sons et clips sont des noms sans image ni son.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the components that Build wires together, so Run reads back what is seen and heard and the
/// tests inspect the same objects.
/// </summary>
public class Scene {
    #region Variables
    public scr_manager monManager;
    public Animation animAvatar, animLArm, animRArm, animLLeg, animRLeg;
    public scr_RThumb monThumb;
    public Text compteur, highscore;
    public Image monImage;
    public SpriteRenderer sprClient, sprMammy;
    public AudioSource sourceThumb, sourceSpeaker;

    /// <summary>
    /// Only these six names are accepted as name=value words; Input holds each value until a later
    /// line changes it.
    /// </summary>
    static readonly string[] axes = { "LJHori", "LJVerti", "RJHori", "RJVerti", "LT", "RT" };
    #endregion

    #region Methods
    // Les objets de la scène et leurs scripts, reliés comme les scripts l'attendent
    public static Scene Build() {
        // The loop keeps objects, scripts, pending Invoke calls, time, input and the quit flag in
        // static state. Without this, a second Build would keep stepping the previous scene's
        // scripts, and FindGameObjectWithTag, which returns the first match, could find the old
        // manager.
        FrameLoop.Clear();
        Scene maScene = new Scene();

        GameObject objManager = new GameObject("manager") { tag = "manager" };
        maScene.monManager = objManager.AddComponent<scr_manager>();
        objManager.AddComponent<scr_RotationDetection>();

        maScene.animAvatar = Animated("avatar", "Take 001");
        maScene.animAvatar.gameObject.AddComponent<scr_Avatar>();

        // The turn clip is added first, so it is the one playing from the start; the fail clip
        // plays only once Play or CrossFade names it.
        maScene.animLArm = Animated("left arm", "ArmL_ThumbsTurn", "ArmL_ThumbsFail");
        maScene.animLArm.gameObject.AddComponent<scr_RotationDetection>();
        scr_LArm leftArm = maScene.animLArm.gameObject.AddComponent<scr_LArm>();

        maScene.animRArm = Animated("right arm", "arms_R_ThumbsTurn", "ArmR_ThumbsFail");
        maScene.animRArm.gameObject.AddComponent<scr_RotationDetection>();
        scr_RArm rightArm = maScene.animRArm.gameObject.AddComponent<scr_RArm>();

        maScene.animLLeg = Animated("left leg", "FeetL_Kick");
        maScene.animLLeg.gameObject.AddComponent<scr_LLeg>();
        maScene.animRLeg = Animated("right leg", "FeetR_Kick");
        maScene.animRLeg.gameObject.AddComponent<scr_RLeg>();

        GameObject objThumb = new GameObject("right thumb");
        maScene.sourceThumb = objThumb.AddComponent<AudioSource>();
        maScene.monThumb = objThumb.AddComponent<scr_RThumb>();
        maScene.monThumb.rightArm = rightArm;
        maScene.monThumb.leftArm = leftArm;
        maScene.monThumb.soupirs = Named(3, nom => new AudioClip("soupir_" + nom));

        maScene.compteur = new GameObject("compteur").AddComponent<Text>();
        maScene.compteur.gameObject.AddComponent<scr_UICompteur>();
        maScene.highscore = new GameObject("highscore").AddComponent<Text>();
        maScene.highscore.gameObject.AddComponent<scr_UIHighscore>();

        maScene.monImage = new GameObject("rotation").AddComponent<Image>();
        maScene.monImage.sprite = new Sprite("fleche_CCW");
        // The image starts on fleche_CCW and the script is given fleche_CW; Run reports
        // overrideSprite when set, else this sprite.
        maScene.monImage.gameObject.AddComponent<scr_UIRotation>().newSprite = new Sprite("fleche_CW");

        maScene.sprClient = new GameObject("client").AddComponent<SpriteRenderer>();
        maScene.sprClient.gameObject.AddComponent<scr_CompteurClient>().sprSprites = Named(8, nom => new Sprite("client_" + nom));
        maScene.sprMammy = new GameObject("mammy").AddComponent<SpriteRenderer>();
        maScene.sprMammy.gameObject.AddComponent<scr_Mammy>().sprites = Named(4, nom => new Sprite("mammy_" + nom));

        maScene.sourceSpeaker = new GameObject("speaker").AddComponent<AudioSource>();
        maScene.sourceSpeaker.gameObject.AddComponent<scr_Speaker>().intercom = Named(3, nom => new AudioClip("annonce_" + nom));
        return maScene;
    }

    /// <summary>
    /// Clips are registered in order; with none given, IsPlaying stays false for every name.
    /// </summary>
    static Animation Animated(string nom, params string[] clips) {
        Animation monAnimation = new GameObject(nom).AddComponent<Animation>();
        foreach (string clip in clips) {
            monAnimation.AddClip(clip);
        }
        return monAnimation;
    }

    /// <summary>
    /// Calls creer with each index from 0 to nombre - 1 in order, so Named(3, ...) builds items 0,
    /// 1 and 2; zero gives an empty array.
    /// </summary>
    static T[] Named<T>(int nombre, Func<int, T> creer) {
        return Enumerable.Range(0, nombre).Select(creer).ToArray();
    }

    // Une ligne, un moment de jeu : ses mots dans l'ordre, puis ses pas ; renvoie ce qui se voit et s'entend
    public string Run(string ligne) {
        float fDuree = Time.deltaTime;
        bool bEchap = false;
        // RemoveEmptyEntries skips repeated spaces, and an empty line has no words yet still runs
        // one step of 0.02 s.
        foreach (string mot in ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            string[] parts = mot.Split('=');
            float valeur = 0;
            // A number needs exactly one '=' and a dot decimal, so "LT=0.5" parses while "LT=0,5"
            // or "wait=" ends up as an unknown word.
            bool bNombre = parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out valeur);
            if (mot == "escape") {
                bEchap = true;
            }
            else if (mot == "touch") {
                // Only queued: the thumb object's scripts get OnTriggerEnter in the next step,
                // before FixedUpdate and Update.
                FrameLoop.TriggerEnter(monThumb.gameObject);
            }
            else if (bNombre && parts[0] == "wait") {
                fDuree = valeur;
            }
            else if (bNombre && axes.Contains(parts[0])) {
                Input.SetAxis(parts[0], valeur);
            }
            else {
                // The unknown word is reported on standard error and skipped; the rest of the line
                // still applies.
                Console.Error.WriteLine("unknown word: " + mot);
            }
        }

        // Escape is held for this line's steps and released after them, unlike axis values, which
        // stay for later lines.
        Input.SetKey(KeyCode.Escape, bEchap);
        // Counts taken before stepping let the report list only clips started during this line;
        // thumb clips come first, then speaker clips, not interleaved by step.
        int nSonsThumb = sourceThumb.played.Count;
        int nSonsSpeaker = sourceSpeaker.played.Count;
        // Steps are fDuree / 0.02 rounded, at least one: wait=0.48 gives 24 steps, and wait=0
        // still gives one.
        for (int pas = Math.Max(1, (int)Math.Round(fDuree / Time.deltaTime)); pas > 0; pas--) {
            FrameLoop.Step();
        }
        Input.SetKey(KeyCode.Escape, false);

        IEnumerable<AudioClip> sons = sourceThumb.played.Skip(nSonsThumb).Concat(sourceSpeaker.played.Skip(nSonsSpeaker));
        // Time.time is read after the steps, and the highscore's newline is written as \n so each
        // report stays on one line.
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:F2} count={1} best={2} dir={3} avatar={4:F2} armL={5:F2}/{6} armR={7:F2}/{8} kickL={9} kickR={10} sounds={11} client={12} mammy={13}/{14}",
            Time.time, compteur.text, highscore.text.Replace("\n", "\\n"), (monImage.overrideSprite ?? monImage.sprite).name,
            animAvatar["Take 001"].normalizedTime,
            animLArm["ArmL_ThumbsTurn"].normalizedTime, Playing(animLArm, "ArmL_ThumbsTurn", "ArmL_ThumbsFail"),
            animRArm["arms_R_ThumbsTurn"].normalizedTime, Playing(animRArm, "arms_R_ThumbsTurn", "ArmR_ThumbsFail"),
            animLLeg.IsPlaying("FeetL_Kick") ? "yes" : "no", animRLeg.IsPlaying("FeetR_Kick") ? "yes" : "no",
            sons.Any() ? string.Join(",", sons.Select(son => son.name)) : "-",
            sprClient.sprite.name, sprMammy.sprite.name, sprMammy.transform.localScale.x < 0 ? "-x" : "+x");
    }

    /// <summary>
    /// Animation tracks a single playing clip, so at most one test holds; "-" means neither clip
    /// plays, as after Stop.
    /// </summary>
    static string Playing(Animation monAnimation, string tour, string echec) {
        return monAnimation.IsPlaying(echec) ? "fail" : monAnimation.IsPlaying(tour) ? "turn" : "-";
    }

    static void Main() {
        Scene maScene = Build();
        string ligne;
        // Reading stops at end of input; Quit only sets hasQuit, so the quitting line is still
        // stepped to its end and reported before the exit message.
        while ((ligne = Console.ReadLine()) != null) {
            Console.WriteLine(maScene.Run(ligne));
            if (Application.hasQuit) {
                Console.WriteLine("Application.Quit: the game quits");
                return;
            }
        }
        Console.WriteLine("end of input");
    }
    #endregion
}
