/*
 * Drives a linear visual-novel sequence. Start hides the scene objects, caches text components and
 * fills a list of lines in story order. Each left click in Update first runs the scene change
 * keyed to the line about to be shown, then SetDialogue displays that line and advances the shared
 * counter. Bracketed lines are stage cues that pass through SetDialogue like text, usually while
 * the window is hidden. Minigames and the present pause clicking by clearing
 * isDialogueAllowedToAdvance; the public methods called by minigames or UI events set it again,
 * and some also display the next line. The cage chosen in the rescue scene is kept as an index
 * that later picks which creature sprites are drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the whole story from one component. Story beats are found by comparing the next line's
/// exact text against the switch labels in Update, so editing a line's wording without its case
/// stops that beat from firing.
/// </summary>
public class DialogueScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run. Other scripts use
    /// it to call the public End..., PresentOpened and cage methods.
    /// </summary>
    public static DialogueScript referenceToDialogueScript;

    public int settingTheDialogueToSpecificPointForTesting;
    [Header("Base Dialogue Bits")]
    public List<string> dialogue;
    public GameObject sceneBG;
    public Sprite bedroomNight;
    public Sprite bedroomDay;
    public Sprite kitchen;
    public Sprite kitchenContented;
    public Sprite outside;
    public Sprite outsideWithProf;
    public Sprite outsideWithProfExasperated;
    public Sprite lab;
    public Sprite whichDoYouSaveBGWithCages;
    public Sprite whichDoYouSaveBG;
    public GameObject dialogueWindow;
    public GameObject dialogueText;
    public GameObject clickToAdvanceBox;
    public GameObject dialogueTagLeft;
    public GameObject dialogueTagRight;
    public GameObject dialogueTagRightTextObject;
    /// <summary>
    /// Text component of dialogueText, cached in Start; SetDialogue writes every line and its
    /// colour and alignment here.
    /// </summary>
    Text text;
    Text dialogueTagRightText;
    Image dialogueTagRightImage;
    /// <summary>
    /// Index of the next line to show, not the one on screen, because SetDialogue post-increments
    /// it. Update's switch reads dialogue[dialogueCounter], so each case fires on the click that
    /// reveals its line.
    /// </summary>
    int dialogueCounter;
    Sprite currentSceneBGSprite;
    /// <summary>
    /// Gate for clicks and for the click-to-advance prompt. It is cleared while a minigame, the
    /// present, the bad-thought build-up or the cage choice is running, and set again by whatever
    /// ends that step.
    /// </summary>
    bool isDialogueAllowedToAdvance;

    [Header("Other People's Dialogue Colors")]
    public Color32 momDialogueColor;
    public Color32 profDialogueColor;

    [Header("Flavor During Dialogue")]
    public GameObject allHerpmons;
    public GameObject allBadThoughts;
    public GameObject firstBadThought;
    public GameObject secondBatchOfBadThoughts;
    public GameObject restOfBadThoughts;
    public GameObject presentFromMom;
    public GameObject presentBG;
    public GameObject magicAccessory;
    public GameObject magicAccessoryBG;
    public GameObject magicAccessoryFG;
    public GameObject shoesToAttachMagicAccessory;
    public GameObject bottomsToAttachMagicAccessory;
    public GameObject herpdex;
    public GameObject itemExplanationBoxLeft;
    public GameObject itemExplanationBoxRight;
    public GameObject itemExplanationBoxLeftTextObject;
    public GameObject itemExplanationBoxRightTextObject;
    Text itemExplanationBoxLeftText;
    Text itemExplanationBoxRightText;
    string hoverHeelsExplanationLeft;
    string hoverHeelsExplanationRight;
    string herpdexExplanationLeft;
    string herpdexExplanationRight;
    /// <summary>
    /// Frame count since the bad-thought sequence began. Update raises it once per frame, so its
    /// thresholds depend on frame rate. It is zeroed only in Start.
    /// </summary>
    int timeSinceNeverGetThatChanceDialogueClicked;
    Sprite shoesPickedInArmorUpMinigame;
    Sprite bottomsPickedInArmorUpMinigame;

    /// <summary>
    /// True while the bad-thought build-up runs; Update counts frames only while it is set.
    /// </summary>
    bool badThoughtsTimeStarted;

    [Header("Minigame Components")]
    public GameObject gameStateForBadThoughtsMinigame;
    public GameObject minigameAnnouncementBox;
    public GameObject minigameAnnouncementBoxText;
    public GameObject herpmonHelpStage;
    public GameObject allHerpmonHelpers;

    public GameObject gameStateForWardrobeMinigame;
    public GameObject wardrobeMinigameParentObject;
    public Vector3 wardrobeMinigameParentObjectPosition;
    public GameObject bgShader;

    public GameObject herpcageOne;
    public GameObject herpcageTwo;
    public GameObject herpcageThree;
    public GameObject savingHerpmonCircle;
    public Sprite saveLizbit;
    public Sprite saveTurteep;
    public Sprite saveButtermander;
    /// <summary>
    /// 0, 1 or 2 for cage one, two or three, set by the cage click handlers. The sprite pickers
    /// treat any value other than 0 or 1 as cage three.
    /// </summary>
    int savedHerpmonIndex;

    [Header("Lab Exploding Scene")]
    public Sprite familizardCagesArrive;
    public Sprite wallLinesAppear;
    public Sprite wallLinesAppear2;
    public Sprite wallLinesAppear3;
    public Sprite wallLinesAppear4;
    public Sprite wallLifts1;
    public Sprite wallLifts2;
    public Sprite wallThrown;
    public Sprite dustCloud1;
    public Sprite dustCloud2;
    public Sprite dustCloud3;
    public Sprite ominousFigures1;
    public Sprite ominousFigures2;
    public Sprite gtfoTime1;
    public Sprite gtfoTime2;

    [Header("Post Escape from the Lab")]
    public GameObject wardrobeMinigameBG;
    public GameObject armorOnSuccessSparkles;
    public GameObject untuckedHand;
    public GameObject knightModel;
    public GameObject knightModelBG;
    public GameObject shieldContinueButton;
    public GameObject shieldContinueButtonBG;
    public GameObject allWardrobeArrows;
    public GameObject hiddenHerpCage;
    public Sprite hiddenHerpCageHeld;
    public Sprite hiddenHerpCageGround;
    public GameObject savedHerpmon;
    public GameObject savedHerpmonBG;
    public Sprite savedLizbit;
    public Sprite savedLizbitLove;
    public Sprite savedTurteep;
    public Sprite savedTurteepLove;
    public Sprite savedButtermander;
    public Sprite savedButtermanderLove;
    /// <summary>
    /// Filled in Start from herpcageThree's Image sprite. It is then shown as the caged creature at
    /// "Are you OK, little one?", whichever cage was clicked.
    /// </summary>
    Sprite savedHerpmonCage;

    [Header("Credits")]
    public GameObject creditsHolder;
    public Text creditSections;
    public Text creditText;
    public Text thanksForPlaying;

    Text announcementText;

    // Start is called before the first frame update
    void Start()
    {
        // Must run before any other script calls through the static reference, or that call finds
        // null.
        referenceToDialogueScript = this;

        // Hides every overlay regardless of how the scene was saved, so each one appears only when
        // its cue line is reached.
        firstBadThought.SetActive(false);
        secondBatchOfBadThoughts.SetActive(false);
        restOfBadThoughts.SetActive(false);

        badThoughtsTimeStarted = false;

        allHerpmons.SetActive(false);

        gameStateForBadThoughtsMinigame.SetActive(false);

        herpmonHelpStage.SetActive(false);
        allHerpmonHelpers.SetActive(false);

        gameStateForWardrobeMinigame.SetActive(false);
        wardrobeMinigameParentObject.SetActive(false);
        bgShader.SetActive(false);

        presentFromMom.SetActive(false);
        presentBG.SetActive(false);

        magicAccessory.SetActive(false);
        magicAccessoryBG.SetActive(false);
        magicAccessoryFG.SetActive(false);
        shoesToAttachMagicAccessory.SetActive(false);
        bottomsToAttachMagicAccessory.SetActive(false);

        dialogueTagLeft.SetActive(false);
        dialogueTagRight.SetActive(false);

        herpdex.SetActive(false);
        itemExplanationBoxLeft.SetActive(false);
        itemExplanationBoxRight.SetActive(false);

        savingHerpmonCircle.SetActive(false);
        herpcageOne.SetActive(false);
        herpcageTwo.SetActive(false);
        herpcageThree.SetActive(false);
        savedHerpmon.SetActive(false);
        savedHerpmonBG.SetActive(false);
        hiddenHerpCage.SetActive(false);

        creditsHolder.SetActive(false);

        // The container stays active while its three batches start hidden, so Update can reveal
        // the batches one at a time by activating the children.
        allBadThoughts.SetActive(true);
        // The story opens on the night bedroom; "[night to day time]" later switches it to day.
        sceneBG.GetComponent<SpriteRenderer>().sprite = bedroomNight;

        isDialogueAllowedToAdvance = true;

        timeSinceNeverGetThatChanceDialogueClicked = 0;

        // Component lookups are cached once here rather than on every line change; all three
        // objects must carry the components named, or these calls return null.
        text = dialogueText.GetComponent<Text>();
        dialogueTagRightText = dialogueTagRightTextObject.GetComponent<Text>();
        dialogueTagRightImage = dialogueTagRight.GetComponent<Image>();

        // Rebuilt in code so the story order below is the only source of lines.
        dialogue = new List<string>();

        // The announcement box text is reused by each minigame. It starts with this title and is
        // overwritten with "Armor Up" and "Which Do You Save?" at their cues.
        announcementText = minigameAnnouncementBoxText.GetComponent<Text>();
        announcementText.text = "Familizard Friends";

        // Both explanation pairs are kept as strings. The boxes first show the shoe text, which
        // PresentOpened reveals, and "[herpdex]" swaps in the log text later.
        hoverHeelsExplanationLeft = "HoverHeels";
        hoverHeelsExplanationRight = "· need magic for power\n\n· hover!!\n\n· not to be used over water";

        herpdexExplanationLeft = "FamilizLog";
        herpdexExplanationRight = "· stores data & familizard pics\n\n· manual data entry still . . .\n\n· no Anti-Water Shell magiglyph";

        // Loads the shoe explanation into the boxes now, so they are ready when the present is
        // opened, even though the boxes are still hidden.
        itemExplanationBoxLeftText = itemExplanationBoxLeftTextObject.GetComponent<Text>();
        itemExplanationBoxLeftText.text = hoverHeelsExplanationLeft;

        itemExplanationBoxRightText = itemExplanationBoxRightTextObject.GetComponent<Text>();
        itemExplanationBoxRightText.text = hoverHeelsExplanationRight;

        // Captures the cage art at startup so the rescued-creature image can show a caged creature
        // before the per-creature sprites take over.
        savedHerpmonCage = herpcageThree.GetComponent<Image>().sprite;

        #region Opening

        // Order here is the playback order. Repeated text such as ". . ." has no case, so it only
        // displays; repeated cue text like "[scene change: outside]" fires the same case each time
        // it appears.
        dialogue.Add(". . .");
        dialogue.Add(". . . why did he have to say that . . . ?");
        dialogue.Add("I thought he understood . . .");
        dialogue.Add("I can't be that. I'm *not* that.");
        dialogue.Add("That look on his face . . . that smile, like he knows what's best . . .");
        dialogue.Add("It hurts.");
        dialogue.Add("Does this mean my dream is really gone?");
        dialogue.Add(". . .");
        dialogue.Add("I love them so much.");
        dialogue.Add("[cute herpmons appear]");
        dialogue.Add("I want to be a HerpWitch more than anything.");
        dialogue.Add("To have a familizard at my side . . . we'd stick together, no matter what.");
        dialogue.Add("And now . . . I'll never get that chance . . . ?");
        dialogue.Add("[bad thought pops]");
        dialogue.Add(". . .");
        dialogue.Add("I need them . . .");

        // These two cues span two clicks: the first shows the announcement box, the second hides
        // it, starts the minigame and stops clicks until EndTheBadThoughtsMinigame re-enables
        // them.
        dialogue.Add("[herpmon help stage appears]");
        dialogue.Add("[start herpmon help minigame]");

        // This marker is consumed silently. Its case calls SetDialogue once to step over it, and
        // the normal SetDialogue after the switch then shows ". . .", so one click moves two
        // entries.
        dialogue.Add("[badThoughts minigame defeated!]");
        dialogue.Add(". . .");
        dialogue.Add("Hehe, it's silly, but thinking about them did make me feel better.");
        dialogue.Add("Thanks, everyone. ♥");

        #endregion

        #region Morning

        dialogue.Add("[night to day time]");
        dialogue.Add("Time for work . . . ugh, I don't want to see anyone.");
        dialogue.Add("I should be getting a familizard today.");
        dialogue.Add("Do I really want to go and see the others getting theirs?");
        dialogue.Add("Definitely not.");
        dialogue.Add("But . . . if I don't go, I won't get to see theirs up close . . .");
        dialogue.Add("I wonder which ones they'll be!");

        #endregion

        #region Getting ready

        dialogue.Add(". . .");
        dialogue.Add("Alright.");
        dialogue.Add("Time to put my armor on.");

        // Same announce-then-start pattern as the first minigame; here EndTheArmorOnMinigame both
        // re-enables clicks and displays the next line.
        dialogue.Add("[wardrobe minigame time]");
        dialogue.Add("[start wardrobe minigame]");

        // Displayed by the SetDialogue inside EndTheArmorOnMinigame rather than by a click, so the
        // next click lands on "Alright. Let's go."
        dialogue.Add("[armor on sparkles]");
        dialogue.Add("Alright. Let's go.");
        dialogue.Add("[scene change: kitchen]");

        #endregion

        #region Todays the Day

        // Speaker lines start with "Mom:", "Prof:" or "Me:" followed by one space. SetDialogue
        // removes the prefix plus that space and styles the line for that speaker.
        dialogue.Add("Mom: Ah, there's my little HerpWitch!");
        dialogue.Add("Me: Not yet, Mom.");
        dialogue.Add("Mom: But today is the day!");
        dialogue.Add("Me: W-well . . . uh . . .");
        dialogue.Add("I haven't told her. How can I tell her?");
        dialogue.Add("Mom, what if . . .");
        dialogue.Add("Mom: Hm?");
        dialogue.Add("What do I say? That I ruined my only chance at my dream?");
        dialogue.Add("Well, it's not really my fault . . .");
        dialogue.Add("The professor insists on following procedure. I have to fit in their boxes.");
        dialogue.Add("For their precious *data*.");
        dialogue.Add("Tried and true procedure. 97% familizard match rate!");
        dialogue.Add("Ugh.");
        dialogue.Add("Mom will just tell me to pick a box.");
        dialogue.Add("Maybe I should . . .");
        dialogue.Add("Mom: Something wrong, sweetheart?");
        dialogue.Add("No. I'm not going to lie!");
        dialogue.Add("I couldn't stand making it official.");
        dialogue.Add("I'll - I'll think of something!");

        #endregion

        #region is a Dream

        dialogue.Add("Me: It's nothing, Mom.");
        dialogue.Add("I'll . . . tell her later. Maybe I can still convince the professor.");

        dialogue.Add("Me: I'm gonna head out, Mom. I want to get some stuff done before -");
        dialogue.Add("Mom: Wait, wait! Before you go, I want you to have this . . .");

        // "[present]" stops clicks; "[present opened]" is then shown by PresentOpened when the
        // present button is pressed, not by a click.
        dialogue.Add("[present]");
        dialogue.Add("[present opened]");
        dialogue.Add("Oh god I'm going to cry.");
        dialogue.Add("Mom: These HoverHeels were your aunt's when she was first setting out to be a HerpWitch!");
        dialogue.Add("Me: I'm not one yet -");
        dialogue.Add("Mom: Oh, go on with you! Stop splitting hairs and take them.");
        dialogue.Add("Me: Thanks, Mom.");
        dialogue.Add("Mom: Now give me a hug and go do your stuff!");
        dialogue.Add("Me: Love you, Mom. See you later.");

        // Appears twice; both occurrences run the same outside case, and the second is later
        // overridden by the hiding-scene cues that follow.
        dialogue.Add("[scene change: outside]");
        dialogue.Add("I do feel guilty taking these when the professor already told me I couldn't be a HerpWitch . . .");
        dialogue.Add("Well. I can always give them back. When will I get another chance to wear them?");
        dialogue.Add("[Tada, magic shoes]");
        dialogue.Add("They've got no power without magic, but I can dream for a little while, right?");
        dialogue.Add("I can almost picture earning my broom . . .");

        dialogue.Add("[scene change: lab]");
        dialogue.Add("Hopefully the professor won't notice me wearing these. He'll be -");
        dialogue.Add("Oof, what's that smell?");
        dialogue.Add("Smells like Avery made moonshine in here again.");
        dialogue.Add(". . . ugh. I bet it was because the lab had a party for the professor's nephew last night.");
        dialogue.Add("He'll be walking out of here with a familizard today, and I'm -");
        dialogue.Add(". . .");
        dialogue.Add("Well.");
        dialogue.Add("I'm going to check my stuff first. If they wrecked it . . .");
        dialogue.Add("[herpdex]");
        dialogue.Add("Phew. It's OK.");
        dialogue.Add(". . .");
        dialogue.Add("I wanted to work more on the finishing tweaks for this, but . . .");
        dialogue.Add("*sigh*");
        dialogue.Add("I thought today I could start studying magiglyphs to inscribe this with.");
        dialogue.Add("Glyphs of Aura Sensing, Farseeing, Mediscanner . . .");
        dialogue.Add("But no familizard, no magic . . . no glyphs.");
        dialogue.Add("What do I even do with this now?");

        dialogue.Add("Prof: Ah, Ms. Vaidya, you're here early!");
        dialogue.Add(". . .");
        dialogue.Add("Me: Good morning -");
        dialogue.Add("Prof: The familizards are here! Just delivered from the academy.");

        dialogue.Add("[familizard cages appear]");
        dialogue.Add("Why are there three? There are only two kids getting their familizard this year.");
        dialogue.Add("Unless!?");
        dialogue.Add("Did he change his mind? Did he submit the paperwork I gave him?");
        dialogue.Add("Oh no . . . did he pick a box *for* me?");
        dialogue.Add("My stomach hurts.");

        dialogue.Add("Me: Three familizards? I thought -");
        dialogue.Add("Prof: Ahaha, well, my nephew is such a scamp, you know!");
        dialogue.Add("Prof: He hasn't filled out his paperwork completely. Ahaha, I suppose he does have a couple of hours to turn it in!");
        dialogue.Add("Me: But the paperwork was due three days ago!");
        dialogue.Add("Prof: Not to worry! I know that once I sit him down to finish filling it out, the data will show a match with one of these.");
        dialogue.Add("Prof: Can't have him falling behind the other candidate, after all! Ahahaha.");
        dialogue.Add(". . .");
        dialogue.Add("Me: What will happen to the third?");
        dialogue.Add("Prof: Oh, the same as when a candidate doesn't make the cut! Sent back to the academy.");
        dialogue.Add("Prof: I'd love to keep it here, for study! Such is the life of an underfunded researcher, eh? Ahaha.");
        dialogue.Add("Did . . .");
        dialogue.Add("Did he really say that?");
        dialogue.Add("He used his connections to get his ungrateful little turd of a nephew TWO familizards?");
        dialogue.Add("Couldn't possibly submit incomplete paperwork, my ass!");
        dialogue.Add("The third could have been - SHOULD have been mine.");
        dialogue.Add("I was a fool to think he might have helped me.");
        dialogue.Add("What do I do now . . . ?");

        #endregion

        #region Dust Clouds

        dialogue.Add("*snif*");
        dialogue.Add(". . . ?");
        dialogue.Add("What the - ?!");

        dialogue.Add("Prof: My heavens!");
        dialogue.Add("Me: Aaa!");

        dialogue.Add("[dust cloud 1]");
        dialogue.Add("[dust cloud 2]");
        dialogue.Add("[dust cloud 3]");

        dialogue.Add("What's that?");
        dialogue.Add("Prof: They're here to steal the familizards! Run!");
        dialogue.Add("I won't let them!");

        // The announcement appears here; the next cue shows the three cages and waits for a cage
        // click, which re-enables advancing.
        dialogue.Add("[time to save a herpmon]");

        dialogue.Add("[which do you save?]");

        dialogue.Add("[escaping dust cloud]");

        dialogue.Add("[grabbed herpdex & lab coat & run out the door]");

        #endregion

        #region Lone Special Herpmon

        dialogue.Add("[scene change: outside]");
        dialogue.Add("*pant, pant*");
        dialogue.Add("I think I'm far enough away.");
        dialogue.Add("Are you OK, little one?");

        dialogue.Add("[herpmon looking up]");
        dialogue.Add("[herpmon love]");

        dialogue.Add("!!");
        dialogue.Add("You . . . accept me . . . ?");
        dialogue.Add("Oh . . .");
        dialogue.Add("Oh my god . . .");
        dialogue.Add("Ahaha, and now I'm crying.");
        dialogue.Add("I love you.");

        dialogue.Add("I hear someone!! Quick, hide!");
        dialogue.Add("Did they follow me from the lab??");

        dialogue.Add("[prof appears]");
        dialogue.Add("Oh, phew, it's the professor.");
        dialogue.Add(". . .");
        dialogue.Add(". . . Still hide.");
        dialogue.Add("If he sees you, you stole yourself, OK?");

        dialogue.Add("Me: Professor, are you alright?");
        dialogue.Add("Prof: Yes, yes, I'm perfectly all right. My lab, on the other hand . . .");
        dialogue.Add("Me: What about the familizards? What happened to them?");
        dialogue.Add("Prof: I'm sure the thieves got what they came for. I certainly wasn't going to fight someone willing to rip a wall open!");
        dialogue.Add("They must be so scared.");
        dialogue.Add("Me: What will happen now?");
        dialogue.Add("Prof: Not to worry, the academy will send replacements!");
        dialogue.Add("Prof: Although perhaps I will sit my nephew down to finish his paperwork before I contact them, ahahaha.");
        dialogue.Add("Replacements? Just like that?");
        dialogue.Add("What about the ones who were stolen?");
        // Duplicate text with no case, so it only displays.
        dialogue.Add("They must be so scared.");
        dialogue.Add("Me: . . . I'm going to go home.");
        dialogue.Add("Prof: Oh? Yes, of course. Not much we can do today, with my poor lab in shambles!");

        dialogue.Add("Home is only the first stop.");
        dialogue.Add("I'm going to -");
        dialogue.Add("- *we're* going to rescue them!");
        dialogue.Add("[familizard splash]");

        #endregion

        // The last two cues swap the credits texts; one more click after "[thanks for playing]"
        // reaches the end branch in Update.
        dialogue.Add("[credits]");
        dialogue.Add("[thanks for playing]");

        // Starts at 0 so SetDialogue shows ". . ." at once, leaving the counter at 1 for the first
        // click.
        dialogueCounter = 0;
        savedHerpmonIndex = 0;
        SetDialogue();
    }

    // Update is called once per frame
    void Update()
    {

        //Checks for player click, sets dialogue
        if (IntroductionScript.current.noButtonIsClicked && isDialogueAllowedToAdvance && Input.GetMouseButtonDown(0))
        {
            // After the last entry has been shown the counter equals dialogue.Count, and the else
            // branch runs instead; this guard also keeps SetDialogue from indexing past the list.
            if (dialogueCounter < dialogue.Count)
            {
                // Compares the raw entry, still carrying its speaker prefix, because SetDialogue
                // strips prefixes only after this switch.
                switch (dialogue[dialogueCounter])
                {
                    //Cute little herpmons appear & flavor dialogue begins.
                    //Bad thoughts appear

                    case "[cute herpmons appear]":
                        MakeCuteHerpmonsAppear();
                        break;

                    // The window was hidden by MakeCuteHerpmonsAppear on the previous click, so
                    // this line brings it back.
                    case "I want to be a HerpWitch more than anything.":
                        dialogueWindow.SetActive(true);
                        break;

                    case "[dialogue window disappears]":
                        dialogueWindow.SetActive(false);
                        break;

                    case "And now . . . I'll never get that chance . . . ?":
                        // Hides the creatures on the line before the bad-thought cue, leaving the
                        // screen to the thoughts.
                        allHerpmons.SetActive(false);
                        break;

                    case "[bad thought pops]":
                        // Clicking stops here; Update's frame counter later shows the following
                        // line and re-enables clicks by itself.
                        dialogueWindow.SetActive(false);
                        BadThoughtsPopUp();
                        break;

                    case "[herpmon help stage appears]":
                        dialogueWindow.SetActive(false);
                        minigameAnnouncementBox.SetActive(true);
                        break;

                    case "[start herpmon help minigame]":
                        minigameAnnouncementBox.SetActive(false);
                        gameStateForBadThoughtsMinigame.SetActive(true);
                        // Clicks stay blocked until the minigame calls EndTheBadThoughtsMinigame
                        // through the static reference.
                        isDialogueAllowedToAdvance = false;

                        break;

                    case "[badThoughts minigame defeated!]":
                        // Extra SetDialogue to skip the marker line; see the note on the marker in
                        // Start.
                        SetDialogue();
                        dialogueWindow.SetActive(true);
                        break;

                    #region Night and Day

                    case "[night to day time]":
                        // The help stage and helpers from the first minigame stay visible until
                        // this cue hides them.
                        sceneBG.GetComponent<SpriteRenderer>().sprite = bedroomDay;
                        dialogueWindow.SetActive(false);
                        herpmonHelpStage.SetActive(false);
                        allHerpmonHelpers.SetActive(false);
                        break;

                    case "Time for work . . . ugh, I don't want to see anyone.":
                        dialogueWindow.SetActive(true);
                        break;

                    #endregion

                    #region Winding Up the Wardrobe Minigame

                    case "[wardrobe minigame time]":
                        dialogueWindow.SetActive(false);
                        announcementText.text = "Armor Up";
                        minigameAnnouncementBox.SetActive(true);
                        break;

                    case "[start wardrobe minigame]":
                        // The background reverts to the night sprite while the wardrobe minigame
                        // runs.
                        sceneBG.GetComponent<SpriteRenderer>().sprite = bedroomNight;
                        minigameAnnouncementBox.SetActive(false);
                        gameStateForWardrobeMinigame.SetActive(true);
                        isDialogueAllowedToAdvance = false;
                        break;

                    case "Alright. Let's go.":
                        // SpriteRenderer colour multiplies the sprite, so opaque black renders the
                        // background fully black until the kitchen cue resets it to white.
                        sceneBG.GetComponent<SpriteRenderer>().color = new Color32(0x00, 0x00, 0x00, 0xFF);
                        bgShader.SetActive(false);
                        dialogueWindow.SetActive(true);
                        wardrobeMinigameParentObject.SetActive(false);
                        break;

                    #endregion

                    //scene change: kitchen;
                    case "[scene change: kitchen]":
                        // White leaves the sprite's own colours unchanged, undoing the black tint
                        // set at "Alright. Let's go."
                        sceneBG.GetComponent<SpriteRenderer>().color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
                        dialogueWindow.SetActive(false);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = kitchenContented;
                        break;

                    case "Mom: Ah, there's my little HerpWitch!":
                        // The kitchen background alternates between this sprite and
                        // kitchenContented on the next few keyed lines.
                        sceneBG.GetComponent<SpriteRenderer>().sprite = kitchen;
                        dialogueWindow.SetActive(true);
                        break;

                    case "Well, it's not really my fault . . .":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = kitchenContented;
                        break;

                    case "Mom: Something wrong, sweetheart?":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = kitchen;
                        break;

                    case "[present]":
                        dialogueWindow.SetActive(false);
                        // Blocks clicks until the present button calls PresentOpened, which
                        // re-enables them and shows the next line.
                        isDialogueAllowedToAdvance = false;
                        presentFromMom.SetActive(true);
                        presentBG.SetActive(true);
                        break;

                    case "Oh god I'm going to cry.":
                        dialogueWindow.SetActive(true);
                        // Hides the present and the shoe explanation boxes that PresentOpened
                        // revealed.
                        presentFromMom.SetActive(false);
                        presentBG.SetActive(false);
                        itemExplanationBoxLeft.SetActive(false);
                        itemExplanationBoxRight.SetActive(false);
                        break;

                    case "[scene change: outside]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = outside;
                        dialogueWindow.SetActive(false);
                        break;

                    case "I do feel guilty taking these when the professor already told me I couldn't be a HerpWitch . . .":
                        dialogueWindow.SetActive(true);
                        break;

                    case "[Tada, magic shoes]":
                        dialogueWindow.SetActive(false);
                        // Copies the outfit chosen in the wardrobe minigame onto the accessory
                        // overlay, so that minigame's script must still be reachable through its
                        // static reference.
                        PutOnMagicShoeAccessories();
                        break;

                    case "They've got no power without magic, but I can dream for a little while, right?":
                        dialogueWindow.SetActive(true);
                        break;

                    case "I can almost picture earning my broom . . .":
                        // The overlay is hidden as this line appears, two clicks after it was
                        // shown.
                        MagicShoeAccessoryAdmirationOver();
                        break;

                    case "[scene change: lab]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = lab;
                        dialogueWindow.SetActive(false);
                        break;

                    case "Hopefully the professor won't notice me wearing these. He'll be -":
                        dialogueWindow.SetActive(true);
                        break;

                    case "[herpdex]":
                        dialogueWindow.SetActive(false);
                        // The present's backdrop is reused behind the log item.
                        presentBG.SetActive(true);
                        herpdex.SetActive(true);
                        itemExplanationBoxLeft.SetActive(true);
                        itemExplanationBoxRight.SetActive(true);
                        // The box objects are the same ones used for the shoes; only their text
                        // changes.
                        itemExplanationBoxLeftText.text = herpdexExplanationLeft;
                        itemExplanationBoxRightText.text = herpdexExplanationRight;
                        break;

                    case "Phew. It's OK.":
                        itemExplanationBoxLeft.SetActive(false);
                        itemExplanationBoxRight.SetActive(false);
                        dialogueWindow.SetActive(true);
                        break;

                    case "What do I even do with this now?":
                        presentBG.SetActive(false);
                        herpdex.SetActive(false);
                        break;

                    case "[familizard cages appear]":
                        dialogueWindow.SetActive(false);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = familizardCagesArrive;
                        break;

                    case "Why are there three? There are only two kids getting their familizard this year.":
                        dialogueWindow.SetActive(true);
                        break;

                    //beginning of lab exploding setup
                    case "I was a fool to think he might have helped me.":
                        // From here each click swaps in the next frame of the wall breaking, so
                        // the animation advances one sprite per line.
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLinesAppear;
                        break;

                    case "What do I do now . . . ?":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLinesAppear2;
                        break;

                    case "*snif*":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLinesAppear3;
                        break;

                    case ". . . ?":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLinesAppear4;
                        break;

                    case "What the - ?!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLifts1;
                        break;

                    case "Prof: My heavens!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallLifts2;
                        break;

                    case "Me: Aaa!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = wallThrown;
                        break;

                    case "[dust cloud 1]":
                        // The three dust-cloud cues play with the window hidden; "What's that?"
                        // brings it back.
                        dialogueWindow.SetActive(false);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = dustCloud1;
                        break;

                    case "[dust cloud 2]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = dustCloud2;
                        break;

                    case "[dust cloud 3]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = dustCloud3;
                        break;

                    //familizard cages disappear, ominous figure silhouettes appear
                    case "What's that?":
                        dialogueWindow.SetActive(true);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = ominousFigures1;
                        break;

                    case "Prof: They're here to steal the familizards! Run!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = ominousFigures2;
                        break;


                    //make herpmon cages appear
                    case "[time to save a herpmon]":
                        // The cages are drawn into this background until the next cue swaps to the
                        // empty background and shows the clickable cage objects.
                        sceneBG.GetComponent<SpriteRenderer>().sprite = whichDoYouSaveBGWithCages;
                        announcementText.text = "Which Do You Save?";
                        minigameAnnouncementBox.SetActive(true);
                        dialogueWindow.SetActive(false);
                        break;

                    case "[which do you save?]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = whichDoYouSaveBG;
                        // Clicks stay blocked until a cage click runs AnyHerpCageClicked.
                        isDialogueAllowedToAdvance = false;
                        minigameAnnouncementBox.SetActive(false);
                        herpcageOne.SetActive(true);
                        herpcageTwo.SetActive(true);
                        herpcageThree.SetActive(true);
                        break;

                    //hide cages; show the escape from the lab
                    case "[escaping dust cloud]":
                        // Hides all cage objects; the clicked one was already hidden by its
                        // handler.
                        herpcageOne.SetActive(false);
                        herpcageTwo.SetActive(false);
                        herpcageThree.SetActive(false);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = gtfoTime1;
                        break;

                    case "[grabbed herpdex & lab coat & run out the door]":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = gtfoTime2;
                        break;


                    case "*pant, pant*":
                        dialogueWindow.SetActive(true);
                        break;

                    case "I think I'm far enough away.":
                        // The wardrobe character is reused as the on-screen figure. Its
                        // minigame-only parts are hidden, and it is placed at the Inspector
                        // position at 60% scale holding the cage.
                        hiddenHerpCage.GetComponent<Image>().sprite = hiddenHerpCageHeld;
                        hiddenHerpCage.SetActive(true);
                        armorOnSuccessSparkles.SetActive(false);
                        wardrobeMinigameBG.SetActive(false);
                        untuckedHand.SetActive(false);
                        knightModel.SetActive(false);
                        knightModelBG.SetActive(false);
                        shieldContinueButton.SetActive(false);
                        shieldContinueButtonBG.SetActive(false);
                        allWardrobeArrows.SetActive(false);
                        wardrobeMinigameParentObject.transform.localPosition = wardrobeMinigameParentObjectPosition;
                        wardrobeMinigameParentObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                        wardrobeMinigameParentObject.SetActive(true);
                        break;

                    case "Are you OK, little one?":
                        dialogueWindow.SetActive(true);
                        savedHerpmonBG.SetActive(true);
                        // Shows the cage sprite captured in Start before the following cues switch
                        // to the chosen creature.
                        savedHerpmon.GetComponent<Image>().sprite = savedHerpmonCage;
                        savedHerpmon.SetActive(true);
                        break;

                    case "[herpmon looking up]":
                        dialogueWindow.SetActive(false);
                        // Consecutive keyed lines alternate between these two pickers, toggling
                        // the rescued creature between its plain and love sprites once per click.
                        WhichHerpmonWasSavedAsked();
                        break;

                    case "[herpmon love]":
                        SavedHerpmonLoves();
                        break;

                    case "!!":
                        dialogueWindow.SetActive(true);
                        WhichHerpmonWasSavedAsked();
                        break;

                    case "You . . . accept me . . . ?":
                        SavedHerpmonLoves();
                        break;

                    case "Oh my god . . .":
                        WhichHerpmonWasSavedAsked();
                        break;

                    case "Ahaha, and now I'm crying.":
                        SavedHerpmonLoves();
                        break;

                    case "I love you.":
                        WhichHerpmonWasSavedAsked();
                        break;

                    case "I hear someone!! Quick, hide!":
                        // Everything tied to the creature hides so the screen shows only the empty
                        // outdoor scene while the speaker hides.
                        wardrobeMinigameParentObject.SetActive(false);
                        hiddenHerpCage.SetActive(false);
                        savedHerpmonBG.SetActive(false);
                        savedHerpmon.SetActive(false);
                        break;
                         

                    case "[prof appears]":
                        untuckedHand.SetActive(true);
                        wardrobeMinigameParentObject.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
                        wardrobeMinigameParentObject.SetActive(true);
                        hiddenHerpCage.GetComponent<Image>().sprite = hiddenHerpCageGround;
                        hiddenHerpCage.SetActive(true);
                        dialogueWindow.SetActive(false);
                        sceneBG.GetComponent<SpriteRenderer>().sprite = outsideWithProf;
                        break;

                    case "Oh, phew, it's the professor.":
                        dialogueWindow.SetActive(true);
                        break;

                    case "Me: Professor, are you alright?":
                        // Moves the figure to x = 0 while keeping its current y and z.
                        wardrobeMinigameParentObject.transform.localPosition = new Vector3(
                            0,
                            wardrobeMinigameParentObject.transform.localPosition.y,
                            wardrobeMinigameParentObject.transform.localPosition.z);
                        break;

                    case "Prof: I'm sure the thieves got what they came for. I certainly wasn't going to fight someone willing to rip a wall open!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = outsideWithProfExasperated;
                        break;

                    case "Prof: Not to worry, the academy will send replacements!":
                        sceneBG.GetComponent<SpriteRenderer>().sprite = outsideWithProf;
                        break;

                    case "Me: . . . I'm going to go home.":
                        wardrobeMinigameParentObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                        break;

                    case "Home is only the first stop.":
                        // Blackens the background as at "Alright. Let's go.", moves the cage to x
                        // = 0 and switches it to the held sprite.
                        sceneBG.GetComponent<SpriteRenderer>().color = new Color32(0x00, 0x00, 0x00, 0xFF);
                        untuckedHand.SetActive(false);
                        hiddenHerpCage.GetComponent<Image>().sprite = hiddenHerpCageHeld;
                        hiddenHerpCage.GetComponent<RectTransform>().localPosition
                            = new Vector3(
                                0,
                                hiddenHerpCage.GetComponent<RectTransform>().localPosition.y,
                                hiddenHerpCage.GetComponent<RectTransform>().localPosition.z);
                        break;


                    case "- *we're* going to rescue them!":
                        // The love sprite is set before both objects are activated, so the
                        // creature never shows its previous sprite.
                        SavedHerpmonLoves();
                        savedHerpmonBG.SetActive(true);
                        savedHerpmon.SetActive(true);
                        break;


                    case "[familizard splash]":
                        dialogueWindow.SetActive(false);
                        break;

                    case "[credits]":
                        savedHerpmonBG.SetActive(false);
                        savedHerpmon.SetActive(false);
                        // The credits first show sections and text, and "[thanks for playing]"
                        // then swaps them for the thanks text.
                        creditsHolder.SetActive(true);
                        creditSections.enabled = true;
                        creditText.enabled = true;
                        thanksForPlaying.enabled = false;
                        break;

                    case "[thanks for playing]":
                        creditSections.enabled = false;
                        creditText.enabled = false;
                        thanksForPlaying.enabled = true;
                        break;
                }
                // Runs after every case, including lines with no case, so one click normally shows
                // one line.
                SetDialogue();
            }

            //go until dialogue is over
            else
            {
                // Reached on the click after the last line is shown; the window is forced visible
                // to show the end text before the application quits.
                dialogueWindow.SetActive(true);
                text.text = "THE END :3";
                Application.Quit();
            }
        }

        //dialogue isn't allowed to advance during minigames
        //and glance over fancy explanation boxes
        if (isDialogueAllowedToAdvance && IntroductionScript.current.noButtonIsClicked)
        {
            // The prompt appears only when a click would actually advance, because it tests the
            // same two flags as the click check above.
            clickToAdvanceBox.SetActive(true);
        }
        else
        {
            clickToAdvanceBox.SetActive(false);
        }

        //browbeats the player with  N E G A T I V E   T H O U G H T S
        if (badThoughtsTimeStarted)
        {
            // Counts frames, not seconds. At 60 frames per second the batches appear after about
            // 1.3, 4.2 and 6.7 seconds, and the dialogue resumes on frame 601, about 10 seconds
            // in.
            timeSinceNeverGetThatChanceDialogueClicked++;

            //gradually worse, ending in dialogue being allowed to advance again
            if (timeSinceNeverGetThatChanceDialogueClicked == 80)
            {
                // Each threshold is matched with ==, so each batch is activated only on the single
                // frame the counter equals it.
                firstBadThought.SetActive(true);
            }
            else if (timeSinceNeverGetThatChanceDialogueClicked == 250)
            {
                secondBatchOfBadThoughts.SetActive(true);
            }
            else if (timeSinceNeverGetThatChanceDialogueClicked == 400)
            {
                restOfBadThoughts.SetActive(true);
            }
            else if (timeSinceNeverGetThatChanceDialogueClicked > 600)
            {
                // Shows the line queued after "[bad thought pops]" without a click, then stops the
                // counting and gives control back to clicks.
                SetDialogue();
                badThoughtsTimeStarted = false;
                dialogueWindow.SetActive(true);
                isDialogueAllowedToAdvance = true;
            }
        }
    }

    //sets the dialogue according to who's talking
    void SetDialogue()
    {
        // Checks the current entry, the one about to be displayed, which the post-increment at the
        // end then moves past.
        if (dialogue[dialogueCounter].StartsWith("Mom:"))
        {
            dialogueTagRight.SetActive(true);
            dialogueTagLeft.SetActive(false);

            text.color = momDialogueColor;
            dialogueTagRightText.color = momDialogueColor;
            dialogueTagRightText.text = "Mom";
            dialogueTagRightImage.color = momDialogueColor;

            text.alignment = TextAnchor.UpperRight;

            // Rewrites the list entry itself. "Mom: Hm?" loses five characters and becomes "Hm?",
            // and later reads of that index see the stripped text.
            dialogue[dialogueCounter] = dialogue[dialogueCounter]
                .Substring("Mom: ".Length);
        }

        else if (dialogue[dialogueCounter].StartsWith("Prof:"))
        {
            dialogueTagRight.SetActive(true);
            dialogueTagLeft.SetActive(false);

            text.color = profDialogueColor;
            dialogueTagRightText.color = profDialogueColor;
            dialogueTagRightText.text = "Prof";
            dialogueTagRightImage.color = profDialogueColor;

            text.alignment = TextAnchor.UpperRight;

            dialogue[dialogueCounter] = dialogue[dialogueCounter]
                .Substring("Prof: ".Length);
        }

        else
        {
            // Only the player speaker gets the left tag; narration without a prefix hides both
            // tags.
            if (dialogue[dialogueCounter].StartsWith("Me:"))
            {
                dialogueTagLeft.SetActive(true);
                dialogue[dialogueCounter] = dialogue[dialogueCounter]
                .Substring("Me: ".Length);
            }
            else
            {
                dialogueTagLeft.SetActive(false);
            }

            dialogueTagRight.SetActive(false);

            // Opaque white, left-aligned text marks player lines and narration, in contrast to the
            // right-aligned, tinted lines of the other speakers.
            text.color = new Color32(0xFF, 0xFF, 0xFF, 0xff);
            text.alignment = TextAnchor.UpperLeft;
        }

        // Shows the entry at the counter and then increments it. With 5 lines and the counter at
        // 4, this shows index 4 and leaves 5, so Update's next click takes the end branch.
        text.text = dialogue[dialogueCounter++];
    }

    #region Minigame Activation

    /// <summary>
    /// Called on the click for "[bad thought pops]". It blocks clicks and starts the frame counter
    /// that Update uses to reveal the thoughts and resume.
    /// </summary>
    void BadThoughtsPopUp()
    {
        isDialogueAllowedToAdvance = false;
        badThoughtsTimeStarted = true;
    }

    void MakeCuteHerpmonsAppear()
    {
        dialogueWindow.SetActive(false);
        allHerpmons.SetActive(true);
    }

    /// <summary>
    /// Re-enables clicks without showing a line. The next click runs the marker case, which skips
    /// ahead itself.
    /// </summary>
    public void EndTheBadThoughtsMinigame()
    {
        isDialogueAllowedToAdvance = true;
        gameStateForBadThoughtsMinigame.SetActive(false);
    }

    /// <summary>
    /// Shows "[armor on sparkles]" straight away and then re-enables clicks, so the wardrobe
    /// minigame's end counts as one line step.
    /// </summary>
    public void EndTheArmorOnMinigame()
    {
        SetDialogue();
        isDialogueAllowedToAdvance = true;
        gameStateForWardrobeMinigame.SetActive(false);
    }

    #endregion

    //Presents
    public void PresentOpened()
    {
        // Disabling the button keeps repeat presses from calling SetDialogue again and skipping
        // lines.
        presentFromMom.GetComponent<Button>().interactable = false;

        itemExplanationBoxLeft.SetActive(true);
        itemExplanationBoxRight.SetActive(true);

        isDialogueAllowedToAdvance = true;
        SetDialogue();
    }

    //picks the shoes from the minigame to attach magic accessories to
    public void PutOnMagicShoeAccessories()
    {
        magicAccessory.SetActive(true);
        magicAccessoryBG.SetActive(true);
        magicAccessoryFG.SetActive(true);

        // Reads the sprites currently in the wardrobe minigame's images, so whatever outfit the
        // player left there is what appears.
        shoesPickedInArmorUpMinigame = WardrobeMinigameScript.referenceToWardrobeMinigameScript.footwearImage.sprite;
        bottomsPickedInArmorUpMinigame = WardrobeMinigameScript.referenceToWardrobeMinigameScript.bottomsImage.sprite;

        shoesToAttachMagicAccessory.GetComponent<Image>().sprite = shoesPickedInArmorUpMinigame;
        bottomsToAttachMagicAccessory.GetComponent<Image>().sprite = bottomsPickedInArmorUpMinigame;

        shoesToAttachMagicAccessory.SetActive(true);
        bottomsToAttachMagicAccessory.SetActive(true);
    }

    /// <summary>
    /// Undoes PutOnMagicShoeAccessories by hiding the same five objects.
    /// </summary>
    public void MagicShoeAccessoryAdmirationOver()
    {
        magicAccessory.SetActive(false);
        magicAccessoryBG.SetActive(false);
        magicAccessoryFG.SetActive(false);

        shoesToAttachMagicAccessory.SetActive(false);
        bottomsToAttachMagicAccessory.SetActive(false);
    }

    /// <summary>
    /// Hover handlers show the creature that cage will save: cage one Buttermander, two Turteep,
    /// three Lizbit. The click handlers' indices 0 to 2 use the same mapping.
    /// </summary>
    public void HerpCageOneHovered()
    {
        savingHerpmonCircle.GetComponent<Image>().sprite = saveButtermander;
        savingHerpmonCircle.SetActive(true);
    }

    public void HerpCageTwoHovered()
    {
        savingHerpmonCircle.GetComponent<Image>().sprite = saveTurteep;
        savingHerpmonCircle.SetActive(true);
    }

    public void HerpCageThreeHovered()
    {
        savingHerpmonCircle.GetComponent<Image>().sprite = saveLizbit;
        savingHerpmonCircle.SetActive(true);
    }

    /// <summary>
    /// Hides the preview when the pointer leaves a cage.
    /// </summary>
    public void HerpCageExited()
    {
        savingHerpmonCircle.SetActive(false);
    }

    //Universal actions
    public void AnyHerpCageClicked()
    {
        #region Disabling & Enabling

        // Turns off every cage's button and hover trigger so only one choice can be made and no
        // preview can reappear after it.
        herpcageOne.GetComponent<Button>().interactable = false;
        herpcageTwo.GetComponent<Button>().interactable = false;
        herpcageThree.GetComponent<Button>().interactable = false;
        herpcageOne.GetComponent<EventTrigger>().enabled = false;
        herpcageTwo.GetComponent<EventTrigger>().enabled = false;
        herpcageThree.GetComponent<EventTrigger>().enabled = false;
        savingHerpmonCircle.SetActive(false);

        // Re-enables clicks; the next click runs "[escaping dust cloud]", which hides the
        // remaining cages.
        isDialogueAllowedToAdvance = true;

        #endregion
    }

    //Specifics; disables everything
    //picks HerpCage saved in dustcloud escape
    public void HerpCageOneClicked()
    {
        // The index must be set before the shared handler runs, because later scenes read it to
        // pick the sprites.
        savedHerpmonIndex = 0;
        AnyHerpCageClicked();
        savingHerpmonCircle.SetActive(false);
        herpcageOne.SetActive(false);
    }

    public void HerpCageTwoClicked()
    {
        // Index 1 selects the Turteep sprites in both sprite pickers.
        savedHerpmonIndex = 1;
        AnyHerpCageClicked();

        herpcageTwo.SetActive(false);
    }

    public void HerpCageThreeClicked()
    {
        // Index 2 falls to the else branch of both sprite pickers, selecting Lizbit.
        savedHerpmonIndex = 2;
        AnyHerpCageClicked();

        herpcageThree.SetActive(false);
    }

    /// <summary>
    /// Sets the plain sprite for the saved creature; paired with SavedHerpmonLoves on alternating
    /// lines to animate its reaction.
    /// </summary>
    public void WhichHerpmonWasSavedAsked()
    {
        if (savedHerpmonIndex == 0)
        {
            savedHerpmon.GetComponent<Image>().sprite = savedButtermander;
        }
        else if (savedHerpmonIndex == 1)
        {
            savedHerpmon.GetComponent<Image>().sprite = savedTurteep;
        }
        else
        {
            savedHerpmon.GetComponent<Image>().sprite = savedLizbit;
        }
    }

    /// <summary>
    /// Love-sprite counterpart of WhichHerpmonWasSavedAsked, using the same index mapping.
    /// </summary>
    public void SavedHerpmonLoves()
    {
        if (savedHerpmonIndex == 0)
        {
            savedHerpmon.GetComponent<Image>().sprite = savedButtermanderLove;
        }
        else if (savedHerpmonIndex == 1)
        {
            savedHerpmon.GetComponent<Image>().sprite = savedTurteepLove;
        }
        else
        {
            savedHerpmon.GetComponent<Image>().sprite = savedLizbitLove;
        }
    }
}
