/*
 * Runs the game through Program.Run with the command lines a user would type, then checks the
 * returned status line or an object's state found through Program.Find. The constructor clears the
 * saved prefs and builds the menu scene before each test. Most tests then enter the jeux scene
 * with "click changementscene". Positions and angles are compared as the two-decimal text that
 * Status and show print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Drives the game through the start's scenes and commands, as a user types them. The scripts keep
// state in static fields and the prefs file: the tests run one at a time, each from no save.
public class GameTests
{
    /// <summary>
    /// Perso's position as printed when the jeux scene is entered with no save.
    /// </summary>
    const string spawn = "jeux perso=(-15.00, 1.00, -14.50)";

    public GameTests()
    {
        // Clears the prefs and rewrites the file, so no test starts from another test's save.
        PlayerPrefs.DeleteAll();
        Program.Load("menu");
    }

    /// <summary>
    /// Only the last command's line is returned; earlier lines are dropped, and an error in them
    /// shows only through later output.
    /// </summary>
    static string Run(params string[] commands)
    {
        string printed = null;
        foreach (var command in commands) printed = Program.Run(command);
        return printed;
    }

    /// <summary>
    /// Looked up anew on each call, so it returns the perso of whatever scene is built now.
    /// </summary>
    static perso Perso => Program.Find("perso").GetComponent<perso>();
    static bool Active(string name) => Program.Find(name).activeSelf;

    [Fact]
    public void MenuPlaysResetsAndQuits()
    {
        // Reset removes the "x" key. A fresh game prints the default status: rotation 120,
        // sensibilite 1, on the ground, all four sensors free, no key and one quiz point.
        Run("click Reset");
        Assert.False(PlayerPrefs.HasKey("x"));
        Assert.Equal(spawn + " rotation=120.00 sensibilite=1.00 velocity=(0.00, 0.00, 0.00) touche_sol=True avant=True arriere=True droite=True gauche=True clef=False points_QCM=1 cursor=False",
            Run("click changementscene"));
        // The test turns, walks and raises sensibilite, then presses Reset from the menu. The next
        // game is back at spawn and rotation 120 but keeps sensibilite 1.05.
        Run("press UpArrow", "mouse X 1 10", "press Z 10", "press Escape", "click Reset");
        Assert.StartsWith(spawn + " rotation=120.00 sensibilite=1.05", Run("click changementscene"));
        Assert.EndsWith("rotation=(0.00, 120.00, 0.00)", Run("show perso"));

        // Main reads the two lines from standard input. quiter ends the loop before the second
        // line is read, so the scene stays menu.
        Console.SetIn(new StringReader("click quiter\nclick changementscene\n"));
        Program.Main();
        Assert.Equal("menu", Program.scene);
    }

    [Fact]
    public void EscapeThenPlayRestoresTheSave()
    {
        Run("click changementscene", "press UpArrow", "mouse X 1 20");
        // The asserted angle fits 1.8 degrees per frame per unit of sensibilite: 20 frames × 1.05
        // × 1.8 = 37.8, and 120 + 37.8 = 157.8.
        var saved = Run("press Z 20") + Run("show perso");
        Assert.Contains("rotation=157.80 sensibilite=1.05", saved);
        // Leaving with Escape and playing again prints the same status and transform.
        Assert.Equal(saved, Run("press Escape", "click changementscene") + Run("show perso"));
    }

    [Fact]
    public void ZQSDWalkAlongTheRotation()
    {
        Run("click changementscene");
        // From spawn at rotation 120, 50 frames of Z move 5 units, S moves back 2, Q moves
        // sideways 3 and D moves back 3. That is 0.1, 0.04 and 0.06 units per frame.
        Assert.StartsWith("jeux perso=(-10.67, 1.00, -17.00)", Run("press Z 50"));
        Assert.StartsWith("jeux perso=(-12.40, 1.00, -16.00)", Run("press S 50"));
        Assert.StartsWith("jeux perso=(-10.90, 1.00, -13.40)", Run("press Q 50"));
        Assert.StartsWith("jeux perso=(-12.40, 1.00, -16.00)", Run("press D 50"));
    }

    [Fact]
    public void MouseXTurnsTimesSensibiliteAndZFollows()
    {
        Run("click changementscene", "mouse X 1 50");
        // 50 frames × 1 × 1.8 gives 90 degrees, so the rotation is 210, and Z then walks along the
        // new heading. show gives the same yaw on the transform.
        Assert.StartsWith("jeux perso=(-17.50, 1.00, -18.83) rotation=210.00", Run("press Z 50"));
        Assert.EndsWith("rotation=(0.00, 210.00, 0.00)", Run("show perso"));
        for (int i = 0; i < 20; i++) Run("press UpArrow");
        // Twenty UpArrow commands take sensibilite from 1.00 to 2.00. A value of -1 for 25 frames
        // then turns 25 × 2 × 1.8 = 90 degrees, back to 120.
        Assert.Contains("rotation=120.00 sensibilite=2.00", Run("mouse X -1 25"));
    }

    [Fact]
    public void SpaceJumpsOnceUntilATriggerContact()
    {
        Run("click changementscene");
        // Holding Space for 10 frames jumps once: velocity stays at 4.5 and touche_sol turns
        // False.
        Assert.Contains("velocity=(0.00, 4.50, 0.00) touche_sol=False", Run("press Space 10"));
        Assert.Contains("velocity=(0.00, 4.50, 0.00)", Run("press Space"));
        // A trigger contact, here with mur, allows the next jump, which adds another 4.5.
        Assert.Contains("velocity=(0.00, 9.00, 0.00)", Run("enter perso mur", "press Space"));
    }

    [Fact]
    public void ArrowsChangeSensibiliteWithinBounds()
    {
        Run("click changementscene");
        // Ten frames of UpArrow raise sensibilite only once, by 0.05, since the key counts as
        // pressed only in the first frame.
        Assert.Contains("sensibilite=1.05", Run("press UpArrow 10"));
        for (int i = 0; i < 30; i++) Run("press UpArrow");
        // The ranges allow for float drift at the upper and lower bounds.
        Assert.InRange(Perso.sensibilite, 1.99f, 2.06f);
        for (int i = 0; i < 50; i++) Run("press DownArrow");
        Assert.InRange(Perso.sensibilite, 0.04f, 0.06f);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        // The jeux scene is left after the first frame, and the menu line shows the cursor again.
        Assert.Equal("menu cursor=True", Run("click changementscene", "press Escape 5"));
    }

    [Fact]
    public void SensorsBlockOnVisibleWallsOnly()
    {
        Run("click changementscene", "enter avant mur", "enter arriere mur", "enter droite mur", "enter gauche mur");
        // With all four sensors touching mur, no walk key moves perso from spawn.
        var blocked = Run("press Z 10", "press S 10", "press Q 10", "press D 10");
        Assert.StartsWith(spawn, blocked);
        Assert.Contains("avant=False arriere=False droite=False gauche=False", blocked);
        foreach (var sensor in new[] { "avant", "arriere", "droite", "gauche" })
            Assert.Contains(sensor + "=False", Run($"enter {sensor} porte", $"exit {sensor} porte", $"enter {sensor} vitre", $"exit {sensor} vitre"));
        Assert.Contains("avant=True arriere=True droite=True gauche=True",
            Run("exit avant mur", "exit arriere mur", "exit droite mur", "exit gauche mur"));
        // Once the sensors are freed, contacts with these objects leave avant True, and Z walks 1
        // unit in 10 frames.
        foreach (var name in "vitre blockvert1 blockquidisparet trou levier1 levier2 levier3 levier4 levier5 levier6 levier7 clef".Split(' '))
            Assert.Contains("avant=True", Run("enter avant " + name));
        Assert.StartsWith("jeux perso=(-14.13, 1.00, -15.00)", Run("press Z 10"));
    }

    [Fact]
    public void MouseYPitchesTheCamera()
    {
        Run("click changementscene");
        // A value of -1 for 50 frames pitches the camera to 40. A value of +1 for 100 frames then
        // ends at 320, which is -40 wrapped into 0 to 360.
        Assert.EndsWith("rotation=(40.00, 0.00, 0.00)", Run("mouse Y -1 50", "show camera"));
        Assert.EndsWith("rotation=(320.00, 0.00, 0.00)", Run("mouse Y 1 100", "show camera"));
    }

    [Fact]
    public void KeyOpensTheDoorOnce()
    {
        Run("click changementscene", "enter perso porte");
        Assert.True(Active("porte"));
        Assert.Contains("clef=True", Run("enter perso clef"));
        // With the key, touching porte uses it up and deactivates both porte and clef. A later
        // contact with the inactive clef leaves clef False.
        Assert.Contains("clef=False", Run("enter perso porte"));
        Assert.False(Active("porte"));
        Assert.False(Active("clef"));
        Assert.Contains("clef=False", Run("enter perso clef"));
    }

    [Fact]
    public void LeverSwapsItsBarriers()
    {
        Run("click changementscene", "enter levier3 perso");
        // One contact with perso tilts the lever to 300 and swaps which barrier is active. After
        // two more contacts the lever and both barriers are back at their starting state.
        Assert.EndsWith("rotation=(300.00, 0.00, 0.00)", Run("show levier3"));
        Assert.False(Active("levier3.bariere1"));
        Assert.True(Active("levier3.bariere2"));
        Run("enter levier3 perso", "enter levier3 avant");
        Assert.EndsWith("rotation=(0.00, 0.00, 0.00)", Run("show levier3"));
        Assert.True(Active("levier3.bariere1"));
        Assert.False(Active("levier3.bariere2"));
    }

    [Fact]
    public void CameraZoneFlipsTheCamera()
    {
        Run("click changementscene");
        // Each contact toggles the camera roll between 180 and 0.
        Assert.EndsWith("rotation=(0.00, 0.00, 180.00)", Run("enter modification_camera perso", "show camera"));
        Assert.EndsWith("rotation=(0.00, 0.00, 0.00)", Run("enter modification_camera perso", "show camera"));
    }

    [Fact]
    public void QuizSendsAheadOrBack()
    {
        // The quiz zone sends perso 10 units ahead with one point. After passage drops the points
        // to 0, the zone sends perso back to x -55 and sets the points to 1.
        Assert.StartsWith("jeux perso=(-5.00, 1.00, -14.50)", Run("click changementscene", "enter teleporteur_QCM perso"));
        Assert.Contains("points_QCM=0", Run("enter passage perso"));
        var back = Run("enter teleporteur_QCM perso");
        Assert.StartsWith("jeux perso=(-55.00, 1.00, -14.50)", back);
        Assert.Contains("points_QCM=1", back);
    }

    [Fact]
    public void TeleporterArrivalWaitsForAnExit()
    {
        // After arriving through teleporteur1, entering teleporteur2 does nothing until an exit.
        // The next jump lands 20 units back, and teleporteur1 is then held the same way.
        Assert.StartsWith("jeux perso=(301.70, 1.00, 110.00)", Run("click changementscene", "enter teleporteur1 perso"));
        Assert.StartsWith("jeux perso=(301.70, 1.00, 110.00)", Run("enter teleporteur2 perso"));
        Assert.StartsWith("jeux perso=(281.70, 1.00, 110.00)", Run("exit teleporteur2 perso", "enter teleporteur2 perso"));
        Assert.StartsWith("jeux perso=(281.70, 1.00, 110.00)", Run("enter teleporteur1 perso"));
    }

    [Fact]
    public void MazeJumpsMovePerso()
    {
        // Each maze zone puts perso at its own fixed position.
        Assert.StartsWith("jeux perso=(-6.00, 1.00, -8.50)", Run("click changementscene", "enter TP_labyrinthe perso"));
        Assert.StartsWith("jeux perso=(-9.00, 1.00, -0.50)", Run("enter TP_labyrinthe2 perso"));
        Assert.StartsWith("jeux perso=(21.00, -6.00, 24.50)", Run("enter TP_labyrinthe3 perso"));
        Assert.StartsWith("jeux perso=(49.00, -9.50, 1.50)", Run("enter TP_labyrinthe4 perso"));
        Assert.StartsWith("jeux perso=(500.00, 1.00, -50.00)", Run("enter TP_labyrinthe5 perso"));
    }

    [Fact]
    public void HintShowsWhilePersoIsInside()
    {
        Run("click changementscene");
        // indice is inactive once the scene is built and is shown only between entering and
        // leaving the text zone.
        Assert.False(Active("indice"));
        Run("enter text perso");
        Assert.True(Active("indice"));
        Run("exit text perso");
        Assert.False(Active("indice"));
    }

    [Fact]
    public void UnknownNamesPrintErrors()
    {
        // In the menu, click with no such menu method errors. In jeux, an unknown command, name,
        // key or axis errors, and so does click, which finds no menu object.
        Assert.StartsWith("error:", Run("click nothing"));
        Run("click changementscene");
        foreach (var command in new[] { "fly", "show nobody", "press A", "mouse W 1", "click Reset", "enter perso nobody" })
            Assert.StartsWith("error:", Run(command));
    }
}
