/*
 * Builds each scene in code. BuildOrder pairs a scene name with a method that creates the scene's
 * game objects, adds their components and sets the components' fields by name through Engine.Set.
 * Make creates and places objects, MakeButton binds a script method to a Button, and Add and Set
 * fill fields from alternating name and value arguments. In MainGame, each script is added after
 * the objects its fields name have been made, and most scripts are wired at the end. Objects made
 * inactive stay hidden until code activates them.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI button: a named object that calls its script method when clicked while it is showing.
/// </summary>
public class Button : Component
{
    /// <summary>
    /// MakeButton sets this to a bound method of a script. Program calls it directly on a click
    /// command, and only when the button's object is found active.
    /// </summary>
    public Action onClick;
}

/// <summary>
/// The scenes that Unity's scene files hold, in build order. Each makes only the objects that the
/// scripts' fields and code name, wired as their names say.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 0 is the scene Boot loads first, and LoadScene by index reads this array. LoadScene by
    /// name needs an exact name here: a name that is not found gives index -1, and then nothing
    /// loads.
    /// </summary>
    public static readonly (string, Action)[] BuildOrder =
    {
        ("Main Menu Scene", MainMenuScene),
        ("InfoMenu", InfoMenu),
        ("MainGame", MainGame),
        ("CreditsWin", () => Credits("You cooked every dish!")),
        ("CreditsLose", () => Credits("Time is up!")),
    };

    /// <summary>
    /// Each name is both the object's name and its tag, and the tag is what enter and leave look
    /// up. The pickUps array below follows this order.
    /// </summary>
    private static readonly string[] Ingredients = { "Water", "Honey", "Strawberry", "Carrot", "Aphid", "SunSeed" };

    private static void MainMenuScene()
    {
        GameObject canvas = Make("Canvas");
        // Start and Info call SceneChanger, while Quit goes to a disabled MainMenu that only
        // serves buttons.
        SceneChanger changer = canvas.AddComponent<SceneChanger>();
        MainMenu menu = ButtonsOnly(canvas);
        MakeButton("Start", canvas, changer.StartButton);
        MakeButton("Info", canvas, changer.NextButton);
        MakeButton("Quit", canvas, menu.QuitGame);
    }

    private static void InfoMenu()
    {
        GameObject canvas = Make("Canvas");
        MakeButton("Play", canvas, ButtonsOnly(canvas).LoadGame);
    }

    private static void Credits(string text)
    {
        GameObject credits = Make("Credits");
        credits.AddComponent<TextMeshProUGUI>().text = text;
        credits.AddComponent<ExitToMenu>();
    }

    private static void MainGame()
    {
        GameObject player = Make("Player");
        // Snail is a child of Player, so its world position is the player's position plus its own.
        GameObject snail = Make("Snail", player);
        Animator snailAnimator = snail.AddComponent<Animator>();
        // Snail starts in idle. The event makes the "Into Shell" state send CallGoHome to the
        // Snail's scripts once the state has played for one second.
        snailAnimator.Play("idle");
        snailAnimator.AddEvent("Into Shell", 1f, "CallGoHome");
        snail.AddComponent<LinkFunction>().Player = player;
        GameObject home = Make("HomePos");
        // HomePos has no parent, so its local position (40, 0, 40) is also its world position.
        home.transform.localPosition = new Vector3(40, 0, 40);
        GameObject[] shellObjects = { Make("Shell"), Make("ShellDoor") };

        foreach (string tag in Ingredients)
        {
            // This Collider is what an enter or leave command passes to the player's
            // OnTriggerEnter or OnTriggerExit.
            Make(tag, tag: tag).AddComponent<Collider>();
        }
        Make("Stove", tag: "Stove").AddComponent<Collider>();
        GameObject speedCube = Make("SpeedBoost");
        GameObject jumpCube = Make("JumpBoost");

        Counter<WaterManager>("WaterText", "water", player);
        Counter<HoneyManager>("HoneyText", "honey", player);
        Counter<StrawberryManager>("StrawberryText", "strawberry", player);
        Counter<CarrotManager>("CarrotText", "carrot", player);
        Counter<AphidManager>("AphidText", "aphid", player);
        Counter<SunseedManager>("SunSeedText", "sunseed", player);
        // The prompts and pickup images start inactive, so Find and the screen line skip them
        // until something activates them.
        GameObject pickUpText = Make("PickUpText", active: false);
        GameObject interactText = Make("InteractText", active: false);
        // ConvertAll keeps the order of Ingredients, so pickUps[0] is WaterPickUp and pickUps[5]
        // is SunSeedPickUp.
        GameObject[] pickUps = Array.ConvertAll(Ingredients, n => Make(n + "PickUp", active: false));

        GameObject pausePanel = Make("PausePanel", active: false);
        GameObject clock = Make("Clock");
        // The Menu and Quit buttons are made as children of the inactive pause panel, so they can
        // be found and clicked only while it is active.
        Add<Clock>(clock, "pausePanel", pausePanel);

        GameObject recipeBook = Make("RecipeBook");
        recipeBook.AddComponent<RawImage>();
        GameObject title = Make("RecipeBookTitle", recipeBook);
        title.AddComponent<TextMeshProUGUI>().text = "Recipes";
        // The recipes follow the order Jelly, Cake, Biscuits, Tea, Scones. As inactive children of
        // RecipeBook, each shows only when it and the book are both active.
        GameObject[] recipes = Array.ConvertAll(new[] { "Jelly", "Cake", "Biscuits", "Tea", "Scones" }, n => Make(n + "Recipe", recipeBook, false));

        GameObject canvas = Make("Canvas");
        MainMenu menu = canvas.AddComponent<MainMenu>();
        RecipeButtons recipeButtons = canvas.AddComponent<RecipeButtons>();
        CraftButtons craftButtons = canvas.AddComponent<CraftButtons>();
        MakeButton("Menu", pausePanel, menu.ExitToMenu);
        MakeButton("Quit", pausePanel, menu.QuitGame);

        GameObject cookingMenu = Make("CookingMenu", active: false);
        // Each dish is both a RawImage whose tint can change and a button bound to a RecipeButtons
        // method.
        GameObject jelly = Dish("JellyDish", cookingMenu, recipeButtons.JellyPress);
        GameObject cake = Dish("CakeDish", cookingMenu, recipeButtons.CakePress);
        GameObject scone = Dish("SconeDish", cookingMenu, recipeButtons.SconesPress);
        GameObject tea = Dish("TeaDish", cookingMenu, recipeButtons.TeaPress);
        GameObject biscuit = Dish("BiscuitDish", cookingMenu, recipeButtons.BiscuitsPress);
        GameObject jellyPanel = Make("JellyPanel", cookingMenu, false);
        GameObject cakePanel = Make("CakePanel", cookingMenu, false);
        GameObject sconesPanel = Make("SconesPanel", cookingMenu, false);
        GameObject teaPanel = Make("TeaPanel", cookingMenu, false);
        GameObject biscuitsPanel = Make("BiscuitsPanel", cookingMenu, false);
        // The craft buttons sit under their panels, which sit under the cooking menu, so a button
        // can be clicked only while both are active.
        GameObject jellyButton = MakeButton("CraftJelly", jellyPanel, craftButtons.CraftJellye);
        GameObject cakeButton = MakeButton("CraftCake", cakePanel, craftButtons.CraftCake);
        GameObject sconeButton = MakeButton("CraftScone", sconesPanel, craftButtons.CraftScone);
        GameObject teaButton = MakeButton("CraftTea", teaPanel, craftButtons.CraftTea);
        GameObject biscuitButton = MakeButton("CraftBiscuit", biscuitsPanel, craftButtons.CraftBiscuit);
        // The slot order is Cake, Jelly, Scone, Tea, Biscuit, unlike the dishes and recipes. Every
        // field that gets a slot below indexes it in this order.
        GameObject[] slots = Array.ConvertAll(new[] { "Cake", "Jelly", "Scone", "Tea", "Biscuit" }, n => Make(n + "Slot", active: false));

        GameObject tutorial = Make("Tutorial");
        // The prompts are inactive children of Tutorial, so removing Tutorial removes all of them
        // with it.
        Add<Instructions>(tutorial, "welcome", Make("Welcome", tutorial, false), "here", Make("Here", tutorial, false),
            "WASD", Make("WASD", tutorial, false), "home", Make("Home", tutorial, false),
            "fillTable", Make("FillTable", tutorial, false), "bake", Make("Bake", tutorial, false));

        GameObject fade = Make("Fade");
        Animator fadeAnimator = fade.AddComponent<Animator>();
        fadeAnimator.Play("Clear");
        // Each fade state sends the function of the same name to Fade's scripts one second after
        // it starts playing.
        fadeAnimator.AddEvent("FadeToWin", 1f, "FadeToWin");
        fadeAnimator.AddEvent("FadeToLose", 1f, "FadeToLose");
        fade.AddComponent<CallFade>().Canvas = canvas;

        Add<ResourceManager>(player, "pickUpText", pickUpText, "interactText", interactText,
            "waterPickUp", pickUps[0], "honeyPickUp", pickUps[1], "strawberryPickUp", pickUps[2],
            "carrotPickUp", pickUps[3], "aphidPickUp", pickUps[4], "sunSeedPickUp", pickUps[5]);
        ThirdPersonMovement movement = player.AddComponent<ThirdPersonMovement>();
        // The same ThirdPersonMovement instance just added is handed to PowerUps, so both refer to
        // one movement component.
        Add<PowerUps>(player, "thirdPersonMovementScript", movement, "SpeedCube", speedCube, "JumpCube", jumpCube);
        Add<PlayerAnimation>(player, "Anim", snailAnimator, "player", player, "HomePos", home, "ShellObjects", shellObjects);

        // WInState and CookingManager share the Canvas with MainMenu, RecipeButtons and
        // CraftButtons.
        Add<WInState>(canvas, "clock", clock, "cake", slots[0], "jelly", slots[1], "scone", slots[2],
            "tea", slots[3], "biscuit", slots[4], "FadeAnim", fadeAnimator);
        Add<CookingManager>(canvas, "playerCharacter", player, "cake", cake, "jelly", jelly, "scone", scone,
            "tea", tea, "biscuit", biscuit, "cakeBtn", cakeButton, "jellyBtn", jellyButton, "sconeBtn", sconeButton,
            "teaBtn", teaButton, "biscuitBtn", biscuitButton);
        // These use Set rather than Add because these components were already added above, to give
        // the buttons their methods. The open-book Texture is not a GameObject, so it never enters
        // the scene's object list.
        Set(recipeButtons, "background", recipeBook, "openBook", new Texture { name = "OpenBook" }, "recipeBookText", title,
            "jellyPanel", jellyPanel, "cakePanel", cakePanel, "biscuitsPanel", biscuitsPanel, "teaPanel", teaPanel,
            "sconesPanel", sconesPanel, "jellyRecipe", recipes[0], "cakeRecipe", recipes[1],
            "biscuitsRecipe", recipes[2], "teaRecipe", recipes[3], "sconesRecipe", recipes[4]);
        Set(craftButtons, "playerCharacter", player, "cake", slots[0], "jelly", slots[1], "scones", slots[2],
            "tea", slots[3], "biscuit", slots[4]);
        Set(menu, "playerCharacter", player, "recipeBook", recipeBook, "pausePanel", pausePanel,
            "cookingMenu", cookingMenu, "interactionText", interactText, "jellyPanel", jellyPanel,
            "cakePanel", cakePanel, "biscuitsPanel", biscuitsPanel, "sconesPanel", sconesPanel, "teaPanel", teaPanel);
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // The constructor adds the object to Engine's list, which is how it becomes part of the
        // scene being built.
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        // This sets only the object's own flag. An active child still stays hidden while any
        // parent is inactive.
        gameObject.SetActive(active);
        return gameObject;
    }

    private static GameObject MakeButton(string name, GameObject parent, Action onClick)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    /// <summary>
    /// A dish picture in the cooking menu, which is also the button that opens its recipe.
    /// </summary>
    private static GameObject Dish(string name, GameObject cookingMenu, Action press)
    {
        GameObject dish = MakeButton(name, cookingMenu, press);
        dish.AddComponent<RawImage>();
        return dish;
    }

    /// <summary>
    /// Where MainMenu only serves buttons it is disabled: it takes button calls and no Update.
    /// </summary>
    private static MainMenu ButtonsOnly(GameObject canvas)
    {
        MainMenu menu = canvas.AddComponent<MainMenu>();
        menu.enabled = false;
        return menu;
    }

    private static void Counter<T>(string name, string textField, GameObject player) where T : Component, new()
    {
        GameObject counter = Make(name);
        // Each counter object holds both the text and the manager of type T. The manager gets the
        // player as playerCharacter and that text in the field named by textField.
        Add<T>(counter, "playerCharacter", player, textField, counter.AddComponent<TextMeshProUGUI>());
    }

    private static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        return Set(gameObject.AddComponent<T>(), fields);
    }

    /// <summary>
    /// Sets fields as a scene file does, from name and value pairs.
    /// </summary>
    private static T Set<T>(T component, params object[] fields)
    {
        // Arguments come in name and value pairs. Each name is looked up, private fields included,
        // on the component's runtime type.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Engine.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }
}
