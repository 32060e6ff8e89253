// One short test a job, each through the scene as example/ lays it and driven by its commands.
// The engine's stand-in keeps one scene, so these tests run one at a time, in one class.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each new Story resets the engine's static state, so Time.frameCount and
/// Application.quitRequested read here belong to the latest Story.
/// </summary>
public class StoryTests
{
    /// <summary>
    /// One button for each place the story waits on a press. Only the first cage is tried, so
    /// PlayTo always saves from cage one.
    /// </summary>
    static readonly string[] blockers = { "noButton", "lizbitHelper", "shieldContinueButton", "presentFromMom", "herpcageOne" };

    /// <summary>Plays on, pressing whatever the story waits for, until that line is the dialogue's text.</summary>
    static Story PlayTo(string line, Story story = null)
    {
        story ??= new Story();
        // The line is checked before each step, so a Story already at the line takes no step.
        // Reaching nothing within 3000 steps fails at the assertion below.
        for (int i = 0; i < 3000 && Text(story, "dialogueText").text != line; i++)
            if (blockers.All(b => story.Run("press " + b).StartsWith(b + " can't")))
                story.Run("click");
        Assert.Equal(line, Text(story, "dialogueText").text);
        return story;
    }

    static Text Text(Story story, string name) => story[name].GetComponent<Text>();
    /// <summary>
    /// SpriteOn throws if the object has no Image or its sprite is null.
    /// </summary>
    static string SpriteOn(Story story, string name) => story[name].GetComponent<Image>().sprite.name;
    static bool Shown(Story story, string name) => story[name].activeInHierarchy;

    [Fact]
    public void IntroductionShowsTheNoButtonAfterOneAndAHalfPlays()
    {
        var story = new Story();
        // The clip is 2 s, so 1.5 plays take 180 frames. The constructor frame plus 170 clicks
        // make 171 frames, about 1.43 plays.
        story.Run("click 170");
        Assert.False(Shown(story, "noButton"));
        // The reply is only the refusal because a refused press runs no frame and nothing has
        // changed since the click's own report.
        Assert.Equal("noButton can't be pressed now\n", story.Run("press noButton"));
        // 20 more frames make 191, about 1.59 plays.
        story.Run("wait 20");
        Assert.Equal(". . .", Text(story, "dialogueText").text);

        story.Run("press noButton");
        Assert.False(Shown(story, "professorAnimation"));
        Assert.False(Shown(story, "noButton"));
        Assert.True(Shown(story, "dialogueText"));
        story.Run("click");
        Assert.Equal(". . . why did he have to say that . . . ?", Text(story, "dialogueText").text);
    }

    [Fact]
    public void DialogueShowsSpeakersTagsAndScenesToTheEnd()
    {
        var story = PlayTo("Ah, there's my little HerpWitch!");
        var dialogue = story["story"].GetComponent<DialogueScript>();
        Assert.Equal("kitchen", story["sceneBG"].GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Shown(story, "dialogueTagRight"));
        Assert.Equal("Mom", Text(story, "dialogueTagRightTextObject").text);
        // Color32 is a struct, so Equal compares its fields.
        Assert.Equal(dialogue.momDialogueColor, Text(story, "dialogueText").color);
        Assert.Equal(TextAnchor.UpperRight, Text(story, "dialogueText").alignment);

        story.Run("click");
        Assert.Equal("Not yet, Mom.", Text(story, "dialogueText").text);
        Assert.True(Shown(story, "dialogueTagLeft"));
        Assert.False(Shown(story, "dialogueTagRight"));
        Assert.Equal(TextAnchor.UpperLeft, Text(story, "dialogueText").alignment);

        // Passing the same story continues from where it stands.
        PlayTo("I haven't told her. How can I tell her?", story);
        Assert.False(Shown(story, "dialogueTagLeft") || Shown(story, "dialogueTagRight"));
        Assert.Equal(new Color32(0xFF, 0xFF, 0xFF, 0xFF), Text(story, "dialogueText").color);

        PlayTo("Ah, Ms. Vaidya, you're here early!", story);
        Assert.Equal("Prof", Text(story, "dialogueTagRightTextObject").text);
        Assert.Equal(dialogue.profDialogueColor, Text(story, "dialogueTagRightTextObject").color);

        PlayTo("[thanks for playing]", story);
        story.Run("click");
        // Only the last Story's quit flag is read here; the next Story's Reset clears it.
        Assert.True(Application.quitRequested);
        Assert.True(Shown(story, "dialogueText"));
        Assert.Equal("THE END :3", Text(story, "dialogueText").text);
    }

    [Fact]
    public void BadThoughtsAppearOverTimeThenTheDialogueGoesOn()
    {
        var story = PlayTo("And now . . . I'll never get that chance . . . ?");
        story.Run("click");
        // Popped is the frame before the click's frame. If that click ran frame 500, popped is
        // 499: the first thought is hidden through frame 578 and shown at 579, the second batch at
        // 749, and the rest at 899.
        int popped = Time.frameCount - 1;
        foreach (var (frame, thoughts) in new[] { (80, "firstBadThought"), (250, "secondBatchOfBadThoughts"), (400, "restOfBadThoughts") })
        {
            story.Run("click " + (popped + frame - 1 - Time.frameCount));
            Assert.False(Shown(story, thoughts));
            story.Run("click");
            Assert.True(Shown(story, thoughts));
        }
        story.Run("click 200");
        Assert.Equal("[bad thought pops]", Text(story, "dialogueText").text);
        story.Run("wait");
        Assert.Equal(". . .", Text(story, "dialogueText").text);
        Assert.True(Shown(story, "dialogueWindow"));
    }

    [Fact]
    public void HelpersRemoveTheBadThoughtsOneByOneWithTheirEffects()
    {
        var story = PlayTo("[start herpmon help minigame]");
        // One frame without a press runs before the first helper.
        story.Run("wait");
        var helpers = new[] { ("lizbitHelper", "lizbitFireMagicPrefab"), ("turteepHelper", "turteepPlantMagicPrefab"),
            ("buttermanderHelper", "buttermanderRaincloudMagicPrefab") };
        // Six thoughts and three helpers, so each helper is pressed twice.
        foreach (var (helper, effect) in helpers.Concat(helpers))
        {
            var before = GameObject.FindGameObjectsWithTag("BadThought");
            story.Run("press " + helper);
            // FindGameObjectsWithTag skips inactive objects. Single fails unless exactly one
            // thought left per press.
            var removed = before.Except(GameObject.FindGameObjectsWithTag("BadThought")).Single();
            // Gone from the scene already, because the press's frame removes a Destroy with no
            // delay at its end.
            Assert.DoesNotContain(removed, Engine.scene);
            // New objects are appended to Engine.scene, so the newest copy is last.
            var copy = Engine.scene.Last();
            Assert.Equal(effect + "(Clone)", copy.name);
            // Vector3 struct equality compares world positions, which are distinct for each
            // thought.
            Assert.Equal(removed.transform.position, copy.transform.position);
        }
        Assert.False(story["lizbitHelper"].GetComponent<Button>().interactable);
        Assert.False(Shown(story, "gameStateForBadThoughtsMinigame"));
        // These checks bracket the 60 frames of the effect prefab's 1 s clip: the copy is still
        // there 58 frames after the last press and gone after 60.
        story.Run("wait 58");
        Assert.Contains(Engine.scene, o => o.name == "buttermanderRaincloudMagicPrefab(Clone)");
        story.Run("wait 2");
        Assert.DoesNotContain(Engine.scene, o => o.name.EndsWith("(Clone)"));
        story.Run("click");
        Assert.Equal(". . .", Text(story, "dialogueText").text);
    }

    [Fact]
    public void WardrobeArrowsDressTheFigureUntilTheShield()
    {
        var story = PlayTo("[start wardrobe minigame]");
        story.Run("wait");
        foreach (var (slot, last, first) in new[] { ("Headwear", "headband", "none"), ("Tops", "vestWithLongSleevedShirt", "duckTShirt"),
            ("Bottoms", "shortalls", "blackPants"), ("Footwear", "slipOnShoes", "sneaks") })
        {
            // Left from each slot's first item wraps to the last; right then returns to the first.
            // For example, headwear goes "none" → "headband" → "none".
            story.Run($"press left{slot}Arrow");
            Assert.Equal(last, SpriteOn(story, slot.ToLower()));
            story.Run($"press right{slot}Arrow");
            Assert.Equal(first, SpriteOn(story, slot.ToLower()));
        }

        story.Run("press rightTopsArrow");
        story.Run("press rightBottomsArrow");
        Assert.True(Shown(story, "untuckedHand"));
        // These asserts check the rule: shortalls bring the duck T-shirt back, hide the hand, and
        // lock the tops arrows until the bottoms change again.
        story.Run("press rightBottomsArrow");
        Assert.Equal("shortalls", SpriteOn(story, "bottoms"));
        Assert.Equal("duckTShirt", SpriteOn(story, "tops"));
        Assert.False(Shown(story, "untuckedHand"));
        Assert.Equal("leftTopsArrow can't be pressed now\n", story.Run("press leftTopsArrow"));
        story.Run("press leftBottomsArrow");
        Assert.Equal("vestWithLongSleevedShirt", SpriteOn(story, "tops"));
        Assert.True(story["leftTopsArrow"].GetComponent<Button>().interactable);
        Assert.True(Shown(story, "untuckedHand"));

        story.Run("press shieldContinueButton");
        Assert.True(Shown(story, "armorOnSuccessSparkles"));
        Assert.False(Shown(story, "allWardrobeArrows") || Shown(story, "gameStateForWardrobeMinigame"));
        story.Run("click");
        Assert.Equal("Alright. Let's go.", Text(story, "dialogueText").text);
    }

    [Fact]
    public void PresentOpensOnlyByItsButtonOnce()
    {
        var story = PlayTo("Wait, wait! Before you go, I want you to have this . . .");
        // Five frames reach "[present]", and the explanation box is still hidden before the press.
        story.Run("click 5");
        Assert.Equal("[present]", Text(story, "dialogueText").text);
        Assert.False(Shown(story, "itemExplanationBoxLeft"));

        story.Run("press presentFromMom");
        // A second press is refused, since the button is now inactive or not interactable.
        Assert.Equal("presentFromMom can't be pressed now\n", story.Run("press presentFromMom"));
        Assert.True(Shown(story, "itemExplanationBoxRight"));
        Assert.Equal("HoverHeels", Text(story, "itemExplanationBoxLeftTextObject").text);
        story.Run("click");
        Assert.Equal("Oh god I'm going to cry.", Text(story, "dialogueText").text);
    }

    [Fact]
    public void MagicShoesShowTheFootwearAndBottomsPicked()
    {
        var story = PlayTo("[start wardrobe minigame]");
        story.Run("wait");
        // From "sneaks", one right press gives "boots"; from "blackPants", one left press gives
        // "shortalls". Both picks carry over to the magic shoes.
        story.Run("press rightFootwearArrow");
        story.Run("press leftBottomsArrow");
        PlayTo("[Tada, magic shoes]", story);
        Assert.True(Shown(story, "shoesToAttachMagicAccessory"));
        Assert.Equal("boots", SpriteOn(story, "shoesToAttachMagicAccessory"));
        Assert.Equal("shortalls", SpriteOn(story, "bottomsToAttachMagicAccessory"));
    }

    [Theory]
    [InlineData("One", "Buttermander")]
    [InlineData("Two", "Turteep")]
    [InlineData("Three", "Lizbit")]
    public void TheCagePickedDecidesTheCreatureSaved(string cage, string creature)
    {
        var story = PlayTo("[which do you save?]");
        // Hovering names the creature on the circle's sprite, for example "saveTurteep" for cage
        // Two.
        story.Run("hover herpcage" + cage);
        Assert.True(Shown(story, "savingHerpmonCircle"));
        Assert.Equal("save" + creature, SpriteOn(story, "savingHerpmonCircle"));
        story.Run("leave herpcage" + cage);
        Assert.False(Shown(story, "savingHerpmonCircle"));

        story.Run("press herpcage" + cage);
        Assert.All(new[] { "One", "Two", "Three" }, c => Assert.False(story["herpcage" + c].GetComponent<Button>().interactable));
        // Refused because a cage or its EventTrigger is now off, so the circle stays hidden.
        Assert.Contains("can't be hovered now", story.Run("hover herpcageOne"));
        Assert.False(Shown(story, "savingHerpmonCircle"));
        PlayTo("[herpmon looking up]", story);
        Assert.Equal("saved" + creature, SpriteOn(story, "savedHerpmon"));
        story.Run("click");
        // A click swaps "savedX" for "savedXLove".
        Assert.Equal("saved" + creature + "Love", SpriteOn(story, "savedHerpmon"));
    }

    [Fact]
    public void CreditsRollThenOnlyTheThanks()
    {
        var story = PlayTo("[credits]");
        Assert.True(Shown(story, "creditsHolder"));
        Assert.True(Text(story, "creditText").enabled && Text(story, "creditSections").enabled);
        Assert.False(Text(story, "thanksForPlaying").enabled);
        story.Run("click");
        Assert.False(Text(story, "creditText").enabled || Text(story, "creditSections").enabled);
        Assert.True(Text(story, "thanksForPlaying").enabled);
    }

    [Fact]
    public void CommandsAndNamesItDoesNotKnowAreSaidAndTheGameGoesOn()
    {
        var story = new Story();
        // Draining the first snapshot leaves the replies below holding only their messages, which
        // the exact Equal checks rely on.
        story.Changes();
        Assert.Equal("unknown command: jump\n", story.Run("jump"));
        // sceneBG exists but has no press handler.
        Assert.Equal("nothing named sceneBG can be pressed\n", story.Run("press sceneBG"));
        // Use doesn't go through the indexer, so "nobody" is not created.
        Assert.Equal("nothing named nobody can be hovered\n", story.Run("hover nobody"));
        // 200 frames with no clicks still pass the 180 frames of 1.5 plays, so the no button
        // shows.
        story.Run("wait 200");
        Assert.True(Shown(story, "noButton"));
    }
}
