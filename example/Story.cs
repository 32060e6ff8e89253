// The engine host's part: lays the scene in code, as a saved scene would hold it, and plays it
// from commands (click, wait, press, hover, leave), reporting what changed on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene by name, wires the scripts' public fields to it, maps typed commands onto
/// the scripts' handlers, and reports the visible difference after each command.
/// </summary>
public class Story
{
    /// <summary>
    /// Holds every object the host has named, plus the prefabs. Use looks targets up only here, so
    /// a name never laid in the constructor answers "nothing named" instead of being made.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// One Sprite per name, so a script's sprite field and an Image showing that sprite hold the
    /// same instance. Shows prints its name.
    /// </summary>
    readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// The handler to run for "press", "hover" and "leave" on each object. An object missing from a
    /// map can't take that command.
    /// </summary>
    readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    readonly Dictionary<GameObject, Action> enters = new Dictionary<GameObject, Action>();
    readonly Dictionary<GameObject, Action> exits = new Dictionary<GameObject, Action>();
    /// <summary>
    /// The snapshot from the last Changes call: each visible object with what it showed. It is
    /// replaced whole on every call.
    /// </summary>
    Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

    /// <summary>Lays the scene and runs its first frame.</summary>
    public Story()
    {
        // Each Story lays its scene into the engine's static lists and counters, so these have to
        // be emptied first; tests build several Stories in a row.
        Engine.Reset();

        foreach (var prefab in new[] { "buttermanderRaincloudMagicPrefab", "lizbitFireMagicPrefab", "turteepPlantMagicPrefab" })
        {
            // Prefabs stay out of Engine.scene, so they never run, never show, and never appear in
            // Changes; only their Instantiate copies do.
            objects[prefab] = new GameObject(prefab, inScene: false);
            objects[prefab].AddComponent<Animation>().clip = new AnimationClip { length = 1f };
        }
        this["sceneBG"].AddComponent<SpriteRenderer>();
        // Played time advances 1/60 s per frame while the object is active. With this 2 s clip,
        // one whole play takes 120 frames.
        this["professorAnimation"].AddComponent<Animator>().clip = new AnimationClip { length = 2f };
        // UI<T> must run before every Parent call below. Adding a RectTransform swaps out the
        // object's Transform, which would drop a parent set earlier.
        UI<Text>("dialogueText", "dialogueTagRightTextObject", "minigameAnnouncementBoxText", "itemExplanationBoxLeftTextObject",
            "itemExplanationBoxRightTextObject", "creditSections", "creditText", "thanksForPlaying");
        UI<Image>("dialogueTagRight", "knightModel", "headwear", "tops", "bottoms", "footwear", "herpcageOne", "herpcageTwo", "herpcageThree",
            "savingHerpmonCircle", "savedHerpmon", "hiddenHerpCage", "shoesToAttachMagicAccessory", "bottomsToAttachMagicAccessory");
        // The three cages end up with an Image, a Button and an EventTrigger. The Button gates
        // "press" and the EventTrigger gates "hover" and "leave".
        UI<Button>("noButton", "lizbitHelper", "turteepHelper", "buttermanderHelper", "herpcageOne", "herpcageTwo", "herpcageThree",
            "presentFromMom", "shieldContinueButton", "leftHeadwearArrow", "rightHeadwearArrow", "leftTopsArrow", "rightTopsArrow",
            "leftBottomsArrow", "rightBottomsArrow", "leftFootwearArrow", "rightFootwearArrow");
        var cages = new[] { "herpcageOne", "herpcageTwo", "herpcageThree" };
        UI<EventTrigger>(cages);
        foreach (var cage in cages)
            this[cage].GetComponent<Image>().sprite = Sprite("herpcage");
        this["creditSections"].GetComponent<Text>().text = "Credits";
        this["creditText"].GetComponent<Text>().text = "Story, art and code";
        this["thanksForPlaying"].GetComponent<Text>().text = "Thanks for playing!";

        // Visibility follows the parent chain through activeInHierarchy, so hiding one holder
        // hides a whole batch of thoughts.
        Parent("allBadThoughts", "firstBadThought", "secondBatchOfBadThoughts", "restOfBadThoughts");
        Parent("secondBatchOfBadThoughts", "badThought2", "badThought3");
        Parent("restOfBadThoughts", "badThought4", "badThought5", "badThought6");
        var thoughts = new[] { "firstBadThought", "badThought2", "badThought3", "badThought4", "badThought5", "badThought6" };
        // Each thought gets a distinct local position. For example, i = 0 gives (-2.5, 0, 0), i =
        // 1 gives (-1.5, 1, 0) and i = 5 gives (2.5, 1, 0). A position therefore tells one thought
        // from another.
        for (int i = 0; i < thoughts.Length; i++)
        {
            // The tag is what lets GameObject.FindGameObjectsWithTag find the thoughts; that
            // search also skips inactive ones.
            this[thoughts[i]].tag = "BadThought";
            this[thoughts[i]].transform.localPosition = new Vector3(i - 2.5f, i % 2, 0f);
        }
        Parent("allHerpmonHelpers", "lizbitHelper", "turteepHelper", "buttermanderHelper");
        Parent("wardrobeMinigameParentObject", "skin", "hair", "headwear", "tops", "bottoms", "footwear", "untuckedHand", "wardrobeBG",
            "knightModel", "knightModelBG", "shieldContinueButton", "shieldContinueButtonBG", "armorOnSuccessSparkles", "allWardrobeArrows");
        Parent("allWardrobeArrows", "leftHeadwearArrow", "rightHeadwearArrow", "leftTopsArrow", "rightTopsArrow",
            "leftBottomsArrow", "rightBottomsArrow", "leftFootwearArrow", "rightFootwearArrow");
        Parent("dialogueWindow", "dialogueText", "dialogueTagLeft", "dialogueTagRight");
        Parent("dialogueTagRight", "dialogueTagRightTextObject");
        Parent("minigameAnnouncementBox", "minigameAnnouncementBoxText");
        Parent("itemExplanationBoxLeft", "itemExplanationBoxLeftTextObject");
        Parent("itemExplanationBoxRight", "itemExplanationBoxRightTextObject");
        Parent("creditsHolder", "creditSections", "creditText", "thanksForPlaying");

        // The scripts sit on three holder objects. Engine.Frame calls Start and Update only while
        // a behaviour's object is active in the hierarchy.
        var intro = this["story"].AddComponent<IntroductionScript>();
        var dialogue = this["story"].AddComponent<DialogueScript>();
        var badThoughts = this["gameStateForBadThoughtsMinigame"].AddComponent<BadThoughtsMinigameScript>();
        var helpers = this["gameStateForBadThoughtsMinigame"].AddComponent<HelpermonsClickedScript>();
        var wardrobe = this["gameStateForWardrobeMinigame"].AddComponent<WardrobeMinigameScript>();
        foreach (var script in new MonoBehaviour[] { intro, dialogue, badThoughts, helpers, wardrobe })
            Wire(script);
        // These are set by hand because Wire fills only GameObject, Sprite and Text fields.
        dialogue.momDialogueColor = new Color32(0xFF, 0x99, 0xCC, 0xFF);
        dialogue.profDialogueColor = new Color32(0x99, 0xCC, 0xFF, 0xFF);
        dialogue.wardrobeMinigameParentObjectPosition = new Vector3(-4f, -1f, 0f);
        // The minigame holders start inactive, so their scripts get neither Start nor Update until
        // something activates them.
        this["gameStateForBadThoughtsMinigame"].SetActive(false);
        this["gameStateForWardrobeMinigame"].SetActive(false);
        this["minigameAnnouncementBox"].SetActive(false);

        // "press" calls the handler directly, as a button's click would, then runs one frame.
        clicks[this["noButton"]] = intro.NoButtonClicked;
        clicks[this["lizbitHelper"]] = helpers.LizBitHelperClicked;
        clicks[this["turteepHelper"]] = helpers.TurteepHelperClicked;
        clicks[this["buttermanderHelper"]] = helpers.ButtermanderHelperClicked;
        clicks[this["presentFromMom"]] = dialogue.PresentOpened;
        clicks[this["herpcageOne"]] = dialogue.HerpCageOneClicked;
        clicks[this["herpcageTwo"]] = dialogue.HerpCageTwoClicked;
        clicks[this["herpcageThree"]] = dialogue.HerpCageThreeClicked;
        clicks[this["shieldContinueButton"]] = wardrobe.ShieldContinueButtonClicked;
        clicks[this["leftHeadwearArrow"]] = wardrobe.HeadwearLeftArrowClicked;
        clicks[this["rightHeadwearArrow"]] = wardrobe.HeadwearRightArrowClicked;
        clicks[this["leftTopsArrow"]] = wardrobe.TopsLeftArrowClicked;
        clicks[this["rightTopsArrow"]] = wardrobe.TopsRightArrowClicked;
        clicks[this["leftBottomsArrow"]] = wardrobe.BottomsLeftArrowClicked;
        clicks[this["rightBottomsArrow"]] = wardrobe.BottomsRightArrowClicked;
        clicks[this["leftFootwearArrow"]] = wardrobe.FootwearLeftArrowClicked;
        clicks[this["rightFootwearArrow"]] = wardrobe.FootwearRightArrowClicked;
        enters[this["herpcageOne"]] = dialogue.HerpCageOneHovered;
        enters[this["herpcageTwo"]] = dialogue.HerpCageTwoHovered;
        enters[this["herpcageThree"]] = dialogue.HerpCageThreeHovered;
        // All three cages share one exit handler.
        foreach (var cage in cages)
            exits[this[cage]] = dialogue.HerpCageExited;

        // The first frame runs Start and then Update on the active scripts, with no mouse press.
        Engine.Frame();
    }

    /// <summary>The scene's object of that name, made the first time it is named.</summary>
    public GameObject this[string name] => objects.TryGetValue(name, out var found) ? found : objects[name] = new GameObject(name);

    Sprite Sprite(string name) => sprites.TryGetValue(name, out var found) ? found : sprites[name] = new Sprite { name = name };

    /// <summary>
    /// The RectTransform is added only when the object lacks one. A name listed under two UI calls,
    /// like the cages, keeps its first RectTransform.
    /// </summary>
    void UI<T>(params string[] names) where T : Component, new()
    {
        foreach (var name in names)
        {
            if (!(this[name].transform is RectTransform)) this[name].AddComponent<RectTransform>();
            this[name].AddComponent<T>();
        }
    }

    void Parent(string parent, params string[] children)
    {
        // Setting the parent only links the transforms. The child's position stays local to the
        // parent.
        foreach (var child in children)
            this[child].transform.parent = this[parent].transform;
    }

    /// <summary>Each object and sprite field gets the one of its name; both wardrobe backgrounds are one object.</summary>
    void Wire(MonoBehaviour script)
    {
        // GetFields() with no flags returns only public fields. A field's name picks the object or
        // sprite of that name.
        foreach (var field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, this[field.Name == "wardrobeMinigameBG" ? "wardrobeBG" : field.Name]);
            else if (field.FieldType == typeof(Sprite))
                field.SetValue(script, Sprite(field.Name));
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, this[field.Name].GetComponent<Text>());
        }
    }

    /// <summary>Runs one command and returns what it says and what changed on screen.</summary>
    public string Run(string command)
    {
        // An empty line leaves no words, so FirstOrDefault gives null and the default case
        // answers. For "click 5", frames is 5; for "click x" or "press noButton", the count fails
        // to parse and frames is 1.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1;
        string said = "";
        switch (words.FirstOrDefault())
        {
            case "click":
            case "wait":
                // A count of zero or less runs no frame. Once the game requests quit, no further
                // frames run.
                for (int i = 0; i < frames && !Application.quitRequested; i++)
                    Engine.Frame(words[0] == "click");
                break;
            case "press":
                said = Use(words, clicks, o => o.GetComponent<Button>().interactable, "pressed");
                break;
            case "hover":
                said = Use(words, enters, o => o.GetComponent<EventTrigger>().enabled, "hovered");
                break;
            case "leave":
                said = Use(words, exits, o => o.GetComponent<EventTrigger>().enabled, "left");
                break;
            default:
                said = $"unknown command: {command}\n";
                break;
        }
        return said + Changes();
    }

    string Use(string[] words, Dictionary<GameObject, Action> actions, Func<GameObject, bool> able, string verb)
    {
        // With no name given this is null, and the reply reads "nothing named  can be pressed".
        var name = words.ElementAtOrDefault(1);
        if (name == null || !objects.TryGetValue(name, out var target) || !actions.TryGetValue(target, out var action))
            return $"nothing named {name} can be {verb}\n";
        // The target is refused if it or any parent is inactive, or if its Button or EventTrigger
        // is off. A refusal runs no frame.
        if (!target.activeInHierarchy || !able(target))
            return $"{name} can't be {verb} now\n";
        action();
        // The frame lets Update react to what the handler changed before Changes reports it. Each
        // press advances the frame count by one.
        Engine.Frame();
        return "";
    }

    /// <summary>What appeared (+), went (-) or changed its text or sprite (~) since the last call.</summary>
    public string Changes()
    {
        // Only objects active in the hierarchy count, keyed by object, so duplicate names stay
        // apart. An object that is deactivated or destroyed at frame end drops out here.
        var now = Engine.scene.Where(o => o.activeInHierarchy).ToDictionary(o => o, Shows);
        var lines = new StringBuilder();
        foreach (var gone in shown.Keys.Where(o => !now.ContainsKey(o)))
            lines.AppendLine("- " + gone.name);
        foreach (var (o, shows) in now)
        {
            // TrimEnd removes the trailing space when Shows is empty. For example, "+ story"
            // rather than "+ story ", while a sprite gives "+ sceneBG kitchen".
            if (!shown.TryGetValue(o, out var before)) lines.AppendLine(("+ " + o.name + " " + shows).TrimEnd());
            else if (before != shows) lines.AppendLine(("~ " + o.name + " " + shows).TrimEnd());
        }
        shown = now;
        return lines.ToString();
    }

    /// <summary>An enabled Text's text in quotes, else the sprite shown, else nothing.</summary>
    static string Shows(GameObject o)
    {
        var text = o.GetComponent<Text>();
        // A Text takes precedence over any sprite. Disabling it shows "" and reports "~". Null
        // text prints as "", and line breaks are escaped so each change stays on one line.
        if (text != null) return text.enabled ? "\"" + text.text?.Replace("\n", "\\n") + "\"" : "";
        // An Image's sprite is checked before a SpriteRenderer's; no sprite at all gives "".
        return (o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite)?.name ?? "";
    }
}
