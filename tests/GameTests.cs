/*
 * Xunit tests that play the game through Program.Run commands and, where frame-by-frame readings
 * are needed, direct Engine.Step calls. The constructor boots a fresh game before each test, and
 * since the engine is static, the assembly attribute stops tests from running in parallel and
 * sharing it. Shown sees only active objects, Get also sees inactive ones, and Count reads
 * ResourceManager's amount fields by reflection. Most tests start the game with a click and a
 * wait, then check positions, counts, shown objects, animator states and the active scene.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the scenes that play/ lays out and the frame
/// step, then the rules the jobs rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// These match Scenes' ingredient names and order, so each tag and index here fits the scene's
    /// objects.
    /// </summary>
    private static readonly string[] Ingredients = { "Water", "Honey", "Strawberry", "Carrot", "Aphid", "SunSeed" };

    public GameTests()
    {
        Engine.Boot(Scenes.BuildOrder);
    }

    private static string Scene => SceneManager.GetActiveScene().name;
    private static Vector3 PlayerAt => Get("Player").transform.position;
    private static Animator Snail => Get("Snail").GetComponent<Animator>();

    private static void Run(params string[] commands)
    {
        Array.ForEach(commands, command => Program.Run(command));
    }

    private static void StartGame()
    {
        // The click loads MainGame at the end of its frame, and the half-second wait then runs 32
        // frames of the new scene.
        Run("click Start", "wait 0.5");
    }

    private static bool Shown(string name)
    {
        // Find sees only objects active in the hierarchy, so Shown is false for an object that
        // exists but is hidden.
        return GameObject.Find(name) != null;
    }

    private static GameObject Get(string name)
    {
        // Unlike Shown, Get also returns inactive objects, and First throws when no object has
        // that name.
        return Engine.Objects.First(o => o.name == name);
    }

    private static int Count(string ingredient)
    {
        // The field name is the ingredient plus "Amount" with the ingredient's casing, for example
        // SunSeedAmount.
        return (int)typeof(ResourceManager).GetField(ingredient + "Amount").GetValue(Get("Player").GetComponent<ResourceManager>());
    }

    private static void Gather(string tag, int times)
    {
        for (int i = 0; i < times; i++)
        {
            // Each round is one pickup: enter the trigger, press and release E, then leave so that
            // the next entry starts fresh.
            Run("enter " + tag, "press E", "leave " + tag);
        }
    }

    private static float JumpPeak()
    {
        // Space is down for one frame and released on the next. The next 200 frames, 3.125 s, are
        // then scanned for the highest y.
        Run("press Space");
        float peak = 0;
        for (int i = 0; i < 200; i++)
        {
            Engine.Step();
            peak = Math.Max(peak, PlayerAt.y);
        }
        return peak;
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuitEndsTheProgram()
    {
        Run("click Start");
        Assert.Equal("MainGame", Scene);
        Engine.Boot(Scenes.BuildOrder);
        Run("click Info");
        Assert.Equal("InfoMenu", Scene);
        Run("click Play");
        Assert.Equal("MainGame", Scene);

        TextWriter stdout = Console.Out;
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        // "dance" is an unknown verb, and "click Play" finds no Play button in the menu scene.
        // Quit ends the loop before "click Start" is read, so only Quit's screen line is a scene
        // line.
        Console.SetIn(new StringReader("dance\nclick Play\nclick Quit\nclick Start\n"));
        Program.Main();
        Console.SetOut(stdout);
        Assert.Equal(new[] { "unknown command: dance", "no button showing: Play", "Main Menu Scene | Canvas Start Info Quit" },
            screen.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void TutorialShowsItsPromptsInTurnAndCRemovesIt()
    {
        StartGame();
        Assert.True(Shown("Welcome"));
        // The prompts change after 3 s, another 3 s, and then 13 s more until Home appears.
        Run("wait 3");
        Assert.True(Shown("Here") && !Shown("Welcome"));
        Run("wait 3");
        Assert.True(Shown("WASD") && !Shown("Here"));
        Run("wait 13");
        Assert.True(Shown("Home") && !Shown("WASD"));
        Run("press H", "wait 1.5");
        Assert.False(Shown("Home") || Shown("FillTable"));
        Run("wait 3");
        Assert.True(Shown("FillTable"));
        Run("wait 3");
        Assert.True(Shown("Bake") && !Shown("FillTable"));
        Run("press C");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Tutorial" || o.name == "Bake");
    }

    [Fact]
    public void WasdWalksAtSpeedAndSpaceJumpsToJumpHeight()
    {
        StartGame();
        Run("hold W 1");
        // At 6 units a second, 64 frames of 6/64 move the player exactly 6 along z.
        Assert.Equal(new Vector3(0, 0, 6), PlayerAt);
        Assert.True(Snail.GetBool("walk"));
        Run("hold D 0.5", "hold S 0.5", "hold A 1", "wait 0.1");
        // D for 0.5 s adds 3 to x, S for 0.5 s takes 3 from z, and A for 1 s takes 6 from x,
        // giving (0 + 3 − 6, 0, 6 − 3) = (−3, 0, 3).
        Assert.Equal(new Vector3(-3, 0, 3), PlayerAt);
        Assert.False(Snail.GetBool("walk"));
        // A jumpHeight of 2 gives a peak within 0.01 of 2, since the peak can fall between frames.
        Assert.Equal(2, JumpPeak(), 0.01);
        Assert.Equal(0, PlayerAt.y);
    }

    [Fact]
    public void BoostCubesRaiseSpeedAndJumpHeightAndGo()
    {
        StartGame();
        Run("hit SpeedBoost", "hold W 1");
        // One second of W from z 0 ending at z 11 means the speed after the boost is 11 units a
        // second.
        Assert.Equal(11, PlayerAt.z, 0.001);
        Run("hit JumpBoost");
        Assert.Equal(5, JumpPeak(), 0.01);
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("Boost"));
    }

    [Fact]
    public void ReleasingEInAnIngredientAddsOneAndShowsItsImageForASecond()
    {
        StartGame();
        foreach (string tag in Ingredients)
        {
            Run("enter " + tag);
            Assert.True(Shown("PickUpText"));
            Run("press E");
            Assert.Equal(1, Count(tag));
            Assert.True(Shown(tag + "PickUp") && !Shown("PickUpText"));
            Run("wait 1", "leave " + tag);
            Assert.False(Shown(tag + "PickUp"));
        }
    }

    [Fact]
    public void GatherTakesOnePickUpPerEntryUpToFiveAndLeavingHidesThePrompt()
    {
        StartGame();
        // A second E within the same entry adds nothing.
        Run("enter Honey", "press E", "press E", "leave Honey");
        Assert.Equal(1, Count("Honey"));
        // Four more entries bring Honey to 5. The press during a sixth entry leaves it at 5 while
        // the prompt still shows.
        Gather("Honey", 4);
        Run("enter Honey", "press E");
        Assert.Equal(5, Count("Honey"));
        Assert.True(Shown("PickUpText"));
        Run("leave Honey");
        Assert.False(Shown("PickUpText"));
    }

    [Fact]
    public void HudTextsShowTheSixCounts()
    {
        StartGame();
        for (int i = 0; i < Ingredients.Length; i++)
        {
            // Ingredient i is gathered i times, so the texts read 0 to 5 in Ingredients order.
            Gather(Ingredients[i], i);
        }
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, Ingredients.Select(n => Get(n + "Text").GetComponent<TextMeshProUGUI>().text));
    }

    [Fact]
    public void CAtTheStoveOpensTheCookingMenuAndHidesThePromptAndBook()
    {
        StartGame();
        Run("enter Stove");
        Assert.True(Shown("InteractText"));
        Run("press C");
        Assert.True(Shown("CookingMenu"));
        Assert.False(Shown("InteractText") || Shown("RecipeBook"));
    }

    [Fact]
    public void CookingMenuOpensOnlyAtTheStoveUnpausedAndClosesWithEveryPanel()
    {
        StartGame();
        // C away from the stove and C while paused both leave the menu closed.
        Run("press C", "enter Stove", "press Escape", "press C");
        Assert.False(Shown("CookingMenu"));
        // Escape with the cooking menu open closes it and its panels rather than pausing.
        Run("press Escape", "press C", "click CakeDish", "press Escape");
        Assert.False(Shown("CookingMenu") || Shown("PausePanel") || Get("CakePanel").activeSelf);
        Assert.True(Shown("RecipeBook"));
        Run("press C", "click JellyDish", "press C");
        Assert.False(Shown("CookingMenu") || Get("JellyPanel").activeSelf);
    }

    [Fact]
    public void EscapePausesTheClockAndItsButtonsLeave()
    {
        StartGame();
        Run("press Escape");
        Assert.True(Shown("PausePanel"));
        float dial = Get("Clock").transform.eulerAngles.z;
        Run("wait 5");
        Assert.Equal(dial, Get("Clock").transform.eulerAngles.z);
        Run("press Escape", "wait 5");
        Assert.False(Shown("PausePanel"));
        // Five unpaused seconds turn the dial 2 degrees lower, at one degree per 2.5 s.
        Assert.Equal(dial - 2, Get("Clock").transform.eulerAngles.z, 0.01);
        Run("press Escape", "click Quit");
        Assert.True(Application.quitting);
        // Quit only sets the flag, so the Menu button still works in the same scene.
        Run("click Menu");
        Assert.Equal("Main Menu Scene", Scene);
    }

    [Fact]
    public void ADishLightsAndShowsItsCraftButtonOnlyWhileItsRecipeIsCovered()
    {
        StartGame();
        Gather("Carrot", 2);
        Gather("Honey", 2);
        Gather("Aphid", 2);
        // With 2 each of Carrot, Honey and Aphid, the cake's recipe is not covered. The dish keeps
        // a red of 70, and "click CraftCake" finds no active button, so Carrot stays at 2.
        Run("enter Stove", "press C", "click CakeDish", "click CraftCake");
        Assert.Equal(70, Get("CakeDish").GetComponent<RawImage>().color.r);
        Assert.False(Get("CraftCake").activeSelf);
        Assert.Equal(2, Count("Carrot"));
        // One strawberry covers the recipe, so the dish's red goes to 255 and its craft button
        // shows.
        Gather("Strawberry", 1);
        Assert.Equal(255, Get("CakeDish").GetComponent<RawImage>().color.r);
        Assert.True(Shown("CraftCake"));
    }

    [Fact]
    public void PressingADishOpensItsPanelAndRecipeAloneAndPressingAgainCloses()
    {
        StartGame();
        Run("enter Stove", "press C", "click TeaDish", "click SconeDish");
        Assert.Equal(new[] { "SconesPanel" }, Engine.Objects.Where(o => o.name.EndsWith("Panel") && o.activeSelf).Select(o => o.name));
        Assert.Equal(new[] { "SconesRecipe" }, Engine.Objects.Where(o => o.name.EndsWith("Recipe") && o.activeSelf).Select(o => o.name));
        Assert.Equal("OpenBook", Get("RecipeBook").GetComponent<RawImage>().texture.name);
        Assert.False(Get("RecipeBookTitle").activeSelf);
        Run("click SconeDish");
        Assert.False(Shown("SconesPanel"));
    }

    /// <summary>
    /// Each row is what remains of 5 of every ingredient after one craft, in Ingredients order. For
    /// example, a cake leaves 5, 3, 4, 3, 3, 5, so it costs 2 honey, 1 strawberry, 2 carrot and 2
    /// aphid.
    /// </summary>
    [Theory]
    [InlineData("Cake", 5, 3, 4, 3, 3, 5)]
    [InlineData("Jelly", 2, 5, 4, 5, 3, 5)]
    [InlineData("Scone", 5, 4, 5, 4, 2, 5)]
    [InlineData("Tea", 3, 4, 5, 5, 5, 2)]
    [InlineData("Biscuit", 5, 4, 4, 5, 5, 2)]
    public void ACraftButtonSpendsExactlyItsRecipeAndShowsTheDish(string dish, int water, int honey, int strawberry, int carrot, int aphid, int sunSeed)
    {
        StartGame();
        Array.ForEach(Ingredients, tag => Gather(tag, 5));
        Run("enter Stove", "press C", "click " + dish + "Dish", "click Craft" + dish);
        Assert.Equal(new[] { water, honey, strawberry, carrot, aphid, sunSeed }, Ingredients.Select(Count));
        Assert.True(Shown(dish + "Slot"));
    }

    [Fact]
    public void HGoesIntoTheShellAtHomeAndHAgainComesBack()
    {
        StartGame();
        // One second of W puts the player at z 6 before H is pressed.
        Run("hold W 1", "press H");
        Assert.Equal("Into Shell", Snail.state);
        Run("wait 1");
        // Once the one-second "Into Shell" state ends, the player is expected at HomePos with the
        // shell hidden.
        Assert.Equal(new Vector3(40, 0, 40), PlayerAt);
        Assert.False(Shown("Shell") || Shown("ShellDoor"));
        Assert.Equal("idle", Snail.state);
        Run("press H");
        // H again returns the player to where it stood before, (0, 0, 6).
        Assert.Equal(new Vector3(0, 0, 6), PlayerAt);
        Assert.True(Shown("Shell") && Shown("ShellDoor"));
        Assert.Equal("Out of Shell", Snail.state);
    }

    [Fact]
    public void TheDialTurnsOneDegreePerTwoAndAHalfSeconds()
    {
        StartGame();
        // With StartGame's half second, the clock has run 250 s, or 16000 frames, and 250 / 2.5 =
        // 100 degrees.
        Run("wait 249.5");
        Assert.Equal(-100, Get("Clock").transform.eulerAngles.z, 0.01);
    }

    [Fact]
    public void CookingAllFiveDishesFadesToTheWinCredits()
    {
        StartGame();
        // By the table above, cake, jelly and tea together cost 5 water, 3 honey, 2 strawberry, 2
        // carrot, 4 aphid and 3 sun seed. From 5, 5, 3, 3, 5, 5 that leaves 0, 2, 1, 1, 1, 2.
        Array.ForEach(Ingredients, tag => Gather(tag, tag == "Strawberry" || tag == "Carrot" ? 3 : 5));
        Run("enter Stove", "press C", "click CakeDish", "click CraftCake", "click JellyDish", "click CraftJelly",
            "click TeaDish", "click CraftTea", "press C", "leave Stove");
        // Two more aphids and one more sun seed make exactly the 2 honey, 1 strawberry, 1 carrot,
        // 3 aphid and 3 sun seed that scones and biscuits need.
        Gather("Aphid", 2);
        Gather("SunSeed", 1);
        Run("enter Stove", "press C", "click SconeDish", "click CraftScone", "click BiscuitDish", "click CraftBiscuit");
        // The fifth dish starts the win fade, and its one-second state is followed by the credits.
        Assert.Equal("FadeToWin", Get("Fade").GetComponent<Animator>().state);
        Run("wait 1");
        Assert.Equal("CreditsWin", Scene);
    }

    [Fact]
    public void At900SecondsTheGameFadesToTheLoseCredits()
    {
        StartGame();
        // With StartGame's half second, the fade is still Clear at 899.5 s and has turned to the
        // lose fade by 900.5 s.
        Run("wait 899");
        Assert.Equal("Clear", Get("Fade").GetComponent<Animator>().state);
        Run("wait 1");
        Assert.Equal("FadeToLose", Get("Fade").GetComponent<Animator>().state);
        Run("wait 1");
        Assert.Equal("CreditsLose", Scene);
    }

    [Fact]
    public void CreditsReturnToTheMainMenuAfter13Seconds()
    {
        // There is no StartGame here: the load takes effect at the end of the wait's first frame,
        // so 12.9 s falls short of the return and 13.1 s passes it.
        SceneManager.LoadScene("CreditsWin");
        Run("wait 12.9");
        Assert.Equal("CreditsWin", Scene);
        Run("wait 0.2");
        Assert.Equal("Main Menu Scene", Scene);
    }
}
