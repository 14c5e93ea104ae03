// La scène du départ, jouée par ses lignes d'entrée, comme le joueur la voit et l'entend.
// Une seule classe : la scène du moteur est partagée, les tests passent l'un après l'autre.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Scene.Build, whose FrameLoop.Clear resets time, input, pending calls and
/// the quit flag, so no result depends on the test run before.
/// </summary>
public class GameTests {
    #region Methods
    // Le stick tenu à un angle, en degrés
    static string Stick(string stick, double degres) {
        // Writes cos and sin with three decimals: L at 90 gives LJHori=0.000 LJVerti=1.000, and R
        // at 180 gives RJHori=-1.000 RJVerti=0.000.
        double radians = degres * Math.PI / 180;
        return string.Format(CultureInfo.InvariantCulture, "{0}JHori={1:F3} {0}JVerti={2:F3}", stick, Math.Cos(radians), Math.Sin(radians));
    }

    // Le stick gauche tourné d'un angle à l'autre, un pas fixe par cran
    static void Turn(Scene maScene, int depart, int arrivee, int cran) {
        // Each line holds the stick one notch ahead for one step; arrivee - depart must be a
        // multiple of cran with the same sign, or the loop never ends.
        for (int angle = depart; angle != arrivee; angle += cran) {
            maScene.Run(Stick("L", angle + cran));
        }
    }

    [Fact]
    public void LeftStickTurnsCountAndSwitchTheAskedDirection() {
        Scene maScene = Scene.Build();
        maScene.Run("");
        // That first step also runs every Start.
        Assert.Equal("fleche_CW", maScene.monImage.overrideSprite.name);

        // Six clockwise turns, 216 one-step lines.
        Turn(maScene, 0, -6 * 360, -10);
        Assert.Equal("4", maScene.compteur.text);
        Assert.Null(maScene.monImage.overrideSprite);

        // Retourné dans le sens demandé, il compte encore ; le retour au sens horaire ne compte rien
        Turn(maScene, -6 * 360, 360, 10);
        Assert.Equal("8", maScene.compteur.text);
        Assert.Equal("fleche_CW", maScene.monImage.overrideSprite.name);
    }

    [Fact]
    public void ArmsAndAvatarFollowTheSticks() {
        Scene maScene = Scene.Build();
        // Expected values are angle / 360: 90 for the left arm, and 180 for both the right arm and
        // the avatar.
        maScene.Run(Stick("L", 90) + " " + Stick("R", 180));
        Assert.Equal(0.25f, maScene.animLArm["ArmL_ThumbsTurn"].normalizedTime);
        Assert.Equal(0.5f, maScene.animRArm["arms_R_ThumbsTurn"].normalizedTime);
        Assert.Equal(0.5f, maScene.animAvatar["Take 001"].normalizedTime);

        maScene.Run("LJHori=0 LJVerti=0 RJHori=0 RJVerti=0");
        Assert.Equal(0f, maScene.animLArm["ArmL_ThumbsTurn"].normalizedTime);
        Assert.Equal(0f, maScene.animRArm["arms_R_ThumbsTurn"].normalizedTime);
        Assert.Equal(0f, maScene.animAvatar["Take 001"].normalizedTime);
    }

    [Fact]
    public void TriggersKickForHalfASecond() {
        Scene maScene = Scene.Build();
        // Triggers stay held until changed, so LT remains 0.5 for the rest of the test.
        maScene.Run("LT=0.5 RT=0.4");
        Assert.True(maScene.animLLeg.IsPlaying("FeetL_Kick"));
        Assert.False(maScene.animRLeg.IsPlaying("FeetR_Kick"));

        // Tenue, la gâchette ne relance le coup qu'après la demi-seconde
        maScene.Run("wait=0.48");
        Assert.False(maScene.animLLeg.IsPlaying("FeetL_Kick"));
        maScene.Run("");
        Assert.True(maScene.animLLeg.IsPlaying("FeetL_Kick"));
    }

    [Fact]
    public void TouchingThumbsEndTheRun() {
        Scene maScene = Scene.Build();
        // 80 lines turn 800 degrees clockwise, just over two turns.
        Turn(maScene, 0, -800, -10);
        Assert.Equal("2", maScene.compteur.text);

        maScene.Run("touch");
        Assert.Equal("0", maScene.compteur.text);
        Assert.Equal("Highscore:\n2", maScene.highscore.text);
        Assert.True(maScene.animLArm.IsPlaying("ArmL_ThumbsFail"));
        Assert.True(maScene.animRArm.IsPlaying("ArmR_ThumbsFail"));
        Assert.Single(maScene.sourceThumb.played);

        // After the touch step, 48 more leave both arms at 0 with the sticks at 90; two more, 51
        // in all, let them follow at 90 / 360 = 0.25.
        maScene.Run(Stick("L", 90) + " " + Stick("R", 90) + " wait=0.96");
        Assert.Equal(0f, maScene.animLArm["ArmL_ThumbsTurn"].normalizedTime);
        Assert.Equal(0f, maScene.animRArm["arms_R_ThumbsTurn"].normalizedTime);
        maScene.Run("wait=0.04");
        Assert.True(maScene.animLArm.IsPlaying("ArmL_ThumbsTurn"));
        Assert.Equal(0.25f, maScene.animLArm["ArmL_ThumbsTurn"].normalizedTime);
        Assert.Equal(0.25f, maScene.animRArm["arms_R_ThumbsTurn"].normalizedTime);

        // Un compte plus bas laisse le meilleur comme il était
        maScene.Run("touch");
        Assert.Equal("Highscore:\n2", maScene.highscore.text);
    }

    [Fact]
    public void TheCrowdAnimates() {
        // The fixed seed makes Random.Range draws repeat from run to run.
        UnityEngine.Random.InitState(3);
        Scene maScene = Scene.Build();
        maScene.Run("");
        Sprite premier = maScene.sprClient.sprite;
        List<string> mammy = new List<string>();
        for (int pas = 0; pas < 50; pas++) {
            maScene.Run("");
            mammy.Add(maScene.sprMammy.sprite.name);
        }
        Assert.Equal(4, mammy.Distinct().Count());
        for (int i = 1; i < mammy.Count; i++) {
            // Index 6 is the digit after "mammy_", so each sprite either stays or moves to the
            // next, with mammy_3 wrapping to mammy_0.
            Assert.Contains(mammy[i], new[] { mammy[i - 1], "mammy_" + (mammy[i - 1][6] - '0' + 1) % 4 });
        }

        // 448 steps reach 9.98 s, and the client sprite is expected to be the same object as after
        // the first step.
        maScene.Run("wait=8.96");
        Assert.Same(premier, maScene.sprClient.sprite);
        List<string> client = new List<string>();
        for (int pas = 0; pas < 350; pas++) {
            maScene.Run("");
            client.Add(maScene.sprClient.sprite.name);
        }
        // IndexOf gives -1 when absent, so this also requires client_2 to appear within the first
        // 251 lines.
        Assert.InRange(client.IndexOf("client_2"), 0, 250);
        Assert.NotEqual(premier.name, client.Last());
    }

    [Fact]
    public void TheSpeakerPlaysAt5sThenEvery30s() {
        Scene maScene = Scene.Build();
        // 249 steps end at 4.98 s; the next step reaches 5.00 s.
        maScene.Run("wait=4.98");
        Assert.Empty(maScene.sourceSpeaker.played);
        maScene.Run("");
        Assert.Single(maScene.sourceSpeaker.played);
        // 1499 steps end at 34.98 s, so the second clip is expected exactly 30 s after the first.
        maScene.Run("wait=29.98");
        Assert.Single(maScene.sourceSpeaker.played);
        maScene.Run("");
        Assert.Equal(2, maScene.sourceSpeaker.played.Count);
    }

    [Fact]
    public void EscapeQuits() {
        Scene maScene = Scene.Build();
        maScene.Run("");
        Assert.False(UnityEngine.Application.hasQuit);
        // Escape is held for this line's single step only.
        maScene.Run("escape");
        Assert.True(UnityEngine.Application.hasQuit);
    }

    [Fact]
    public void DetectorRules() {
        Scene maScene = Scene.Build();
        // La moitié basse du cercle : (0, -1) donne 270
        maScene.Run("RJHori=0 RJVerti=-1");
        // 270 / 360 gives 0.75.
        Assert.Equal(0.75f, maScene.animAvatar["Take 001"].normalizedTime);
        // Dans la zone morte, l'angle reste
        maScene.Run("RJHori=0.2 RJVerti=0.1");
        Assert.Equal(0.75f, maScene.animAvatar["Take 001"].normalizedTime);

        // Sous 2.5 degrés, pas de vote ; le sens vient de la majorité de 9 votes
        scr_RotationDetection maRot = maScene.animLArm.GetComponent<scr_RotationDetection>();
        // These nine lines move 2 degrees each, so they cast no vote.
        for (int angle = 0; angle <= 16; angle += 2) {
            maScene.Run(Stick("L", angle));
        }
        // Alternating 16 and 26 moves +10 then -10 degrees: four counterclockwise and four
        // clockwise votes, a tie.
        for (int vote = 0; vote < 8; vote++) {
            maScene.Run(Stick("L", vote % 2 == 0 ? 26 : 16));
        }
        Assert.Equal(string.Empty, maRot.SensRotation);
        // The ninth vote, +10 degrees, makes five counterclockwise against four.
        maScene.Run(Stick("L", 26));
        Assert.Equal("CCW", maRot.SensRotation);
    }
    #endregion
}
